/*
 * Exposes System.IO.Stream to Lua scripts through static callbacks that read arguments from the
 * Lua stack L, call the matching Stream member, push any result and return how many values they
 * pushed. Register builds a table of methods and a table of properties with getter and setter
 * pairs, then hands both to LuaScriptMgr.RegisterLib under the name System.IO.Stream. Instance
 * callbacks expect the stream in slot 1, and property setters take their new value from slot 3.
 * The only shared state is the static classType, and BeginRead and BeginWrite capture a Lua
 * function inside a delegate that runs when the operation completes.
 */
using System;
using LuaInterface;

public class System_IO_StreamWrap
{
	/// <summary>
	/// The Type returned by GetClassType, set once when this class is first initialized.
	/// </summary>
	static Type classType = typeof(System.IO.Stream);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSystem_IO_Stream(IntPtr L)
	{
		// Stream is abstract and cannot be built directly, so the Lua name New is mapped here only
		// to report an error, and nothing is pushed.
		LuaDLL.luaL_error(L, "System.IO.Stream class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns 1 because exactly one value, the Type object, is left on the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Null(IntPtr L)
	{
		// This is a static member, so it reads no self slot and pushes the shared Stream.Null
		// instance, a stream that discards writes and yields no data on reads.
		LuaScriptMgr.PushObject(L, System.IO.Stream.Null);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanRead(IntPtr L)
	{
		// Every property getter follows this shape, with the stream expected in slot 1, the member
		// read, and one value pushed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			// The error text depends on the Lua type of slot 1: a table gives the "unknown member
			// name" message, and any other type gives the nil-index message.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CanRead");
			else
				LuaDLL.luaL_error(L, "attempt to index CanRead on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CanRead);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanSeek(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CanSeek");
			else
				LuaDLL.luaL_error(L, "attempt to index CanSeek on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CanSeek);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanWrite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CanWrite");
			else
				LuaDLL.luaL_error(L, "attempt to index CanWrite on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CanWrite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CanTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CanTimeout");
			else
				LuaDLL.luaL_error(L, "attempt to index CanTimeout on a nil value");
		}

		LuaScriptMgr.Push(L, obj.CanTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Length(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Length");
			else
				LuaDLL.luaL_error(L, "attempt to index Length on a nil value");
		}

		// Length is a long, and Stream throws NotSupportedException here for streams that cannot
		// seek.
		LuaScriptMgr.Push(L, obj.Length);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Position(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Position");
			else
				LuaDLL.luaL_error(L, "attempt to index Position on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ReadTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ReadTimeout");
			else
				LuaDLL.luaL_error(L, "attempt to index ReadTimeout on a nil value");
		}

		// Stream throws InvalidOperationException for this property on streams whose CanTimeout is
		// false.
		LuaScriptMgr.Push(L, obj.ReadTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WriteTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WriteTimeout");
			else
				LuaDLL.luaL_error(L, "attempt to index WriteTimeout on a nil value");
		}

		LuaScriptMgr.Push(L, obj.WriteTimeout);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Position(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Position");
			else
				LuaDLL.luaL_error(L, "attempt to index Position on a nil value");
		}

		// The value is read from slot 3 rather than 2, which matches an assignment laid out as
		// object, key, value. GetNumber yields a double, and the cast truncates toward zero, so
		// 12.9 sets Position to 12.
		obj.Position = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ReadTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ReadTimeout");
			else
				LuaDLL.luaL_error(L, "attempt to index ReadTimeout on a nil value");
		}

		// The same slot-3 rule applies here, and the number is in milliseconds, so 250.7 becomes
		// 250.
		obj.ReadTimeout = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WriteTimeout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.IO.Stream obj = (System.IO.Stream)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WriteTimeout");
			else
				LuaDLL.luaL_error(L, "attempt to index WriteTimeout on a nil value");
		}

		obj.WriteTimeout = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// CheckArgsCount counts self, so 1 here means the stream is the only argument.
		// GetNetObjectSelf then fetches it from slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		obj.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Synchronized(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// This is a static method, so slot 1 is the stream to wrap, fetched by type with
		// GetNetObject instead of as self. The synchronized wrapper that is returned gets pushed
		// as a new object.
		System.IO.Stream arg0 = (System.IO.Stream)LuaScriptMgr.GetNetObject(L, 1, typeof(System.IO.Stream));
		System.IO.Stream obj = System.IO.Stream.Synchronized(arg0);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Flush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		obj.Flush();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Read(IntPtr L)
	{
		// Four slots are used: stream, buffer, offset and count. The offset and count are
		// truncated doubles, so Read(buf, 0, 16) asks for at most 16 bytes starting at buf[0], and
		// the pushed result is the number actually read, which is 0 at end of stream.
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int o = obj.Read(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		// The byte is pushed as an int from 0 to 255, or -1 at end of stream.
		int o = obj.ReadByte();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Seek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		// The origin is fetched as a .NET object through GetNetObject, not as a number. The pushed
		// result is the new position.
		System.IO.SeekOrigin arg1 = (System.IO.SeekOrigin)LuaScriptMgr.GetNetObject(L, 3, typeof(System.IO.SeekOrigin));
		long o = obj.Seek(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.SetLength(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Write(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.Write(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteByte(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		// The Lua number is cast straight to byte, so 65.8 writes 65.
		byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteByte(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginRead(IntPtr L)
	{
		// Six slots are used: stream, buffer, offset, count, callback and state. Slot 5 may hold a
		// .NET AsyncCallback or a Lua function, and only a Lua function gets wrapped.
		LuaScriptMgr.CheckArgsCount(L, 6);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		AsyncCallback arg3 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (AsyncCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(AsyncCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);


			// The wrapper captures this call's L and func. When the read completes, it brackets a
			// protected call with BeginPCall and EndPCall, passes the IAsyncResult as the single
			// argument (the 1 in PCall), and restores the saved stack top afterwards.
			arg3 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Slot 6 may be any value and is passed through as the AsyncState that the callback and
		// the IAsyncResult carry.
		object arg4 = LuaScriptMgr.GetVarObject(L, 6);
		// The IAsyncResult is pushed so the script can later hand it to EndRead.
		System.IAsyncResult o = obj.BeginRead(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeginWrite(IntPtr L)
	{
		// This uses the same slot layout and the same Lua-function wrapping as BeginRead, ending
		// in Stream.BeginWrite.
		LuaScriptMgr.CheckArgsCount(L, 6);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		AsyncCallback arg3 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 5);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (AsyncCallback)LuaScriptMgr.GetNetObject(L, 5, typeof(AsyncCallback));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);


			arg3 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		object arg4 = LuaScriptMgr.GetVarObject(L, 6);
		System.IAsyncResult o = obj.BeginWrite(arg0, arg1, arg2, arg3, arg4);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndRead(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		System.IAsyncResult arg0 = (System.IAsyncResult)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IAsyncResult));
		// Waits until the matching BeginRead has finished, then pushes the number of bytes it
		// read.
		int o = obj.EndRead(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EndWrite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.IO.Stream obj = (System.IO.Stream)LuaScriptMgr.GetNetObjectSelf(L, 1, "System.IO.Stream");
		System.IAsyncResult arg0 = (System.IAsyncResult)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IAsyncResult));
		// Completes a BeginWrite. Nothing is pushed, so the callback returns 0.
		obj.EndWrite(arg0);
		return 0;
	}

	public static void Register(IntPtr L)
	{
		// Maps Lua-visible method names to the callbacks above, with New and GetClassType listed
		// beside the Stream methods.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Close", Close),
			new LuaMethod("Synchronized", Synchronized),
			new LuaMethod("Flush", Flush),
			new LuaMethod("Read", Read),
			new LuaMethod("ReadByte", ReadByte),
			new LuaMethod("Seek", Seek),
			new LuaMethod("SetLength", SetLength),
			new LuaMethod("Write", Write),
			new LuaMethod("WriteByte", WriteByte),
			new LuaMethod("BeginRead", BeginRead),
			new LuaMethod("BeginWrite", BeginWrite),
			new LuaMethod("EndRead", EndRead),
			new LuaMethod("EndWrite", EndWrite),
			new LuaMethod("New", _CreateSystem_IO_Stream),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each property pairs a getter with a setter. A null setter marks the first six as
		// read-only, while Position, ReadTimeout and WriteTimeout are writable.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Null", get_Null, null),
			new LuaField("CanRead", get_CanRead, null),
			new LuaField("CanSeek", get_CanSeek, null),
			new LuaField("CanWrite", get_CanWrite, null),
			new LuaField("CanTimeout", get_CanTimeout, null),
			new LuaField("Length", get_Length, null),
			new LuaField("Position", get_Position, set_Position),
			new LuaField("ReadTimeout", get_ReadTimeout, set_ReadTimeout),
			new LuaField("WriteTimeout", get_WriteTimeout, set_WriteTimeout),
		};

		// Registers both tables under the Lua name System.IO.Stream and names MarshalByRefObject,
		// the base class of Stream, as the parent type.
		LuaScriptMgr.RegisterLib(L, "System.IO.Stream", typeof(System.IO.Stream), regs, fields, typeof(MarshalByRefObject));
	}
}
