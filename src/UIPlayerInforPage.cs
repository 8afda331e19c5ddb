/*
 * Shows the local player's profile (name, level, experience, ID, portrait and frame) and lets the
 * player change the nickname, portrait and portrait frame through three popup groups.
 * InitializePage finds the widgets and wires every button, and FillContent then draws the current
 * values from LocalPlayerInfo. Each change handler sends a request through the player object and
 * also saves the chosen value in the prama JSON object. When the SERV_PLAYER_PROFILE event
 * arrives, RefreshInfor copies the saved values onto the page and broadcasts them as
 * EVT_LOCALPLAYER_INFO. Dispose removes that listener and drops every reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPlayerInforPage : UIBasePage
{
    /// <summary>
    /// Player data shared with the game manager; the page reads from it and asks it to send change
    /// requests.
    /// </summary>
    private LocalPlayerInfoData localPlayer;
    private Text LblName;
    private Text NubLegionLevel;
    private Text NubLegionExperience;
    private Text NubFellowLevelUpperLimit;
    private Text NubID;
    private Text LblSociety;
    private Text NubSocietyID;
    private GameObject GrpLegionPage;
    private GameObject GrpLegionInformation;
    private GameObject GrpSociety;
    private GameObject GrpChangePortrainFrame;
    private GameObject GrpChangeName;
    private GameObject GrpChangePortrait;

    /// <summary>
    /// Holds the choices waiting for the profile event under the keys LblName, ImgFrame and
    /// ImgIcon. A key is added the first time and overwritten after that, and no key is ever
    /// removed, so every later refresh applies the latest choice again.
    /// </summary>
    private JSONObject prama = new JSONObject();

    /// <summary>
    /// Adds the page as a component on the UI root and sets its ID, animations and asset bundle
    /// path, so the page manager can build it on demand.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIPlayerInforPage page = (UIPlayerInforPage)UIManager.Instance.UIRoot.AddComponent(typeof(UIPlayerInforPage));
        page.PageID = UIPageIDs.PAGE_ID_PLAYER_INFOR;
        page.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        page.PageAnimOutType = PageAnimOut.LeftToRight;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/pages:LegionInfoUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
    }

    public override void InitializePage()
    {
        // The listener is registered before the widgets are looked up. Dispose removes it, so the
        // handler is never called on a page whose fields have been cleared.
        EventMgr.Instance.AddEventListener((int)GameEvent.SERV_PLAYER_PROFILE, RefreshInfor);
        localPlayer = GameMgr.Instance.LocalPlayerInfo;
                //LegionInfo
        GrpLegionPage = FindElementGo("LegionInfoUIPage/BtnBackground/GrpLegionPage");
        //Name
        LblName = FindElement<Text>(GrpLegionPage,"ImgNameBG/LblName");
        
        GrpLegionInformation = FindElementGo(GrpLegionPage,"GrpLegionInformation");
        
        NubLegionLevel = FindElement<Text>(GrpLegionInformation,"LblLegionLevel/NubLegionLevel");
        
        NubLegionExperience = FindElement<Text>(GrpLegionInformation,"LblLegionExperience/NubLegionExperience");
        
        NubFellowLevelUpperLimit = FindElement<Text>(GrpLegionInformation,"LblFellowLevelUpperLimit/NubFellowLevelUpperLimit");
        
        NubID = FindElement<Text>(GrpLegionInformation,"LblID/NubID");

        GrpSociety = FindElementGo(GrpLegionPage,"GrpSociety");
        
        LblSociety = FindElement<Text>(GrpSociety,"LblSociety/LblSociety");
        
        NubSocietyID = FindElement<Text>(GrpSociety, "LblSocietyID/NubSocietyID");

        GrpChangePortrainFrame = FindElementGo("LegionInfoUIPage/BtnBackground/GrpChangePortrainFrame");
        GrpChangeName = FindElementGo("LegionInfoUIPage/BtnBackground/GrpChangeName");
        GrpChangePortrait = FindElementGo("LegionInfoUIPage/BtnBackground/GrpChangePortrait");
        //close Btn
        Button close = FindElement<Button>(GrpLegionPage,"BtnClose");
        AddButtonEventListener(close,this.OnClickBtnClose);

        Button changeName = FindElement<Button>(GrpLegionPage, "BtnChangeName");
        AddButtonEventListener(changeName, this.OnClickBtnChangeName);

        Button changePortrait = FindElement<Button>(GrpLegionPage, "BtnChangePortrait");
        AddButtonEventListener(changePortrait, this.OnClickBtnChangePortrait);

        Button changePortraitFrame = FindElement<Button>(GrpLegionPage, "BtnChangePortraitFrame");
        AddButtonEventListener(changePortraitFrame, this.OnClickBtnChangePortraitFrame);

        Button btnCancel = FindElement<Button>(GrpChangeName, "BtnCancel");
        AddButtonEventListener(btnCancel, this.OnClickBtnCancel);

        Button btnCommit = FindElement<Button>(GrpChangeName, "BtnCommit");
        AddButtonEventListener(btnCommit, this.OnClickBtnCommit);

        Button imgNormalFrame = FindElement<Button>(GrpChangePortrainFrame, "ImgBackground/GrpChangeFrame/GrpNormalFrame/ImgNormalFrame/BtnFrame");
        AddButtonEventListener(imgNormalFrame, this.OnClickImgNormalFrame);

        Button imgVIPFrame = FindElement<Button>(GrpChangePortrainFrame, "ImgBackground/GrpChangeFrame/GrpVIPFrame/ImgVIPFrame/BtnFrame");
        AddButtonEventListener(imgVIPFrame, this.OnClickImgVIPFrame);

        GameObject portraitContents = FindElementGo(GrpChangePortrait, "GrpPortrait/GridContent");
        int count = portraitContents.transform.childCount;
        GameObject childGo = null;
        // Only children named GrpHeadPortrait0 up to GrpHeadPortrait(count-1) are wired, and other
        // names are skipped. For example, with three children named GrpHeadPortrait0,
        // GrpHeadPortrait2 and Other, only the first gets a handler.
        for(int i=0;i<count;++i)
        {
            childGo = FindElementGo(portraitContents, string.Format("GrpHeadPortrait{0}",i));
            if (childGo != null)
            {
                Button btn = FindElement<Button>(childGo, "ImgHeadPortrait/BtnFrame");
                // Clearing the listeners first keeps a second initialization from attaching a
                // duplicate handler. Because btn is declared inside the loop, each lambda keeps
                // its own button.
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => { this.OnClickPortraitItem(btn); });
            }
        }

        GameObject changeFrame = FindElementGo(GrpChangePortrainFrame, "ImgBackground/GrpChangeFrame");

        count = changeFrame.transform.childCount;
        childGo = null;
        // Same wiring for frame options named GrpVIPFrame0 and onward. The fixed ImgVIPFrame wired
        // above is not in this numbering.
        for (int i = 0; i < count; ++i)
        {
            childGo = FindElementGo(changeFrame, string.Format("GrpVIPFrame{0}", i));

            if (childGo != null)
            {
                Button btn = FindElement<Button>(childGo, "ImgVIPFrame/BtnFrame");
                btn.onClick.RemoveAllListeners();
                btn.onClick.AddListener(() => { this.OnClickImgVIPFrame(btn); });
            }
        }

        // A MaxExp of 0 means it was never loaded. It is filled from the level table so the
        // experience text does not end in "/0".
        if(localPlayer.MaxExp == 0)
        {
            localPlayer.MaxExp = localPlayer.GetMaxExp(localPlayer.Level);
        }

        base.InitializePage();
    }

    /// <summary>
    /// Gets the portrait index from the sprite on the button's parent. The first five characters of
    /// the name are dropped and the rest is parsed, so a seven-character name whose last two
    /// characters are "12" sends index 12. This is the same prefix-plus-ID pattern that FillContent
    /// builds. If the rest is not a number, no request is sent and nothing is saved, but the popup
    /// still closes.
    /// </summary>
    void OnClickPortraitItem(Button btn)
    {
        Image img = btn.transform.parent.gameObject.GetComponent<Image>();
        // This throws if the sprite name is shorter than five characters.
        string tempStr = img.sprite.name.Substring(5, img.sprite.name.Length-5);
        int index = 0;
        if(int.TryParse(tempStr,out index))
        {
            localPlayer.RequestChangeHeadId(index);
            if (!prama.HasField("ImgIcon"))
            {
                prama.AddField("ImgIcon", img.sprite.name);
            }
            else
            {
                prama.GetField("ImgIcon").str = img.sprite.name;
            }
        }
        GrpChangePortrait.SetActive(false);
    }

    public override void Dispose()
    {
        // A second Dispose call returns here and does not try to remove the listener again.
        if (this.IsDisposed == true)
        {
            return;
        }
        EventMgr.Instance.RemoveEventListener((int)GameEvent.SERV_PLAYER_PROFILE, RefreshInfor);
        localPlayer = null;
        LblName = null;
        NubLegionLevel = null;
        NubLegionExperience = null;
        NubFellowLevelUpperLimit = null;
        NubID = null;
        LblSociety = null;
        NubSocietyID = null;
        GrpLegionPage = null;
        GrpLegionInformation = null;
        GrpSociety = null;
        GrpChangePortrainFrame = null;
        GrpChangeName = null;
        GrpChangePortrait = null;
        prama = null;
        base.Dispose();
    }

    /// <summary>
    /// Rebuilds the portrait sprite name by keeping the first five characters of the current sprite
    /// and adding PortraitIconID. It then fills the text fields from the player data, and Show is
    /// called only after all of this is done.
    /// </summary>
    public override void FillContent()
    {
        Image potraitFrame = FindElement<Image>(GrpLegionPage, "ImgPortrait");
        string preSpriteName = potraitFrame.sprite.name;
        preSpriteName = preSpriteName.Substring(0, 5);
        UIBasePage.FillImage(potraitFrame, "ui/comm/herolib", preSpriteName + localPlayer.PortraitIconID);
        FillText(LblName, localPlayer.NickName);
        FillText(NubLegionLevel, localPlayer.Level.ToString());
        // Shows current and maximum experience, for example "120/300".
        FillText(NubLegionExperience, localPlayer.CurrentExp.ToString() + "/" + localPlayer.MaxExp);
        FillText(NubFellowLevelUpperLimit, "66");
        FillText(NubID, localPlayer.Name);
        base.FillContent();
        Show();
    }

    private void OnClickBtnClose()
    {
        this.Close();
    }

    private void OnClickBtnChangePortraitFrame(Button btn)
    {
        GrpChangePortrainFrame.SetActive(true);
    }

    private void OnClickBtnChangePortrait(Button btn)
    {
        GrpChangePortrait.SetActive(true);
    }

    private void OnClickBtnChangeName(Button btn)
    {
        GrpChangeName.SetActive(true);
    }

    /// <summary>
    /// The rename request is sent only when the typed text differs from the shown name. The text is
    /// saved for RefreshInfor either way.
    /// </summary>
    private void OnClickBtnCommit(Button btn)
    { 
        Text newName = FindElement<Text>(GrpChangeName,"ImgNameBG/LblName");
        if (LblName.text != newName.text)
        {
            localPlayer.RequestChangeNickName(newName.text);
        }

        if (!prama.HasField("LblName"))
        {
            prama.AddField("LblName", newName.text);
        }
        else
        {
            prama.GetField("LblName").str = newName.text;
        }

        GrpChangeName.SetActive(false);
    }

    private void OnClickBtnCancel(Button btn)
    {
        GrpChangeName.SetActive(false);
    }

    /// <summary>
    /// Drops the first six characters of the button's sprite name and maps the four known suffixes
    /// to frame IDs 1 to 4. An unknown suffix sends no request but is still saved, and RefreshInfor
    /// later loads it as a sprite from ui/comm/skin.
    /// </summary>
    private void OnClickImgVIPFrame(Button btn)
    {
        Image skin = btn.GetComponent<Image>();
        string skinName = skin.sprite.name;
        skinName = skinName.Substring(6,skinName.Length-6);
        Debug.Log("******" + skinName);
        switch(skinName)
        {
            case "BaiSe":
                localPlayer.RequestChangeHeadFrame(1);
                break;
            case "LvSe":
                localPlayer.RequestChangeHeadFrame(2);
                break;
            case "ZiSe":
                localPlayer.RequestChangeHeadFrame(3);
                break;
            case "player":
                localPlayer.RequestChangeHeadFrame(4);
                break;
        }

        if (!prama.HasField("ImgFrame"))
        {
            prama.AddField("ImgFrame", skinName);
        }
        else
        {
            prama.GetField("ImgFrame").str = skinName;
        }

        GrpChangePortrainFrame.SetActive(false);
    }

    /// <summary>
    /// The normal frame always requests frame 0. Unlike the VIP handler, it saves the full sprite
    /// name, which RefreshInfor also loads from ui/comm/skin.
    /// </summary>
    private void OnClickImgNormalFrame(Button btn)
    {
        Image skin = btn.GetComponent<Image>();
        localPlayer.RequestChangeHeadFrame(0);

        if (!prama.HasField("ImgFrame"))
        {
            prama.AddField("ImgFrame", skin.sprite.name);
        }
        else
        {
            prama.GetField("ImgFrame").str = skin.sprite.name;
        }
        GrpChangePortrainFrame.SetActive(false);
    }

    /// <summary>
    /// Runs on every profile event. Each saved choice is applied only if its key exists, and the
    /// whole prama object is then passed on with EVT_LOCALPLAYER_INFO.
    /// </summary>
    private void RefreshInfor(CoreEvent evt)
    {
        Image potraitFrame = FindElement<Image>(GrpLegionPage, "ImgPortrait/ImgPortraitFrame");
        Image potrait = FindElement<Image>(GrpLegionPage,"ImgPortrait");
        if (prama.HasField("LblName"))
        {
            FillText(LblName, prama.GetField("LblName").str);
        }
        if (prama.HasField("ImgFrame"))
        {
            FillImage(potraitFrame, "ui/comm/skin", prama.GetField("ImgFrame").str);
        }
        if (prama.HasField("ImgIcon"))
        {
            FillImage(potrait, "ui/comm/herolib", prama.GetField("ImgIcon").str);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEvent.EVT_LOCALPLAYER_INFO,prama));
    }
}
