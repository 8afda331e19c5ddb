/*
 * Lets the player pick one of three difficulty levels for a guild dungeon and open it.
 * InitOpenParam stores the open type and three scene IDs, which InitializePage then uses to look
 * up each level's cost in the scene setting table. InitializePage also links three toggles so that
 * choosing one updates the chosen index, the shown cost and the check marks. Confirming compares
 * the current guild's contribution with the chosen cost, then either sends the open request and
 * closes the page or shows a message.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class UIUnionInstancePage : UIBasePage
{

    private GameObject[] mToggBeneath;
    private GameObject[] mCheckMark;
    private int mOpenType;
    private int mChooseIndex;
    private Text mCostText;
    /// <summary>
    /// Slots 0, 1 and 2 line up with the Easy, Hard and Hell toggles and with the same slots of
    /// mCost.
    /// </summary>
    private int[] mInstanceID = new int[3];
    private int[] mCost = new int[3];

    public static UIBasePage Creator()
    {
        UIUnionInstancePage unionBaseInfoPage = UIManager.Instance.UIRoot.AddComponent<UIUnionInstancePage>();
        unionBaseInfoPage.PageID = UIPageIDs.PAGE_ID_GUILD_INSTANCE_OPEN;
        unionBaseInfoPage.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        unionBaseInfoPage.IsTop = true;
        unionBaseInfoPage.IsLoadFromResource = false;
        unionBaseInfoPage.StrAssetBundle = new string[] { "ui/union:GuildDungeonOpenUIPage" };
        return unionBaseInfoPage;
    }

    public override void InitOpenParam()
    {
        // Each field is optional, and a missing one leaves its slot unchanged (zero on a fresh
        // page).
        if (OpenPara != null && OpenPara.HasField("Type"))
        {
            mOpenType = (int)OpenPara["Type"].n;
        }
        if (OpenPara != null && OpenPara.HasField("ID1"))
        {
            mInstanceID[0] = (int)OpenPara["ID1"].n;
        }
        if (OpenPara != null && OpenPara.HasField("ID2"))
        {
            mInstanceID[1] = (int)OpenPara["ID2"].n;
        }
        if (OpenPara != null && OpenPara.HasField("ID3"))
        {
            mInstanceID[2] = (int)OpenPara["ID3"].n;
        }
        base.InitOpenParam();
    }

    public override void Dispose()
    {
        // Returns at once on a repeated call, so the base Dispose runs at most once.
        if (IsDisposed) return;
        if (mToggBeneath != null)
        {
            for (int i = 0; i < mToggBeneath.Length; i++)
            {
                mToggBeneath[i] = null;
            }
            mToggBeneath = null;
        }
        if (mCheckMark != null)
        {
            for (int i = 0; i < mCheckMark.Length; i++)
            {
                mCheckMark[i] = null;
            }
            mCheckMark = null;
        }
        mInstanceID = null;
        mCostText = null;
        mCost = null;
        base.Dispose();
    }

    public override void FillContent()
    {
        Show();
    }

    public override void InitializePage()
    {
        string instanceName = string.Empty;
        for (int i = 0; i < 3; i++)
        {
            SceneSettingTable table = DataTableMgr.Instance.GetSceneSettingTable(mInstanceID[i]);
            if (table != null)
            {
                mCost[i] = table.ConsumeMoney;
                // The name is overwritten on each pass, so the label shows the name of the last
                // scene found. A scene that is not found keeps a cost of 0.
                instanceName = table.Name;
            }
        }
        FillText(FindElement<Text>("GuildDungeonOpenUIPage/ImgOpenBG/ImgDungeonBG/LblDungeonName"), instanceName);
        // Easy is the default, which matches the toggle set on below.
        mChooseIndex = 0;
        mCostText = FindElement<Text>("GuildDungeonOpenUIPage/ImgOpenBG/ImgConsumeBG/Consume");
        FillText(mCostText, mCost[mChooseIndex].ToString());
        mToggBeneath = new GameObject[3];
        mCheckMark = new GameObject[3];
        mToggBeneath[0] = FindElementGo("GuildDungeonOpenUIPage/ImgOpenBG/ImgDungeonBG/ImgDifficultyBG/Easy");
        mToggBeneath[1] = FindElementGo("GuildDungeonOpenUIPage/ImgOpenBG/ImgDungeonBG/ImgDifficultyBG/Hard");
        mToggBeneath[2] = FindElementGo("GuildDungeonOpenUIPage/ImgOpenBG/ImgDungeonBG/ImgDifficultyBG/Hell");
        for (int i = 0; i < 3; i++)
        {
            mCheckMark[i] = FindElementGo(mToggBeneath[i], "CheckMark");
        }

        for (int i = 0; i < mToggBeneath.Length; i++)
        {
            // tog is declared inside the loop, so each listener captures its own toggle rather
            // than the last one.
            var tog = mToggBeneath[i].GetComponent<Toggle>();
            tog.onValueChanged.AddListener((bool IsOn) =>
            {
                OnToggleChanged(IsOn, tog);
            });

            // The listener is already attached at this point, so setting isOn can trigger
            // OnToggleChanged.
            if (i == 0)
            {
                ActiveGo(mCheckMark[i]);
                tog.isOn = true;
            }
            else
            {
                DisActiveGo(mCheckMark[i]);
                tog.isOn = false;
            }
        }
        // ok 
        var btOk = FindElement<Button>("GuildDungeonOpenUIPage/ImgOpenBG/BtnOK");
        AddButtonEventListener(btOk, OnClickOpen);
        // cancel
        var btCancel = FindElement<Button>("GuildDungeonOpenUIPage/ImgOpenBG/BtnCancel");
        AddButtonEventListener(btCancel, OnClickClose);
    }

    void OnToggleChanged(bool isOn, Toggle tog)
    {
        for (int i = 0; i < 3; i++)
        {
            // Toggles are matched by GameObject name. For example, turning Hard on sets the index
            // to 1, shows mCost[1] and leaves only Hard's mark visible. A toggle being turned off
            // hides every mark but keeps the previous mChooseIndex.
            if (tog.name == mToggBeneath[i].name && isOn == true)
            {
                mChooseIndex = i;
                FillText(mCostText, mCost[mChooseIndex].ToString());
                ActiveGo(mCheckMark[i]);
            }
            else
            {
                DisActiveGo(mCheckMark[i]);
            }
        }
    }

    void OnClickClose(Button btn)
    {
        Close(null);
    }

    void OnClickOpen()
    {
        // Contribution equal to the cost is enough to open the dungeon.
        if (GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.Contribution >= mCost[mChooseIndex])
        {
            GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.RequestOpenGuildDungeon(mOpenType, mInstanceID[mChooseIndex]);
            Close(null);
        }
        else
        {
            // On failure the page stays open so another level can be chosen.
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GUILD_CONTRIBUTION_NOT_ENOUGH"));
        }
    }




}
