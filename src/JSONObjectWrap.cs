/*
 * Exposes the JSONObject class to Lua scripts. Register builds one table of callable methods and
 * one of property getter/setter pairs, then hands both to LuaScriptMgr.RegisterLib under the
 * global name JSONObject. Each callback follows the Lua C function convention: it reads arguments
 * from the stack of state L, converts them to .NET values, calls the matching JSONObject member,
 * pushes any results back and returns how many it pushed. Overloads are chosen at run time by
 * argument count and by CheckTypes tests tried in source order. Lua functions passed where a
 * JSONObject delegate is expected are wrapped in closures that call back into the same state.
 */
using LuaInterface;

public class JSONObjectWrap
{
	/// <summary>
	/// Must run before any Lua script touches JSONObject. The strings in these arrays are the names
	/// Lua code sees, and they can differ from the C# member they call: New maps to
	/// _CreateJSONObject and __tostring maps to Lua_ToString.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Methods are listed by their Lua name. get_Item and set_Item give Lua access to the C#
		// indexer, and __tostring is the metamethod Lua uses when it converts an instance to a
		// string.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("StringObject", StringObject),
			new LuaMethod("Absorb", Absorb),
			new LuaMethod("Create", Create),
			new LuaMethod("CreateObj", CreateObj),
			new LuaMethod("CreateStringObject", CreateStringObject),
			new LuaMethod("CreateBakedObject", CreateBakedObject),
			new LuaMethod("CreateArrayJson", CreateArrayJson),
			new LuaMethod("Add", Add),
			new LuaMethod("AddBoolField", AddBoolField),
			new LuaMethod("AddField", AddField),
			new LuaMethod("SetField", SetField),
			new LuaMethod("RemoveField", RemoveField),
			new LuaMethod("GetField", GetField),
			new LuaMethod("HasFields", HasFields),
			new LuaMethod("HasField", HasField),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Copy", Copy),
			new LuaMethod("Merge", Merge),
			new LuaMethod("Bake", Bake),
			new LuaMethod("BakeAsync", BakeAsync),
			new LuaMethod("Print", Print),
			new LuaMethod("PrintAsync", PrintAsync),
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("ToString", ToString),
			new LuaMethod("ToDictionary", ToDictionary),
			new LuaMethod("toJSONObject", toJSONObject),
			new LuaMethod("ParseF", ParseF),
			new LuaMethod("ParseVector3FromJson", ParseVector3FromJson),
			new LuaMethod("ParseVector2FromJson", ParseVector2FromJson),
			new LuaMethod("ParseFloatArrayFromJson", ParseFloatArrayFromJson),
			new LuaMethod("New", _CreateJSONObject),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Each entry pairs a getter with a setter, and a null setter leaves the member read-only
		// from Lua. The getters for nullJO, newObj and arr read static members, so they never look
		// at an instance.
		LuaField[] fields = new LuaField[]{
			new LuaField("type", get_type, set_type),
			new LuaField("list", get_list, set_list),
			new LuaField("keys", get_keys, set_keys),
			new LuaField("str", get_str, set_str),
			new LuaField("obj", get_obj, set_obj),
			new LuaField("b", get_b, set_b),
			new LuaField("isContainer", get_isContainer, null),
			new LuaField("Count", get_Count, null),
			new LuaField("n", get_n, set_n),
			new LuaField("i", get_i, null),
			new LuaField("l", get_l, set_l),
			new LuaField("f", get_f, set_f),
			new LuaField("isIntNumber", get_isIntNumber, null),
			new LuaField("nullJO", get_nullJO, null),
			new LuaField("newObj", get_newObj, null),
			new LuaField("arr", get_arr, null),
			new LuaField("IsNumber", get_IsNumber, null),
			new LuaField("IsNull", get_IsNull, null),
			new LuaField("IsString", get_IsString, null),
			new LuaField("IsBool", get_IsBool, null),
			new LuaField("IsArray", get_IsArray, null),
			new LuaField("IsObject", get_IsObject, null),
		};

		// The string JSONObject given here is also passed to GetNetObjectSelf by every instance
		// method below, so the two must be kept in step if the Lua name changes.
		LuaScriptMgr.RegisterLib(L, "JSONObject", typeof(JSONObject), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs JSONObject.New. The MonoPInvokeCallback attribute, here and on every callback, marks
	/// the static method as callable from native Lua code under ahead-of-time compilation. The
	/// constructor is picked first by argument count and then by the first single-argument branch
	/// whose CheckTypes test passes, so branch order decides which constructor an ambiguous value
	/// reaches.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateJSONObject(System.IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack. With zero arguments the
		// parameterless constructor is used.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			JSONObject obj = new JSONObject();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject.AddJSONConents)))
		{
			JSONObject.AddJSONConents arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 1);

			// A value that is not a Lua function is expected to be a .NET delegate already, and it
			// is unwrapped as is.
			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (JSONObject.AddJSONConents)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject.AddJSONConents));
			}
			else
			{	
				// A Lua function is wrapped in a C# closure so the constructor can call it later.
				// The closure keeps both func and the state pointer L taken from this call.
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
				arg0 = (param0) => 
				{		
						// BeginPCall returns the stack top that PCall and EndPCall both use, so
						// the three calls have to stay together around the single pushed argument,
						// which is the JSONObject handed to the delegate.
						int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			JSONObject obj = new JSONObject(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject[])))
		{
			// GetArrayObject converts the argument into the JSONObject[] that the array
			// constructor takes.
			JSONObject[] arg0 = LuaScriptMgr.GetArrayObject<JSONObject>(L, 1);
			JSONObject obj = new JSONObject(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.Dictionary<string, JSONObject>)))
		{
			System.Collections.Generic.Dictionary<string, JSONObject> arg0 = (System.Collections.Generic.Dictionary<string, JSONObject>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, JSONObject>));
			JSONObject obj = new JSONObject(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject.Type)))
		{
			JSONObject.Type arg0 = (JSONObject.Type)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject.Type));
			JSONObject obj = new JSONObject(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int64)))
		{
			// Lua numbers are doubles, so the cast to long truncates toward zero: passing 7.9
			// reaches the constructor as 7.
			System.Int64 arg0 = (System.Int64)LuaScriptMgr.GetNumber(L, 1);
			JSONObject obj = new JSONObject(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.Dictionary<string, string>)))
		{
			System.Collections.Generic.Dictionary<string, string> arg0 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, string>));
			JSONObject obj = new JSONObject(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
			System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 4);
			JSONObject obj = new JSONObject(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reached when no branch matched, for example with two arguments or one argument of an
		// unlisted type. luaL_error raises a Lua error and does not return, so the return after it
		// only satisfies the compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.New");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type held in classType, which gives Lua code the .NET type of JSONObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for the type property. Every instance getter and setter below follows the same
	/// pattern. It fetches the object at stack index 1 and casts it. When no object is found, a
	/// table at that index is reported as an unknown member and anything else as indexing nil. Both
	/// branches end in luaL_error, which does not return, so the member access after the if only
	/// runs with a non-null obj.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}

		// Casting to System.Enum boxes the value and decides which Push overload the compiler
		// binds to.
		LuaScriptMgr.Push(L, (System.Enum)obj.type);
		return 1;
	}

	/// <summary>
	/// Hands the list member to Lua with PushObject, as get_keys does for keys. The scalar members
	/// below use Push instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_list(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name list");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index list on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.list);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_keys(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name keys");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index keys on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.keys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_str(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name str");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index str on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.str);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_obj(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name obj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index obj on a nil value");
			}
		}

		// obj is typed as object, so PushVarObject pushes whatever runtime value it holds. set_obj
		// reads the value back with GetVarObject.
		LuaScriptMgr.PushVarObject(L, obj.obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_b(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name b");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index b on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.b);
		return 1;
	}

	/// <summary>
	/// Registered with no setter, so isContainer can only be read from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isContainer(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isContainer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isContainer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		// Count is read-only from Lua because no set_Count is registered.
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_n(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name n");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index n on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.n);
		return 1;
	}

	/// <summary>
	/// Registered read-only, unlike n, l and f, which also have setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_i(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name i");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index i on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.i);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_l(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name l");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index l on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.l);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_f(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name f");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index f on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.f);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isIntNumber(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isIntNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isIntNumber on a nil value");
			}
		}

		// Pushes the isIntNumber flag. The member has no setter in the field table.
		LuaScriptMgr.Push(L, obj.isIntNumber);
		return 1;
	}

	/// <summary>
	/// Reads a static member. No instance is taken from the stack and no nil check is done, unlike
	/// the instance getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nullJO(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, JSONObject.nullJO);
		return 1;
	}

	/// <summary>
	/// Static like nullJO: it pushes JSONObject.newObj without reading the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_newObj(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, JSONObject.newObj);
		return 1;
	}

	/// <summary>
	/// Static like nullJO: it pushes JSONObject.arr without reading the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arr(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, JSONObject.arr);
		return 1;
	}

	/// <summary>
	/// The Is getters from here through get_IsObject are all registered read-only, and each pushes
	/// the bool from the JSONObject property of the same name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNumber(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNull(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNull");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNull on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsNull);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsString(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsString");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsString on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBool(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsBool");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsBool on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsBool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsArray(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsArray");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsArray on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsArray);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsObject(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsObject on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsObject);
		return 1;
	}

	/// <summary>
	/// Setter for type. This setter and every setter below takes the new value from stack position
	/// 3. Here GetNetObject converts that value to the JSONObject.Type enum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}

		obj.type = (JSONObject.Type)LuaScriptMgr.GetNetObject(L, 3, typeof(JSONObject.Type));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_list(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name list");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index list on a nil value");
			}
		}

		// Replaces the whole list reference. set_keys does the same for keys, independently of
		// this setter.
		obj.list = (System.Collections.Generic.List<JSONObject>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<JSONObject>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_keys(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name keys");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index keys on a nil value");
			}
		}

		obj.keys = (System.Collections.Generic.List<System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<System.String>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_str(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name str");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index str on a nil value");
			}
		}

		obj.str = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_obj(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name obj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index obj on a nil value");
			}
		}

		// GetVarObject lets any Lua value become obj, which matches get_obj pushing it with
		// PushVarObject.
		obj.obj = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_b(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name b");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index b on a nil value");
			}
		}

		// GetBoolean reads the value at position 3 as a C# bool.
		obj.b = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_n(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name n");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index n on a nil value");
			}
		}

		// The Lua number is truncated to a long, so assigning 2.5 stores 2.
		obj.n = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_l(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name l");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index l on a nil value");
			}
		}

		// Uses the same truncating long cast as set_n, so -1.8 stores -1.
		obj.l = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_f(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		JSONObject obj = (JSONObject)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name f");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index f on a nil value");
			}
		}

		// The double is narrowed to float, which keeps about seven significant digits. Assigning
		// 0.1 stores the nearest float, 0.100000001490116.
		obj.f = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Handles __tostring. When a .NET object is at index 1, its ToString result is pushed;
	/// otherwise the fixed text Table: JSONObject is returned. One string is pushed in both cases.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: JSONObject");
		}

		return 1;
	}


	/// <summary>
	/// Static wrapper. CheckArgsCount rejects any call that does not have exactly one argument,
	/// before any conversion happens, and the argument is read as a string for
	/// JSONObject.StringObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StringObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONObject o = JSONObject.StringObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Instance call: GetNetObjectSelf takes the receiver at index 1, and the other JSONObject is
	/// read from index 2. Nothing is pushed, so Lua gets no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Absorb(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.Absorb(arg0);
		return 0;
	}

	/// <summary>
	/// Static factory whose overloads parallel New. Its branches read arguments with GetLuaObject
	/// or lua_tonumber instead of GetNetObject. It offers an int array overload, while New offers
	/// JSONObject array and dictionary-of-JSONObject overloads. As in New, the first CheckTypes
	/// test that passes wins.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Create(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			JSONObject o = JSONObject.Create();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject.AddJSONConents)))
		{
			JSONObject.AddJSONConents arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 1);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 // As in New, a non-function value is expected to be a delegate already and is
				 // cast directly.
				 arg0 = (JSONObject.AddJSONConents)LuaScriptMgr.GetLuaObject(L, 1);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
				arg0 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			JSONObject o = JSONObject.Create(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.Dictionary<string, string>)))
		{
			System.Collections.Generic.Dictionary<string, string> arg0 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetLuaObject(L, 1);
			JSONObject o = JSONObject.Create(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32[])))
		{
			// GetArrayNumber reads the argument as an int array for the Int32[] overload of
			// Create.
			System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 1);
			JSONObject o = JSONObject.Create(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject.Type)))
		{
			JSONObject.Type arg0 = (JSONObject.Type)LuaScriptMgr.GetLuaObject(L, 1);
			JSONObject o = JSONObject.Create(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int64)))
		{
			// lua_tonumber returns the raw double, and the cast truncates it toward zero, so -3.7
			// becomes -3.
			System.Int64 arg0 = (System.Int64)LuaDLL.lua_tonumber(L, 1);
			JSONObject o = JSONObject.Create(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			// As in New, four arguments go straight to conversion without a type test.
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
			System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 3);
			System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 4);
			JSONObject o = JSONObject.Create(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.Create");
		return 0;
	}

	/// <summary>
	/// Accepts any Lua value: GetVarObject converts it to a .NET object of whatever runtime type it
	/// maps to, and JSONObject.CreateObj receives that object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateObj(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		JSONObject o = JSONObject.CreateObj(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Exactly one argument, read as a string and passed to CreateStringObject. The resulting
	/// JSONObject is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateStringObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONObject o = JSONObject.CreateStringObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as CreateStringObject, but it calls CreateBakedObject with the string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateBakedObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		JSONObject o = JSONObject.CreateBakedObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Reads position 1 as an int array without checking the argument count, so any arguments after
	/// the first are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateArrayJson(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

        System.Int32[] arg0 = LuaScriptMgr.GetArrayNumber<System.Int32>(L, 1);
		JSONObject o = JSONObject.CreateArrayJson(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Adds to the receiver by argument type. Branches are tried in the order delegate, JSONObject,
	/// Int64, String, and the first whose CheckTypes passes wins, so a value accepted by more than
	/// one test reaches the earliest overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(JSONObject.AddJSONConents)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			JSONObject.AddJSONConents arg0 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 2);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 // A non-function value at position 2 is cast straight to the delegate type.
				 arg0 = (JSONObject.AddJSONConents)LuaScriptMgr.GetLuaObject(L, 2);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
				arg0 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			obj.Add(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(JSONObject)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			JSONObject arg0 = (JSONObject)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Add(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.Int64)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			// A Lua number takes the Int64 overload and is truncated, so Add with 5.6 passes 5.
			System.Int64 arg0 = (System.Int64)LuaDLL.lua_tonumber(L, 2);
			obj.Add(arg0);
			return 0;
		}
        else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String)))
        {
            JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
            System.String arg0 = LuaScriptMgr.GetString(L, 2);
            obj.Add(arg0);
            return 0;
        }

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.Add");
		return 0;
	}

	/// <summary>
	/// Exactly three arguments: the receiver, the key string and the bool value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBoolField(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.AddBoolField(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Chooses an AddField overload by the type of the value at position 3. It tries string,
	/// JSONObject, Int64, the delegate type and finally System.Object. Object comes after the
	/// specific types, so a value reaches that branch only when none of the earlier tests accepted
	/// it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddField(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(System.String)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
		    System.String arg1 = LuaScriptMgr.GetString(L, 3);
			obj.AddField(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(JSONObject)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			JSONObject arg1 = (JSONObject)LuaScriptMgr.GetLuaObject(L, 3);
			obj.AddField(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(System.Int64)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			// The number is truncated toward zero before being passed to the Int64 overload, so
			// 9.99 is stored as 9.
			System.Int64 arg1 = (System.Int64)LuaDLL.lua_tonumber(L, 3);
			obj.AddField(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(JSONObject.AddJSONConents)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			JSONObject.AddJSONConents arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 // A non-function value is cast directly to the delegate type, as in the other
				 // delegate branches.
				 arg1 = (JSONObject.AddJSONConents)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg1 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			obj.AddField(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(System.Object)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			// GetVarObject converts the Lua value to whatever .NET object it maps to, for the
			// object overload of AddField.
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.AddField(arg0, arg1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.AddField");
		return 0;
	}

	/// <summary>
	/// JSONObject values are tried before numbers. A number is narrowed to float, so SetField with
	/// 1.5 passes 1.5f.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetField(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(JSONObject)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			JSONObject arg1 = (JSONObject)LuaScriptMgr.GetLuaObject(L, 3);
			obj.SetField(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(System.Single)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			System.Single arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			obj.SetField(arg0, arg1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.SetField");
		return 0;
	}

	/// <summary>
	/// Exactly two arguments: the receiver and the name of the field to remove. No result is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveField(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RemoveField(arg0);
		return 0;
	}

	/// <summary>
	/// Supports five overload shapes. Two arguments fetch a child JSONObject by key, with no type
	/// test. The four-argument ref forms take a starting value at position 2, the field name at 3
	/// and a not-found callback at 4. The GetFieldResponse form instead has the name at 2 and two
	/// callbacks. The string ref form is tested before the GetFieldResponse form, and both begin
	/// with a JSONObject and a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetField(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// Whatever GetField returns for the key is pushed as the single result.
			JSONObject o = obj.GetField(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(System.String), typeof(JSONObject.FieldNotFound)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			// Position 2 supplies the starting value of the ref string, and position 3 holds the
			// field name.
			System.String arg0 = (string)LuaScriptMgr.GetLuaObject(L, 2);
		    System.String arg1 = LuaScriptMgr.GetString(L, 3);
			JSONObject.FieldNotFound arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (JSONObject.FieldNotFound)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				// The FieldNotFound closure pushes its argument with Push instead of PushObject,
				// as every FieldNotFound wrapper in this method does.
				arg2 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			// GetField can overwrite arg0 through ref. The value it holds afterwards, starting
			// from the one passed at position 2, is pushed as the single result. Lua cannot pass
			// by reference, so it reads the outcome from the return value, not from its own
			// variable.
			obj.GetField(ref arg0, arg1, arg2);
			LuaScriptMgr.Push(L, arg0);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(JSONObject.GetFieldResponse), typeof(JSONObject.FieldNotFound)))
		{
			// Here position 2 is the field name and position 3 is a response callback. Results
			// reach Lua only through the callbacks, so nothing is pushed and 0 is returned.
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			JSONObject.GetFieldResponse arg1 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 3);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg1 = (JSONObject.GetFieldResponse)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				// The response closure pushes its JSONObject argument with PushObject, unlike the
				// FieldNotFound closure below, which uses Push.
				arg1 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			JSONObject.FieldNotFound arg2 = null;
			funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (JSONObject.FieldNotFound)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			obj.GetField(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.UInt32), typeof(System.String), typeof(JSONObject.FieldNotFound)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			// Lua numbers arrive as doubles, so the value is read as a number and converted to
			// uint rather than unboxed.
			System.UInt32 arg0 = (System.UInt32)LuaScriptMgr.GetNumber(L, 2);
		    System.String arg1 = LuaScriptMgr.GetString(L, 3);
			JSONObject.FieldNotFound arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (JSONObject.FieldNotFound)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			// As in the string form, the uint left in arg0 after the call is pushed back as the
			// one result.
			obj.GetField(ref arg0, arg1, arg2);
			LuaScriptMgr.Push(L, arg0);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.Boolean), typeof(System.String), typeof(JSONObject.FieldNotFound)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			// The cast unboxes the object returned by GetLuaObject, so the value at position 2 is
			// expected to arrive as a boolean.
			System.Boolean arg0 = (bool)LuaScriptMgr.GetLuaObject(L, 2);
		    System.String arg1 = LuaScriptMgr.GetString(L, 3);
			JSONObject.FieldNotFound arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (JSONObject.FieldNotFound)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			// The bool left in arg0 after GetField is pushed back as the one result.
			obj.GetField(ref arg0, arg1, arg2);
			LuaScriptMgr.Push(L, arg0);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.Single), typeof(System.String), typeof(JSONObject.FieldNotFound)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			System.Single arg0 = (float)LuaScriptMgr.GetLuaObject(L, 2);
		    System.String arg1 = LuaScriptMgr.GetString(L, 3);
			JSONObject.FieldNotFound arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (JSONObject.FieldNotFound)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			// As with the other ref forms, the float left in arg0 after GetField is pushed back as
			// the one result.
			obj.GetField(ref arg0, arg1, arg2);
			LuaScriptMgr.Push(L, arg0);
			return 1;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.Int32), typeof(System.String), typeof(JSONObject.FieldNotFound)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			System.Int32 arg0 = (int)LuaScriptMgr.GetLuaObject(L, 2);
		    System.String arg1 = LuaScriptMgr.GetString(L, 3);
			JSONObject.FieldNotFound arg2 = null;
			LuaTypes funcType = LuaDLL.lua_type(L, 4);

			if (funcType != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (JSONObject.FieldNotFound)LuaScriptMgr.GetLuaObject(L, 4);
			}
			else
			{	
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{		
						int top = func.BeginPCall();
					LuaScriptMgr.Push(L, param0);
						func.PCall(top, 1);
						func.EndPCall(top);
				};
			}

			// The int left in arg0 after GetField is pushed back as the one result, completing the
			// last ref overload.
			obj.GetField(ref arg0, arg1, arg2);
			LuaScriptMgr.Push(L, arg0);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.GetField");
		return 0;
	}

	/// <summary>
	/// GetArrayString reads position 2 as an array of field names, and HasFields' single bool is
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasFields(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.String[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
		bool o = obj.HasFields(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One name at position 2. The bool from HasField is pushed as the only result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasField(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.HasField(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// One argument, the receiver. Nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		obj.Clear();
		return 0;
	}

	/// <summary>
	/// One argument, the receiver. The JSONObject returned by Copy is pushed as the one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Copy(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		JSONObject o = obj.Copy();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The receiver is at 1 and the JSONObject to merge is at 2, read with GetNetObject. No result
	/// is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Merge(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		obj.Merge(arg0);
		return 0;
	}

	/// <summary>
	/// One argument, the receiver. Bake is called and nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Bake(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		obj.Bake();
		return 0;
	}

	/// <summary>
	/// The enumerable returned by BakeAsync is pushed as a single object with PushObject, not
	/// expanded into separate Lua values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BakeAsync(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.Collections.IEnumerable o = obj.BakeAsync();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The bool at position 2 is passed straight to Print, and its string becomes the Lua return
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Print(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		string o = obj.Print(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Like Print, but the IEnumerable of strings is pushed as one object, not as its items.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrintAsync(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Collections.Generic.IEnumerable<System.String> o = obj.PrintAsync(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Indexer read. A string key takes the first branch and a number the second. The number is not
	/// adjusted for Lua's 1-based convention, so get_Item with 0 reaches C# index 0, and 2.9
	/// truncates to index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			System.String arg0 = LuaScriptMgr.GetString(L, 2);
			JSONObject o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.Int32)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			JSONObject o = obj[arg0];
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.get_Item");
		return 0;
	}

	/// <summary>
	/// Mirrors get_Item for assignment: string keys are tried first, then int indices. The
	/// JSONObject value is at position 3, and no result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.String), typeof(JSONObject)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.String arg0 = LuaScriptMgr.GetString(L, 2);
			JSONObject arg1 = (JSONObject)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(JSONObject), typeof(System.Int32), typeof(JSONObject)))
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		    System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			JSONObject arg1 = (JSONObject)LuaScriptMgr.GetLuaObject(L, 3);
			obj[arg0] = arg1;
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.set_Item");
		return 0;
	}

	/// <summary>
	/// The argument count alone picks the overload: one argument calls the parameterless ToString,
	/// and two pass the bool at position 2 to ToString(bool).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			string o = obj.ToString();
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2)
		{
			JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
			string o = obj.ToString(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: JSONObject.ToString");
		return 0;
	}

	/// <summary>
	/// The Dictionary is pushed with PushObject, like the other collection results in this class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToDictionary(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		System.Collections.Generic.Dictionary<System.String,System.String> o = obj.ToDictionary();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Static conversion of any Lua value: GetVarObject supplies the .NET object that toJSONObject
	/// receives.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toJSONObject(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object arg0 = LuaScriptMgr.GetVarObject(L, 1);
		JSONObject o = JSONObject.toJSONObject(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Instance method with one argument, the receiver. Its float result is pushed as a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseF(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject obj = (JSONObject)LuaScriptMgr.GetNetObjectSelf(L, 1, "JSONObject");
		float o = obj.ParseF();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Static: the JSONObject at position 1 is an argument, not a receiver, so GetNetObject is used
	/// instead of GetNetObjectSelf.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseVector3FromJson(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		UnityEngine.Vector3 o = JSONObject.ParseVector3FromJson(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Follows the same pattern as ParseVector3FromJson, with the JSONObject argument read from
	/// position 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseVector2FromJson(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		UnityEngine.Vector3 o = JSONObject.ParseVector2FromJson(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Uses PushArray, the only array push in this class, so the float array goes to Lua through
	/// the array path instead of PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseFloatArrayFromJson(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject arg0 = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		float[] o = JSONObject.ParseFloatArrayFromJson(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// The type object that GetClassType pushes, set once when the class is initialized.
	/// </summary>
	static System.Type classType = typeof(JSONObject);
}
