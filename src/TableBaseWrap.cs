/*
 * Exposes TableBase to Lua scripts. Register hands the regs method table and the fields property
 * table to LuaScriptMgr.RegisterLib under the Lua name "TableBase". Each listed callback then
 * unpacks its arguments from the Lua stack, calls the matching TableBase member and pushes any
 * result back. Most Read/Write entries accept two call shapes, chosen by the type at stack index
 * 1. A Stream there selects the static TableBase method, which takes the stream by ref and returns
 * it to Lua. A TableBase there selects the instance method. Successful callbacks return the number
 * of values they pushed for Lua.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using LuaInterface;

public class TableBaseWrap
{
	/// <summary>
	/// Method table given to RegisterLib. Each entry pairs the name Lua scripts call with the
	/// static callback that services it. "New" is the Lua-side constructor, and "__tostring" is the
	/// Lua metamethod used when a TableBase is turned into a string, for example by tostring().
	/// </summary>
	static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Translate", Translate),
		new LuaMethod("ToString", ToString),
		new LuaMethod("Deserialize", Deserialize),
		new LuaMethod("Serialize", Serialize),
		new LuaMethod("Dispose", Dispose),
		new LuaMethod("WriteVector3", WriteVector3),
		new LuaMethod("ReadVector3", ReadVector3),
		new LuaMethod("WriteVector2", WriteVector2),
		new LuaMethod("ReadVector2", ReadVector2),
		new LuaMethod("WriteString", WriteString),
		new LuaMethod("ReadString", ReadString),
		new LuaMethod("WriteFloat", WriteFloat),
		new LuaMethod("ReadFloat", ReadFloat),
		new LuaMethod("WriteFloatArray", WriteFloatArray),
		new LuaMethod("ReadFloatArray", ReadFloatArray),
		new LuaMethod("WriteInteger", WriteInteger),
		new LuaMethod("ReadInteger", ReadInteger),
		new LuaMethod("WriteIntegerArray", WriteIntegerArray),
		new LuaMethod("ReadIntegerArray", ReadIntegerArray),
		new LuaMethod("WriteIntegerArrayArray", WriteIntegerArrayArray),
		new LuaMethod("WriteStringArray", WriteStringArray),
		new LuaMethod("ReadIntegerArrayArray", ReadIntegerArrayArray),
		new LuaMethod("ReadStringArray", ReadStringArray),
		new LuaMethod("WriteBoolean", WriteBoolean),
		new LuaMethod("ReadBoolean", ReadBoolean),
		new LuaMethod("WriteColor", WriteColor),
		new LuaMethod("ReadColor", ReadColor),
		new LuaMethod("ReadVariant", ReadVariant),
		new LuaMethod("WriteVariant", WriteVariant),
		new LuaMethod("ConvertTwoDemensionIntArray", ConvertTwoDemensionIntArray),
		new LuaMethod("ConvertIntArray", ConvertIntArray),
		new LuaMethod("ConvertStringArray", ConvertStringArray),
		new LuaMethod("ConvertTable", ConvertTable),
		new LuaMethod("New", _CreateTableBase),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Property table: each entry has a Lua field name, a getter and a setter. LuaDeserializeFun,
	/// LuaSerializeFun and LuaDispose pass null as their getter, so scripts can assign them but
	/// have no getter here to read them back. id and LuaSysTable have both a getter and a setter.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("id", get_id, set_id),
		new LuaField("LuaDeserializeFun", null, set_LuaDeserializeFun),
		new LuaField("LuaSerializeFun", null, set_LuaSerializeFun),
		new LuaField("LuaDispose", null, set_LuaDispose),
		new LuaField("LuaSysTable", get_LuaSysTable, set_LuaSysTable),
	};

	/// <summary>
	/// Installs the two tables above into the Lua state L. The callbacks below are reached from Lua
	/// through these tables, so a name added to regs or fields needs a matching callback here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TableBase", typeof(TableBase), regs, fields, typeof(object));
	}

	/// <summary>
	/// Lua constructor TableBase.New(). Only the zero-argument form is accepted. A call such as
	/// TableBase.New(5) makes count 1 and raises a Lua error instead of building an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTableBase(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			TableBase obj = new TableBase();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.New");
		}
	}

	/// <summary>
	/// Pushes the System.Type held in classType. Any stack arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    /// <summary>
    /// Getter for id, with index 1 holding the object being indexed. If GetLuaObject yields null,
    /// the error text depends on what sits at index 1. A plain Lua table gets "unknown member
    /// name"; anything else, such as nil, gets "attempt to index ... on a nil value". Every getter
    /// and setter below opens with this same guard.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TableBase obj = (TableBase)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name id");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index id on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.id);
        return 1;
    }

    /// <summary>
    /// Getter for LuaSysTable. It uses the same null guard as get_id, then pushes the stored value
    /// through LuaScriptMgr.Push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LuaSysTable(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TableBase obj = (TableBase)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name LuaSysTable");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index LuaSysTable on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.LuaSysTable);
        return 1;
    }

    /// <summary>
    /// Setter for id. The new value is read from stack index 3, and index 2 is not read. GetNumber
    /// yields a double and the int cast truncates toward zero, so assigning 3.9 stores 3 and -3.9
    /// stores -3.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_id(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TableBase obj = (TableBase)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name id");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index id on a nil value");
            }
        }

        obj.id = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Setter for LuaDeserializeFun. The value at index 3 is fetched with GetLuaFunction, so the
    /// field holds the LuaFunction wrapper that call returns rather than a stack slot.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LuaDeserializeFun(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TableBase obj = (TableBase)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name LuaDeserializeFun");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index LuaDeserializeFun on a nil value");
            }
        }

        obj.LuaDeserializeFun = LuaScriptMgr.GetLuaFunction(L, 3);
        return 0;
    }

    /// <summary>
    /// Same shape as set_LuaDeserializeFun, storing the function from index 3 in LuaSerializeFun.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LuaSerializeFun(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TableBase obj = (TableBase)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name LuaSerializeFun");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index LuaSerializeFun on a nil value");
            }
        }

        obj.LuaSerializeFun = LuaScriptMgr.GetLuaFunction(L, 3);
        return 0;
    }

    /// <summary>
    /// Same shape again, storing the function from index 3 in LuaDispose.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LuaDispose(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TableBase obj = (TableBase)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name LuaDispose");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index LuaDispose on a nil value");
            }
        }

        obj.LuaDispose = LuaScriptMgr.GetLuaFunction(L, 3);
        return 0;
    }

    /// <summary>
    /// Setter for LuaSysTable. Index 3 is converted with GetLuaTable, and the resulting LuaTable is
    /// stored on the object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LuaSysTable(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        TableBase obj = (TableBase)o;

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name LuaSysTable");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index LuaSysTable on a nil value");
            }
        }

        obj.LuaSysTable = LuaScriptMgr.GetLuaTable(L, 3);
        return 0;
    }

    /// <summary>
    /// The __tostring metamethod. When index 1 maps to an object, that object's own ToString result
    /// is pushed. Otherwise the fixed text "Table: TableBase" is pushed, so a non-object argument
    /// still yields a string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: TableBase");
        }

        return 1;
    }

	/// <summary>
	/// Instance call obj:Translate(). CheckArgsCount demands exactly one argument, the self object,
	/// which GetNetObjectSelf fetches as a TableBase. Nothing is pushed, so the Lua call returns no
	/// values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Translate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		obj.Translate();
		return 0;
	}

	/// <summary>
	/// Lua-callable ToString, separate from the __tostring metamethod. It requires a TableBase self
	/// and pushes that object's string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// obj:Deserialize(stream) takes exactly two arguments: self, and a Stream at index 2 that
	/// GetNetObject fetches with the Stream type. The object reads itself from that stream, and
	/// nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Deserialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Deserialize(arg0);
		return 0;
	}

	/// <summary>
	/// obj:Serialize(stream) passes the stream by ref, so TableBase may replace it. The value
	/// pushed back is whatever arg0 holds afterwards, which can differ from the stream the script
	/// passed in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Serialize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 2, typeof(Stream));
		obj.Serialize(ref arg0);
		LuaScriptMgr.PushObject(L, arg0);
		return 1;
	}

	/// <summary>
	/// obj:Dispose() takes exactly one argument and returns no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		obj.Dispose();
		return 0;
	}

	/// <summary>
	/// Both call shapes need count 2 and a Lua table at index 2, which is read as a Vector3. With a
	/// Stream first, the static TableBase.WriteVector3 writes into the stream by ref, and the
	/// stream is pushed back as the single result. With a TableBase first, the instance method
	/// writes and returns no values. Any other shape, such as a third argument or a number in place
	/// of the table, raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteVector3(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(LuaTable)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 2);
			TableBase.WriteVector3(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(LuaTable)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.WriteVector3(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteVector3");
		}
	}

	/// <summary>
	/// Reads mirror the writes with one argument: a Stream selects the static reader and a
	/// TableBase selects the instance reader. In both cases the Vector3 read is pushed as the
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadVector3(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector3 o = TableBase.ReadVector3(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			UnityEngine.Vector3 o = obj.ReadVector3();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadVector3");
		}
	}

	/// <summary>
	/// Same dispatch as WriteVector3, with the Lua table at index 2 turned into a Vector2 instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteVector2(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(LuaTable)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			TableBase.WriteVector2(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(LuaTable)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
			obj.WriteVector2(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteVector2");
		}
	}

	/// <summary>
	/// One-argument dispatch like ReadVector3, pushing a Vector2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadVector2(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector2 o = TableBase.ReadVector2(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			UnityEngine.Vector2 o = obj.ReadVector2();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadVector2");
		}
	}

	/// <summary>
	/// String write in both call shapes. Index 2 must pass the string type check and is fetched
	/// with GetString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteString(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(string)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			TableBase.WriteString(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(string)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			obj.WriteString(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteString");
		}
	}

	/// <summary>
	/// Pushes the string read from either the stream or the object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadString(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			string o = TableBase.ReadString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			string o = obj.ReadString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadString");
		}
	}

	/// <summary>
	/// Float write. lua_tonumber returns a double and the cast narrows it to float. A value like
	/// 0.1 is therefore written with float precision, not as the exact double Lua held.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteFloat(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(float)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
			TableBase.WriteFloat(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(float)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
			obj.WriteFloat(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteFloat");
		}
	}

	/// <summary>
	/// Float read in both call shapes; the float read is pushed as the result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFloat(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			float o = TableBase.ReadFloat(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			float o = obj.ReadFloat();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadFloat");
		}
	}

	/// <summary>
	/// Accepts only a TableBase self at index 1, unlike the scalar writers, which also take a
	/// Stream. GetArrayNumber&lt;float&gt; converts the value at index 2 to a float[].
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteFloatArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		float[] arg0 = LuaScriptMgr.GetArrayNumber<float>(L, 2);
		obj.WriteFloatArray(arg0);
		return 0;
	}

	/// <summary>
	/// Reading float arrays offers both call shapes, even though writing them offers only the
	/// instance shape. The array goes back to Lua through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFloatArray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			float[] o = TableBase.ReadFloatArray(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			float[] o = obj.ReadFloatArray();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadFloatArray");
		}
	}

	/// <summary>
	/// Integer write. The double from lua_tonumber is truncated toward zero by the cast, so 2.7 is
	/// written as 2 and -2.7 as -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteInteger(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(int)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			TableBase.WriteInteger(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(int)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.WriteInteger(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteInteger");
		}
	}

	/// <summary>
	/// Integer read in both call shapes; the int read is pushed as the result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadInteger(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			int o = TableBase.ReadInteger(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			int o = obj.ReadInteger();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadInteger");
		}
	}

	/// <summary>
	/// Integer array write. CheckTypes tests index 2 against int[], and GetArrayNumber&lt;int&gt;
	/// builds the array from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteIntegerArray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(int[])))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			TableBase.WriteIntegerArray(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(int[])))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			obj.WriteIntegerArray(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteIntegerArray");
		}
	}

	/// <summary>
	/// Integer array read in both call shapes, with the result pushed through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadIntegerArray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			int[] o = TableBase.ReadIntegerArray(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			int[] o = obj.ReadIntegerArray();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadIntegerArray");
		}
	}

	/// <summary>
	/// Jagged array write. Index 2 is fetched with GetArrayObject&lt;int[]&gt;, which gives one
	/// int[] for each element of the outer array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteIntegerArrayArray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(int[][])))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			int[][] arg1 = LuaScriptMgr.GetArrayObject<int[]>(L, 2);
			TableBase.WriteIntegerArrayArray(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(int[][])))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			int[][] arg0 = LuaScriptMgr.GetArrayObject<int[]>(L, 2);
			obj.WriteIntegerArrayArray(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteIntegerArrayArray");
		}
	}

	/// <summary>
	/// String array write in both call shapes. GetArrayString converts the value at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteStringArray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(string[])))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			string[] arg1 = LuaScriptMgr.GetArrayString(L, 2);
			TableBase.WriteStringArray(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(string[])))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
			obj.WriteStringArray(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteStringArray");
		}
	}

	/// <summary>
	/// Jagged array read in both call shapes. It is pushed through PushArray as an array whose
	/// elements are int[].
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadIntegerArrayArray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			int[][] o = TableBase.ReadIntegerArrayArray(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			int[][] o = obj.ReadIntegerArrayArray();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadIntegerArrayArray");
		}
	}

	/// <summary>
	/// String array read in both call shapes, pushed through PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadStringArray(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			string[] o = TableBase.ReadStringArray(arg0);
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			string[] o = obj.ReadStringArray();
			LuaScriptMgr.PushArray(L, o);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.ReadStringArray");
		}
	}

	/// <summary>
	/// Instance-only boolean write taking exactly two arguments, self and one value. GetBoolean
	/// reads the value at index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteBoolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.WriteBoolean(arg0);
		return 0;
	}

	/// <summary>
	/// Instance-only boolean read. It takes exactly one argument and pushes one bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadBoolean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		bool o = obj.ReadBoolean();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Instance-only colour write taking exactly five arguments: self, then four numbers at indices
	/// 2 to 5. They are passed to WriteColor in that order, each narrowed from double to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.WriteColor(arg0, arg1, arg2, arg3);
		return 0;
	}

	/// <summary>
	/// Instance-only colour read, pushing a UnityEngine.Color.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
		UnityEngine.Color o = obj.ReadColor();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static-only reader: the single argument is a Stream fetched by GetNetObject, and the int
	/// from TableBase.ReadVariant is pushed. Unlike WriteVariant, there is no instance shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadVariant(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Stream arg0 = (Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(Stream));
		int o = TableBase.ReadVariant(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both call shapes are offered. The int is truncated from the Lua number as in WriteInteger,
	/// and the static shape pushes the stream back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteVariant(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(Stream), typeof(int)))
		{
			Stream arg0 = (Stream)LuaScriptMgr.GetLuaObject(L, 1);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 2);
			TableBase.WriteVariant(ref arg0, arg1);
			LuaScriptMgr.PushObject(L, arg0);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(TableBase), typeof(int)))
		{
			TableBase obj = (TableBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "TableBase");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.WriteVariant(arg0);
			return 0;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: TableBase.WriteVariant");
		}
	}

	/// <summary>
	/// Static helper. GetVarObject accepts any Lua value at index 1 and hands it to
	/// TableBase.ConvertTwoDemensionIntArray as an object. The int[][] result is pushed through
	/// PushArray.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertTwoDemensionIntArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		int[][] o = TableBase.ConvertTwoDemensionIntArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Same pattern as ConvertTwoDemensionIntArray, producing and pushing an int[].
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertIntArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		int[] o = TableBase.ConvertIntArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Same pattern, producing and pushing a string[].
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertStringArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		string[] o = TableBase.ConvertStringArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// ConvertTable(data, converter) takes exactly two arguments. Index 2 may be a Lua function or
	/// an object already holding a TableBase.RecordConverter delegate, and the Lua type at index 2
	/// picks which branch handles it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertTable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		TableBase.RecordConverter arg1 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Not a Lua function, so the value is fetched as a RecordConverter instance via
			 // GetNetObject with that delegate type.
			 arg1 = (TableBase.RecordConverter)LuaScriptMgr.GetNetObject(L, 2, typeof(TableBase.RecordConverter));
		}
		else
		{
			// A Lua function is wrapped in a RecordConverter lambda that captures both func and L,
			// so each conversion calls back into this Lua state.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = (param0) =>
			{
				// Each conversion runs these steps. BeginPCall marks the stack top, the record is
				// pushed as the only argument, and PCall runs the function with one argument.
				// PopValues then collects the results from that mark, and EndPCall closes the call
				// before the first result is cast. A first result that is a non-null object other
				// than a TableBase makes the cast throw InvalidCastException.
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (TableBase)objs[0];
			};
		}

		// The resulting Dictionary is pushed as one object with PushObject, not converted element
		// by element into a Lua table here.
		Dictionary<int, TableBase> o = TableBase.ConvertTable(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The Type pushed by GetClassType. As a static field it is initialised before GetClassType
	/// first reads it.
	/// </summary>
	static Type classType = typeof(TableBase);
}
