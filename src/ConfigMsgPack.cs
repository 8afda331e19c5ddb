/*
 * Encodes values to MessagePack bytes and decodes MessagePack bytes back into plain .NET objects.
 * The public static methods only forward the work. Encoding goes to a new _Serializer on each
 * call, which walks the value recursively and writes type codes and big-endian payloads into a
 * MemoryStream. Decoding goes to one lazily created _Parser shared by every call, which loads the
 * input into its fields, reads one value by recursive dispatch on the type code, and then clears
 * those fields. Decoded values come back as int, long, float, bool, string, null, Ext,
 * List<object> or Dictionary<object, object>, and the string forms carry one byte per char.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using UnityEngine;

public class ConfigMsgPack
{
    /// <summary>
    /// Encodes obj and returns its bytes packed one per char, which is the form Deserialize(string)
    /// expects.
    /// </summary>
    public static string Serialize(object obj)
    {
        return _Serializer.Serialize(obj);
    }

    /// <summary>
    /// Encodes obj and returns the MessagePack bytes; a value of a type the serializer has no case
    /// for throws MessagePackException.
    /// </summary>
    public static byte[] SerializeBytes(object obj)
    {
        return _Serializer.SerializeBytes(obj);
    }

    /// <summary>
    /// The string is turned back into bytes with ISO-8859-1, one byte a char, as Serialize made it.
    /// </summary>
    public static object Deserialize(string stream)
    {
        return _Parser.Deserialize(stream);
    }

    /// <summary>
    /// Decodes the first value in the whole array.
    /// </summary>
    public static object DeserializeBytes(byte[] stream)
    {
        return _Parser.Deserialize(stream);
    }

    /// <summary>
    /// Length comes before offset: the value is read from stream starting at index offset, with
    /// length bytes counted as its data.
    /// </summary>
    public static object DeserializeBytes(byte[] stream, int length, int offset)
    {
        return _Parser.Deserialize(stream, length, offset);
    }

    /// <summary>
    /// Reader whose read position lives in instance fields. Each Deserialize overload sets those
    /// fields, runs _unpackb once and then resets them, so the shared instance keeps no input
    /// between completed calls. Concurrent calls would share the same position fields.
    /// </summary>
    private sealed class _Parser
    {
        /// <summary>
        /// Created on first use by whichever Deserialize overload runs first; the null check takes
        /// no lock.
        /// </summary>
        private static _Parser sInstance;
        /// <summary>
        /// Index into mStream of the next byte readBytes will copy.
        /// </summary>
        private int mOffset;
        /// <summary>
        /// Number of bytes the current call treats as its data, measured from the starting offset.
        /// </summary>
        private int mDataCount;
        private byte[] mStream;
        /// <summary>
        /// Bytes consumed so far in the current call; ReadCompleted and InitialCapacity compare it
        /// with mDataCount.
        /// </summary>
        private int mReadCount = 0;
        /// <summary>
        /// Scratch buffer returned by every readBytes call and overwritten by the next one, so a
        /// caller must take what it needs from it before reading again.
        /// </summary>
        private byte[] mTemp;

        public _Parser()
        {
            mTemp = new byte[32];
        }

        public static object Deserialize(string stream)
        {
            if (sInstance == null)
            {
                sInstance = new _Parser();
            }

            return sInstance.DeSerializeValue(stream);
        }

        public static object Deserialize(byte[] stream)
        {
            if (sInstance == null)
            {
                sInstance = new _Parser();
            }

            return sInstance.DeSerializeValue(stream);
        }

        public static object Deserialize(byte[] stream, int length, int offset)
        {
            if (sInstance == null)
            {
                sInstance = new _Parser();
            }

            return sInstance.DeSerializeValue(stream, length, offset);
        }

        /// <summary>
        /// True once exactly mDataCount bytes have been consumed; the array and map loops use it to
        /// stop early.
        /// </summary>
        bool ReadCompleted
        {
            get { return mDataCount == mReadCount; }
        }

        /// <summary>
        /// Copies n bytes at mOffset into mTemp and advances both mOffset and mReadCount by n.
        /// Multi-byte numbers are big-endian on the wire, so when reverse is set on a little-endian
        /// host the bytes are copied back to front for BitConverter. For example, the uint16 bytes
        /// 0x01 0x02 land as 0x02 0x01, and ToUInt16 yields 258.
        /// </summary>
        private byte[] readBytes(int n, bool reverse = true)
        {
            // A negative n, which comes from a signed 32-bit length, throws here before anything
            // is copied, as does a request for more bytes than remain in the array.
            if (n < 0 || n > mStream.Length - mOffset || mReadCount > mDataCount)
            {
                throw new MessagePackException("[ readValue ]Insufficien Data");
            }
            var newOffset = mOffset + n;
            if (newOffset > mStream.Length || mReadCount > mDataCount)
            {
                throw new MessagePackException("[ readValue ]Insufficien Data");
            }

            // Grows the scratch buffer to the next multiple of 32 above n: n = 40 gives 64, and n
            // = 64 gives 96. The buffer never shrinks.
            if (n > mTemp.Length)
            {
                mTemp = new byte[n + 32 - n % 32];
            }

            var data = mTemp;
            // Single bytes need no reordering, and raw payloads pass reverse = false to keep their
            // order.
            if ((n > 1) && (reverse) && (BitConverter.IsLittleEndian))
            {
                int j = 0;
                for (int i = n - 1; i >= 0; i--)
                {
                    data[j++] = mStream[mOffset + i];
                }
            }
            else
            {
                for (int j = 0; j < n; j++)
                {
                    data[j] = mStream[mOffset + j];
                }
            }
            mOffset = newOffset;
            mReadCount += n;
            return data;
        }

        /// <summary>
        /// A single byte is never reversed, so the default reverse flag does not matter here.
        /// </summary>
        private byte readCode()
        {
            byte[] code = readBytes(1);
            return code[0];
        }

        /// <summary>
        /// Caps the preallocated capacity at the bytes still unread, so a forged huge count cannot
        /// allocate a huge list up front; a negative count, from the signed read of a 32-bit length,
        /// throws.
        /// </summary>
        private int InitialCapacity(int length, int code)
        {
            if (length < 0)
            {
                throw new MessagePackException(string.Format("[ InitialCapacity ]invalid length:{2}. code:{0}, offset:{1}.", code, mOffset, length));
            }
            // A map 32 header claiming 1,000,000 entries with 40 bytes left gets a capacity of 40.
            return Math.Min(length, Math.Max(0, mDataCount - mReadCount));
        }

        private object DeSerializeValue(byte[] stream)
        {
            this.mStream = stream;
            this.mOffset = 0;
            // Note that Clean runs only after a successful parse, so the read counter is reset
            // here at the start of each call.
            this.mReadCount = 0;
            this.mDataCount = stream.Length;
            // Exactly one top-level value is read; any bytes after it are left unread and raise no
            // error.
            object result = _unpackb();
            Clean();
            return result;
        }

        private object DeSerializeValue(byte[] stream, int length, int offset)
        {
            // mStream is the full array and reading starts at offset; ReadCompleted and
            // InitialCapacity count against length from that point.
            this.mStream = stream;
            this.mOffset = offset;
            this.mReadCount = 0;
            this.mDataCount = length;
            object result = _unpackb();
            Clean();
            return result;
        }

        private object DeSerializeValue(string stream)
        {
            // Each char becomes one byte, and chars above U+00FF go through the encoder's
            // replacement fallback.
            this.mStream = Encoding.GetEncoding(28591).GetBytes(stream);
            this.mOffset = 0;
            this.mReadCount = 0;
            // mDataCount is the encoded byte count of the string.
            this.mDataCount = this.mStream.Length;
            object result = _unpackb();
            Clean();
            return result;
        }

        /// <summary>
        /// Drops the reference to the input array and zeroes the counters; mTemp is kept for reuse
        /// by later calls.
        /// </summary>
        private void Clean()
        {
            this.mStream = null;
            this.mOffset = 0;
            this.mDataCount = 0;
            this.mReadCount = 0;
        }

        /// <summary>
        /// Reads one type code and dispatches by MessagePack code range. Arrays and maps call back
        /// into this method for each element, so the recursion depth follows the nesting in the
        /// data.
        /// </summary>
        private object _unpackb()
        {

            int code = readCode();
            // This is the integer family: positive fixint 0x00–0x7f, uint 8–64 at 0xcc–0xcf, int
            // 8–64 at 0xd0–0xd3 and negative fixint 0xe0–0xff. Only the two 64-bit codes produce a
            // long; every other integer comes back as int.
            if ((code >= 0x00 && code <= 0x7f) ||
                (code >= 0xcc && code <= 0xcf) ||
                (code >= 0xd0 && code <= 0xd3) ||
                (code >= 0xe0 && code <= 0xff))
            {
                if (IsLong(code))
                {
                    return _unpack_long(code);
                }
                return _unpack_integer(code);
            }
            else if ((code >= 0x80 && code <= 0x8f) ||
                     (code == 0xde || code == 0xdf))
            {
                return _unpack_map(code);
            }
            else if ((code >= 0x90 && code <= 0x9f) ||
                     (code == 0xdc || code == 0xdd))
            {
                return _unpack_array(code);
            }
            else if ((code >= 0xa0 && code <= 0xbf) ||
                     (code >= 0xd9 && code <= 0xdb))
            {
                return _unpack_string(code);
            }
            else if (code == 0xc0)
            {
                return _unpack_nil(code);
            }
            else if (code == 0xc1)
            {
                return _unpack_reserved(code);
            }
            else if (code == 0xc2 || code == 0xc3)
            {
                return _unpack_boolean(code);
            }
            else if (code >= 0xc4 && code <= 0xc6)
            {
                return _unpack_binary(code);
            }
            else if ((code >= 0xc7 && code <= 0xc9) ||
                     (code >= 0xd4 && code <= 0xd8))
            {
                return _unpack_ext(code);
            }
            else if (code == 0xca || code == 0xcb)
            {
                return _unpack_float(code);
            }
            throw new MessagePackException(string.Format("[ _unpackb ]unsupported code: {0}.", code));
        }

        /// <summary>
        /// Both float 32 and float 64 come back as float; a float 64 payload is read as eight bytes
        /// and converted with Convert.ToSingle.
        /// </summary>
        private float _unpack_float(int code)
        {
            byte[] bytes;
            float result;
            if (code == 0xca)// float
            {
                bytes = readBytes(4);
                result = BitConverter.ToSingle(bytes, 0);
            }
            else if (code == 0xcb) // double
            {
                bytes = readBytes(8);
                result = Convert.ToSingle(BitConverter.ToDouble(bytes, 0));
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_float ]logic error, not float. code:{0}, offset:{1}.", code, mOffset));
            }

            return result;
        }

        /// <summary>
        /// The ext layout is a length, then one type byte, then the payload. The length is fixed by
        /// the code for fixext 1–16, or read from 1, 2 or 4 bytes for ext 8/16/32.
        /// </summary>
        private Ext _unpack_ext(int code)
        {
            int length;
            Ext result = null;
            if (code == 0xd4)  // fixext 1
            {
                length = 1;
            }
            else if (code == 0xd5)// fixext 2
            {
                length = 2;
            }
            else if (code == 0xd6)// fixext 4
            {
                length = 4;
            }
            else if (code == 0xd7)//fixext 8
            {
                length = 8;
            }
            else if (code == 0xd8)//fixext 16
            {
                length = 16;
            }
            else if (code == 0xc7)//ext 8
            {
                length = readBytes(1)[0];
            }
            else if (code == 0xc8)//ext 16
            {
                length = BitConverter.ToUInt16(readBytes(2), 0);
            }
            else if (code == 0xc9)//ext 32
            {
                // The length is read as signed, so a 32-bit length of 2^31 or more turns negative
                // and readBytes throws.
                length = BitConverter.ToInt32(readBytes(4), 0);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_binary ]logic error, not string. code:{0}, offset:{1}.", code, mOffset));
            }
            // Arguments run left to right, so the type byte is taken out of the scratch buffer
            // before the payload read reuses it. The payload argument is the scratch buffer
            // itself, which may be longer than length.
            result = new Ext(readBytes(1)[0], readBytes(length, false), length);
            return result;
        }

        /// <summary>
        /// bin 8/16/32 payloads are decoded as UTF-8 text, so binary data comes back as a string
        /// rather than a byte array.
        /// </summary>
        private string _unpack_binary(int code)
        {
            int length;
            if (code == 0xc4)//bin 8
            {
                length = readBytes(1)[0];
            }
            else if (code == 0xc5)//bin 16
            {
                length = BitConverter.ToUInt16(readBytes(2), 0);
            }
            else if (code == 0xc6)//bin 32
            {
                length = BitConverter.ToInt32(readBytes(4), 0);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_binary ]logic error, not string. code:{0}, offset:{1}.", code, mOffset));
            }
            // Passing length matters because the scratch buffer can hold older bytes past it.
            return Encoding.UTF8.GetString(readBytes(length, false), 0, length);
        }

        private bool _unpack_boolean(int code)
        {
            if (code == 0xc3)
            {
                return true;
            }
            else if (code == 0xc2)
            {
                return false;
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_boolean ]logic error, not boolean. code:{0}, offset:{1}.", code, mOffset));
            }
        }

        private object _unpack_reserved(int code)
        {
            throw new MessagePackException(string.Format("[ _unpack_reserved ]logic or reserved error. code:{0}, offset:{1}.", code, mOffset));

        }

        private object _unpack_nil(int code)
        {
            if (code == 0xc0)
            {
                return null;
            }
            throw new MessagePackException(string.Format("[ _unpack_nil ]logic error, not boolean. code:{0}, offset:{1}.", code, mOffset));
        }

        private string _unpack_string(int code)
        {
            int length;
            if ((code & 0xe0) == 0xa0)//fixstr
            {
                // fixstr keeps the byte count in the low five bits: 0xa5 & 0x1f gives 5.
                length = code & (~0xe0);
            }
            else if (code == 0xd9)//str 8
            {
                length = readBytes(1)[0];
            }
            else if (code == 0xda)//str 16
            {
                length = BitConverter.ToUInt16(readBytes(2), 0);
            }
            else if (code == 0xdb)//str 32
            {
                length = BitConverter.ToInt32(readBytes(4), 0);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_string ]logic error, not string. code:{0}, offset:{1}.", code, mOffset));
            }
            // length is a UTF-8 byte count, not a char count; only the first length bytes of the
            // scratch buffer are decoded.
            string result = Encoding.UTF8.GetString(readBytes(length, false), 0, length);
            return result;
        }

        private List<object> _unpack_array(int code)
        {
            int length;
            if ((code & 0xf0) == 0x90)//fixarray
            {
                // fixarray keeps its count in the low four bits, so 0x93 gives 3.
                length = code & (~0xf0);
            }
            else if (code == 0xdc)//array 16
            {
                length = BitConverter.ToUInt16(readBytes(2), 0);
            }
            else if (code == 0xdd)//array 32
            {
                length = BitConverter.ToInt32(readBytes(4), 0);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_array ]logic error, not array. code:{0}, offset:{1}.", code, mOffset));
            }
            var result = new List<object>(InitialCapacity(length, code));
            // If the data ends before the declared count, the loop stops and returns what it has.
            // For example, 0x93 0x01 0x02 as the whole input yields the two-element list [1, 2].
            for (int i = 0; i < length; i++)
            {
                if (ReadCompleted)
                {
                    break;
                }
                result.Add(_unpackb());
            }
            return result;
        }

        private Dictionary<object, object> _unpack_map(int code)
        {
            int length;
            if ((code & 0xf0) == 0x80)//fixmap
            {
                length = code & (~0xf0);
            }
            else if (code == 0xde)//map 16
            {
                length = BitConverter.ToUInt16(readBytes(2), 0);
            }
            else if (code == 0xdf)//map 32
            {
                length = BitConverter.ToInt32(readBytes(4), 0);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_map ]logic error, not map. code:{0}, offset:{1}.", code, mOffset));
            }
            var result = new Dictionary<object, object>(InitialCapacity(length, code));
            object key;
            for (int i = 0; i < length; i++)
            {
                if (ReadCompleted)
                {
                    break;
                }
                key = _unpackb();
                // Null keys and repeated keys throw. Keys compare by Equals on boxed values, so an
                // int key 1 and a long key 1 (from an int 64 code) count as different keys.
                if (key == null || result.ContainsKey(key))
                {
                    throw new MessagePackException(string.Format("[ _unpack_map ]logic error, unknown key:{2}. code:{0}, offset:{1}.", code, mOffset, key));
                }
                object value = _unpackb();
                result[key] = value;
            }
            return result;
        }

        /// <summary>
        /// Only int 64 and uint 64 need a long; uint 32 values go through _unpack_integer.
        /// </summary>
        private static bool IsLong(int code)
        {
            if (code == 0xd3 || code == 0xcf)
            {
                return true;
            }
            return false;
        }

        private long _unpack_long(int code)
        {
            long result;
            if (code == 0xd3)//int 64
            {
                result = BitConverter.ToInt64(readBytes(8), 0);
            }
            else if (code == 0xcf)//uint 64
            {
                // The cast keeps the bit pattern, so uint 64 values of 2^63 and above come back
                // negative.
                result = (long)BitConverter.ToUInt64(readBytes(8), 0);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_integer ]logic error, not integer. code:{0}, offset:{1}.", code, mOffset));
            }
            return result;
        }

        /// <summary>
        /// Returns the value as an int; codes 0xcc–0xce and 0xd0–0xd2 read 1, 2 or 4 payload bytes.
        /// </summary>
        private int _unpack_integer(int code)
        {
            if ((code & 0xe0) == 0xe0)//negative fixnum
            {
                // Negative fixint stores -32..-1 in the low five bits. So 0xff gives -((0x00) + 1)
                // = -1, and 0xe0 gives -(0x1f + 1) = -32.
                return -((~code & 0xff) + 1);
            }
            if ((code & 0x80) == 0)//positive fiexnum
            {
                return code;
            }
            if (code == 0xd0)//int 8
            {
                var tempBytes = readBytes(1);
                // The sbyte cast sign-extends, so 0x9c reads as -100.
                return (sbyte)tempBytes[0];
            }
            else if (code == 0xcc)//uint 8
            {
                return readBytes(1)[0];
            }
            else if (code == 0xd1) // int 16
            {
                return BitConverter.ToInt16(readBytes(2), 0);
            }
            else if (code == 0xcd) // uint 16
            {
                return BitConverter.ToUInt16(readBytes(2), 0);
            }
            else if (code == 0xd2) // int 32
            {
                return BitConverter.ToInt32(readBytes(4), 0);
            }
            else if (code == 0xce) // uint 32
            {
                // The cast keeps the bit pattern, so uint 32 values of 2^31 and above come back
                // negative.
                return (int)BitConverter.ToUInt32(readBytes(4), 0);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _unpack_integer ]logic error, not integer. code:{0}, offset:{1}.", code, mOffset));
            }
        }
    }


    /// <summary>
    /// Writer that owns one MemoryStream. Each public entry point creates a fresh instance, and
    /// _SerializeBytes disposes the stream, so an instance serializes one value only.
    /// </summary>
    private sealed class _Serializer
    {
        private MemoryStream stream;

        private _Serializer()
        {
            stream = new MemoryStream();
        }

        public static string Serialize(object obj)
        {
            _Serializer serializer = new _Serializer();
            return serializer.SerializeValue(obj);
        }

        public static byte[] SerializeBytes(object obj)
        {
            _Serializer serializer = new _Serializer();
            return serializer._SerializeBytes(obj);
        }

        /// <summary>
        /// Packs obj into the stream, copies the bytes out with ToArray and disposes the stream;
        /// after this the instance cannot write again.
        /// </summary>
        public byte[] _SerializeBytes(object obj)
        {
            _packb(obj);
            var bytes = stream.ToArray();
            stream.Dispose();
            stream = null;
            return bytes;
        }

        public string SerializeValue(object obj)
        {
            // Returns raw bytes as a string through ISO-8859-1 (code page 28591), one char a byte;
            // Deserialize(string) reverses it with the same encoding.
            return Encoding.GetEncoding(28591).GetString(_SerializeBytes(obj));
        }

        private void _pack_nil()
        {
            // GetBytes on an int gives four bytes, and only the first is written; on a
            // little-endian host that is the low byte, 0xc0.
            var bytes = BitConverter.GetBytes(0xc0);
            stream.Write(bytes, 0, 1);
        }

        /// <summary>
        /// Writes the low byte of code the same way as _pack_nil; used for type codes and for
        /// one-byte lengths.
        /// </summary>
        private void _pack_byte(int code)
        {
            var bytes = BitConverter.GetBytes(code);
            stream.Write(bytes, 0, 1);
        }

        /// <summary>
        /// Converts value to network (big-endian) order and writes its last offset bytes, which are
        /// the low-order bytes, most significant first. For example, 300 with offset 2 writes 0x01
        /// 0x2C, and -1 with offset 1 writes 0xff.
        /// </summary>
        private void _pack_bytes(int value, int offset)
        {
            var size = IPAddress.HostToNetworkOrder(value);
            var bytes = BitConverter.GetBytes(size);
            stream.Write(bytes, bytes.Length - offset, offset);
        }

        /// <summary>
        /// Works the same way for a long, whose eight big-endian bytes allow offsets up to 8.
        /// </summary>
        private void _pack_bytes(long value, int offset)
        {
            var size = IPAddress.HostToNetworkOrder(value);
            var bytes = BitConverter.GetBytes(size);
            stream.Write(bytes, bytes.Length - offset, offset);
        }

        /// <summary>
        /// Picks the shortest MessagePack integer form for value. For example, 100 is a single
        /// byte, 200 becomes 0xcc 0xc8, 1000 becomes 0xcd 0x03 0xe8, and -100 becomes 0xd0 0x9c.
        /// </summary>
        private void _pack_integer(int value)
        {
            if (value < 0)
            {
                if (value >= -32)
                {
                    // Negative fixnum: the low byte of value in two's complement, e.g. -1 becomes
                    // 0xff.
                    _pack_bytes(value, 1);
                }
                else if (value >= -Mathf.Pow(2, 7))
                {
                    _pack_byte(0xd0);
                    _pack_bytes(value, 1);
                }
                else if (value >= -Mathf.Pow(2, 15))
                {
                    _pack_byte(0xd1);
                    _pack_bytes(value, 2);
                }
                else if (value >= -Mathf.Pow(2, 31))
                {
                    _pack_byte(0xd2);
                    _pack_bytes(value, 4);
                }
                else
                {
                    throw new MessagePackException("[ _pack_long ]huge signed int");
                }
            }
            else
            {
                if (value <= 127)
                {
                    _pack_bytes(value, 1);
                }
                else if (value <= Mathf.Pow(2, 8) - 1)
                {
                    _pack_byte(0xcc);
                    _pack_bytes(value, 1);
                }
                else if (value <= Mathf.Pow(2, 16) - 1)
                {
                    _pack_byte(0xcd);
                    _pack_bytes(value, 2);
                }
                else if (value <= Mathf.Pow(2, 32) - 1)
                {
                    _pack_byte(0xce);
                    _pack_bytes(value, 4);
                }
                else
                {
                    throw new MessagePackException("[ _pack_long ]huge unsigned int");
                }
            }
        }

        /// <summary>
        /// Follows the same ladder as _pack_integer, adding int 64 (0xd3) and uint 64 (0xcf) steps
        /// for values that do not fit the 32-bit forms.
        /// </summary>
        private void _pack_long(long value)
        {
            if (value < 0)
            {
                if (value >= -32)
                {
                    _pack_bytes(value, 1);
                }
                else if (value >= -Mathf.Pow(2, 7))
                {
                    _pack_byte(0xd0);
                    _pack_bytes(value, 1);
                }
                else if (value >= -Mathf.Pow(2, 15))
                {
                    _pack_byte(0xd1);
                    _pack_bytes(value, 2);
                }
                else if (value >= -Mathf.Pow(2, 31))
                {
                    _pack_byte(0xd2);
                    _pack_bytes(value, 4);
                }
                else if (value >= -Mathf.Pow(2, 63))
                {
                    _pack_byte(0xd3);
                    _pack_bytes(value, 8);
                }
                else
                {
                    throw new MessagePackException("[ _pack_long ]huge signed int");
                }
            }
            else
            {
                if (value <= 127)
                {
                    _pack_bytes(value, 1);
                }
                else if (value <= Mathf.Pow(2, 8) - 1)
                {
                    _pack_byte(0xcc);
                    _pack_bytes(value, 1);
                }
                else if (value <= Mathf.Pow(2, 16) - 1)
                {
                    _pack_byte(0xcd);
                    _pack_bytes(value, 2);
                }
                else if (value <= Mathf.Pow(2, 32) - 1)
                {
                    _pack_byte(0xce);
                    _pack_bytes(value, 4);
                }
                else if (value <= Mathf.Pow(2, 64) - 1)
                {
                    _pack_byte(0xcf);
                    _pack_bytes(value, 8);
                }
                else
                {
                    throw new MessagePackException("[ _pack_long ]huge unsigned int");
                }
            }
        }

        private void _pack_boolean(bool b)
        {
            if (b)
            {
                _pack_byte(0xc3);
            }
            else
            {
                _pack_byte(0xc2);
            }
        }

        /// <summary>
        /// BitConverter.GetBytes(float) returns four bytes, so the float 32 code 0xca is written.
        /// On a little-endian host the bytes are flipped to big-endian, which is the order
        /// readBytes reverses when decoding.
        /// </summary>
        private void _pack_float(float f)
        {
            var bytes = BitConverter.GetBytes(f);
            if (bytes.Length == 4)
            {
                _pack_byte(0xca);//float
            }
            else
            {
                _pack_byte(0xcb);//double
            }
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The header holds the UTF-8 byte count, not the char count. For example, "é" is one char
        /// but two bytes, so it is written as 0xa2 followed by 0xc3 0xa9.
        /// </summary>
        private void _pack_string(string s)
        {
            var bytes = Encoding.UTF8.GetBytes(s);
            if (bytes.Length <= 31)
            {
                _pack_byte(0xa0 | bytes.Length);//str
            }
            else if (bytes.Length <= Mathf.Pow(2, 8) - 1)
            {
                _pack_byte(0xd9);//str8
                // str 8 stores its length in a single byte, written through _pack_byte.
                _pack_byte(bytes.Length);
            }
            else if (bytes.Length <= Mathf.Pow(2, 16) - 1)
            {
                _pack_byte(0xda);//str16
                _pack_bytes(bytes.Length, 2);
            }
            else if (bytes.Length <= Mathf.Pow(2, 32) - 1)
            {
                _pack_byte(0xdb);//str32
                _pack_bytes(bytes.Length, 4);
            }
            else
            {
                throw new MessagePackException("[ _pack_string ]huge string");
            }
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Payloads of exactly 1, 2, 4, 8 or 16 bytes use the fixext codes with no length field.
        /// Other sizes get ext 8, 16 or 32 with the length in 1, 2 or 4 bytes, so a 3-byte payload
        /// gives 0xc7 0x03.
        /// </summary>
        private void _pack_ext(Ext ext)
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
                    else
                    {
                        throw new MessagePackException("[ _pack_ext ]huge ext data");
                    }
                    break;
            }
            // Only the low eight bits of Type are written, as the type byte that follows the
            // header.
            _pack_byte(ext.Type & 0xff);
            stream.Write(ext.Data, 0, ext.Data.Length);
        }

        /// <summary>
        /// MessagePack has no array 8, so counts from 16 to 65535 use array 16: 20 elements give
        /// 0xdc 0x00 0x14.
        /// </summary>
        private void _pack_array(IList list)
        {
            if (list.Count <= 15)
            {
                _pack_byte(0x90 | list.Count);
            }
            else if (list.Count <= Mathf.Pow(2, 16) - 1)
            {
                _pack_byte(0xdc);
                _pack_bytes(list.Count, 2);
            }
            else if (list.Count <= Mathf.Pow(2, 32) - 1)
            {
                _pack_byte(0xdd);
                _pack_bytes(list.Count, 4);
            }
            else
            {
                throw new MessagePackException("[ _pack_array ]huge array");
            }

            for (int i = 0; i < list.Count; i++)
            {
                _packb(list[i]);
            }
        }

        /// <summary>
        /// The header follows the same ladder as _pack_array with the map codes. Then each key is
        /// written followed by its value, in the order map.Keys enumerates them.
        /// </summary>
        private void _pack_map(IDictionary map)
        {
            if (map.Count <= 15)
            {
                _pack_byte(0x80 | map.Count);
            }
            else if (map.Count <= Mathf.Pow(2, 16) - 1)
            {
                _pack_byte(0xde);
                _pack_bytes(map.Count, 2);
            }
            else if (map.Count <= Mathf.Pow(2, 32) - 1)
            {
                _pack_byte(0xdf);
                _pack_bytes(map.Count, 4);
            }
            else
            {
                throw new MessagePackException("[ _pack_map ]huge map");
            }
            foreach (var key in map.Keys)
            {
                _packb(key);
                _packb(map[key]);
            }
        }

        /// <summary>
        /// Dispatches on the runtime type. JSONObject is tested before IList and IDictionary, so a
        /// JSONObject always goes through _pack_jsonobject. Types with no case here, such as
        /// double, short or byte, throw MessagePackException.
        /// </summary>
        private void _packb(object o)
        {
            if (o == null)
            {
                _pack_nil();
            }
            else if (o is JSONObject)
            {
                _pack_jsonobject(o as JSONObject);
            }
            else if (o is string)
            {
                _pack_string(o as string);
            }
            else if (o is bool)
            {
                _pack_boolean((bool)o);
            }
            else if (o is IList)
            {
                _pack_array(o as IList);
            }
            else if (o is IDictionary)
            {
                _pack_map(o as IDictionary);
            }
            else if (o is char)
            {
                // A char is written as a one-char string.
                _pack_string(o.ToString());
            }
            else if (o is float)
            {
                _pack_float((float)o);
            }
            else if (o is int)
            {
                _pack_integer((int)o);
            }
            else if (o is long)
            {
                _pack_long((long)o);
            }
            else if (o is Ext)
            {
                _pack_ext((Ext)o);
            }
            else
            {
                throw new MessagePackException(string.Format("[ _packb ]unsupported type:{0}.", o.GetType()));
            }
        }

        /// <summary>
        /// Maps each JSONObject type onto a MessagePack form. BAKED is written from str like
        /// STRING, and NUMBER goes through a cast to long, so it is always written as an integer.
        /// </summary>
        private void _pack_jsonobject(JSONObject o)
        {
            switch (o.type)
            {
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
                    _pack_long((long)o.n);
                    break;
                case JSONObject.Type.ARRAY:
                    _pack_jsonarray(o);
                    break;
                case JSONObject.Type.OBJECT:
                    _pack_jsonmap(o);
                    break;
                default:
                    throw new MessagePackException(string.Format("[ _pack_jsonobject ]unsupported type:{0}.", o.type));
            }
        }

        /// <summary>
        /// Uses the same header ladder as _pack_array, with each element packed as a JSONObject.
        /// </summary>
        private void _pack_jsonarray(JSONObject list)
        {
            if (list.Count <= 15)
            {
                _pack_byte(0x90 | list.Count);
            }
            else if (list.Count <= Mathf.Pow(2, 16) - 1)
            {
                _pack_byte(0xdc);
                _pack_bytes(list.Count, 2);
            }
            else if (list.Count <= Mathf.Pow(2, 32) - 1)
            {
                _pack_byte(0xdd);
                _pack_bytes(list.Count, 4);
            }
            else
            {
                throw new MessagePackException("[ _pack_jsonarray ]huge array");
            }

            for (int i = 0; i < list.Count; i++)
            {
                _pack_jsonobject(list[i]);
            }
        }

        /// <summary>
        /// Keys go through _packb and values through _pack_jsonobject, in map.keys order.
        /// </summary>
        private void _pack_jsonmap(JSONObject map)
        {
            if (map.Count <= 15)
            {
                _pack_byte(0x80 | map.Count);
            }
            else if (map.Count <= Mathf.Pow(2, 16) - 1)
            {
                _pack_byte(0xde);
                _pack_bytes(map.Count, 2);
            }
            else if (map.Count <= Mathf.Pow(2, 32) - 1)
            {
                _pack_byte(0xdf);
                _pack_bytes(map.Count, 4);
            }
            else
            {
                throw new MessagePackException("[ _pack_map ]huge map");
            }
            foreach (var key in map.keys)
            {
                _packb(key);
                _pack_jsonobject(map[key]);
            }
        }
    }
}
