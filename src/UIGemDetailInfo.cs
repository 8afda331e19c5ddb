/*
 * Drives a gem detail page: a scrolling list of all the player's gems on one side, the selected
 * gem's name, wearer, fight power and large icon on the other, and two sub-panels (awaken and
 * bless) that are loaded the first time their tab is chosen. InitOpenParam picks the selected gem
 * and starting tab from the open parameters, InitializePage registers event listeners and wires
 * buttons, and FillContent fills everything. Button handlers send requests through the gem or team
 * data and show a loading animation. Server replies arrive as EventMgr events whose result code
 * decides between refreshing panels with effects and showing an error. A timer in Update adds red
 * points two seconds after the awaken panel is filled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGemDetailInfo : UIBasePage {
    /// <summary>
    /// Snapshot of a gem's main attribute, fight attribute and fight power. oldAttr is taken before
    /// a request and deltaAttr is the difference computed once the reply has arrived.
    /// </summary>
    private struct DeltaAttr {
        public float mainAttr;

        public float fightAttr;

        public int fightForce;
    }

    /// <summary>
    /// The tab types. mCurType and the tab handlers compare against the literals 1 and 2, which
    /// equal these constants.
    /// </summary>
    public const int TypeBless = 1;

    public const int TypeQualityUp = 2;

    /// <summary>
    /// Loaded gem effects keyed by effect name, so switching back to a gem reuses its effect
    /// instead of loading it again. Entries are added only in OnEffectLoad.
    /// </summary>
    private Dictionary<string, GameObject> mEffectList = new Dictionary<string, GameObject>();

    private LocalPlayerInfoData mPlayerData;

    private GameObject mRoot;

    private GameObject mCurLight;

    private GameObject mAttrGo;

    private GameObject mNewEffectGo;

    private GameObject mCurEffect;

    private List<GemItem> mGems;

    private GemItem mCurGem;

    /// <summary>
    /// Starts on the awaken panel (2) unless the "opentype" open parameter says otherwise. The
    /// bless panel is 1.
    /// </summary>
    private int mCurType = 2;

    /// <summary>
    /// True from LoadPart until OnPartGoLoad has attached the loaded panel.
    /// </summary>
    private bool mbLoadPart;

    private bool mbFromTeamPage;

    private GameObject mCurPart;

    private GameObject BlessPart;

    private GameObject QualityUpPart;

    private GameObject orige;

    private LoopVerticalScrollRect mScrollRect;

    private GameObject TreasureWakeUpSuccessPart;

    /// <summary>
    /// Index in mGems of the gem named by the "id" parameter. FillContent scrolls the list to it.
    /// It stays 0 when there is no id or no match.
    /// </summary>
    private int showIndex;

    /// <summary>
    /// Number of awaken materials counted by the last FillGemAwakeInfo. ShowQualityUpEffect uses it
    /// to pick effect prefabs sized for 1, 2 or more materials.
    /// </summary>
    private int MaterialCount;

    /// <summary>
    /// deltaAttr is always recomputed by SetDeltaAttr. oldAttr keeps its values until the next
    /// SetOldAttr call.
    /// </summary>
    private DeltaAttr deltaAttr = default(DeltaAttr);

    private DeltaAttr oldAttr = default(DeltaAttr);

    private bool mbLoadImage = false;

    /// <summary>
    /// Direction of the last bless result for each attribute, set in OnBlessEvt and OnGemResetEvt.
    /// They are read later by OnBlessSaveEvt to pick the rising or falling effect on each ball. At
    /// most one of Up or Down is true per attribute.
    /// </summary>
    private bool MainAttrUp = false;

    private bool FightAttrUp = false;

    private bool MainAttrDown = false;

    private bool FightAttrDown = false;

    private bool mbShowQualityEffect = false;

    /// <summary>
    /// True once the awaken success panel has revealed its final section, either the attribute list
    /// or the new-effect section.
    /// </summary>
    private bool mWakeUpEnd = false;

    private bool mbDoingAnim = false;

    /// <summary>
    /// Red-point timer. -1 means idle. FillGemAwakeInfo sets it to 0, Update adds frame time, and
    /// CheckTabRedPoint acts once it passes mNeedWaitTime (2 seconds) and then sets it back to -1.
    /// </summary>
    private float mWaitTime = -1f;

    private float mNeedWaitTime = 2f;

    /// <summary>
    /// Handle for the delayed new-effect reveal. It is kept so the close click and Dispose can stop
    /// it.
    /// </summary>
    private Coroutine mNewEffectPartCoroutine;

    /// <summary>
    /// Factory for the page manager. The page component is added to the UIManager's GameObject, and
    /// its layout comes from the TreasureDetailUIPage asset in the "ui/treasure" bundle, written in
    /// bundle:asset form.
    /// </summary>
    public static UIBasePage Creator() {
        UIGemDetailInfo page = UIManager.Instance.gameObject.AddComponent<UIGemDetailInfo>();
        page.PageID = UIPageIDs.PAGE_ID_GEM_DETAIL_INFO;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[1] {
            "ui/treasure:TreasureDetailUIPage"
        };
        page.BodyOffset = new Vector2(48f, 0f);
        return page;
    }

    /// <summary>
    /// Reads the open parameters before the page is built. "id" selects the gem and its list index,
    /// "opentype" selects the starting tab, and the presence of "teampage" switches FillGemInfo to
    /// the swap/unequip buttons.
    /// </summary>
    public override void InitOpenParam() {
        base.InitOpenParam();
        mPlayerData = GameMgr.Instance.LocalPlayerInfo;
        mGems = mPlayerData.GemMgr.AllGems;
        if (OpenPara.HasField("id")) {
            long n = OpenPara.GetField("id").n;
            mCurGem = GameMgr.Instance.LocalPlayerInfo.GemMgr.GetGem(n);
            // Linear search for the gem's position in the list. The first match wins, and with no
            // match showIndex keeps its previous value.
            for (int i = 0; i < mGems.Count; i++) {
                if (n == mGems[i].GemID) {
                    showIndex = i;
                    break;
                }
            }
        }
        if (OpenPara.HasField("opentype")) {
            mCurType = (int)OpenPara.GetField("opentype").n;
        }
        if (OpenPara.HasField("teampage")) {
            mbFromTeamPage = true;
        }
    }

    /// <summary>
    /// Loads a sub-panel prefab asynchronously: 1 loads the wish (bless) panel, 2 the wake (awaken)
    /// panel, and any other value the info panel. OnPartGoLoad finishes the work.
    /// </summary>
    private void LoadPart(int type) {
        mCurType = type;
        string tex;
        switch (mCurType) {
            case 1:
                tex = "TreasureWishUIPage";
                break;
            case 2:
                tex = "TreasureWakeUIPage";
                break;
            default:
                tex = "TreasureInfoUIPage";
                break;
        }
        mbLoadPart = true;
        // Tabs stay disabled while the load is in progress, and OnPartGoLoad enables them again.
        // This keeps a tab click from starting a second load of the same panel.
        SetToggleEnabled(false);
        ResMgr.Instance.LoadGameObjectAsset("ui/treasure", tex, OnPartGoLoad);
    }

    /// <summary>
    /// Callback for LoadPart. It parents the prefab under the page root and stores it as BlessPart
    /// or QualityUpPart depending on mCurType at the time the load finishes. It then hides the
    /// previously shown panel and shows the new one.
    /// </summary>
    private void OnPartGoLoad(GameObject go) {
        if (go == null) {
            return;
        }
        go.transform.SetParent(mRoot.transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // Only the wake panel is stretched over its parent: anchors are set to 0..1 and offsets to
        // zero, so it fills mRoot whatever the screen size.
        if (go.name == "TreasureWakeUIPage") {
            (go.transform as RectTransform).anchorMin = Vector2.zero;
            (go.transform as RectTransform).anchorMax = Vector2.one;
            (go.transform as RectTransform).offsetMin = Vector2.zero;
            (go.transform as RectTransform).offsetMax = Vector2.zero;
        }
        switch (mCurType) {
            case 1:
                BlessPart = go;
                InitBlessPart();
                break;
            case 2:
                QualityUpPart = go;
                InitQualityUpPart();
                break;
        }
        // The old panel is hidden only after the new one is initialised, so one panel stays
        // visible the whole time.
        if (mCurPart != null) {
            DisActiveGo(mCurPart);
        }
        mCurPart = go;
        ActiveGo(go);
        mbLoadPart = false;
        SetToggleEnabled(true);
    }

    /// <summary>
    /// Wires the single-bless and ten-bless buttons once per load of the bless panel, then fills
    /// it.
    /// </summary>
    private void InitBlessPart() {
        Button button = FindElement<Button>(BlessPart, "BtnGo");
        AddButtonEventListener(button, OnClickBless);
        button = FindElement<Button>(BlessPart, "BtnGoTen");
        AddButtonEventListener(button, OnClickBlessTen);
        FillBlessPart();
    }

    private void InitQualityUpPart() {
        Button button = FindElement<Button>(QualityUpPart, "GrpLevelNomax/BtnRefine");
        AddButtonEventListener(button, OnClickAwake);
        FillGemAwakeInfo();
    }

    /// <summary>
    /// Builds the page. All seven event listeners are registered here, and Dispose removes the same
    /// seven. The toggles are linked to the panels: Tab1 is awaken and Tab2 is bless.
    /// </summary>
    public override void InitializePage() {
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_BLESS, OnBlessEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_SAVE_BLESS, OnBlessSaveEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_EQUIP_GEM_SUCCESS, OnGemChangeEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_QUEALITYUP, OnQualityEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_CONSUME_CHANGE, OnConsumeGemChangeEvt);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_GEM_RESET, OnGemResetEvt);
        base.InitializePage();
        CanPlaySound = false;
        mRoot = FindElementGo("TreasureDetailUIPage");
        Button button = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        AddButtonEventListener(button, OnClickClose);
        button = FindElement<Button>(mRoot, "GrpButton/BtnChange");
        AddButtonEventListener(button, OnClickChangeGem);
        button = FindElement<Button>(mRoot, "GrpButton/BtnOff");
        AddButtonEventListener(button, OnClickUnEquipGem);
        // The listener is attached before isOn is set. So when the toggle changes state,
        // OnClickToggleAwake runs, finds no panel loaded yet, and calls LoadPart.
        Toggle toggle = FindElement<Toggle>(mRoot, "TabAll/Tab1");
        AddToggleEventListener(toggle, OnClickToggleAwake);
        if (mCurType == 2) {
            toggle.isOn = true;
        }
        toggle = FindElement<Toggle>(mRoot, "TabAll/Tab2");
        AddToggleEventListener(toggle, OnClickToggleBless);
        if (mCurType == 1) {
            toggle.isOn = true;
        }
        button = FindElement<Button>(mRoot, "ImgGBInfo/GrpInfo/BtnContent");
        AddButtonEventListener(button, OnClickShowInfo);
        button = FindElement<Button>(mRoot, "BtnRelife");
        AddButtonEventListener(button, OnClickReset);
        GameObject menu = FindElementGo(mRoot, "TopMenu");
        InitMenu(menu);
        GameObject mask = FindElementGo(mRoot, "Mask");
        DisActiveGo(mask);
        GameObject scrollContent = FindElementGo(mRoot, "ImgFrame/ScrollRectContent");
        GameObject rowTemplate = FindElementGo(scrollContent, "Item");
        // The glow effect is attached to the list row template before the scroll rect is bound and
        // its cell callback set.
        EffectUtility.Instance.ShowEffectNewSync(rowTemplate, EffectCfg, "EFX_treasuredetail_glow_prefab", SortingOrder, false);
        mScrollRect = scrollContent.GetComponent<LoopVerticalScrollRect>();
        mScrollRect.CellCallback = OnUpdateItemData;
    }

    /// <summary>
    /// Fills the top menu and the gem info, then Show fills the panels and the list. Scrolling is
    /// skipped for index 0 because that row is already at the top.
    /// </summary>
    public override void FillContent() {
        base.FillContent();
        FillTopMenu();
        FillGemInfo();
        Show();
        if (mScrollRect != null && showIndex > 0) {
            mScrollRect.MoveTo(showIndex);
        }
        CanPlaySound = true;
    }

    /// <summary>
    /// Refreshes both sub-panels and the gem list. Each Fill method returns early when its panel
    /// has not been loaded yet.
    /// </summary>
    public override void Show() {
        base.Show();
        FillGemAwakeInfo();
        FillBlessPart();
        FillGemList();
    }

    private void FillTopMenu() {
        GameObject menu = FindElementGo(mRoot, "TopMenu");
        FillMenu(menu);
    }

    /// <summary>
    /// Sets the cell count to the number of gems. RefreshCells then drives OnUpdateItemData for the
    /// visible rows.
    /// </summary>
    private void FillGemList() {
        if (mScrollRect == null) {
            return;
        }
        mScrollRect.totalCount = mGems.Count;
        mScrollRect.RefreshCells();
    }

    /// <summary>
    /// Fills one list row, and has two modes. While the red-point timer is past its limit, it only
    /// adds a red point to the row's icon. Otherwise it rebuilds the row: click handler with its
    /// index, icon, quality frame, worn bar and selection light.
    /// </summary>
    private void FillGemData(GameObject item, int dataIdx) {
        GemItem gemItem = mGems[dataIdx];
        // CheckTabRedPoint calls FillGemList before it resets mWaitTime. So rows filled during
        // that call take this branch.
        if (mWaitTime > mNeedWaitTime) {
            RectTransform equipRect = FindElement<RectTransform>(item, "ImgEquipment");
            RedPointMgr.Instance.AddRedPoint(item, equipRect, ERedPointIDs.ERD_TREASURE_LIST_GREW, gemItem.GemID);
        }
        else {
            Button button = item.GetComponent<Button>();
            UIUtility.RemoveButtonAllListsners(button);
            AddButtonEventListener(button, OnClickGem, dataIdx);
            item.name = "Item" + dataIdx;
            Image image = FindElement<Image>(item, "ImgEquipment");
            UIUtility.FillIcon(gemItem, image);
            image = FindElement<Image>(item, "ImgEquipment/ImgFrame");
            UIUtility.FillFrameByQuality(gemItem.Quality, image);
            GameObject wornBar = FindElementGo(item, "ImgEquipment/ImgBar");
            if (gemItem.WearFellow == 0) {
                DisActiveGo(wornBar);
            }
            else {
                ActiveGo(wornBar);
            }
            GameObject light = FindElementGo(item, "ImgEquipment/ImgLight");
            // The row matching the selected gem keeps its light object in mCurLight, so OnClickGem
            // can switch the light off when another row is chosen.
            if (mCurGem.GemID == gemItem.GemID) {
                ActiveGo(light);
                mCurLight = light;
            }
            else {
                DisActiveGo(light);
            }
            GameObject levelGo = FindElementGo(item, "ImgEquipment/Level");
            DisActiveGo(levelGo);
        }
    }

    /// <summary>
    /// Fills the awaken panel for the selected gem. Below max level it shows the before and after
    /// icons, the attribute gains, the next extra-attribute unlock and the material slots. At max
    /// level it shows the final attributes and every extra attribute. It does nothing until the
    /// panel is loaded, and hides the panel when no gem is selected.
    /// </summary>
    private void FillGemAwakeInfo() {
        if (QualityUpPart == null) {
            return;
        }
        if (mCurGem == null) {
            DisActiveGo(QualityUpPart);
            return;
        }
        GameObject nomaxGo = FindElementGo(QualityUpPart, "GrpLevelNomax");
        GameObject maxGo = FindElementGo(QualityUpPart, "GrpLevelMax");
        if (mCurGem.Level < mCurGem.MaxLevel) {
            ActiveGo(nomaxGo);
            DisActiveGo(maxGo);
            Image image = FindElement<Image>(nomaxGo, "ImgEquipmentBefore");
            UIUtility.FillIcon(mCurGem, image);
            image = FindElement<Image>(nomaxGo, "ImgEquipmentBefore/ImgFrame");
            UIUtility.FillFrameByQuality(mCurGem.Quality, image);
            Text label = FindElement<Text>(nomaxGo, "ImgEquipmentBefore/ImgLevelBg/LblNumberLevel");
            // Level 0 shows no badge. Example: level 3 shows "+3" before and "+4" after.
            if (mCurGem.Level == 0) {
                FillText(label, string.Empty);
            }
            else {
                FillText(label, "+" + mCurGem.Level);
            }
            label = FindElement<Text>(nomaxGo, "ImgEquipmentAfter/ImgLevelBg/LblNumberLevel");
            FillText(label, "+" + (mCurGem.Level + 1));
            // GetAttr reads values for the gem's current Level. So Level is raised by one to read
            // the next level's attributes and then put back. Level must be restored before the
            // current values are read below.
            mCurGem.Level++;
            image = FindElement<Image>(nomaxGo, "ImgEquipmentAfter");
            UIUtility.FillIcon(mCurGem, image);
            image = FindElement<Image>(nomaxGo, "ImgEquipmentAfter/ImgFrame");
            UIUtility.FillFrameByQuality(mCurGem.Quality, image);
            float nextFightAttr = mCurGem.GetAttr(mCurGem.FightAttrType);
            float nextMainAttr = mCurGem.GetAttr(mCurGem.MainAttrType);
            mCurGem.Level--;
            label = FindElement<Text>(nomaxGo, "GrpProperty/GridContent/Property0/LblProperty0");
            FillText(label, PlayerActorUtil.GetAttrName(mCurGem.MainAttrType));
            label = FindElement<Text>(nomaxGo, "GrpProperty/GridContent/Property0/LblProperty0/LblNow");
            FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.MainAttrType, mCurGem.GetAttr(mCurGem.MainAttrType)));
            label = FindElement<Text>(nomaxGo, "GrpProperty/GridContent/Property0/LblProperty0/LblUp0");
            // A gain label appears only when the next level's value is higher. An unchanged or
            // lower value hides it.
            if (nextMainAttr > mCurGem.GetAttr(mCurGem.MainAttrType)) {
                FillText(label, "+" + PlayerActorUtil.GetAttrValueDes(mCurGem.MainAttrType, nextMainAttr - mCurGem.GetAttr(mCurGem.MainAttrType)));
            }
            else if (label != null) {
                DisActiveGo(label.gameObject);
            }
            label = FindElement<Text>(nomaxGo, "GrpProperty/GridContent/Property1/LblProperty0");
            FillText(label, PlayerActorUtil.GetAttrName(mCurGem.FightAttrType));
            label = FindElement<Text>(nomaxGo, "GrpProperty/GridContent/Property1/LblProperty0/LblNow");
            FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.FightAttrType, mCurGem.GetAttr(mCurGem.FightAttrType)));
            label = FindElement<Text>(nomaxGo, "GrpProperty/GridContent/Property1/LblProperty0/LblUp0");
            if (nextFightAttr > mCurGem.GetAttr(mCurGem.FightAttrType)) {
                FillText(label, "+" + PlayerActorUtil.GetAttrValueDes(mCurGem.FightAttrType, nextFightAttr - mCurGem.GetAttr(mCurGem.FightAttrType)));
            }
            else if (label != null) {
                DisActiveGo(label.gameObject);
            }
            label = FindElement<Text>(nomaxGo, "GrpProperty/LblSkill");
            List<int> extraAttrStar = mCurGem.ExtraAttrStar;
            if (extraAttrStar.Count <= 0) {
                if (label != null) {
                    DisActiveGo(label.gameObject);
                }
            }
            else {
                // Finds the smallest unlock level above the current level. Example: stars [3, 6,
                // 9] at level 4 give nextStar 6. At level 9 no star qualifies and nextStar stays
                // 0.
                int nextStar = 0;
                for (int i = 0; i < extraAttrStar.Count; i++) {
                    if (extraAttrStar[i] <= mCurGem.Level) {
                        continue;
                    }
                    if (nextStar == 0 || extraAttrStar[i] < nextStar) {
                        nextStar = extraAttrStar[i];
                    }
                }
                // The next bonus is green when this awaken unlocks it. Example: level 4 and nextStar 5.
                // Otherwise it is dark.
                if (nextStar == mCurGem.Level + 1) {
                    FillText(label, string.Format("<color=#68a400>{0}{1}</color>", string.Format(KeywordsMgr.T("MSG_GEM_ACTIVE_LEVEL"), nextStar), mCurGem.GetExtraAttrDes(nextStar)));
                }
                else {
                    FillText(label, string.Format("<color=#200905>{0}{1}</color>", string.Format(KeywordsMgr.T("MSG_GEM_ACTIVE_LEVEL"), nextStar), mCurGem.GetExtraAttrDes(nextStar)));
                }
                if (label != null) {
                    ActiveGo(label.gameObject);
                }
            }
            // The material list depends on the gem's ID and its current level. MaterialCount
            // counts every entry, including the currency cost.
            List<VirtualItem> qualityUpMaterial = GemItem.GetQualityUpMaterial(mCurGem.ID, mCurGem.Level);
            MaterialCount = qualityUpMaterial.Count;
            GameObject grid = FindElementGo(nomaxGo, "GrpPotion/ScrollRectContent/GridContent");
            GameObject slotTemplate = FindElementGo(grid, "GrpPotionKind");
            // All material slots are hidden first, and only the ones used below are shown again.
            // Slots left over from a level with more materials stay hidden.
            HideChild(slotTemplate.transform.parent);
            for (int j = 0; j < qualityUpMaterial.Count; j++) {
                VirtualItem virtualItem = qualityUpMaterial[j];
                // Base-type entries are currency. They fill the cost label (white when affordable,
                // red when not) and get no slot.
                if (virtualItem.Type == (int)EItemType.BASE) {
                    label = FindElement<Text>(nomaxGo, "ImgCost/LblCost");
                    if (mPlayerData.GetBaseMoney(virtualItem.ID) >= virtualItem.Count) {
                        FillText(label, string.Format("<color={0}>{1}</color>", ColorInfo.white, virtualItem.Count));
                    }
                    else {
                        FillText(label, string.Format("<color={0}>{1}</color>", ColorInfo.red, virtualItem.Count));
                    }
                    continue;
                }
                // Slots are named by material index j. So a currency entry leaves a gap in the
                // names, and OnClickMaterial can index the same list with j. A slot is cloned only
                // the first time, and its click handler is attached only then.
                GameObject slot = FindElementGo(grid, "material" + j);
                if (slot == null) {
                    slot = UnityEngine.Object.Instantiate(slotTemplate);
                    slot.transform.SetParent(slotTemplate.transform.parent);
                    slot.name = "material" + j;
                    slot.transform.localScale = slotTemplate.transform.localScale;
                    Button slotButton = slot.GetComponent<Button>();
                    int id = j;
                    // id is a per-iteration copy of j, so each slot's handler keeps its own index.
                    AddButtonEventListener(slotButton, delegate(Button b, object param) {
                        OnClickMaterial(b, param);
                    }, id);
                }
                ActiveGo(slot);
                Image slotImage = FindElement<Image>(slot, "ImgPotion");
                UIUtility.FillIcon(virtualItem, slotImage);
                slotImage = FindElement<Image>(slot, "ImgFrame");
                UIUtility.FillFrame(virtualItem, slotImage);
                label = FindElement<Text>(slot, "LblAmount");
                int owned = 0;
                // Gem materials are counted with GetCanUseGemCount for this gem. Other materials
                // use the inventory quantity.
                owned = ((virtualItem.Type != (int)EItemType.GEM) ? GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(virtualItem.ID) : mPlayerData.GemMgr.GetCanUseGemCount(mCurGem.GemID, virtualItem.ID));
                GameObject choose = FindElementGo(slot, "Choose");
                GameObject plusGo = FindElementGo(slot, "ImgPlus");
                string colorStr = ColorInfo.red;
                // Gem materials count only the gems actually picked for consumption. Example:
                // owning 5 of a needed 2 with 1 picked shows a red "1/2" and the Choose marker.
                // Picking 2 turns it green and hides the marker.
                if (owned >= virtualItem.Count) {
                    DisActiveGo(plusGo);
                    if (virtualItem.Type == (int)EItemType.GEM) {
                        if (mCurGem.GemForConsume.Count >= virtualItem.Count) {
                            colorStr = ColorInfo.green;
                            DisActiveGo(choose);
                        }
                        else {
                            ActiveGo(choose);
                        }
                        FillText(label, string.Format("<color={0}>{1}</color>", colorStr, mCurGem.GemForConsume.Count + "/" + virtualItem.Count));
                    }
                    else {
                        colorStr = ColorInfo.green;
                        DisActiveGo(choose);
                        FillText(label, string.Format("<color={0}>{1}</color>", colorStr, UIUtility.ShowItemCount(owned) + "/" + virtualItem.Count));
                    }
                }
                else {
                    // Not enough owned. The plus button is re-wired on each fill to open the
                    // source page for this material.
                    DisActiveGo(choose);
                    ActiveGo(plusGo);
                    if (plusGo != null) {
                        Button plusButton = plusGo.GetComponent<Button>();
                        plusButton.enabled = true;
                        RemoveAllButtonListeners(plusButton);
                        AddButtonEventListener(plusButton, OnFindPath, virtualItem);
                    }
                    FillText(label, string.Format("<color={0}>{1}</color>", colorStr, UIUtility.ShowItemCount(owned) + "/" + virtualItem.Count));
                }
            }
        }
        else {
            // Max level. There is no next level, so both gain labels are hidden, and every extra
            // attribute is listed because all of them are unlocked.
            ActiveGo(maxGo);
            DisActiveGo(nomaxGo);
            GameObject maxGrid = FindElementGo(maxGo, "GrpProperty/GridContent");
            Text maxLabel = FindElement<Text>(maxGrid, "Property0/LblProperty0");
            FillText(maxLabel, PlayerActorUtil.GetAttrName(mCurGem.MainAttrType));
            maxLabel = FindElement<Text>(maxGrid, "Property0/LblProperty0/LblNow");
            FillText(maxLabel, PlayerActorUtil.GetAttrValueDes(mCurGem.MainAttrType, mCurGem.GetAttr(mCurGem.MainAttrType)));
            maxLabel = FindElement<Text>(maxGrid, "Property1/LblProperty0");
            FillText(maxLabel, PlayerActorUtil.GetAttrName(mCurGem.FightAttrType));
            maxLabel = FindElement<Text>(maxGrid, "Property1/LblProperty0/LblNow");
            FillText(maxLabel, PlayerActorUtil.GetAttrValueDes(mCurGem.FightAttrType, mCurGem.GetAttr(mCurGem.FightAttrType)));
            DisActiveGo(FindElementGo(maxGrid, "Property0/LblProperty0/LblUp0"));
            DisActiveGo(FindElementGo(maxGrid, "Property1/LblProperty0/LblUp0"));
            GameObject effectList = FindElementGo(maxGo, "GrpProperty/Mask/List");
            GameObject effectTemplate = FindElementGo(effectList, "Item0");
            for (int k = 0; k < mCurGem.ExtraAttrStar.Count; k++) {
                GameObject effectRow = FindElementGo(effectList, "Item" + k);
                if (effectRow == null) {
                    effectRow = UnityEngine.Object.Instantiate(effectTemplate);
                    effectRow.transform.SetParent(effectList.transform);
                    effectRow.transform.localPosition = Vector3.zero;
                    effectRow.transform.localScale = effectTemplate.transform.localScale;
                    effectRow.name = "Item" + k;
                }
                Text effectText = FindElement<Text>(effectRow, "LblSkill0");
                FillText(effectText, mCurGem.GetExtraAttrDes(mCurGem.ExtraAttrStar[k]));
                ActiveGo(effectRow);
            }
            // Rows left over from a gem with more extra attributes are hidden. Template row Item0
            // is reused, not cloned.
            for (int l = mCurGem.ExtraAttrStar.Count; l < effectList.transform.childCount; l++) {
                GameObject surplusRow = FindElementGo(effectList, "Item" + l);
                if (surplusRow != null) {
                    DisActiveGo(surplusRow);
                }
            }
            Image afterImage = FindElement<Image>(maxGo, "ImgTitleBG/ImgEquipmentAfter");
            UIUtility.FillIcon(mCurGem, afterImage);
            afterImage = FindElement<Image>(maxGo, "ImgTitleBG/ImgEquipmentAfter/ImgFrame");
            UIUtility.FillFrame(mCurGem, afterImage);
            maxLabel = FindElement<Text>(maxGo, "ImgTitleBG/ImgEquipmentAfter/ImgLevelBg/LblNumberLevel");
            FillText(maxLabel, "+" + mCurGem.Level);
        }
        // Starts the red-point timer that Update advances. Only reached when a gem is selected and
        // the panel is loaded.
        mWaitTime = 0f;
    }

    /// <summary>
    /// Opens the material source page. Gem materials ask for 1, other items for the full required
    /// count.
    /// </summary>
    private void OnFindPath(object param) {
        VirtualItem virtualItem = (VirtualItem)param;
        if (virtualItem.Type == (int)EItemType.GEM) {
            JSONObject pageParam = new JSONObject();
            pageParam.AddField("ID", virtualItem.ID);
            pageParam.AddField("needCount", 1);
            pageParam.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, pageParam);
        }
        else {
            JSONObject pageParam = new JSONObject();
            pageParam.AddField("ID", virtualItem.ID);
            pageParam.AddField("needCount", virtualItem.Count);
            pageParam.AddField("overlap", true);
            UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, pageParam);
        }
    }

    /// <summary>
    /// Fills the detail overlay under "Mask": the main and fight attribute rows, extra attributes
    /// with lock state, the description and the fight power. The fight row ItemF is cloned from the
    /// main row the first time and reused afterwards.
    /// </summary>
    private void FillDetailPart() {
        GameObject mask = FindElementGo(mRoot, "Mask");
        if (mCurGem == null) {
            DisActiveGo(mask);
            return;
        }
        GameObject list = FindElementGo(mask, "GrpFrame/Scroll/List");
        GameObject mainRow = FindElementGo(list, "ImgFighting/AttributeList/Item");
        if (mainRow != null) {
            Text label = FindElement<Text>(mainRow, "Name");
            FillText(label, string.Format("{0}:", PlayerActorUtil.GetAttrName(mCurGem.MainAttrType)));
            label = FindElement<Text>(mainRow, "Value");
            FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.MainAttrType, mCurGem.GetAttr(mCurGem.MainAttrType)));
            GameObject fightRow = FindElementGo(mainRow.transform.parent.gameObject, "ItemF");
            if (fightRow == null) {
                fightRow = UnityEngine.Object.Instantiate(mainRow);
                fightRow.name = "ItemF";
                fightRow.transform.SetParent(mainRow.transform.parent);
                fightRow.transform.localScale = mainRow.transform.localScale;
            }
            label = FindElement<Text>(fightRow, "Name");
            FillText(label, string.Format("{0}:", PlayerActorUtil.GetAttrName(mCurGem.FightAttrType)));
            label = FindElement<Text>(fightRow, "Value");
            FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.FightAttrType, mCurGem.GetAttr(mCurGem.FightAttrType)));
        }
        GameObject effectTemplate = FindElementGo(list, "ImgSuit/EffectList/Item0");
        for (int i = 0; i < mCurGem.ExtraAttrStar.Count; i++) {
            GameObject effectRow = FindElementGo(list, "ImgSuit/EffectList/Item" + i);
            if (effectRow == null) {
                effectRow = UnityEngine.Object.Instantiate(effectTemplate);
                effectRow.transform.SetParent(effectTemplate.transform.parent);
                effectRow.transform.localPosition = Vector3.zero;
                effectRow.transform.localScale = effectTemplate.transform.localScale;
                effectRow.name = "Item" + i;
            }
            Text effectLabel = FindElement<Text>(effectRow, "Text");
            // Unlocked means the gem's level has reached the star. Example: star 6 at level 6 is
            // active with no lock, and at level 5 it is dimmed and locked.
            FillAttrColor(effectLabel, mCurGem.Level >= mCurGem.ExtraAttrStar[i]);
            FillText(effectLabel, string.Format(KeywordsMgr.T("MSG_GEM_ACTIVE_LEVEL"), mCurGem.ExtraAttrStar[i]));
            effectLabel = FindElement<Text>(effectRow, "Effect");
            FillAttrColor(effectLabel, mCurGem.Level >= mCurGem.ExtraAttrStar[i]);
            FillText(effectLabel, mCurGem.GetExtraAttrDes(mCurGem.ExtraAttrStar[i]));
            GameObject lockGo = FindElementGo(effectRow, "ImgLock");
            if (mCurGem.Level >= mCurGem.ExtraAttrStar[i]) {
                DisActiveGo(lockGo);
            }
            else {
                ActiveGo(lockGo);
            }
            ActiveGo(effectRow);
        }
        for (int j = mCurGem.ExtraAttrStar.Count; j < effectTemplate.transform.parent.childCount - 1; j++) {
            GameObject surplusRow = FindElementGo(list, "ImgSuit/EffectList/Item" + j);
            if (surplusRow != null) {
                DisActiveGo(surplusRow);
            }
        }
        Text lbl = FindElement<Text>(list, "ImgDescription/Container/Text");
        FillText(lbl, mCurGem.Description);
        lbl = FindElement<Text>(mask, "GrpFight/LblAmount");
        FillText(lbl, mCurGem.FightPower.ToString());
    }

    /// <summary>
    /// Fills the bless panel: the potion count and its icon button, one ball per attribute showing
    /// bless progress and the last change, material costs, and the two buttons. The buttons' labels
    /// depend on whether a bless result is waiting to be saved. Returns early until the panel has
    /// been loaded.
    /// </summary>
    private void FillBlessPart() {
        if (BlessPart == null) {
            return;
        }
        Text label = FindElement<Text>(BlessPart, "ImgHave/LblCost");
        int potionCount = mPlayerData.Inventory.GetItemQuantity((int)EItemID.GemUpPotion);
        FillText(label, potionCount.ToString());
        Image image = FindElement<Image>(BlessPart, "ImgHave/ImgCoin");
        UIUtility.FillSpesialIcon((int)EItemID.GemUpPotion, image);
        if (image != null) {
            image.raycastTarget = true;
        }
        // The icon gets a Button component the first time, and its old listeners are removed on
        // later fills. So repeated fills leave exactly one info handler.
        Button button = image.GetComponent<Button>();
        if (button == null && image != null) {
            button = image.gameObject.AddComponent<Button>();
        }
        else {
            RemoveAllButtonListeners(button);
        }
        AddButtonEventListener(button, delegate(Button b) {
            OnCilckShowItemInfo(b, (int)EItemID.GemUpPotion);
        });
        button = FindElement<Button>(BlessPart, "ImgHave/BtnWay");
        RemoveAllButtonListeners(button);
        AddButtonEventListener(button, OnShowWay);
        GameObject ball = FindElementGo(BlessPart, "GrpBall0");
        label = FindElement<Text>(ball, "Text");
        FillText(label, mCurGem.BlessMainAttr + "/" + mCurGem.MaxBlessMainAttr);
        label = FindElement<Text>(ball, "GrpProperty/LbLProperty");
        FillText(label, PlayerActorUtil.GetAttrName(mCurGem.MainAttrType));
        label = FindElement<Text>(ball, "GrpProperty/LblAmount");
        // A zero change also counts as non-negative and shows a green "+0".
        if (mCurGem.DeltaUpMainAttr >= 0) {
            FillText(label, string.Format("<color={0}>+{1}</color>", ColorInfo.green, mCurGem.DeltaUpMainAttr));
        }
        else {
            FillText(label, string.Format("<color={0}>{1}</color>", ColorInfo.red, mCurGem.DeltaUpMainAttr));
        }
        // The ball fill is the bless ratio. Example: 30 of 120 gives 0.25.
        FillBlessBall(ball, (float)mCurGem.BlessMainAttr / (float)mCurGem.MaxBlessMainAttr, mCurGem.MainAttrType);
        ball = FindElementGo(BlessPart, "GrpBall1");
        label = FindElement<Text>(ball, "Text");
        FillText(label, mCurGem.BlessFightAttr + "/" + mCurGem.MaxBlessFightAttr);
        label = FindElement<Text>(ball, "GrpProperty/LbLProperty");
        FillText(label, PlayerActorUtil.GetAttrName(mCurGem.FightAttrType));
        label = FindElement<Text>(ball, "GrpProperty/LblAmount");
        if (mCurGem.DeltaUpFightAttr >= 0) {
            FillText(label, string.Format("<color={0}>+{1}</color>", ColorInfo.green, mCurGem.DeltaUpFightAttr));
        }
        else {
            FillText(label, string.Format("<color={0}>{1}</color>", ColorInfo.red, mCurGem.DeltaUpFightAttr));
        }
        FillBlessBall(ball, (float)mCurGem.BlessFightAttr / (float)mCurGem.MaxBlessFightAttr, mCurGem.FightAttrType);
        List<VirtualItem> blessMaterial = GemItem.GetBlessMaterial(mCurGem.Level);
        bool hasMoneyCost = false;
        GameObject coinCost = FindElementGo(BlessPart, "GrpCost/ImgCoin");
        for (int i = 0; i < blessMaterial.Count; i++) {
            bool enough = false;
            if (blessMaterial[i].Type == (int)EItemType.BASE) {
                hasMoneyCost = true;
                label = FindElement<Text>(BlessPart, "GrpCost/ImgCoin/LblAmount");
                if (mPlayerData.GetBaseMoney(blessMaterial[i].ID) >= blessMaterial[i].Count) {
                    enough = true;
                }
            }
            else {
                image = FindElement<Image>(BlessPart, "GrpCost/ImgDiamond/Image");
                UIUtility.FillSpesialIcon(blessMaterial[i].ID, image);
                if (image != null) {
                    image.raycastTarget = true;
                }
                button = image.GetComponent<Button>();
                if (button == null && image != null) {
                    button = image.gameObject.AddComponent<Button>();
                }
                else {
                    RemoveAllButtonListeners(button);
                }
                int itemID = blessMaterial[i].ID;
                AddButtonEventListener(button, delegate(Button b) {
                    OnCilckShowItemInfo(b, itemID);
                });
                // Every non-currency material writes this one diamond slot. With several such
                // materials, the last one written is the one shown.
                label = FindElement<Text>(BlessPart, "GrpCost/ImgDiamond/LblAmount");
                if (mPlayerData.Inventory.GetItemQuantity(blessMaterial[i].ID) >= blessMaterial[i].Count) {
                    enough = true;
                }
            }
            if (enough) {
                FillText(label, string.Format("X<color={0}>{1}</color>", ColorInfo.white, blessMaterial[i].Count));
            }
            else {
                FillText(label, string.Format("X<color={0}>{1}</color>", ColorInfo.red, blessMaterial[i].Count));
            }
        }
        // The coin cost group is shown only when one of the materials is currency.
        if (hasMoneyCost) {
            ActiveGo(coinCost);
        }
        else {
            DisActiveGo(coinCost);
        }
        label = FindElement<Text>(BlessPart, "BtnGo/Text");
        Button btnGo = FindElement<Button>(BlessPart, "BtnGo");
        // A pending result turns the first button into Cancel. It is greyed when both attributes
        // rose, which matches OnClickBless refusing to cancel in that case.
        if (mCurGem.NeedSave) {
            FillText(label, KeywordsMgr.T("BTN_CANCEL"));
            if (mCurGem.DeltaUpMainAttr > 0 && mCurGem.DeltaUpFightAttr > 0) {
                UIUtility.GreyButton(btnGo);
            }
        }
        else {
            image = FindElement<Image>(BlessPart, "BtnGo");
            FillImage(image, "res/atlas_newcommon", "btn_normal");
            FillText(label, KeywordsMgr.T("MSG_GEM_DETAIL_BLESS"));
        }
        label = FindElement<Text>(BlessPart, "BtnGoTen/Text");
        image = FindElement<Image>(BlessPart, "BtnGoTen");
        if (mCurGem.NeedSave) {
            FillText(label, KeywordsMgr.T("MSG_GEM_DETAIL_SAVE"));
            FillImage(image, "res/atlas_newcommon", "btn_normal");
            return;
        }
        FillImage(image, "res/atlas_newcommon", "btn_yellow");
        // The ten-bless label shows the count when it is 1 to 9, and 10 otherwise. Example: 4
        // shows 4, while 0 or 15 shows 10.
        int enableMaxBlessCnt = mCurGem.GetEnableMaxBlessCnt(1, false);
        if (enableMaxBlessCnt >= 1 && enableMaxBlessCnt < 10) {
            FillText(label, string.Format(KeywordsMgr.T("MSG_GEM_DETAIL_BLESS_N"), enableMaxBlessCnt));
        }
        else {
            FillText(label, string.Format(KeywordsMgr.T("MSG_GEM_DETAIL_BLESS_N"), 10));
        }
    }

    private void OnShowWay() {
        JSONObject pageParam = new JSONObject();
        pageParam.AddField("ID", (int)EItemID.GemUpPotion);
        pageParam.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, pageParam);
    }

    /// <summary>
    /// Draws a ball filled to a fraction of its height. range is clamped to 0..1. The mask height
    /// is 120 × range. The surface ellipse is sized from the chord at the fill line, and its y
    /// position is range × 100 − 10.
    /// </summary>
    private void FillBlessBall(GameObject ball, float range, int type) {
        if (range < 0f) {
            range = 0f;
        }
        if (range > 1f) {
            range = 1f;
        }
        RectTransform rect = FindElement<RectTransform>(ball, "Mask");
        rect.sizeDelta = new Vector2(rect.sizeDelta.x, 120f * range);
        rect = FindElement<RectTransform>(ball, "ImgLevel");
        // poleDistance is the fill line's distance from the nearer pole. Example: range 0.75 gives
        // 0.25, the same chord as 0.25, with mask height 90 and surface y 65. At 0.5 the chord is
        // the full 125 wide and 60 high.
        float poleDistance = range;
        if (range > 0.5) {
            poleDistance = 1f - range;
        }
        // Chord half-width is sqrt(r² - d²), where d = (0.5 - poleDistance) × 125. Example:
        // range 0.25 gives d 31.25, half-width about 54.1, and surface size 108.3 × 30.
        float halfWidthSq = 62.5f * 62.5f - (0.5f - poleDistance) * 62.5f * 2f * ((0.5f - poleDistance) * 62.5f * 2f);
        float halfWidth = Mathf.Sqrt(halfWidthSq);
        rect.sizeDelta = new Vector2(2f * halfWidth, poleDistance * 120f);
        rect.anchoredPosition = new Vector2(0f, range * 100f - 10f);
        Image bgImage = FindElement<Image>(ball, "Image/ImgBG");
        Image ballImage = FindElement<Image>(ball, "Mask/Image");
        Image levelImage = FindElement<Image>(ball, "ImgLevel");
        FillBallIcon(bgImage, ballImage, levelImage, type);
    }

    /// <summary>
    /// Picks the background, fill and surface sprites for an attribute type from the cultivate
    /// atlas. Types outside 1 to 3 use the fourth set.
    /// </summary>
    private void FillBallIcon(Image bg, Image img, Image level, int type) {
        string bgName = string.Empty;
        string ballName = string.Empty;
        string levelName = string.Empty;
        switch (type) {
            case 1:
                bgName = "Treasure_BallNo1";
                ballName = "Treasure_Ball1";
                levelName = "Treasure_Level1";
                break;
            case 2:
                bgName = "Treasure_BallNo3";
                ballName = "Treasure_Ball3";
                levelName = "Treasure_Level3";
                break;
            case 3:
                bgName = "Treasure_BallNo2";
                ballName = "Treasure_Ball2";
                levelName = "Treasure_Level2";
                break;
            default:
                bgName = "Treasure_BallNo4";
                ballName = "Treasure_Ball4";
                levelName = "Treasure_Level4";
                break;
        }
        FillImage(bg, "res/atlas_cultivate", bgName);
        FillImage(img, "res/atlas_cultivate", ballName);
        FillImage(level, "res/atlas_cultivate", levelName);
    }

    /// <summary>
    /// Colors the "Text" and "Effect" labels that sit next to the given label under the same
    /// parent.
    /// </summary>
    private void FillAttrGoColor(Text tex, bool active) {
        if (tex == null) {
            return;
        }
        GameObject parentGo = tex.transform.parent.gameObject;
        Text siblingText = FindElement<Text>(parentGo, "Text");
        FillAttrColor(siblingText, active);
        siblingText = FindElement<Text>(parentGo, "Effect");
        FillAttrColor(siblingText, active);
    }

    private void FillAttrColor(Text lbl, bool active) {
        if (lbl != null) {
            if (active) {
                lbl.color = ColorInfo.ActiveGemAttr;
            }
            else {
                lbl.color = ColorInfo.DisActiveGemAttr;
            }
            // Only the text color depends on active. The outline always gets the
            // inactive-attribute outline color.
            FillOutLine(lbl.GetComponent<Outline>(), ColorInfo.DisActiveGemAttrOutline);
        }
    }

    /// <summary>
    /// Fills the header for the selected gem: its name, wearer, reset button, fight power and large
    /// icon. It also shows the gem's cached or newly loaded effect. Showing the gem clears its new
    /// flag.
    /// </summary>
    private void FillGemInfo() {
        GameObject grpInfo = FindElementGo(mRoot, "ImgGBInfo/GrpInfo");
        Text label = FindElement<Text>(grpInfo, "GrpName/Text");
        UIUtility.FillGemName(mCurGem, label);
        // Viewing a gem here clears its new flag.
        mCurGem.IsNew = false;
        label = FindElement<Text>(mRoot, "GrpHeroUse/Text");
        if (mCurGem.WearFellow == 0) {
            if (label != null) {
                DisActiveGo(label.gameObject);
            }
        }
        else {
            if (label != null) {
                ActiveGo(label.gameObject);
            }
            PlayerActor fellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mCurGem.WearFellow);
            FillText(label, KeywordsMgr.T("MSG_EQUIP_INFO_USER") + fellow.Name);
        }
        GameObject btnRelife = FindElementGo(mRoot, "BtnRelife");
        if (mCurGem.Level == 0) {
            DisActiveGo(btnRelife);
        }
        else {
            ActiveGo(btnRelife);
        }
        label = FindElement<Text>(mRoot, "ImgBGFight/GrpAmount/Text");
        FillText(label, mCurGem.FightPower.ToString());
        GameObject grpButton = FindElementGo(mRoot, "GrpButton");
        GameObject imgFrame = FindElementGo(mRoot, "ImgFrame");
        // Opened from the team page with a worn gem, the page shows the swap and unequip buttons
        // in place of the gem list.
        if (mbFromTeamPage && mCurGem.WearFellow != 0) {
            ActiveGo(grpButton);
            DisActiveGo(imgFrame);
        }
        else {
            ActiveGo(imgFrame);
            DisActiveGo(grpButton);
        }
        // The flag blocks OnClickGem until the texture callback runs, so only one texture load for
        // the selected gem is in progress at a time.
        mbLoadImage = true;
        ResMgr.Instance.LoadTextureAsset("ui/treasure", mCurGem.LargeIconName, delegate(Texture tex) {
            if (tex != null) {
                RawImage img = FindElement<RawImage>(mRoot, "ImgEquipment");
                if (img != null) {
                    img.texture = tex;
                    img.enabled = true;
                    DisActiveGo(mCurEffect);
                    GameObject value = null;
                    // The previous gem's effect is hidden first. A cached effect is then reused,
                    // and otherwise the effect is loaded.
                    if (mEffectList.TryGetValue(mCurGem.EffectName, out value)) {
                        ActiveGo(value);
                        mCurEffect = value;
                    }
                    else {
                        string effectName = mCurGem.EffectName;
                        ResMgr.Instance.LoadGameObjectAsset("effect-ui", effectName, delegate(GameObject eff) {
                            // The effect load can finish after another gem has been selected, or
                            // after an earlier load of the same effect has been cached. In either
                            // case the new instance is destroyed.
                            if (eff != null && (effectName != mCurGem.EffectName || mEffectList.ContainsKey(effectName))) {
                                UnityEngine.Object.Destroy(eff);
                                return;
                            }
                            OnEffectLoad(eff, img.gameObject);
                        });
                    }
                }
            }
            else {
                Log.e("texture load failed");
            }
            mbLoadImage = false;
        });
    }

    /// <summary>
    /// Parents a loaded effect under the large icon and caches it under the selected gem's effect
    /// name. The caller's ContainsKey check keeps Dictionary.Add from receiving a key it already
    /// has.
    /// </summary>
    private void OnEffectLoad(GameObject effect, GameObject parent) {
        if (parent != null && effect != null) {
            mEffectList.Add(mCurGem.EffectName, effect);
            mCurEffect = effect;
            effect.transform.SetParent(parent.transform);
            effect.transform.localPosition = Vector3.zero;
            effect.transform.localScale = Vector3.one;
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder, 1);
        }
    }

    /// <summary>
    /// Selects the gem at a list index, while no icon load is in progress. It closes the detail
    /// overlay, moves the highlight light to the clicked row, and refills the panels and header. An
    /// index outside the list keeps the current gem.
    /// </summary>
    private void OnClickGem(Button btn, object data) {
        if (!mbLoadImage) {
            int index = (int)data;
            HideInfo();
            GameObject light = FindElementGo(btn.gameObject, "ImgEquipment/ImgLight");
            if (light != null) {
                DisActiveGo(mCurLight);
                mCurLight = light;
                ActiveGo(mCurLight);
            }
            if (index >= 0 && index < mGems.Count) {
                mCurGem = mGems[index];
            }
            FillGemAwakeInfo();
            FillBlessPart();
            FillGemInfo();
        }
    }

    private void OnClickShowInfo() {
        JSONObject pageParam = new JSONObject();
        pageParam.AddField("overlap", true);
        pageParam.AddField("gemId", mCurGem.GemID);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_PUBLIC_GEM_INFO, pageParam);
    }

    private void OnClickReset() {
        JSONObject pageParam = new JSONObject();
        pageParam.AddField("id", mCurGem.GemID);
        pageParam.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_GEM_RESET, pageParam);
    }

    /// <summary>
    /// Plays the overlay frame's "Close" trigger. This happens only while the mask is showing and
    /// the frame's anchored y is not above 200.
    /// </summary>
    private void HideInfo() {
        GameObject mask = FindElementGo(mRoot, "Mask");
        Animator frameAnimator = FindElement<Animator>(mask, "GrpFrame");
        if (!(mask == null)) {
            RectTransform frameRect = frameAnimator.gameObject.GetComponent<RectTransform>();
            if (mask.activeInHierarchy && (frameRect == null || !(frameRect.anchoredPosition.y > 200f))) {
                if (frameAnimator != null) {
                    frameAnimator.SetTrigger("Close");
                }
            }
        }
    }

    /// <summary>
    /// Switches to the bless panel when its tab turns on. It does nothing when bless is already the
    /// current panel. It loads the panel the first time and afterwards just swaps the visible panel
    /// and refills it.
    /// </summary>
    private void OnClickToggleBless(bool b) {
        if (mCurType != 1 || !(BlessPart != null)) {
            if (b) {
                // The bless tab is Tab2 in SetToggleState.
                SetToggleState(2);
                if (BlessPart == null) {
                    LoadPart(1);
                }
                else {
                    DisActiveGo(mCurPart);
                    ActiveGo(BlessPart);
                    mCurPart = BlessPart;
                    FillBlessPart();
                }
                mCurType = 1;
            }
        }
    }

    private void OnClickToggleAwake(bool b) {
        if (mCurType != 2 || !(QualityUpPart != null)) {
            if (b) {
                SetToggleState(1);
                if (QualityUpPart == null) {
                    LoadPart(2);
                }
                else {
                    DisActiveGo(mCurPart);
                    ActiveGo(QualityUpPart);
                    mCurPart = QualityUpPart;
                    FillGemAwakeInfo();
                }
                mCurType = 2;
            }
        }
    }

    /// <summary>
    /// Shows the checked art on tab index and the unchecked art on the other. It covers Tab1 and
    /// Tab2.
    /// </summary>
    private void SetToggleState(int index) {
        for (int i = 1; i < 3; i++) {
            GameObject tab = FindElementGo(mRoot, "TabAll/Tab" + i);
            GameObject checkedGo = FindElementGo(tab, "ImgChecked");
            GameObject uncheckedGo = FindElementGo(tab, "ImgUnchecked");
            if (i == index) {
                ActiveGo(checkedGo);
                DisActiveGo(uncheckedGo);
            }
            else {
                DisActiveGo(checkedGo);
                ActiveGo(uncheckedGo);
            }
        }
    }

    private void SetToggleEnabled(bool b) {
        for (int i = 0; i < 3; i++) {
            Toggle toggle = FindElement<Toggle>(mRoot, "TabAll/Tab" + i);
            if (toggle != null) {
                toggle.enabled = b;
            }
        }
    }

    /// <summary>
    /// Runs once, guarded by IsDisposed. It removes the same listeners InitializePage added, stops
    /// the delayed reveal and drops all cached objects before base disposal.
    /// </summary>
    public override void Dispose() {
        if (!IsDisposed) {
            if (mScrollRect != null) {
                mScrollRect.DestroyCells();
            }
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnMoneyChange);
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_BLESS, OnBlessEvt);
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_SAVE_BLESS, OnBlessSaveEvt);
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_QUEALITYUP, OnQualityEvt);
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_EQUIP_GEM_SUCCESS, OnGemChangeEvt);
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_CONSUME_CHANGE, OnConsumeGemChangeEvt);
            EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_GEM_RESET, OnGemResetEvt);
            if (mNewEffectPartCoroutine != null) {
                StopCoroutine(mNewEffectPartCoroutine);
                mNewEffectPartCoroutine = null;
            }
            mRoot = null;
            mCurLight = null;
            mCurEffect = null;
            mCurPart = null;
            BlessPart = null;
            QualityUpPart = null;
            orige = null;
            mScrollRect = null;
            TreasureWakeUpSuccessPart = null;
            mAttrGo = null;
            mNewEffectGo = null;
            if (mEffectList != null) {
                mEffectList.Clear();
                mEffectList = null;
            }
            mPlayerData = null;
            mCurGem = null;
            mGems = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// After a lost connection no reply will arrive. So the request flags are cleared and the
    /// awaken button is enabled again, letting the player retry.
    /// </summary>
    public override void ConnectionLost(int type) {
        base.ConnectionLost(type);
        if (mCurGem != null) {
            mCurGem.IsRequesting = false;
        }
        if (QualityUpPart != null) {
            Button button = FindElement<Button>(QualityUpPart, "GrpLevelNomax/BtnRefine");
            if (button != null) {
                button.enabled = true;
            }
        }
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.IsRequesting = false;
    }

    /// <summary>
    /// Validates the awaken, snapshots the current attributes for the change popup, and sends the
    /// request. A send result of 0 means sent. The refine button then stays disabled until
    /// OnQualityEvt, ShowQualityUpEffect or ConnectionLost enables it.
    /// </summary>
    private void OnClickAwake() {
        string hint = string.Empty;
        if (mCurGem.CanQualityUp(true, out hint)) {
            SetOldAttr();
            int sendResult = mCurGem.RequastQualityUp();
            if (sendResult == 0) {
                Button button = FindElement<Button>(QualityUpPart, "GrpLevelNomax/BtnRefine");
                button.enabled = false;
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        else if (!string.IsNullOrEmpty(hint)) {
            UIManager.Instance.MessagePopUp(hint);
        }
    }

    /// <summary>
    /// The bless button has three cases. With no pending result it requests one bless, unless the
    /// gem cannot be blessed or its bless attributes are at max. With a pending result where both
    /// attributes rose it refuses to cancel and shows a tip. Otherwise it cancels.
    /// </summary>
    private void OnClickBless() {
        if (!mCurGem.NeedSave) {
            if (!mCurGem.CanBless(1)) {
                return;
            }
            if (!mCurGem.IsBlessAttrMax) {
                int sendResult = mCurGem.RequastBless(1);
                if (sendResult == 0) {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_BLESS_MAX"));
            }
        }
        else if (mCurGem.DeltaUpMainAttr > 0 && mCurGem.DeltaUpFightAttr > 0) {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_SAVE_TIPS"));
        }
        else {
            // Cancelling is local only: the pending result is dropped by clearing NeedSave and
            // both deltas, and no request is sent.
            mCurGem.NeedSave = false;
            mCurGem.DeltaUpFightAttr = 0;
            mCurGem.DeltaUpMainAttr = 0;
            FillBlessPart();
        }
    }

    /// <summary>
    /// With no pending result, it requests up to ten blesses. Example: 15 allowed becomes 10, and 0
    /// or fewer sends nothing. With a pending result this button saves it instead.
    /// </summary>
    private void OnClickBlessTen() {
        if (!mCurGem.NeedSave) {
            int enableMaxBlessCnt = mCurGem.GetEnableMaxBlessCnt(1, true);
            if (enableMaxBlessCnt > 10) {
                enableMaxBlessCnt = 10;
            }
            if (enableMaxBlessCnt <= 0) {
                return;
            }
            if (!mCurGem.IsBlessAttrMax) {
                int sendResult = mCurGem.RequastBless(enableMaxBlessCnt);
                if (sendResult == 0) {
                    mAnimActionId = UIManager.Instance.PopupAnimLoading();
                }
            }
            else {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_GEM_BLESS_MAX"));
            }
        }
        else {
            // The snapshot taken here is what ShowAttrChange compares against in OnBlessSaveEvt.
            SetOldAttr();
            int sendResult = mCurGem.RequestSaveBless();
            if (sendResult == 0) {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// Handles a material slot click using the slot's material index. Currency does nothing. Gem
    /// materials open the consume-selection page for this gem. Other items open their source page
    /// when short, and the item detail popup when enough are owned.
    /// </summary>
    private void OnClickMaterial(Button btn, object param) {
        List<VirtualItem> qualityUpMaterial = GemItem.GetQualityUpMaterial(mCurGem.ID, mCurGem.Level);
        int index = (int)param;
        if (index >= 0 && index < qualityUpMaterial.Count) {
            VirtualItem virtualItem = qualityUpMaterial[index];
            if (virtualItem.Type != (int)EItemType.BASE) {
                if (virtualItem.Type == (int)EItemType.GEM) {
                    JSONObject pageParam = new JSONObject();
                    pageParam.AddField("id", mCurGem.ID);
                    pageParam.AddField("gemid", mCurGem.GemID);
                    pageParam.AddField("needCount", virtualItem.Count);
                    pageParam.AddField("overlap", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SELECT_CONSUME, pageParam);
                }
                else if (GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(virtualItem.ID) < virtualItem.Count) {
                    JSONObject pageParam = new JSONObject();
                    pageParam.AddField("ID", virtualItem.ID);
                    pageParam.AddField("needCount", virtualItem.Count);
                    pageParam.AddField("overlap", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PID_METERIAL_PATH_FIND, pageParam);
                }
                else {
                    UIMessage.Instance.ShowDetailInfo(virtualItem, btn.gameObject.GetComponent<RectTransform>(), 1f);
                }
            }
        }
    }

    /// <summary>
    /// Opens the gem-swap list for the wearer only when the player has a gem not equipped.
    /// Otherwise it shows a message.
    /// </summary>
    private void OnClickChangeGem() {
        if (GameMgr.Instance.LocalPlayerInfo.GemMgr.HaveUnEquipedGem) {
            JSONObject pageParam = new JSONObject();
            pageParam.AddField("actorid", mCurGem.WearFellow);
            UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_CHANGE_GEM_LIST, pageParam);
        }
        else {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_BUILDTEAM_NO_OTHER_GEM"));
        }
    }

    /// <summary>
    /// Sends an unequip for a worn gem. On success, OnGemChangeEvt closes the page.
    /// </summary>
    private void OnClickUnEquipGem() {
        if (mCurGem.WearFellow != 0) {
            int sendResult = mPlayerData.FightTeamData.SwitchActorGem(mCurGem.WearFellow, 0L, mCurGem.GemID);
            if (sendResult == 0) {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
    }

    /// <summary>
    /// Reply to a bless request. evt.Data holds a result code, where 0 is success. On success it
    /// records whether each attribute rose or fell and refills the panel and menu. The effects play
    /// later, when the result is saved.
    /// </summary>
    private void OnBlessEvt(CoreEvent evt) {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0) {
            MainAttrUp = false;
            FightAttrUp = false;
            MainAttrDown = false;
            FightAttrDown = false;
            if (mCurGem.DeltaUpMainAttr > 0) {
                MainAttrUp = true;
            }
            else if (mCurGem.DeltaUpMainAttr < 0) {
                MainAttrDown = true;
            }
            if (mCurGem.DeltaUpFightAttr > 0) {
                FightAttrUp = true;
            }
            else if (mCurGem.DeltaUpFightAttr < 0) {
                FightAttrDown = true;
            }
            FillBlessPart();
            FillTopMenu();
        }
        else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Refreshes the menu's currency display on a refresh event with code 0.
    /// </summary>
    private void OnMoneyChange(CoreEvent evt) {
        if ((int)evt.Data == 0) {
            FillTopMenu();
        }
        else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Reply to a save. It restores the first bless button greyed by FillBlessPart and refills the
    /// panel and header. It then plays rise or fall effects on each ball using the flags from the
    /// last bless, followed by the fight-power sweep and the attribute change popup without a
    /// title.
    /// </summary>
    private void OnBlessSaveEvt(CoreEvent evt) {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data != 0) {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
            return;
        }
        // The button may have been greyed while a result with both attributes risen was pending.
        // Saving clears that state.
        Button button = FindElement<Button>(BlessPart, "BtnGo");
        UIUtility.RestoreButton(button);
        FillBlessPart();
        FillGemInfo();
        if (MainAttrUp) {
            GameObject effectGo = FindElementGo(BlessPart, "GrpBall0/fx_TreasureWishUIPage_light_prefab");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            effectGo = FindElementGo(BlessPart, "GrpBall0/Mask/fx_TreasureWishUIPage_purple_perfab");
            if (effectGo != null) {
                EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
                EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            }
        }
        else if (MainAttrDown) {
            GameObject effectGo = FindElementGo(BlessPart, "GrpBall0/fx_TreasureWishUIPage_light_prefab");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            effectGo = FindElementGo(BlessPart, "GrpBall0/Mask/fx_TreasureWishUIPage_purple_down_perfab");
            if (effectGo != null) {
                EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
                EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            }
        }
        if (FightAttrUp) {
            GameObject effectGo = FindElementGo(BlessPart, "GrpBall1/fx_TreasureWishUIPage_light_prefab");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            effectGo = FindElementGo(BlessPart, "GrpBall1/Mask/fx_TreasureWishUIPage_purple_perfab");
            if (effectGo != null) {
                EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
                EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            }
        }
        else if (FightAttrDown) {
            GameObject effectGo = FindElementGo(BlessPart, "GrpBall1/fx_TreasureWishUIPage_light_prefab");
            EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            effectGo = FindElementGo(BlessPart, "GrpBall1/Mask/fx_TreasureWishUIPage_purple_down_perfab");
            if (effectGo != null) {
                EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
                EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effectGo, 1f);
            }
        }
        ShowFightChangeEffect();
        ShowAttrChange(false);
    }

    /// <summary>
    /// Parents a bless effect over a ball. The purple effect goes to the fight-attribute ball
    /// GrpBall1, and any other effect to GrpBall0.
    /// </summary>
    private void OnBlessEffectLoad(GameObject effect) {
        if (effect != null) {
            GameObject ball = null;
            ball = ((!(effect.name == "fx_TreasureWishUIPage_purple_perfab")) ? FindElementGo(BlessPart, "GrpBall0") : FindElementGo(BlessPart, "GrpBall1"));
            if (!(ball == null)) {
                effect.transform.SetParent(ball.transform);
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = new Vector3(0f, 50f, 0f);
                EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder);
                EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 1f);
            }
        }
    }

    /// <summary>
    /// A successful equip change closes the page, because the gem shown may no longer be on this
    /// wearer.
    /// </summary>
    private void OnGemChangeEvt(CoreEvent evt) {
        if (mAnimActionId > 0) {
            UIManager.Instance.CleanAnimLoading(mAnimActionId);
        }
        if ((int)evt.Data == 0) {
            OnClickClose();
        }
        else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Refills the awaken panel, so the gem material slots show the new selection count.
    /// </summary>
    private void OnConsumeGemChangeEvt(CoreEvent evt) {
        FillGemAwakeInfo();
    }

    /// <summary>
    /// Reply to an awaken. On success it shows the reset button, re-reads the gem list and starts
    /// the success sequence. On failure it enables the refine button again.
    /// </summary>
    private void OnQualityEvt(CoreEvent evt) {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0) {
            GameObject botton = FindElementGo(mRoot, "BtnRelife");
            ActiveGo(botton);
            // Re-reads AllGems so the list matches the data after the awaken.
            mGems = mPlayerData.GemMgr.AllGems;
            StartCoroutine(ShowQualityUpEffect());
            ShowFightChangeEffect();
            ShowAttrChange(true);
            FillDetailPart();
        }
        else {
            if (QualityUpPart != null) {
                Button button = FindElement<Button>(QualityUpPart, "GrpLevelNomax/BtnRefine");
                if (button != null) {
                    button.enabled = true;
                }
            }
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Reply to a gem reset. On success it hides the reset button, re-reads the gem list, and
    /// refreshes the current tab: the awaken panel, or on the bless tab the change flags and the
    /// bless panel. The header, list and menu are then refilled.
    /// </summary>
    private void OnGemResetEvt(CoreEvent evt) {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        if ((int)evt.Data == 0) {
            GameObject botton = FindElementGo(mRoot, "BtnRelife");
            DisActiveGo(botton);
            mGems = mPlayerData.GemMgr.AllGems;
            if (mCurType == 2) {
                ShowFightChangeEffect();
                FillGemAwakeInfo();
            }
            else {
                MainAttrUp = false;
                FightAttrUp = false;
                MainAttrDown = false;
                FightAttrDown = false;
                if (mCurGem.DeltaUpMainAttr > 0) {
                    MainAttrUp = true;
                }
                else if (mCurGem.DeltaUpMainAttr < 0) {
                    MainAttrDown = true;
                }
                if (mCurGem.DeltaUpFightAttr > 0) {
                    FightAttrUp = true;
                }
                else if (mCurGem.DeltaUpFightAttr < 0) {
                    FightAttrDown = true;
                }
                FillBlessPart();
            }
            FillGemInfo();
            FillGemList();
            FillTopMenu();
        }
        else {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// Plays the awaken effects chosen by MaterialCount: 1, 2, or 3 for any other count. Each
    /// effect is reused if it is already under the panel and loaded otherwise. After one second it
    /// shows the success panel, enables the refine button and refills the page for the new level.
    /// </summary>
    private IEnumerator ShowQualityUpEffect() {
        string effectNameA = string.Empty;
        string effectNameB = string.Empty;
        if (MaterialCount == 1) {
            effectNameA = "fx_TreasureWakeUIPage_1_prefab";
            effectNameB = "fx_TreasureWakeUIPage_one_prefab";
        }
        else if (MaterialCount == 2) {
            effectNameA = "fx_TreasureWakeUIPage_2_prefab";
            effectNameB = "fx_TreasureWakeUIPage_two_prefab";
        }
        else {
            effectNameA = "fx_TreasureWakeUIPage_3_prefab";
            effectNameB = "fx_TreasureWakeUIPage_three_prefab";
        }
        GameObject effect = FindElementGo(QualityUpPart, effectNameA);
        if (effect == null) {
            ResMgr.Instance.LoadGameObjectAsset("effect-ui", effectNameA, OnWakeUpEffectLoad);
        }
        else {
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 1f);
        }
        effect = FindElementGo(QualityUpPart, effectNameB);
        if (effect == null) {
            ResMgr.Instance.LoadGameObjectAsset("effect-ui", effectNameB, OnWakeUpEffectLoad);
        }
        else {
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 1f);
        }
        // The refills wait for this delay, so the panel keeps showing the old level while the
        // effects play.
        yield return new WaitForSeconds(1f);
        if (TreasureWakeUpSuccessPart == null) {
            ResMgr.Instance.LoadGameObjectAsset("ui/treasure", "TreasureWakeUpSuccess", OnWakeUpSuccessPartLoad);
        }
        else {
            FillTreasureWakeUpSuccessPart();
        }
        Button btn = FindElement<Button>(QualityUpPart, "GrpLevelNomax/BtnRefine");
        btn.enabled = true;
        FillGemInfo();
        FillGemAwakeInfo();
        FillGemList();
        FillTopMenu();
    }

    /// <summary>
    /// Places a newly loaded awaken effect at a fixed offset inside the awaken panel. Once parented
    /// there, ShowQualityUpEffect finds it by name next time.
    /// </summary>
    private void OnWakeUpEffectLoad(GameObject effect) {
        if (effect != null) {
            effect.transform.SetParent(QualityUpPart.transform);
            effect.transform.localPosition = new Vector3(280f, -125f, 0f);
            effect.transform.localScale = Vector3.one;
            EffectUtility.Instance.SetEffectSortingOrder(effect, SortingOrder);
            EffectUtility.Instance.ShowUIEffectWithOutLimite(this, effect, 1f);
        }
    }

    /// <summary>
    /// First load of the success panel. It is parented to the page body, so it covers the whole
    /// page. Its attribute and new-effect groups are cached, and a click anywhere on it closes it.
    /// </summary>
    private void OnWakeUpSuccessPartLoad(GameObject go) {
        if (go != null) {
            TreasureWakeUpSuccessPart = go;
            go.transform.SetParent(PageBody.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            mAttrGo = FindElementGo(go, "ImgFrame/GrpAttribute");
            mNewEffectGo = FindElementGo(go, "ImgFrame/GrpNew");
            FillTreasureWakeUpSuccessPart();
            Button button = go.GetComponent<Button>();
            AddButtonEventListener(button, OnClickCloseWakeUpSuccessPart);
        }
        else {
            Log.e("load TreasureWakeUpSuccessPart failed");
        }
    }

    /// <summary>
    /// Closing before the new-effect reveal skips the delay and shows that section at once. Each
    /// close restores the gem effect hidden by FillTreasureWakeUpSuccessPart and hides the panel.
    /// </summary>
    private void OnClickCloseWakeUpSuccessPart() {
        if (!mWakeUpEnd) {
            if (mNewEffectPartCoroutine != null) {
                StopCoroutine(mNewEffectPartCoroutine);
            }
            DisActiveGo(mAttrGo);
            ActiveGo(mNewEffectGo);
            EffectUtility.Instance.ShowEffectNewAsync(FindElementGo(TreasureWakeUpSuccessPart, "ImgFrame"), EffectCfg, "EFX_TreasureWakeUpSuccess 1_1_prefab", SortingOrder, true);
            mWakeUpEnd = true;
        }
        GameObject effectGo = null;
        if (mEffectList.TryGetValue(mCurGem.EffectName, out effectGo)) {
            ActiveGo(effectGo);
            mCurEffect = effectGo;
        }
        DisActiveGo(TreasureWakeUpSuccessPart);
    }

    /// <summary>
    /// Fills the success panel after an awaken, when Level is already the new level. The gem effect
    /// is hidden, and the close button is disabled for half a second.
    /// </summary>
    private void FillTreasureWakeUpSuccessPart() {
        Button closeBtn = TreasureWakeUpSuccessPart.GetComponent<Button>();
        closeBtn.interactable = false;
        GameObject effectGo = null;
        if (mEffectList.TryGetValue(mCurGem.EffectName, out effectGo)) {
            DisActiveGo(effectGo);
        }
        GameObject itemGo = FindElementGo(TreasureWakeUpSuccessPart, "ImgFrame/GrpItem0");
        // Level is stepped down and up to draw both items and read the old attributes. Example:
        // new level 5 shows items 4 and 5, and each gain is GetAttr at 5 minus GetAttr at 4. Level
        // ends where it started.
        mCurGem.Level--;
        FillSuccessGemItem(itemGo);
        itemGo = FindElementGo(TreasureWakeUpSuccessPart, "ImgFrame/GrpItem1");
        mCurGem.Level++;
        FillSuccessGemItem(itemGo);
        mCurGem.Level--;
        float oldFightAttr = mCurGem.GetAttr(mCurGem.FightAttrType);
        float oldMainAttr = mCurGem.GetAttr(mCurGem.MainAttrType);
        mCurGem.Level++;
        Text label = FindElement<Text>(mAttrGo, "ItemUp/Left/LblName");
        FillText(label, PlayerActorUtil.GetAttrName(mCurGem.MainAttrType));
        label = FindElement<Text>(mAttrGo, "ItemUp/Left/LblValue");
        FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.MainAttrType, oldMainAttr));
        label = FindElement<Text>(mAttrGo, "ItemUp/Left/LblAdd");
        FillText(label, "+" + PlayerActorUtil.GetAttrValueDes(mCurGem.MainAttrType, mCurGem.GetAttr(mCurGem.MainAttrType) - oldMainAttr));
        label = FindElement<Text>(mAttrGo, "ItemUp/Right/LblName");
        FillText(label, PlayerActorUtil.GetAttrName(mCurGem.MainAttrType));
        label = FindElement<Text>(mAttrGo, "ItemUp/Right/LblValue");
        FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.MainAttrType, mCurGem.GetAttr(mCurGem.MainAttrType)));
        label = FindElement<Text>(mAttrGo, "ItemDown/Left/LblName");
        FillText(label, PlayerActorUtil.GetAttrName(mCurGem.FightAttrType));
        label = FindElement<Text>(mAttrGo, "ItemDown/Left/LblValue");
        FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.FightAttrType, oldFightAttr));
        label = FindElement<Text>(mAttrGo, "ItemDown/Left/LblAdd");
        FillText(label, "+" + PlayerActorUtil.GetAttrValueDes(mCurGem.FightAttrType, mCurGem.GetAttr(mCurGem.FightAttrType) - oldFightAttr));
        label = FindElement<Text>(mAttrGo, "ItemDown/Right/LblName");
        FillText(label, PlayerActorUtil.GetAttrName(mCurGem.FightAttrType));
        label = FindElement<Text>(mAttrGo, "ItemDown/Right/LblValue");
        FillText(label, PlayerActorUtil.GetAttrValueDes(mCurGem.FightAttrType, mCurGem.GetAttr(mCurGem.FightAttrType)));
        ActiveGo(TreasureWakeUpSuccessPart);
        // When the new level unlocks an extra attribute, the attribute list shows first and the
        // unlock section replaces it after 2.25 seconds. Otherwise the list is the final view.
        if (mCurGem.ExtraAttrStar.Contains(mCurGem.Level)) {
            label = FindElement<Text>(mNewEffectGo, "Down/GrpLevel/Text");
            FillText(label, string.Format(KeywordsMgr.T("MSG_GEM_UP_ACTIVE_LEVEL"), mCurGem.Level));
            label = FindElement<Text>(mNewEffectGo, "Down/GrpEffect/Text");
            FillText(label, mCurGem.GetExtraAttrDes(mCurGem.Level));
            mNewEffectPartCoroutine = StartCoroutine(ShowNewEffectPart(2.25f));
        }
        else {
            ActiveGo(mAttrGo);
            DisActiveGo(mNewEffectGo);
            EffectUtility.Instance.ShowEffectNewAsync(FindElementGo(TreasureWakeUpSuccessPart, "ImgFrame"), EffectCfg, "EFX_TreasureWakeUpSuccess 1_1_prefab", SortingOrder, false);
            mWakeUpEnd = true;
        }
        effectGo = FindElementGo(TreasureWakeUpSuccessPart, "ImgFrame/fx_hero_zhanshi_prefab");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        ActiveGo(effectGo);
        effectGo = FindElementGo(TreasureWakeUpSuccessPart, "ImgFrame/fx_TreasureWakeUp_2_prefab");
        EffectUtility.Instance.SetEffectSortingOrder(effectGo, SortingOrder);
        ActiveGo(effectGo);
        // Keeps the player from dismissing the panel in the same moment it appears.
        StartCoroutine(DelayEnableCloseTreasureWakeUpBtn(0.5f));
    }

    /// <summary>
    /// Makes the success panel clickable after the delay.
    /// </summary>
    private IEnumerator DelayEnableCloseTreasureWakeUpBtn(float delay) {
        yield return new WaitForSeconds(delay);
        Button btn = TreasureWakeUpSuccessPart.GetComponent<Button>();
        btn.interactable = true;
    }

    /// <summary>
    /// After the delay, swaps the attribute list for the unlock section and plays its effect.
    /// </summary>
    private IEnumerator ShowNewEffectPart(float delay) {
        yield return new WaitForSeconds(delay);
        DisActiveGo(mAttrGo);
        ActiveGo(mNewEffectGo);
        EffectUtility.Instance.ShowEffectNewAsync(FindElementGo(TreasureWakeUpSuccessPart, "ImgFrame"), EffectCfg, "EFX_TreasureWakeUpSuccess 1_1_prefab", SortingOrder, true);
        mWakeUpEnd = true;
    }

    /// <summary>
    /// Fills an item with the gem at its current Level, so callers set Level first.
    /// </summary>
    private void FillSuccessGemItem(GameObject itemGo) {
        Image image = FindElement<Image>(itemGo, "ImgIco");
        UIUtility.FillIcon(mCurGem, image);
        image = FindElement<Image>(itemGo, "ImgFrame");
        UIUtility.FillFrame(mCurGem, image);
        Text label = FindElement<Text>(itemGo, "LblNumber");
        FillText(label, mCurGem.Level);
        label = FindElement<Text>(itemGo, "LalItemName");
        UIUtility.FillGemName(mCurGem, label);
    }

    /// <summary>
    /// Moves the glow from the before icon and from each visible material slot onto the burst
    /// effect over 0.5 seconds. It then hides and resets the glows and keeps the burst for another
    /// second. mbShowQualityEffect is true for the whole run.
    /// </summary>
    private IEnumerator ShowQualityEffect() {
        mbShowQualityEffect = true;
        List<GameObject> effects = new List<GameObject>();
        GameObject Nomax = FindElementGo(mRoot, "TreasureWakeUIPage/GrpLevelNomax");
        GameObject effect = FindElementGo(Nomax, "ImgEquipmentBefore/fx_wakepart_perfab");
        if (effect != null) {
            effects.Add(effect);
        }
        GameObject baoEffect = FindElementGo(Nomax, "ImgEquipmentAfter/fx_wakepart_baodian_perfab");
        if (baoEffect != null) {
            EffectUtility.Instance.SetEffectSortingOrder(baoEffect.transform, SortingOrder);
        }
        GameObject GrideCon = FindElementGo(Nomax, "GrpPotion/ScrollRectContent/GridContent");
        for (int i = 0; i < GrideCon.transform.childCount; i++) {
            GameObject slot = GrideCon.transform.GetChild(i).gameObject;
            if (slot.activeInHierarchy) {
                effect = FindElementGo(slot, "fx_wakepart_perfab");
                if (effect != null) {
                    effects.Add(effect);
                }
            }
        }
        // Each glow is tweened from where it is now toward the burst's world position.
        for (int j = 0; j < effects.Count; j++) {
            if (effects[j] != null) {
                EffectUtility.Instance.SetEffectSortingOrder(effects[j].transform, SortingOrder);
                effects[j].SetActive(true);
                EffectUtility.Instance.TweenTo(this, effects[j], effects[j].transform.position, baoEffect.transform.position, 0.5f);
            }
        }
        ActiveGo(baoEffect);
        yield return new WaitForSeconds(0.5f);
        for (int k = 0; k < effects.Count; k++) {
            if (effects[k] != null) {
                effects[k].SetActive(false);
                effects[k].transform.localPosition = Vector3.zero;
            }
        }
        yield return new WaitForSeconds(1f);
        DisActiveGo(baoEffect);
        mbShowQualityEffect = false;
    }

    /// <summary>
    /// Plays the sweep over the fight-power box and the number's "On" animation.
    /// </summary>
    private void ShowFightChangeEffect() {
        GameObject fightEffect = FindElementGo(mRoot, "ImgBGFight/fx_zhandoulitishengsaoguang_prefab");
        Renderer sweepRenderer = FindElement<Renderer>(fightEffect, "saoguang1");
        if (sweepRenderer != null) {
            // One above the page order, so the sweep draws over the page's own canvas.
            sweepRenderer.sortingOrder = SortingOrder + 1;
        }
        EffectUtility.Instance.ShowUIEffect(fightEffect);
        Animator amountAnimator = FindElement<Animator>(mRoot, "ImgBGFight/GrpAmount/Text");
        if (amountAnimator != null) {
            amountAnimator.SetTrigger("On");
        }
    }

    private void OnClickClose() {
        Close();
    }

    /// <summary>
    /// Records the attributes before a request. SetDeltaAttr later subtracts these values.
    /// </summary>
    private void SetOldAttr() {
        oldAttr.mainAttr = mCurGem.MainAttr;
        oldAttr.fightAttr = mCurGem.FightAttr;
        oldAttr.fightForce = mCurGem.FightPower;
    }

    /// <summary>
    /// Example: main 120 before and 150 after gives 30. A loss gives a negative delta.
    /// </summary>
    private void SetDeltaAttr() {
        deltaAttr.mainAttr = mCurGem.MainAttr - oldAttr.mainAttr;
        deltaAttr.fightAttr = mCurGem.FightAttr - oldAttr.fightAttr;
        deltaAttr.fightForce = mCurGem.FightPower - oldAttr.fightForce;
    }

    /// <summary>
    /// Shows the change popup for the last request. Main and fight attribute rows appear only for
    /// gains, and fight power shows "+n" for gains and red otherwise, including 0. haveTitle is
    /// true for awaken and false for bless saves.
    /// </summary>
    private void ShowAttrChange(bool haveTitle) {
        SetDeltaAttr();
        GameObject grpChange = FindElementGo(mRoot, "GrpChange");
        if (!grpChange.activeInHierarchy) {
            ActiveGo(grpChange);
        }
        GameObject propertyChange = FindElementGo(grpChange, "GrpPropertyChange");
        if (!propertyChange.activeInHierarchy) {
            ActiveGo(propertyChange);
        }
        GameObject title = FindElementGo(propertyChange, "GrpTitle");
        if (title != null) {
            title.SetActive(haveTitle);
        }
        if (!(propertyChange != null)) {
            return;
        }
        Animator animator = propertyChange.GetComponent<Animator>();
        if (animator != null) {
            GameObject grpProperty = FindElementGo(propertyChange, "GrpProperty");
            FillAttr(grpProperty, mCurGem.MainAttrType, deltaAttr.mainAttr, "GrpProperty");
            FillAttr(grpProperty, mCurGem.FightAttrType, deltaAttr.fightAttr, "Property0");
            Text fightLabel = FindElement<Text>(propertyChange, "GrpFighting/LblValue/Value");
            if (deltaAttr.fightForce > 0) {
                FillText(fightLabel, string.Format("<color={0}>+{1}</color>", "#A8EE39FF", deltaAttr.fightForce));
            }
            else {
                FillText(fightLabel, string.Format("<color={0}>{1}</color>", ColorInfo.red, deltaAttr.fightForce));
            }
            animator.SetTrigger("Play");
        }
    }

    /// <summary>
    /// Fills one gain row named name, a sibling of the template orige. The main row is the template
    /// itself, and "Property0" is cloned from it on first use. A gain of 0 or less hides the row.
    /// Example: 30 shows "+" and the formatted 30.
    /// </summary>
    private void FillAttr(GameObject orige, int type, float attr, string name) {
        if (orige != null) {
            GameObject row = FindElementGo(orige.transform.parent.gameObject, name);
            if (attr <= 0f) {
                DisActiveGo(row);
                return;
            }
            ActiveGo(row);
            if (row == null) {
                row = UnityEngine.Object.Instantiate(orige);
                row.transform.SetParent(orige.transform.parent);
                row.transform.localPosition = Vector3.zero;
                row.transform.localScale = Vector3.one;
                row.name = name;
            }
            Text label = FindElement<Text>(row, "LblName/Name");
            FillText(label, PlayerActorUtil.GetAttrName(type));
            label = FindElement<Text>(row, "LblValue/Value");
            FillText(label, "+" + PlayerActorUtil.GetAttrValueDes(type, attr));
        }
    }

    /// <summary>
    /// Cell callback of the gem scroll rect.
    /// </summary>
    private void OnUpdateItemData(GameObject item, int dataIdx) {
        FillGemData(item, dataIdx);
    }

    /// <summary>
    /// Advances the red-point timer while it runs. Past two seconds it adds the red point to the
    /// awaken tab, refreshes the list rows in red-point mode, and stops the timer.
    /// </summary>
    private void CheckTabRedPoint() {
        if (!(mWaitTime < 0f)) {
            if (mWaitTime > mNeedWaitTime) {
                GameObject tab = FindElementGo(mRoot, "TabAll/Tab1");
                RectTransform background = FindElement<RectTransform>(tab, "Background");
                RedPointMgr.Instance.AddRedPoint(tab, background, ERedPointIDs.ERD_TREASURE_LIST_GREW, mCurGem.GemID);
                FillGemList();
                mWaitTime = -1f;
            }
            else {
                mWaitTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Unity calls this each frame. It only drives the red-point timer.
    /// </summary>
    private void Update() {
        CheckTabRedPoint();
    }
}
