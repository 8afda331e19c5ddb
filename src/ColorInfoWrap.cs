/*
 * Exposes the static members of ColorInfo to Lua scripts through LuaScriptMgr. Register hands Lua
 * one method table and one field table under the name "ColorInfo". Each field entry pairs a
 * Lua-visible name with a getter and a setter that read or write the matching ColorInfo static
 * directly, so a change made from Lua is seen by C# code and the reverse. Getters push one value
 * and return 1. Setters read the new value from stack slot 3 and return 0. The wrapper keeps no
 * state of its own apart from a cached Type.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Every member is static and gets the Lua state as an IntPtr, so the same callbacks serve any
/// state that Register was run on.
/// </summary>
public class ColorInfoWrap
{
	/// <summary>
	/// Must run on a Lua state before scripts there can index ColorInfo; the strings in both tables
	/// are the names Lua code uses, so renaming one breaks scripts without any compile error.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "New" is bound to a function that only raises an error, so Lua cannot build ColorInfo
		// instances and can reach its statics only through this table.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("QualityString", QualityString),
			new LuaMethod("New", _CreateColorInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The getter and setter in each entry must work on the same static and agree on its type:
		// string fields use GetString, rank and shipRank use string arrays, the OutLine and
		// GemAttr fields use Color, and outLineColor uses a Color array.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("transparent", get_transparent, set_transparent),
			new LuaField("black", get_black, set_black),
			new LuaField("white", get_white, set_white),
			new LuaField("brown", get_brown, set_brown),
			new LuaField("green", get_green, set_green),
			new LuaField("blue", get_blue, set_blue),
			new LuaField("purple", get_purple, set_purple),
			new LuaField("orange", get_orange, set_orange),
			new LuaField("red", get_red, set_red),
			new LuaField("grayYellow", get_grayYellow, set_grayYellow),
			new LuaField("yellow", get_yellow, set_yellow),
			new LuaField("rank", get_rank, set_rank),
			new LuaField("shipRank", get_shipRank, set_shipRank),
			new LuaField("shipTradeOtherPeople", get_shipTradeOtherPeople, set_shipTradeOtherPeople),
			new LuaField("shipTradeRobMePeople", get_shipTradeRobMePeople, set_shipTradeRobMePeople),
			new LuaField("trainingPirate", get_trainingPirate, set_trainingPirate),
			new LuaField("trainingSeaMonster", get_trainingSeaMonster, set_trainingSeaMonster),
			new LuaField("trainingSavage", get_trainingSavage, set_trainingSavage),
			new LuaField("trainingNavy", get_trainingNavy, set_trainingNavy),
			new LuaField("whiteOutLine", get_whiteOutLine, set_whiteOutLine),
			new LuaField("greenOutLine", get_greenOutLine, set_greenOutLine),
			new LuaField("blueOutLine", get_blueOutLine, set_blueOutLine),
			new LuaField("purpleOutLine", get_purpleOutLine, set_purpleOutLine),
			new LuaField("orangeOutLine", get_orangeOutLine, set_orangeOutLine),
			new LuaField("DisActiveGemAttrOutline", get_DisActiveGemAttrOutline, set_DisActiveGemAttrOutline),
			new LuaField("ActiveGemAttr", get_ActiveGemAttr, set_ActiveGemAttr),
			new LuaField("DisActiveGemAttr", get_DisActiveGemAttr, set_DisActiveGemAttr),
			new LuaField("outLineColor", get_outLineColor, set_outLineColor),
		};

		// One call registers the methods and fields together and ties the library to
		// typeof(ColorInfo).
		LuaScriptMgr.RegisterLib(L, "ColorInfo", typeof(ColorInfo), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateColorInfo(IntPtr L)
	{
		// luaL_error raises a Lua error in the calling script, so a Lua call to ColorInfo.New
		// fails with this message; the return 0 after it only satisfies the C# signature.
		LuaDLL.luaL_error(L, "ColorInfo class does not have a constructor function");
		return 0;
	}

    /// <summary>
    /// Held once so GetClassType pushes the same Type object on every call.
    /// </summary>
    static Type classType = typeof(ColorInfo);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Gives Lua the System.Type for ColorInfo, which it can pass back to C# APIs that need a
		// type argument.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_transparent(IntPtr L)
	{
		// The int result is the number of values this callback leaves on the Lua stack for the
		// caller; 1 means the pushed field value.
		LuaScriptMgr.Push(L, ColorInfo.transparent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_black(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.black);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_white(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.white);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_brown(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.brown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_green(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.green);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_blue(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.blue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_purple(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.purple);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_orange(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.orange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_red(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.red);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_grayYellow(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.grayYellow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_yellow(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.yellow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rank(IntPtr L)
	{
		// rank is an array, so it goes through PushArray instead of Push; set_rank shows that it
		// holds strings.
		LuaScriptMgr.PushArray(L, ColorInfo.rank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shipRank(IntPtr L)
	{
		LuaScriptMgr.PushArray(L, ColorInfo.shipRank);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shipTradeOtherPeople(IntPtr L)
	{
		// Pushes the string currently stored, including any value a Lua script assigned earlier
		// through set_shipTradeOtherPeople.
		LuaScriptMgr.Push(L, ColorInfo.shipTradeOtherPeople);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shipTradeRobMePeople(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.shipTradeRobMePeople);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_trainingPirate(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.trainingPirate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_trainingSeaMonster(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.trainingSeaMonster);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_trainingSavage(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.trainingSavage);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_trainingNavy(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.trainingNavy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_whiteOutLine(IntPtr L)
	{
		// Pushes a Color, unlike the string getters above; the field's type comes from
		// set_whiteOutLine, which reads it with GetColor.
		LuaScriptMgr.Push(L, ColorInfo.whiteOutLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_greenOutLine(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.greenOutLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_blueOutLine(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.blueOutLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_purpleOutLine(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.purpleOutLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_orangeOutLine(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.orangeOutLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisActiveGemAttrOutline(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.DisActiveGemAttrOutline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActiveGemAttr(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.ActiveGemAttr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisActiveGemAttr(IntPtr L)
	{
		LuaScriptMgr.Push(L, ColorInfo.DisActiveGemAttr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_outLineColor(IntPtr L)
	{
		// Pushes the whole Color array; set_outLineColor shows its element type.
		LuaScriptMgr.PushArray(L, ColorInfo.outLineColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_transparent(IntPtr L)
	{
		// Slot 3 holds the value being assigned, since slots 1 and 2 come before it in a (table,
		// key, value) assignment call; a setter leaves nothing on the stack, hence 0.
		ColorInfo.transparent = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_black(IntPtr L)
	{
		ColorInfo.black = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_white(IntPtr L)
	{
		ColorInfo.white = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_brown(IntPtr L)
	{
		ColorInfo.brown = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_green(IntPtr L)
	{
		ColorInfo.green = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_blue(IntPtr L)
	{
		ColorInfo.blue = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_purple(IntPtr L)
	{
		ColorInfo.purple = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_orange(IntPtr L)
	{
		ColorInfo.orange = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_red(IntPtr L)
	{
		ColorInfo.red = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_grayYellow(IntPtr L)
	{
		ColorInfo.grayYellow = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_yellow(IntPtr L)
	{
		ColorInfo.yellow = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rank(IntPtr L)
	{
		// Converts the Lua value in slot 3 into a string array and replaces the whole static
		// reference, so C# code holding the old array keeps the old contents.
		ColorInfo.rank = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shipRank(IntPtr L)
	{
		ColorInfo.shipRank = LuaScriptMgr.GetArrayString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shipTradeOtherPeople(IntPtr L)
	{
		// Same slot-3 pattern as the other string setters; the assignment is visible at once to
		// every C# reader of ColorInfo.shipTradeOtherPeople.
		ColorInfo.shipTradeOtherPeople = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shipTradeRobMePeople(IntPtr L)
	{
		ColorInfo.shipTradeRobMePeople = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_trainingPirate(IntPtr L)
	{
		ColorInfo.trainingPirate = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_trainingSeaMonster(IntPtr L)
	{
		ColorInfo.trainingSeaMonster = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_trainingSavage(IntPtr L)
	{
		ColorInfo.trainingSavage = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_trainingNavy(IntPtr L)
	{
		ColorInfo.trainingNavy = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_whiteOutLine(IntPtr L)
	{
		// Reads slot 3 as a Color, so a script must assign a color value here, not a string like
		// the fields above.
		ColorInfo.whiteOutLine = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_greenOutLine(IntPtr L)
	{
		ColorInfo.greenOutLine = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_blueOutLine(IntPtr L)
	{
		ColorInfo.blueOutLine = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_purpleOutLine(IntPtr L)
	{
		ColorInfo.purpleOutLine = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_orangeOutLine(IntPtr L)
	{
		ColorInfo.orangeOutLine = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisActiveGemAttrOutline(IntPtr L)
	{
		// Replaces the static Color that get_DisActiveGemAttrOutline pushes; the pair reads and
		// writes the same static.
		ColorInfo.DisActiveGemAttrOutline = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActiveGemAttr(IntPtr L)
	{
		ColorInfo.ActiveGemAttr = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisActiveGemAttr(IntPtr L)
	{
		ColorInfo.DisActiveGemAttr = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_outLineColor(IntPtr L)
	{
		// Builds a Color array from the Lua value in slot 3 and replaces ColorInfo.outLineColor as
		// a whole, the same way set_rank replaces rank.
		ColorInfo.outLineColor = LuaScriptMgr.GetArrayObject<Color>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QualityString(IntPtr L)
	{
		// Checks that the call passed two arguments before either is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 is read as a Lua string and passed on as the first argument.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// GetNumber yields a double, and the int cast truncates toward zero: 2.9 becomes 2 and
		// -1.5 becomes -1, so a Lua caller passing a fraction gets the integer part.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Delegates the work to ColorInfo.QualityString; this wrapper only converts the arguments
		// and the result.
		string o = ColorInfo.QualityString(arg0, arg1);
		// Pushes the returned string, and the 1 below tells Lua that one result is on the stack.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
