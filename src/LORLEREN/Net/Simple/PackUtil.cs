/*
 * Writes values into a Packet and reads them back by runtime type. Primitives and strings go
 * straight through the Packet getters and setters, and IWrapper types encode and decode
 * themselves. Arrays are written as a short count followed by each element, recursing per element.
 * CreatePacket builds an outgoing call as seqID, opcode, then the arguments, and Unpack must be
 * given the same types in the same order to read them back.
 */
using System;

namespace LORLEREN.Net.Simple
{
	public class PackUtil {
		public static object Unpack(Type type, Packet pack){
			if(type == typeof(int)){
				return pack.GetInt();
			}
			else if(type == typeof(long)){
				return pack.GetLong();
			}
			else if(type == typeof(short)){
				return pack.GetShort();
			}
			else if(type == typeof(bool)){
				return pack.GetBool();
			}
			else if(type == typeof(float)){
				return pack.GetFloat();
			}
			else if(type == typeof(double)){
				return pack.GetDouble();
			}
			else if(type == typeof(string)){
				return pack.GetString();
			}
			else if(typeof(IWrapper).IsAssignableFrom(type)){
                // Activator needs a public parameterless constructor on the wrapper type.
                IWrapper wrapper = Activator.CreateInstance(type) as IWrapper;
				wrapper.Decode (pack);
				return wrapper;
			}
			else if(type.IsArray){
				// This is the count prefix that Pack writes; for example, an int[] of {5, 6}
				// arrives as short 2, then int 5, then int 6.
				short length = pack.GetShort ();
				var eleType = type.GetElementType();
				var array = Array.CreateInstance(eleType, length);
				for (var i = 0; i < array.Length; i++) {
					array.SetValue(Unpack(eleType,pack),i);
				}
				return array;
			}
			else {
				throw new Exception("invalid packet argument type: " + type);
			}
		}

		public static void Pack(Packet pack, object val)
		{
			Type type = val.GetType();
			if(type == typeof(int)){
				pack.PutInt((int)val);
			}
			else if(type == typeof(long)){
				pack.PutLong((long)val);
			}
			else if(type == typeof(short)){
				pack.PutShort((short)val);
			}
			else if(type == typeof(bool)){
				pack.PutBool((bool)val);
			}
			else if(type == typeof(float)){
				pack.PutFloat((float)val);
			}
			else if(type == typeof(double)){
				pack.PutDouble((double)val);
			}
			else if(type == typeof(string)){
				pack.PutString(val as string);
			}
			else if(typeof(IWrapper).IsAssignableFrom(type)){
                IWrapper wrapper = val as IWrapper;
                    wrapper.Encode(pack);
			}
			else if(type.IsArray){
				var array = val as Array;
				if(array == null){
					pack.PutShort(0);
					return;
				}
				// The count is cast to short, so a length above 32767 wraps in the prefix.
				Pack(pack, (short)array.Length);
                for(var i = 0; i < array.Length; i++){
					Pack(pack, array.GetValue(i));
				}
			}
			else {
				throw new Exception("invalid packet argument type:" + type);
			}
		}

		public static Packet CreatePacket(short seqID, short opcode, object[] args){
			Packet pack = new Packet();
			pack.PutShort(seqID);
			pack.PutShort(opcode);
			if (args != null) {
				for (int i = 0; i < args.Length; i++) {
					object val = args [i];
					if (val != null) {
						Pack (pack, val);
					} else {
						Log.e("CallServer, arg is null, opcode=" + opcode);
						pack.PutString(string.Empty);
					}
				}
			}
			pack.Rewind ();
			return pack;
		}
	}
}
