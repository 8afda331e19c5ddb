/// <summary>
/// Exposes MonthCardData to Lua scripts through the LuaScriptMgr binding layer. Register builds a
/// table of six methods and four read-only fields, each backed by a static callback, and registers
/// them under the Lua name "MonthCardData" with object as its base type. Each callback reads its
/// arguments from the Lua stack at L, with the instance at index 1, calls the matching
/// MonthCardData member, pushes any result and returns how many values it pushed. Register must run
/// before scripts can call New or any other member.
/// </summary>
public class MonthCardDataWrap
{
    /// <summary>
    /// Each callback delegate is held in a static field, so native Lua code keeps calling a
    /// delegate that stays referenced. It is built only once, however many times Register runs.
    /// </summary>
    private static LuaInterface.LuaCSFunction getMonthCardFunction;
    private static LuaInterface.LuaCSFunction disposeFunction;
    private static LuaInterface.LuaCSFunction setCardInfoFunction;
    private static LuaInterface.LuaCSFunction requestMonthCardStatusFunction;
    private static LuaInterface.LuaCSFunction createFunction;
    private static LuaInterface.LuaCSFunction getClassTypeFunction;
    private static LuaInterface.LuaCSFunction getNotHaveFunction;
    private static LuaInterface.LuaCSFunction getCanDrawMoneyFunction;
    private static LuaInterface.LuaCSFunction getGotMoneyFunction;
    private static LuaInterface.LuaCSFunction getMonthCardsFunction;

    public MonthCardDataWrap()
    {


    }
    public static void Register(System.IntPtr L)
    {
        // The array slots and the names given to LuaMethod are what scripts see. "New" maps to
        // _CreateMonthCardData, not to a member called New.
        LuaMethod[] methods = new LuaMethod[6];
        ref LuaMethod getMonthCardSlot = ref methods[0];
        string getMonthCardName = "GetMonthCard";
        // The same check, create, store and wrap pattern repeats for every slot below. A new
        // binding needs its own static field and a larger array size.
        if (getMonthCardFunction == null) getMonthCardFunction = new LuaInterface.LuaCSFunction(GetMonthCard);
        getMonthCardSlot = new LuaMethod(getMonthCardName, getMonthCardFunction);
        ref LuaMethod disposeSlot = ref methods[1];
        string disposeName = "Dispose";
        if (disposeFunction == null) disposeFunction = new LuaInterface.LuaCSFunction(Dispose);
        disposeSlot = new LuaMethod(disposeName, disposeFunction);
        ref LuaMethod setCardInfoSlot = ref methods[2];
        string setCardInfoName = "SetCardInfo";
        if (setCardInfoFunction == null) setCardInfoFunction = new LuaInterface.LuaCSFunction(SetCardInfo);
        setCardInfoSlot = new LuaMethod(setCardInfoName, setCardInfoFunction);
        ref LuaMethod requestStatusSlot = ref methods[3];
        string requestStatusName = "RequestMonthCardStatus";
        if (requestMonthCardStatusFunction == null) requestMonthCardStatusFunction = new LuaInterface.LuaCSFunction(RequestMonthCardStatus);
        requestStatusSlot = new LuaMethod(requestStatusName, requestMonthCardStatusFunction);
        ref LuaMethod createSlot = ref methods[4];
        string createName = "New";
        if (createFunction == null) createFunction = new LuaInterface.LuaCSFunction(_CreateMonthCardData);
        createSlot = new LuaMethod(createName, createFunction);
        ref LuaMethod getClassTypeSlot = ref methods[5];
        string getClassTypeName = "GetClassType";
        if (getClassTypeFunction == null) getClassTypeFunction = new LuaInterface.LuaCSFunction(GetClassType);
        getClassTypeSlot = new LuaMethod(getClassTypeName, getClassTypeFunction);
        // Each field is given a getter and a null setter, so scripts can read NotHave,
        // CanDrawMoney, GotMoney and MonthCards but get no assignment path through these bindings.
        LuaField[] fields =  new LuaField[4];
        ref LuaField notHaveSlot = ref fields[0];
        string notHaveName = "NotHave";
        if (getNotHaveFunction == null) getNotHaveFunction = new LuaInterface.LuaCSFunction(get_NotHave);
        notHaveSlot = new LuaField(notHaveName, getNotHaveFunction, null);
        ref LuaField canDrawMoneySlot = ref fields[1];
        string canDrawMoneyName = "CanDrawMoney";
        if (getCanDrawMoneyFunction == null) getCanDrawMoneyFunction = new LuaInterface.LuaCSFunction(get_CanDrawMoney);
        canDrawMoneySlot = new LuaField(canDrawMoneyName, getCanDrawMoneyFunction, null);
        ref LuaField gotMoneySlot = ref fields[2];
        string gotMoneyName = "GotMoney";
        if (getGotMoneyFunction == null) getGotMoneyFunction = new LuaInterface.LuaCSFunction(get_GotMoney);
        gotMoneySlot = new LuaField(gotMoneyName, getGotMoneyFunction, null);
        ref LuaField monthCardsSlot = ref fields[3];
        string monthCardsName = "MonthCards";
        if (getMonthCardsFunction == null) getMonthCardsFunction = new LuaInterface.LuaCSFunction(get_MonthCards);
        monthCardsSlot = new LuaField(monthCardsName, getMonthCardsFunction, null);
        LuaScriptMgr.RegisterLib(L, "MonthCardData", typeof(MonthCardData), methods, fields, typeof(object));
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateMonthCardData(System.IntPtr L)
    {
        // lua_gettop counts the arguments passed. New therefore only accepts a call with no
        // arguments, such as MonthCardData.New().
        int count = LuaInterface.LuaDLL.lua_gettop(L);
        if (count == 0)
        {
            MonthCardData data = new MonthCardData();
            LuaScriptMgr.PushObject(L, data);
            return 1;
        }

        // luaL_error raises a Lua error and does not return normally, so the following return is
        // not reached in the normal flow.
        LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: MonthCardData.New");
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(System.IntPtr L)
    {
        // Pushes the Type cached in classType, so scripts can get the System.Type for
        // MonthCardData.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_NotHave(System.IntPtr L)
    {
        // The three states reach Lua as plain integers. Scripts can compare them with the int that
        // RequestMonthCardStatus returns, so the constants must stay in step with that result.
        LuaScriptMgr.Push(L, global::MonthCardData.NotHave);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_CanDrawMoney(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, global::MonthCardData.CanDrawMoney);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_GotMoney(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, global::MonthCardData.GotMoney);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_MonthCards(System.IntPtr L)
    {
        // Index 1 holds the object the field is read from. GetLuaObject turns it back into the C#
        // object, and the cast gives null when nothing is mapped.
        object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
        MonthCardData data = (MonthCardData)luaObject;
        if (data == null)
        {
            // The error message depends on what the script indexed. A Lua table means a table that
            // lacks this member, and any other Lua type is reported as indexing nil.
            LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
            if (luaType == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name MonthCards");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index MonthCards on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, data.MonthCards);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetMonthCard(System.IntPtr L)
    {
        // The count includes self, so the Lua call is data:GetMonthCard(i), one explicit argument
        // plus the instance.
        LuaScriptMgr.CheckArgsCount(L, 2);
        MonthCardData data = (MonthCardData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonthCardData");
        // Lua numbers are doubles and the cast truncates toward zero, so passing 2.7 asks for card
        // 2.
        int index = (int)LuaScriptMgr.GetNumber(L, 2);
        MonthCardItem item = data.GetMonthCard(index);
        // PushObject hands the MonthCardItem to Lua as an object reference, so scripts read it
        // through its own registered wrapper.
        LuaScriptMgr.PushObject(L, item);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Dispose(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MonthCardData data = (MonthCardData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonthCardData");
        // The Lua call gets no return values, matching the returned count of 0.
        data.Dispose();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int SetCardInfo(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MonthCardData data = (MonthCardData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonthCardData");
        // The second argument must be a JSONObject that was handed to Lua from C#. GetNetObject
        // converts it back using that type.
        JSONObject info = (JSONObject)LuaScriptMgr.GetNetObject(L, 2, typeof(JSONObject));
        data.SetCardInfo(info);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int RequestMonthCardStatus(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MonthCardData data = (MonthCardData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MonthCardData");
        // The status goes back to Lua as an int, so scripts compare it directly with the three
        // integer fields.
        int status = data.RequestMonthCardStatus();
        LuaScriptMgr.Push(L, status);
        return 1;
    }

    /// <summary>
    /// Static field initializers run before any static method of this class first runs, so
    /// GetClassType always finds this set.
    /// </summary>
    private static System.Type classType = typeof(MonthCardData);
}
