/// <summary>
/// Exposes the UIMessage type to Lua scripts through LuaScriptMgr. Register builds a table of named
/// callbacks and two fields, then hands them to LuaScriptMgr.RegisterLib under the Lua name
/// "UIMessage". Each callback reads its arguments from the Lua stack and converts them to C# types.
/// For instance methods, stack slot 1 holds the UIMessage object. The callback then calls the
/// matching UIMessage member and returns how many values it pushed back to Lua. Lua code cannot
/// build a UIMessage through "New"; scripts reach the object through the static Instance field.
/// </summary>
public class UIMessageWrap
{
	public UIMessageWrap()
	{
	}

	public static void Register(System.IntPtr L)
	{
		// The array length must equal the number of entries assigned below (indexes 0 to 12), so
		// adding or removing a binding means changing this size too.
		LuaMethod[] methods = new LuaMethod[13];
		methods[0] = new LuaMethod("Dispose", new LuaInterface.LuaCSFunction(UIMessageWrap.Dispose));
		methods[1] = new LuaMethod("MessagePopUpProtoItems", new LuaInterface.LuaCSFunction(UIMessageWrap.MessagePopUpProtoItems));
		methods[2] = new LuaMethod("MessagePopUp", new LuaInterface.LuaCSFunction(UIMessageWrap.MessagePopUp));
		methods[3] = new LuaMethod("ShowGetHeroToPeace", new LuaInterface.LuaCSFunction(UIMessageWrap.ShowGetHeroToPeace));
		methods[4] = new LuaMethod("ShowDetailInfo", new LuaInterface.LuaCSFunction(UIMessageWrap.ShowDetailInfo));
		methods[5] = new LuaMethod("ShowDetailInfoByIDWithDes", new LuaInterface.LuaCSFunction(UIMessageWrap.ShowDetailInfoByIDWithDes));
		methods[6] = new LuaMethod("ShowDetailInfoByID", new LuaInterface.LuaCSFunction(UIMessageWrap.ShowDetailInfoByID));
		methods[7] = new LuaMethod("ShowMultiGetInfo", new LuaInterface.LuaCSFunction(UIMessageWrap.ShowMultiGetInfo));
		methods[8] = new LuaMethod("ShowStringInfo", new LuaInterface.LuaCSFunction(UIMessageWrap.ShowStringInfo));
		methods[9] = new LuaMethod("ShowEnemyInfo", new LuaInterface.LuaCSFunction(UIMessageWrap.ShowEnemyInfo));
		methods[10] = new LuaMethod("HideEnemyInfo", new LuaInterface.LuaCSFunction(UIMessageWrap.HideEnemyInfo));
		// "New" is bound to a callback that only raises a Lua error, so scripts cannot create a
		// UIMessage themselves.
		methods[11] = new LuaMethod("New", new LuaInterface.LuaCSFunction(UIMessageWrap._CreateUIMessage));
		methods[12] = new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(UIMessageWrap.GetClassType));
		// Instance gets a null setter, which makes it read-only from Lua. BShowing has both a
		// getter and a setter, so scripts can read and assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", new LuaInterface.LuaCSFunction(UIMessageWrap.get_Instance), null),
			new LuaField("BShowing", new LuaInterface.LuaCSFunction(UIMessageWrap.get_BShowing), new LuaInterface.LuaCSFunction(UIMessageWrap.set_BShowing))
		};
		// The registered library is keyed to typeof(UIMessage), with typeof(object) passed as its
		// base type.
		LuaScriptMgr.RegisterLib(L, "UIMessage", typeof(UIMessage), methods, fields, typeof(object));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateUIMessage(System.IntPtr L)
	{
		LuaInterface.LuaDLL.luaL_error(L, "UIMessage class does not have a constructor function");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the cached System.Type held in classType, so Lua gets the UIMessage type object
		// itself rather than an instance.
		LuaScriptMgr.Push(L, UIMessageWrap.classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		// Instance is static, so no self argument is read from the stack; the getter just pushes
		// the current UIMessage.Instance.
		LuaScriptMgr.PushObject(L, UIMessage.Instance);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_BShowing(System.IntPtr L)
	{
		// For a field read, slot 1 is the object being indexed and slot 2 is the key, so the
		// target object comes from slot 1.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIMessage uimessage = (UIMessage)luaObject;
		// A null result is split by Lua type. A table in slot 1 means something was indexed that
		// has no BShowing member; anything else is reported as indexing nil.
		if (uimessage == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BShowing");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BShowing on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uimessage.BShowing);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_BShowing(System.IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		UIMessage uimessage = (UIMessage)luaObject;
		if (uimessage == null)
		{
			if (LuaInterface.LuaDLL.lua_type(L, 1) == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name BShowing");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index BShowing on a nil value");
			}
		}
		// The new value is read from slot 3 because a field assignment puts the object in slot 1,
		// the key "BShowing" in slot 2 and the value in slot 3.
		uimessage.BShowing = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		// The argument count includes self, so 1 means the call takes no extra arguments beyond
		// the UIMessage object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		uimessage.Dispose();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MessagePopUpProtoItems(System.IntPtr L)
	{
		// Two stack values are expected: self in slot 1 and a JSONObject in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		JSONObject ds = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
		uimessage.MessagePopUpProtoItems(ds);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MessagePopUp(System.IntPtr L)
	{
		// MessagePopUp picks an overload from the stack size and the argument types. The
		// two-argument cases are tried in order: one VirtualItem, then a VirtualItem array, then a
		// List of VirtualItem; the first match wins. Example: 2 arguments whose second is a
		// VirtualItem[] fails the first check and calls MessagePopUp(items). Three arguments, or
		// two that match none of the three checks, fall through to the error at the end.
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, new System.Type[]
		{
			typeof(UIMessage),
			typeof(VirtualItem)
		}))
		{
			UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
			VirtualItem item = (VirtualItem)LuaScriptMgr.GetLuaObject(L, 2);
			uimessage.MessagePopUp(item);
			return 0;
		}
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, new System.Type[]
		{
			typeof(UIMessage),
			typeof(VirtualItem[])
		}))
		{
			UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
			VirtualItem[] items = LuaScriptMgr.GetArrayObject<VirtualItem>(L, 2);
			uimessage.MessagePopUp(items);
			return 0;
		}
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, new System.Type[]
		{
			typeof(UIMessage),
			typeof(System.Collections.Generic.List<VirtualItem>)
		}))
		{
			UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
			System.Collections.Generic.List<VirtualItem> list = (System.Collections.Generic.List<VirtualItem>)LuaScriptMgr.GetLuaObject(L, 2);
			uimessage.MessagePopUp(list);
			return 0;
		}
		// The four-argument form is chosen by count alone, with no CheckTypes call. Its values are
		// self, a message string, a VirtualItem and a time.
		if (count == 4)
		{
			UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
			string message = LuaScriptMgr.GetLuaString(L, 2);
			VirtualItem item = (VirtualItem)LuaScriptMgr.GetNetObject(L, 3, typeof(VirtualItem));
			// Lua numbers arrive as doubles, and this cast narrows the time to float.
			float time = (float)LuaScriptMgr.GetNumber(L, 4);
			uimessage.MessagePopUp(message, item, time);
			return 0;
		}
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: UIMessage.MessagePopUp");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowGetHeroToPeace(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		// Both values are Lua numbers cast to int, which drops any fractional part toward zero;
		// for example 3.7 becomes 3.
		int heroId = (int)LuaScriptMgr.GetNumber(L, 2);
		int sortingOrder = (int)LuaScriptMgr.GetNumber(L, 3);
		uimessage.ShowGetHeroToPeace(heroId, sortingOrder);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowDetailInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		VirtualItem item = (VirtualItem)LuaScriptMgr.GetNetObject(L, 2, typeof(VirtualItem));
		// The parent must be a Unity RectTransform, read through GetUnityObject rather than
		// GetNetObject.
		UnityEngine.RectTransform parentTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		float xPoint = (float)LuaScriptMgr.GetNumber(L, 4);
		uimessage.ShowDetailInfo(item, parentTransform, xPoint);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowDetailInfoByIDWithDes(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		// Five stack slots are read: self, a numeric id cast to int, the parent RectTransform, the
		// x position as float, and a description string.
		int vID = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.RectTransform parentTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		float xPoint = (float)LuaScriptMgr.GetNumber(L, 4);
		string description = LuaScriptMgr.GetLuaString(L, 5);
		uimessage.ShowDetailInfoByIDWithDes(vID, parentTransform, xPoint, description);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowDetailInfoByID(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		int vID = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.RectTransform parentTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		float xPoint = (float)LuaScriptMgr.GetNumber(L, 4);
		uimessage.ShowDetailInfoByID(vID, parentTransform, xPoint);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowMultiGetInfo(System.IntPtr L)
	{
		// Unlike the other detail calls, this one takes no item or id: just self, a parent
		// RectTransform and an x position.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		UnityEngine.RectTransform parentTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.RectTransform));
		float xPoint = (float)LuaScriptMgr.GetNumber(L, 3);
		uimessage.ShowMultiGetInfo(parentTransform, xPoint);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowStringInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		// The second argument is read as a Lua array and converted to a C# string[] before the
		// call.
		string[] strArray = LuaScriptMgr.GetArrayString(L, 2);
		UnityEngine.RectTransform parentTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		float xPoint = (float)LuaScriptMgr.GetNumber(L, 4);
		uimessage.ShowStringInfo(strArray, parentTransform, xPoint);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowEnemyInfo(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		int heroID = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.RectTransform parentTransform = (UnityEngine.RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.RectTransform));
		float xPoint = (float)LuaScriptMgr.GetNumber(L, 4);
		// The fifth stack slot is read as a Lua boolean and passed on as isAtkType.
		bool isAtkType = LuaScriptMgr.GetBoolean(L, 5);
		uimessage.ShowEnemyInfo(heroID, parentTransform, xPoint, isAtkType);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HideEnemyInfo(System.IntPtr L)
	{
		// Only self is expected. HideEnemyInfo takes no other arguments and returns nothing to
		// Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIMessage uimessage = (UIMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIMessage");
		uimessage.HideEnemyInfo();
		return 0;
	}

	/// <summary>
	/// Holds typeof(UIMessage), the value that GetClassType pushes to Lua.
	/// </summary>
	private static System.Type classType = typeof(UIMessage);
}
