/*
 * A debug MonoBehaviour that draws IMGUI buttons and labels and fires fixed-argument server RPCs.
 * Each Request method calls GameMgr.Instance.rpc.DesCall with an RPC name, a hard-coded argument
 * array and a callback. Each callback logs the response and stores it in jsonLbl, which GUIButton
 * prints as a label. RequestStartScene must be answered before RequestEndScene, because
 * OnStartScene stores the token that the end call sends. The component disables itself in Awake,
 * so Start and Update run only once something enables it.
 */
using System;
using UnityEngine;

using UnityEngine.SceneManagement;

public class UIProtocolTest : MonoBehaviour
{
    /// <summary>
    /// Text shown in the third label row; only the TimeTest button sets it.
    /// </summary>
    private string _label = string.Empty;
    private string _label2 = string.Empty;

    /// <summary>
    /// Holds the last RPC response; it starts as an empty JSON object so Print has something to
    /// render before any reply.
    /// </summary>
    private JSONObject jsonLbl;
    /// <summary>
    /// Scene token taken from the start_scene reply and echoed back in balance_scene.
    /// </summary>
    private string token;

    public JSONObject responseJson;

    /// <summary>
    /// Created in Start, so it stays null while the component has never been enabled.
    /// </summary>
    private TimeSync _time;

    /// <summary>
    /// A value of 0 is treated as unset, and the ToLocalTime button then does nothing.
    /// </summary>
    public int ServerTimeSecs;

    private void Awake()
    {
        jsonLbl = new JSONObject(JSONObject.Type.OBJECT);
        // Disabling here also postpones Start, because Unity calls Start only after the component
        // is first enabled.
        this.enabled = false;
    }

    // Use this for initialization
    private void Start()
    {
        _time = new TimeSync();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    private void GUITime()
    {
        GUI.skin.label.normal.textColor = new Color(1, 0.58f, 0, 1);
        // Shows local time, the server time in seconds with two decimals (for example 12345.68),
        // and the server time as a date.
        GUI.Label(new Rect(400, 10, 400, 200), TimeSync.LocalDateTime.ToString("MM/dd HH:mm:ss") + "    " + string.Format("{0:0.00}", TimeSync.ServerTimeSeconds) + "    " + TimeSync.ServerDateTime.ToString("MM/dd HH:mm:ss"));
    }

    private void GUIButton()
    {
        GUI.Label(new Rect(400, 50, 400, 200), jsonLbl.Print(false));
        GUI.Label(new Rect(400, 100, 400, 200), _label);
        GUI.Label(new Rect(400, 150, 400, 200), _label2);

        if (GUI.Button(new Rect(10, 30, 150, 30), "ToLocalTime"))
        {
            if(ServerTimeSecs != 0)
            {
                // This sets the seconds on the shared _time instance before converting, so the
                // conversion reads this value.
                _time.LastTimeSeconds = ServerTimeSecs;
                DateTime sss = _time.ToLocalDateTime();
                Debug.Log(sss.ToString("MM/dd HH:mm:ss"));
            }
        }

        TowerManager _towerMgr = GameMgr.Instance.LocalPlayerInfo.TowerMgr;
        // GameObject.Find returns null when this scene path is absent, and slice is then passed on
        // to the tower manager methods unchanged.
        GameObject slice = GameObject.Find("Root3D/BattleSystem/Content/Level04_pt02/Animation/Shitou_tieman/Map04-skin (1)");
        

        if (GUI.Button(new Rect(10, 70, 150, 30), "Play"))
        {
            _towerMgr.PlayRepair(slice);
        }

        if (GUI.Button(new Rect(10, 110, 150, 30), "SampleRepaired"))
        {
            _towerMgr.SampleRepaired(slice);
        }

        if (GUI.Button(new Rect(10, 150, 150, 30), "SampleReset"))
        {
            _towerMgr.SampleReset(slice);
        }

        if (GUI.Button(new Rect(10, 190, 150, 30), "DungeonTest"))
        {
            // Sets up a fixed special scene and a single NPC enemy before opening the PVP
            // team-select page. The show_enemy flag tells that page to display the enemy.
            GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.SetCurrentSceneSpecial(90001);

            PlayerActor enemyActor = PlayerActor.CreatePlayerActor(9001, 1);
            enemyActor.SetAttributeNPC(1, 1, 1, 1, 1, new int[] { 1, 1, 0, 0 });
            GameMgr.Instance.LocalPlayerInfo.BattleStartEndMgr.SetEnemy(1, new PlayerActor[] {enemyActor});

            JSONObject param = new JSONObject();
            param.SetField("show_enemy", true);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM_PVP, param);
        }

        if (GUI.Button(new Rect(10, 230, 150, 30), "message dialog"))
        {
            // Formats MSG_DUNGEON_END with 99. Button ID 1 turns off storyMode in the Lua
            // StoryPara table and then runs QuitToMainScene through Lua; any other button does
            // nothing.
            UIManager.Instance.MessageDialog(   String.Format(KeywordsMgr.T("MSG_DUNGEON_END"), 99),
                                                KeywordsMgr.T("BTN_YES"), KeywordsMgr.T("BTN_NO"), delegate (int btnID)
                                                {
                                                    if (btnID == 1)
                                                    {
                                                        LuaInterface.LuaTable storyPara = LuaScriptMgr.Instance.GetLuaTable("StoryPara");
                                                        storyPara["storyMode"] = false;
                                                        LuaScriptMgr.Instance.DoString("BattleStartEndMgr:QuitToMainScene()");
                                                    }
                                                }, true);
        }

        if (GUI.Button(new Rect(10, 270, 150, 30), "Black"))
        {
        }

        if (GUI.Button(new Rect(10, 310, 150, 30), "OffBlack"))
        {
        }

        if (GUI.Button(new Rect(10, 350, 150, 30), "TimeTest"))
        {
            // Converts the DateTime for 1970-01-01 through TimeSync and shows the result in the
            // _label row.
            _label = string.Empty + TimeSync.ToLocalTime(new DateTime(1970, 1, 1)).ToString(); 
        }

        if (GUI.Button(new Rect(10, 390, 150, 30), "英雄技能升级"))
        {
            RequestSkillUp();
        }

        if (GUI.Button(new Rect(10, 430, 150, 30), "合成物品"))
        {
            RequestBuildItem();
        }

        if (GUI.Button(new Rect(10, 470, 150, 30), "穿装备"))
        {
            RequestEquip();
        }

        if (GUI.Button(new Rect(10, 510, 150, 30), "精炼装备"))
        {
            RequestEnchant();
        }
    }

    private void GUIUI()
    {
        if (GUI.Button(new Rect(10, 30, 150, 30), "Open UGUITestUI"))
        {
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_TEST);
        }
    }

    public void RequestStartScene()
    {
        GameMgr.Instance.rpc.DesCall("start_scene", new object[] { 1, 10001, 101, 1 }, OnStartScene);
    }

    public void OnStartScene(JSONObject response)
    {
        Debug.Log("bbbbbbbbb: " + response.Print(false));

        responseJson = response;
        // Expects the reply's second element to be an array whose first entry is a string; any
        // other shape fails here.
        token = response[1][0].str;
        jsonLbl = response;
    }

    public void RequestEndScene()
    {
        // token is null until OnStartScene has run, and the call then sends null in that slot.
        GameMgr.Instance.rpc.DesCall("balance_scene", new object[] { 1, 10001, 101, 3, 1, token }, OnEndScene);
    }

    public void OnEndScene(JSONObject response)
    {
        Debug.Log("ccccccc: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestOpenNewScene()
    {
        GameMgr.Instance.rpc.DesCall("open_new_scene", new object[] { 1, 10001 }, OnOpenNewScene);
    }

    private void OnOpenNewScene(JSONObject response)
    {
        Debug.Log("Open New Scene" + response.Print(false));
        jsonLbl = response;
    }

    public void RequestItemList()
    {
        // item_list and get_fellow_list send null instead of an argument array.
        GameMgr.Instance.rpc.DesCall("item_list", null, OnRequestItemList);
    }

    public void OnRequestItemList(JSONObject response)
    {
        Debug.Log("UITest Response: " + response);
        jsonLbl = response;
    }

    public void RequestShopInfo()
    {
        GameMgr.Instance.rpc.DesCall("get_shop_status", new object[] { 1 }, OnRequestShopInfo);
    }

    public void OnRequestShopInfo(JSONObject response)
    {
        Debug.Log("ShopInfo: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestBuyShopGoods()
    {
        GameMgr.Instance.rpc.DesCall("buy_shop_goods", new object[] { 1, 1 }, OnRequestBuyShopGoods);
    }

    public void OnRequestBuyShopGoods(JSONObject response)
    {
        Debug.Log("BuyShopGoods: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestHeroList()
    {
        GameMgr.Instance.rpc.DesCall("get_fellow_list", null, OnRequestHeroList);
    }

    private void OnRequestHeroList(JSONObject response)
    {
        Debug.Log("OnRequestHeroList: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestDrawCard()
    {
        GameMgr.Instance.rpc.DesCall("get_lottery_info", new object[] {2, 10 }, OnRequestDrawCard);
    }

    private void OnRequestDrawCard(JSONObject response)
    {
        Debug.Log("OnRequestDrawCard: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestQualityUp()
    {
        // grow_fellow, up_fellow_star, up_fellow_skill and combine all use the same fixed first
        // argument, 9001.
        GameMgr.Instance.rpc.DesCall("grow_fellow", new object[] {9001, 2}, OnRequestQualityUp);
    }

    private void OnRequestQualityUp(JSONObject response)
    {
        Debug.Log("OnRequestQualityUp: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestStarUp()
    {
        GameMgr.Instance.rpc.DesCall("up_fellow_star", new object[] { 9001, 2 }, OnRequestStarUp);
    }

    private void OnRequestStarUp(JSONObject response)
    {
        Debug.Log("OnRequestStarUp: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestSkillUp()
    {
        GameMgr.Instance.rpc.DesCall("up_fellow_skill", new object[] { 9001, 0, 8}, OnRequestSkillUp);
    }

    private void OnRequestSkillUp(JSONObject response)
    {
        Debug.Log("OnRequestSkillUp: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestBuildItem()
    {
        GameMgr.Instance.rpc.DesCall("combine", new object[]{9001, 1, 1, 7002}, OnRequestBuildItem);
    }

    private void OnRequestBuildItem(JSONObject response)
    {
        Debug.Log("OnRequestBuildItem: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestEquip()
    {
        // wear and enchant send an empty argument array.
        GameMgr.Instance.rpc.DesCall("wear", new object[]{}, OnRequestEquip);
    }

    private void OnRequestEquip(JSONObject response)
    {
        Debug.Log("OnRequestEquip: " + response.Print(false));
        jsonLbl = response;
    }

    public void RequestEnchant()
    {
        GameMgr.Instance.rpc.DesCall("enchant", new object[]{}, OnRequestEnchant);
    }

    private void OnRequestEnchant(JSONObject response)
    {
        Debug.Log("OnRequestEnchant: " + response.Print(false));
        jsonLbl = response;
    }
}
