/*
 * Converts objects to and from MessagePack bytes, with a Latin-1 string form as a second carrier.
 * MsgPack is the public entry point and forwards each call to one lazily created _Parser or
 * _Serializer, so all calls share that instance's fields. _Parser reads one value by taking a type
 * code in _unpackb and handing it to a reader that pulls the payload through readBytes, recursing
 * for arrays and maps. _Serializer walks the object graph in _packb, writing a type code and
 * big-endian payload into a MemoryStream that is copied to an array after each call. Failures in
 * either direction surface as MessagePackException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using UnityEngine;

#region Exception
namespace SelreNo
{
	/// <summary>
	/// Raised for malformed input, unknown type codes, and values that are too large or of an
	/// unsupported type, in either direction.
	/// </summary>
	class MessagePackException : Exception
	{
		public MessagePackException ()
		{
		}

		public MessagePackException (string msg) : base(msg)
		{
		}

		public MessagePackException (string msg, Exception inner) : base(msg, inner)
		{
		}
	}
}
#endregion
namespace SelreNo
{
	/// <summary>
	/// Holds a MessagePack extension value: an application type in 0..127 and its raw payload
	/// bytes.
	/// </summary>
	public class Ext
	{
		int mType;
		byte[] mData;

		/// <param name="length">长度必须和 data 大小一致</param>
		public Ext (int type, byte[] data, int length)
		{
			// The parser passes the type as an unsigned byte, so a type byte of 128 or more is
			// rejected here.
			if (type < 0 || type > 127) {
				throw new MessagePackException (string.Format ("[ Ext ]Unknown type:{0}.", type));
			}

			mType = type;
			// Copies the first length bytes so the value keeps no reference to the caller's array.
			// The parser passes its reusable read buffer, which later reads overwrite.
			mData = new byte[length];
			Array.Copy (data, 0, mData, 0, length);
		}

		public byte[] Data { get { return mData; } }

		public int Type { get { return mType; } }

		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder ();
			sb.Append (string.Format ("Ext(Type:{0},Data:", mType));

			// Shows at most eight payload bytes as decimals, then an ellipsis if there are more;
			// ten bytes 1..10 give "1 2 3 4 5 6 7 8...".
			for (int i = 0; i < Mathf.Min (mData.Length, 8); i++) {
				if (i > 0) {
					sb.Append (" ");
				}
				sb.Append (mData [i]);
			}

			if (mData.Length > 8) {
				sb.Append ("...");
			}

			return sb.ToString ();
		}
	}

	/// <summary>
	/// Static facade whose methods only forward to the shared parser or serializer instance.
	/// </summary>
	public class MsgPack
	{
		//! 对象序列化
		public static string Serialize (object obj)
		{	return _Serializer.Serialize (obj);	}	
		//! 对象序列化
		public static byte[] SerializeBytes(object obj)
		{	return _Serializer.SerializeBytes(obj); }
		//! 反序列化成对象
		public static object Deserialize (string stream)
		{	return _Parser.Deserialize (stream);	}
		//! 字节流数据反序列化成对象

		public static object DeserializeBytes (byte[] stream)
		{	return _Parser.Deserialize (stream);	}

		/// <summary>
		/// length limits how many bytes of stream are parsed, so a larger buffer with only its
		/// front filled can be passed.
		/// </summary>
		public static object DeserializeBytes(byte[] stream, int length)
		{	return _Parser.Deserialize(stream, length);}

		/// <summary>
		/// Decodes one MessagePack value by moving a cursor over a byte array; every reader
		/// consumes its payload through readBytes.
		/// </summary>
		sealed class _Parser
		{
			/// <summary>
			/// The cursor and the end of readable data; readBytes never reads past the smaller of
			/// mDataCount and mStream.Length.
			/// </summary>
			int mOffset;
			int mDataCount;
			byte[] mStream;

			/// <summary>
			/// Scratch buffer that readBytes returns. Its contents stay valid only until the next
			/// read, so callers must convert or copy them at once.
			/// </summary>
			byte[] mTemp = new byte[32];

			/// <summary>
			/// Created on first use and then kept, so every Deserialize call reuses the same cursor
			/// fields.
			/// </summary>
			static _Parser  sInstance;


			//! 反序列化成对象
			public static object Deserialize (string stream)
			{
				if (sInstance == null)
					sInstance = new _Parser ();
				return sInstance.DeSerializeValue (stream);
			}

			//! 字节流数据反序列化成对象
			public static object Deserialize (byte[] stream)
			{
				if (sInstance == null)
					sInstance = new _Parser ();
				return sInstance.DeSerializeValue (stream);
			}

			//! 字节流数据反序列化成对象
			/// <param name="length"></param> length 要反序列化的数据的长度
			public static object Deserialize (byte[] stream, int length)
			{
				if (sInstance == null)
					sInstance = new _Parser ();
				return sInstance.DeSerializeValue (stream, length);
			}

			/// <summary>
			/// Copies n bytes at the cursor into mTemp and advances the cursor. On little-endian
			/// hosts, multi-byte reads are reversed so BitConverter sees MessagePack's big-endian
			/// numbers in host order. reverse=false keeps raw payloads such as text in stream
			/// order.
			/// </summary>
			byte[] readBytes (int n, bool reverse = true)
			{
				// For example, with a 100-byte array, length 60 and offset 58, only 2 bytes
				// remain, so n=3 throws.
				int available = Math.Min (mStream.Length, mDataCount) - mOffset;
				if (n < 0 || n > available) {
					throw new MessagePackException ("[ readValue ]Insufficien Data");
				}
				int nextOffset = mOffset + n;

				if (n > mTemp.Length) {
					// Grows to the next multiple of 32 above n: n=40 gives 40+32-8=64, and n=64
					// gives 96.
					mTemp = new byte[n + 32 - (n % 32)];
				}

				byte[] data = mTemp;
				for (int i = 0; i < n; i++) {
					data [i] = mStream [mOffset + i];
				}
				mOffset = nextOffset;
				if (n > 1) {
					if (reverse && BitConverter.IsLittleEndian) {
						Array.Reverse (data, 0, n);
					}
				}
				return data;
			}

			byte readCode ()
			{
				byte[] bytes = readBytes (1);
				return bytes [0];
			}

			object DeSerializeValue (byte[] stream)
			{
				// Points the cursor at this stream, reads exactly one top-level value and drops
				// the array; any bytes after that value are ignored.
				mStream = stream;
				mOffset = 0;
				mDataCount = (int)mStream.Length;
				object result = _unpackb ();
				mStream = null;
				mOffset = 0;
				return result;
			}
			object DeSerializeValue(byte[] stream, int length)
			{
				mStream = stream;
				mOffset = 0;
				mDataCount = length;
				object result = _unpackb();
				mStream = null;
				mOffset = 0;
				return result;
			}

			object DeSerializeValue (string stream)
			{
				// Latin-1 maps each char 0..255 to one byte, which undoes the string form made by
				// Serialize.
				mStream = Encoding.GetEncoding (28591).GetBytes (stream);
				mOffset = 0;
				mDataCount = (int)mStream.Length;
				object result = _unpackb ();
				mStream = null;
				mOffset = 0;
				return result;
			}

			object _unpackb ()
			{
				// Dispatches on the first byte using MessagePack code ranges; nested values
				// re-enter here from the array and map readers.
				int code = readCode ();
				// 固定Int - positive 小于128的整数
				if ((code >= 0x00 && code <= 0x7f)
					||
				    // uint 8
				    (code >= 0xcc && code <= 0xcf)
					||
					// int 8
					(code >= 0xd0 && code <= 0xd3)
					||
				    // neg fixnum 负数
				    (code >= 0xe0 && code <= 0xff)) {
					return _unpack_integer (code);
				} else if((code >= 0x80 && code <= 0x8f)
				          || (code == 0xde || code == 0xdf)) {
					return _unpack_map (code);
				} else if((code >= 0x90 && code <= 0x9f)
				          || (code == 0xdc || code == 0xdd)) {
					return _unpack_array (code);
				} else if((code >= 0xa0 && code <= 0xbf)
				          || (code >= 0xd9 && code <= 0xdb)) {
					return _unpack_string (code);
				}  else if(code == 0xc0) {
					return _unpack_nil (code);
				} else if(code == 0xc1) {
					return _unpack_reserved (code);
				} else if(code == 0xc2 || code == 0xc3) {
					return _unpack_boolean (code);
				}  else if(code >= 0xc4 && code <= 0xc6) {
					return _unpack_binary (code);
				}
				else if (code >= 0xc7 && code <= 0xc9 || (code >= 0xd4 && code <= 0xd8))
					return _unpack_ext (code);
				else if (code == 0xca)
					return _unpack_float (code);
				else if (code == 0xcb)
					return BitConverter.ToDouble (readBytes (8), 0);
				// Reached for any code that matches none of the branches above.
				throw new MessagePackException (string.Format ("[ _unpackb ]unsupported code: {0}.", code));
			}

			float _unpack_float (int code)
			{
				byte[] bytes;
				if (code == 0xca) {
					bytes = readBytes (4);
					return BitConverter.ToSingle (bytes, 0);
				} else if (code == 0xcb) {
					bytes = readBytes (8);
					// Not reached from _unpackb, which reads 0xcb as a double itself.
					return Convert.ToSingle (BitConverter.ToDouble (bytes, 0));
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_float ]logic error, not float. code:{0}, offset:{1}.", code, mOffset));
				}
			}

			/// <summary>
			/// Fixext codes 0xd4..0xd8 imply payload sizes of 1, 2, 4, 8 and 16 bytes. Ext 8/16/32
			/// codes read the size from the next 1, 2 or 4 bytes.
			/// </summary>
			Ext _unpack_ext(int code)
			{
				uint size;

				Ext ext = null;
				if (code == 0xd4) {
					size = 1;
				} else if (code == 0xd5) {
					size = 2;
				} else if (code == 0xd6) {
					size = 4;
				} else if (code == 0xd7) {
					size = 8;
				} else if (code == 0xd8) {
					size = 16;
				} else if (code == 0xc7) {
					size = (uint)(readBytes(1)[0]);
				} else if (code == 0xc8) {
					size = (uint)BitConverter.ToUInt16 (readBytes (2), 0); //大端，2字节
				} else if (code == 0xc9) {
					size = BitConverter.ToUInt32 (readBytes (4), 0); //大端，4字节
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_binary ]logic error, not string. code:{0}, offset:{1}.", code, mOffset));
				}

				// Arguments are evaluated left to right, so the type byte leaves the shared buffer
				// as an int before the payload read overwrites it; Ext then copies the payload.
				ext = new Ext (readBytes (1) [0], readBytes ((int)size, false), (int)size);
				return ext;
			}

			/// <summary>
			/// Reads a bin 8/16/32 length and returns the payload decoded as UTF-8 text rather than
			/// as a byte array.
			/// </summary>
			string _unpack_binary (int code)
			{
				int len;

				if (code == 0xc4) {
					len = readBytes (1) [0];
				} else if (code == 0xc5) {
					len = BitConverter.ToUInt16 (readBytes (2), 0); //大端，2字节
				} else if (code == 0xc6) {
					len = BitConverter.ToInt32 (readBytes (4), 0); //大端，4字节
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_binary ]logic error, not string. code:{0}, offset:{1}.", code, mOffset));
				}

				return Encoding.UTF8.GetString (readBytes (len, false), 0, len);
			}

			bool _unpack_boolean (int code)
			{
				if (code == 0xc3) {
					return true;
				} else if (code == 0xc2) {
					return false;
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_boolean ]logic error, not boolean. code:{0}, offset:{1}.", code, mOffset));
				}
			}

			object _unpack_reserved (int code)
			{
				throw new MessagePackException (string.Format ("[ _unpack_reserved ]logic or reserved error. code:{0}, offset:{1}.", code, mOffset));
			}

			object _unpack_nil (int code)
			{
				if (code == 0xc0) {
					return null;
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_nil ]logic error, not boolean. code:{0}, offset:{1}.", code, mOffset));
				}
			}

			string _unpack_string (int code)
			{
				int len;
				// Fixstr codes 0xa0..0xbf carry the length in their low five bits, so 0xa5 means 5
				// bytes.
				if ((code & 0xe0) == 0xa0) {
					len = code & ~0xe0;
				} else if (code == 0xd9) {
					len = readBytes (1) [0];
				} else if (code == 0xda) {
					len = BitConverter.ToUInt16 (readBytes (2), 0); //大端，2字节
				} else if (code == 0xdb) {
					len = BitConverter.ToInt32 (readBytes (4), 0); //大端，4字节
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_string ]logic error, not string. code:{0}, offset:{1}.", code, mOffset));
				}

				// The payload is read unreversed so the UTF-8 bytes stay in order.
				return Encoding.UTF8.GetString (readBytes (len, false), 0, len);
			}

			List<object> _unpack_array (int code)
			{
				int size;
				List<object> list = new List<object> ();

				// Fixarray codes 0x90..0x9f hold the count in the low nibble, so 0x93 gives 3
				// elements.
				if ((code & 0xf0) == 0x90) {
					size = code & (~0xf0);
				} else if (code == 0xdc) {
					size = BitConverter.ToUInt16 (readBytes (2), 0); //大端，2字节
				} else if (code == 0xdd) {
					size = BitConverter.ToInt32 (readBytes (4), 0); //大端，4字节
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_array ]logic error, not array. code:{0}, offset:{1}.", code, mOffset));
				}

				// Each element is a full value, so nested arrays and maps recurse through
				// _unpackb.
				for (int i = 0; i < size; i++) {
					list.Add (_unpackb ());
				}
				return list;
			}

			Dictionary<string, object> _unpack_map (int code)
			{
				int size;
				Dictionary<string, object> map = new Dictionary<string, object> ();

				if ((code & 0xf0) == 0x80) {
					size = code & (~0xf0);
				} else if (code == 0xde) {
					size = BitConverter.ToUInt16 (readBytes (2), 0); //大端，2字节
				} else if (code == 0xdf) {
					size = BitConverter.ToInt32 (readBytes (4), 0); //大端，4字节
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_map ]logic error, not map. code:{0}, offset:{1}.", code, mOffset));
				}

				for (int i = 0; i < size; i++) {
					// Keys of any type become their ToString text, so integer key 5 becomes "5".
					// Two keys with the same text throw.
					string key = _unpackb ().ToString ();
					if (key == null || map.ContainsKey (key)) {
						throw new MessagePackException (string.Format ("[ _unpack_map ]logic error, unknown key:{2}. code:{0}, offset:{1}.", code, mOffset, key));
					}
					object value = _unpackb ();
					map [key] = value;
				}
				return map;
			}

			long _unpack_integer (int code)
			{
				// Negative fixint 0xe0..0xff stores two's complement in the low five bits: 0xff
				// gives -(0+1) = -1, and 0xe0 gives -(0x1f+1) = -32.
				if ((code & 0xe0) == 0xe0) {
					return -((~code & 0xff) + 1);
				} else if ((code & 0x80) == 0x00) {
					return code;
				} else if (code == 0xd0) {
					byte[] bytes = readBytes (1);
					// The cast to sbyte makes int 8 byte 0xfe give -2 rather than 254.
					return (sbyte)bytes [0];
				} else if (code == 0xcc) {
					return readBytes (1) [0];
				} else if (code == 0xd1) {
					return BitConverter.ToInt16 (readBytes (2), 0); // Big-endian
				} else if (code == 0xcd) {
					return BitConverter.ToUInt16 (readBytes (2), 0); // Big-endian
				} else if (code == 0xd2) {
					return BitConverter.ToInt32 (readBytes (4), 0); // Big-endian
				} else if (code == 0xce) {
					return BitConverter.ToUInt32 (readBytes (4), 0); // Big-endian
				} else if (code == 0xd3) {
					return BitConverter.ToInt64 (readBytes (8), 0); // Big-endian
				} else if (code == 0xcf) {
					return (long)BitConverter.ToUInt64 (readBytes (8), 0); // Big-endian
				} else {
					throw new MessagePackException (string.Format ("[ _unpack_integer ]logic error, not integer. code:{0}, offset:{1}.", code, mOffset));
				}
			}
		}

		/// <summary>
		/// Encodes an object graph by writing codes and payloads into one MemoryStream, then
		/// returns the bytes or their Latin-1 string.
		/// </summary>
		sealed class _Serializer
		{
			/// <summary>
			/// Output buffer. _SerializeBytes disposes and nulls it after each call and recreates
			/// it on the next.
			/// </summary>
			MemoryStream stream ;

			static _Serializer  sInstance;


			_Serializer()
			{
				stream = new MemoryStream();
			}

			//! 对象序列化
			public static string Serialize (object obj)
			{
				if (sInstance == null)
					sInstance = new _Serializer();
				return sInstance.SerializeValue( obj );
			}

			//! 对象序列化
			public static byte[] SerializeBytes (object obj)
			{
				if (sInstance == null)
					sInstance = new _Serializer();
				return sInstance._SerializeBytes( obj );
			}

			byte[] _SerializeBytes(object obj)
			{
				if(stream == null)
					stream = new MemoryStream();
				// Clears earlier contents so each result holds just this value.
				stream.SetLength (0);
				_packb (obj);
				byte[] result = stream.ToArray ();
				stream.Dispose ();
				stream = null;
				return result;
			}

			string SerializeValue (object obj)
			{
				// ISO-8859-1 (code page 28591) turns each byte into one char and back, so the string
				// form parses back to the same value.
				string result = Encoding.GetEncoding(28591).GetString(_SerializeBytes (obj));
				return result;
			}

			//! 打包 nil
			void _pack_nil ()
			{
				_pack_byte (0xc0);
			}

			void _pack_byte (int code)
			{
				stream.WriteByte ((byte)code);
			}

			/// <summary>
			/// Converts the value to big-endian and writes its last offset bytes, which are the
			/// low-order ones: int 300 with offset 2 writes 01 2C.
			/// </summary>
			void _pack_bytes (int value, int offset)
			{
				byte[] bytes = BitConverter.GetBytes (IPAddress.HostToNetworkOrder (value));
				stream.Write (bytes, bytes.Length - offset, offset);
			}

			void _pack_bytes (long value, int offset)
			{
				byte[] bytes = BitConverter.GetBytes (IPAddress.HostToNetworkOrder (value));
				stream.Write (bytes, bytes.Length - offset, offset);
			}

			/// <summary>
			/// Picks the smallest encoding for the value's range. For -32..-1, the single low byte
			/// is itself the negative fixint, so -1 writes 0xff. For 0..127, that byte is the
			/// positive fixint.
			/// </summary>
			void _pack_long (long v)
			{
				if (v < 0) {
					if (v >= -32) {
						_pack_bytes( v, 1);
					} else if (v >= -Mathf.Pow (2, 7)) {
						// For example, -100 writes 0xd0 and then 0x9c.
						_pack_byte ( 0xd0 );
						_pack_bytes ( v, 1 );
					} else if (v >= -Mathf.Pow (2, 15)) {
						_pack_byte ( 0xd1 );
						_pack_bytes ( v, 2);
					} else if (v >= -Mathf.Pow (2, 31)) {
						_pack_byte ( 0xd2);
						_pack_bytes (v, 4);
					} else if (v >= -Mathf.Pow (2, 63)) {
						_pack_byte ( 0xd3);
						_pack_bytes (v, 8);
					} else
						throw new MessagePackException ("[ _pack_long ]huge signed int");
				} else {
					// For example, 200 writes 0xcc 0xc8, and 70000 writes 0xce followed by four
					// bytes.
					if (v <= 0x7f) {
						_pack_bytes ( v, 1);
					} else if (v <= Mathf.Pow (2, 8) - 1) {
						_pack_byte ( 0xcc);
						_pack_bytes ( v, 1);
					} else if (v <= Mathf.Pow (2, 16) - 1) {
						_pack_byte ( 0xcd );
						_pack_bytes ( v, 2);
					} else if (v <= Mathf.Pow (2, 32) - 1) {
						_pack_byte ( 0xce);
						_pack_bytes ( v, 4);
					} else if (v <= Mathf.Pow (2, 64) - 1) {
						_pack_byte ( 0xcf);
						_pack_bytes (v, 8);
					} else
						throw new MessagePackException ("[ _pack_long ]huge unsigned int");
				}
			}

			void _pack_boolean (bool b)
			{
				if (b) {
					_pack_byte ( 0xc3);
				} else {
					_pack_byte ( 0xc2);
				}
			}

			/// <summary>
			/// GetBytes on a float gives 4 bytes, so this writes float 32 (0xca). The host bytes
			/// are then reversed before writing.
			/// </summary>
			void _pack_float (float f)
			{
				byte[] bytes = BitConverter.GetBytes (f);
				if (bytes.Length == 4) {
					_pack_byte ( 0xca);
				} else {
					_pack_byte ( 0xcb);
				}
				Array.Reverse (bytes);
				stream.Write (bytes, 0, bytes.Length);
			}

			/// <summary>
			/// A double gives 8 bytes, so this takes the float 64 (0xcb) branch.
			/// </summary>
			void _pack_double (double f)
			{
				byte[] bytes = BitConverter.GetBytes (f);
				if (bytes.Length == 4) {
					_pack_byte ( 0xca);
				} else {
					_pack_byte ( 0xcb);
				}
				Array.Reverse (bytes);
				stream.Write (bytes, 0, bytes.Length);
			}

			/// <summary>
			/// Chooses fixstr, str 8, 16 or 32 by the UTF-8 byte count, not the char count: a
			/// 40-byte text writes 0xd9 0x28 and then the bytes.
			/// </summary>
			void _pack_string (string s)
			{
				byte[] bytes = Encoding.UTF8.GetBytes (s);
				if (bytes.Length <= 31) {
					_pack_byte( 0xa0 | bytes.Length);
				}else if (bytes.Length <= Mathf.Pow (2, 8) - 1) {
					_pack_byte( 0xd9 );
					_pack_byte( bytes.Length );
				}else if (bytes.Length <= Mathf.Pow (2, 16) - 1) {
					_pack_byte( 0xda );
					_pack_bytes( bytes.Length, 2);
				}else if (bytes.Length <= Mathf.Pow (2, 32) - 1) {
					_pack_byte( 0xdb );
					_pack_bytes( bytes.Length, 4);
				} else
					throw new MessagePackException ("[ _pack_string ]huge string");
				stream.Write (bytes, 0, bytes.Length);
			}

			/// <summary>
			/// Writes string headers without str 8, going from fixstr straight to 0xda, so a
			/// 40-byte text writes 0xda 00 28.
			/// </summary>
			void _pack_oldspec_raw (string s)
			{
				byte[] bytes = Encoding.UTF8.GetBytes (s);
				if (bytes.Length <= 31) {
					_pack_byte( 0xa0 | bytes.Length);
				}else if (bytes.Length <= Mathf.Pow (2, 16) - 1) {
					_pack_byte(0xda );
					_pack_bytes( bytes.Length, 2);
				} else if (bytes.Length <= Mathf.Pow (2, 32) - 1) {
					_pack_byte(0xdb );
					_pack_bytes(bytes.Length, 4);
				} else
					throw new MessagePackException ("[ _pack_oldspec_raw ]huge string");
				stream.Write (bytes, 0, bytes.Length);
			}

			void _pack_binary(byte[] b)
			{
				if (b.Length <= Mathf.Pow (2, 8) - 1) {
					_pack_byte( 0xc4 );
				}else if (b.Length <= Mathf.Pow (2, 16) - 1) {
					_pack_byte(0xc5 );
					_pack_bytes( b.Length, 2);
				} else if (b.Length <= Mathf.Pow (2, 32) - 1) {
					_pack_byte(0xc6 );
					_pack_bytes(b.Length, 4);
				} else
					throw new MessagePackException ("[ _pack_binary ]huge binary");
				stream.Write (b, 0, b.Length);
			}

			/// <summary>
			/// Fixext codes cover payloads of exactly 1, 2, 4, 8 or 16 bytes. Any other length gets
			/// an ext 8/16/32 header carrying the length.
			/// </summary>
			void _pack_ext(Ext ext)
			{
				switch (ext.Data.Length)
				{
					case 1:
						_pack_byte(0xd4);
						break;
					case 2:
						_pack_byte(0xd5);
						break;
					case 4:
						_pack_byte(0xd6);
						break;
					case 8:
						_pack_byte(0xd7);
						break;
					case 16:
						_pack_byte(0xd8);
						break;
					default:
					{//<="0xff" "xffff" "xffffffff"
						if (ext.Data.Length < Mathf.Pow(2, 8) - 1)
						{
							_pack_byte(0xc7);
							_pack_byte(ext.Data.Length);
						}
						else if (ext.Data.Length < Mathf.Pow(2, 16) - 1)
						{
							_pack_byte(0xc8);
							_pack_bytes(ext.Data.Length, 2);
						}
						else if (ext.Data.Length < Mathf.Pow(2, 32) - 1)
						{
							_pack_byte(0xc9);
							_pack_bytes(ext.Data.Length, 4);
						}
						else throw new MessagePackException("[ _pack_ext ]huge ext data");
						break;
					}
				}
				// The type byte follows the header, and the payload is written as is, not
				// reversed.
				_pack_byte(ext.Type & 0xff);

				stream.Write(ext.Data, 0, ext.Data.Length);
			}

			void _pack_array (System.Collections.IList list)
			{
				// Fixarray packs a count of up to 15 into the code, so 3 elements give 0x93.
				if (list.Count <= 15) {
					_pack_byte( 0x90 | list.Count);
				}else if (list.Count <= Mathf.Pow (2, 16) - 1) {
					_pack_byte(0xdc );
					_pack_bytes(list.Count, 2);
				} else if (list.Count <= Mathf.Pow (2, 32) - 1) {
					_pack_byte( 0xdd );
					_pack_bytes( list.Count, 4);
				} else
					throw new MessagePackException ("[ _pack_array ]huge array");

				// Each element goes back through _packb, so nested lists and dictionaries are
				// written depth first.
				for (int i = 0; i < list.Count; i++)
					_packb( list[i] );
			}

			void _pack_map (System.Collections.IDictionary map)
			{
				if (map.Count <= 15) {
					_pack_byte( 0x80 | map.Count );
				}else if (map.Count <= Mathf.Pow (2, 16) - 1) {
					_pack_byte( 0xde );
					_pack_bytes( map.Count, 2);
				} else if (map.Count <= Mathf.Pow (2, 32) - 1) {
					_pack_byte( 0xdf );
					_pack_bytes( map.Count, 4);
				} else
					throw new MessagePackException ("[ _pack_map ]huge map");
				string key;
				foreach (var e in map.Keys){
					// Each key is cast to string, so a map with non-string keys throws
					// InvalidCastException.
					key = (string)e;
					_packb(key);
					_packb(map[key]);
				}
			}

			/// <summary>
			/// Checks null and JSONObject first, then strings, booleans, lists, dictionaries, chars
			/// (as one-char strings), numbers and Ext. The first match wins, and any other type
			/// throws.
			/// </summary>
			void _packb (object o)
			{
				if (o == null) {
					_pack_nil();
				}else if (o is JSONObject) {
					_pack_jsonobject( (JSONObject)o );
				} else {
					string sValue = o as string;
					System.Collections.IList lValue = o as System.Collections.IList;
					System.Collections.IDictionary dValue = o as System.Collections.IDictionary;

					if (sValue != null) {
						_pack_string(sValue);
					}else if (o is bool) {
						_pack_boolean( (bool)o );
					}else if(o is SBool) {
						// Wrapped types are cast to their primitive and packed the same way as
						// that primitive.
						_pack_boolean( (bool)(SBool)o );
					} else if (lValue != null) {
						_pack_array(lValue);
					} else if (dValue != null) {
						_pack_map(dValue);
					} else if(o is char) {
						_pack_string(o.ToString());
					}else if(o is float) {
						_pack_float((float)o);
					}else if(o is SFloat){
						_pack_float((float)(SFloat)o);
					}else if(o is int) {
						_pack_long( (int)o);
					}else if(o is SInt) {
						_pack_long((long)(SInt)o);
					}else if(o is long) {
						_pack_long((long)o);
					}else if(o is SLong) {
						_pack_long((long)(SLong)o);
					}else if(o is double) {
						_pack_double((double)o);
					}else if(o is SDouble) {
						_pack_double((double)(SDouble)o);
					}else if(o is Ext) {
						_pack_ext((Ext)o);
					}
					else
					throw new MessagePackException (string.Format ("[ _packb ]unsupported type:{0}.", o.GetType ()));
				}
			}

			void _pack_jsonobject(JSONObject o)
			{
				// Maps each JSONObject kind to the matching MessagePack type. BAKED is written as
				// its stored string, and NUMBER goes through the integer packer.
				switch(o.type){
				case JSONObject.Type.NULL:
					_pack_nil();
					break;
				case JSONObject.Type.STRING:
					_pack_string(o.str);
					break;
				case JSONObject.Type.BAKED:
					_pack_string(o.str);
					break;
				case JSONObject.Type.BOOL:
					_pack_boolean(o.b);
					break;
				case JSONObject.Type.NUMBER:
					_pack_long(o.n);
					break;
				case JSONObject.Type.ARRAY:
					_pack_jsonarray(o);
					break;
				case JSONObject.Type.OBJECT:
					_pack_jsonmap(o);
					break;
				default:
					throw new MessagePackException (string.Format ("[ _pack_jsonobject ]unsupported type:{0}.", o.type));
				}
			}

			void _pack_jsonarray(JSONObject list)
			{
				if (list.Count <= 15) {
					_pack_byte( 0x90 | list.Count);
				}else if (list.Count <= Mathf.Pow (2, 16) - 1) {
					_pack_byte(0xdc );
					_pack_bytes(list.Count, 2);
				} else if (list.Count <= Mathf.Pow (2, 32) - 1) {
					_pack_byte( 0xdd );
					_pack_bytes( list.Count, 4);
				} else
					throw new MessagePackException ("[ _pack_jsonarray ]huge array");
				for (int i = 0; i < list.Count; i++)
					_pack_jsonobject( list[i] );
			}

			void _pack_jsonmap(JSONObject map)
			{
				if (map.Count <= 15) {
					_pack_byte( 0x80 | map.Count );
				}else if (map.Count <= Mathf.Pow (2, 16) - 1) {
					_pack_byte( 0xde );
					_pack_bytes( map.Count, 2);
				} else if (map.Count <= Mathf.Pow (2, 32) - 1) {
					_pack_byte( 0xdf );
					_pack_bytes( map.Count, 4);
				} else
					throw new MessagePackException ("[ _pack_map ]huge map");
				// Keys come from map.keys and each value is looked up by its key, so every value
				// is written right after its own key.
				foreach (string key  in map.keys){
					_packb(key);
					_pack_jsonobject(map[key]);
				}
			}
		}
	}
}
