/*
 * Holds small data carriers for Lua interop: a byte buffer copied from native memory or wrapped
 * from an array, a Lua state paired with an integer reference, a message packet with id, sequence,
 * error number and payload, and a delegate descriptor whose name comes from ToLuaExport helpers.
 */
using System;
using System.Runtime.InteropServices;
using LuaInterface;

public class LuaStringBuffer
{
    public byte[] buffer;

    public LuaStringBuffer(IntPtr source, int len)
    {
        buffer = new byte[len];
        // Copies len bytes out of native memory, so the array no longer depends on the source
        // pointer; a negative len throws.
        Marshal.Copy(source, buffer, 0, len);
    }

	public LuaStringBuffer(byte[] buf)
	{
		// Keeps the caller's array without copying, so later changes to it show through.
		buffer = buf;
	}
}

public class LuaRef
{
	public IntPtr L;
	public int reference;

    public LuaRef(IntPtr L, int reference)
    {
		this.L = L;
		this.reference = reference;
    }
}

public class MsgPacket
{
    public ushort id;
    public int seq;
    public ushort errno;
    public LuaStringBuffer data;
}

public class DelegateType
{
    public string name;
    public Type type;
    public string strType = string.Empty;

    public DelegateType(Type t)
    {
		type = t;
        strType = ToLuaExport.GetTypeStr(t);

        if (t.IsGenericType)
        {
            // Generic types take their library name from ToLuaExport.
            name = ToLuaExport.GetGenericLibName(t);
        }
        else
        {
            name = ToLuaExport.GetTypeStr(t);
            // Dots become underscores, so a type string A.B gives A_B.
            name = name.Replace(".", "_");
        }
    }

	public DelegateType SetName(string str)
	{
		name = str;
		// Returning this lets a caller chain SetName straight after construction.
		return this;
	}
}
