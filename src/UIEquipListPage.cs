/*
 * Builds and drives the screen for melting (breaking down) equipment. The player picks up to 10
 * items from a grid, either by tapping or with the green, blue and purple quality buttons, then
 * reviews the chosen items and the materials they yield in a detail panel before a melt request is
 * sent. mCanMeltList holds the candidates in grid order, with mGrpEquipGos holding one pooled slot
 * per index, while mMeltList holds the current selection that the grid ticks, the confirm button
 * and the detail panel all mirror. InitializePage registers the event listeners and loads or
 * requests the list, NotifyAnimEnd and Show fill the grid, server replies arrive as events, and
 * Dispose removes the same listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipListPage : UIBasePage
{
    private GameObject mRoot;
    private LocalPlayerInfoData mLocal;
    /// <summary>
    /// Read from the open parameters in InitOpenParam; 0 when the parameter is absent.
    /// </summary>
    private int mEquipKind;
    private EquipDataNew mEquip;
    private GameObject mInstanceEquipItem;
    private GameObject mRedPoint;

    /// <summary>
    /// Pooled grid slots, each the "GrpEquip" child of a cloned portrait; index i shows
    /// mCanMeltList[i], and the clone (the slot's parent) is what gets shown or hidden.
    /// </summary>
    private List<GameObject> mGrpEquipGos = new List<GameObject>();
    /// <summary>
    /// "GrpAnimation" objects in the detail panel, one per selected item in mMeltList order,
    /// rebuilt by FillChooseMeltEquipItems and hidden one by one during the melt effect.
    /// </summary>
    private List<GameObject> mMeltEquipItems;
    /// <summary>
    /// Effect holder clones named "Item"+i under GrpEffects, matched by index to mMeltEquipItems.
    /// </summary>
    private List<GameObject> mMeltEffects;
    private GameObject mGrpResolveDetail;
    private GameObject mGrpButton;
    private GameObject mTips;
    private bool mIsMelt;
    /// <summary>
    /// Stays true until the opening animation ends, so early fills draw only the first 8 slots.
    /// </summary>
    private bool mIsFirst = true;
    /// <summary>
    /// Current selection, capped at 10 by every path that adds to it.
    /// </summary>
    private List<EquipItemNew> mMeltList;
    /// <summary>
    /// Last tapped item and its grid slot, kept for the unequip dialog callback and the
    /// equip-changed event.
    /// </summary>
    private EquipItemNew mChooseEquip;
    private GameObject mCurrentChooseEquipGo;
    private List<EquipItemNew> mCanMeltList;
    private Image mGoMeltImg;
    /// <summary>
    /// Materials computed for the current selection, shown in the detail panel and sent with the
    /// melt request.
    /// </summary>
    private List<VirtualItem> mMaterial;
    private Animator mShowMeltAnimator;
    /// <summary>
    /// Disabled while a melt request is in flight; re-enabled on a failed reply or after the
    /// success effect finishes.
    /// </summary>
    private Button mDecideMeltBtn;

    public UIEquipListPage()
    {

    }

    public static UIBasePage Creator()
    {
        // The page lives as a component on the UIManager object; its UI root comes from the asset
        // bundle entry below, whose part name InitializePage looks up again.
        UIEquipListPage page = UIManager.Instance.gameObject.AddComponent<UIEquipListPage>();

        page.PageID = UIPageIDs.PID_EQUIP_LIST;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.IsShow3DBackground = false;

        page.PageAnimInType = UIBasePage.ANIM_TOPIN;
        page.PageAnimOutType = UIBasePage.ANIM_FADEOUT;

        page.StrAssetBundle = new string[] { "ui/equipment:ResolveUIPart" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null && OpenPara.HasField("equipKind"))
        {
            // The JSON value is numeric, so it is cast down to int.
            mEquipKind = (int)OpenPara["equipKind"].n;
        }
        else
        {
            mEquipKind = 0;
        }
    }

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the in-flight flags on both the equip data and the fight team data, since a
        // dropped connection leaves no reply to clear them.
        GameMgr.Instance.LocalPlayerInfo.Equip.IsRequesting = false;
        mLocal.FightTeamData.Requesting = false;
    }

    public override void Dispose()
    {
        // These four removals must match the listeners added in InitializePage, or handlers would
        // keep firing on a disposed page.
        EventMgr.Instance.RemoveEventListener (EventID.UIEquipListPage_ListInfoBack,OnRequestEquipList);
        EventMgr.Instance.RemoveEventListener (EventID.UIEquipListPage_MeltBack,OnRequestEquipMeltSuccess);
        EventMgr.Instance.RemoveEventListener (EventDefine.OnDataChanged_EquipChanged,OnEquipChangedEvt);
        EventMgr.Instance.RemoveEventListener(EventID.OnMoneyChage, OnMoneyChage);

        ClearList(ref mGrpEquipGos);
        ClearList(ref mMeltEquipItems);
        ClearList(ref mMeltEffects);
        ClearList(ref mMeltList);
        ClearList(ref mCanMeltList);

        if (mMaterial != null)
        {
            // Each material is disposed before the list is dropped.
            for (int i = 0; i < mMaterial.Count; i++)
            {
                if (mMaterial[i] != null)
                {
                    mMaterial[i].Dispose();
                    mMaterial[i] = null;
                }
            }

            mMaterial.Clear();
            mMaterial = null;
        }

        mRoot = null;
        mLocal = null;
        mEquip = null;
        mInstanceEquipItem = null;
        mRedPoint = null;
        mGrpEquipGos = null;
        mMeltEquipItems = null;
        mMeltEffects = null;
        mGrpResolveDetail = null;
        mGrpButton = null;
        mTips = null;
        mMeltList = null;
        mChooseEquip = null;
        mCurrentChooseEquipGo = null;
        mCanMeltList = null;
        mGoMeltImg = null;
        mShowMeltAnimator = null;
        mDecideMeltBtn = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        EventMgr.Instance.AddEventListener(EventID.OnMoneyChage, OnMoneyChage);
        EventMgr.Instance.AddEventListener (EventID.UIEquipListPage_ListInfoBack,OnRequestEquipList);
        EventMgr.Instance.AddEventListener (EventID.UIEquipListPage_MeltBack,OnRequestEquipMeltSuccess);
        EventMgr.Instance.AddEventListener (EventDefine.OnDataChanged_EquipChanged,OnEquipChangedEvt);

        mRoot = FindElementGo("ResolveUIPart");
        GameObject top = FindElementGo(mRoot, "TopMenu");

        InitMenu(top);

        mLocal = GameMgr.Instance.LocalPlayerInfo;
        mEquip = mLocal.Equip;

        Button back = FindElement<Button>(mRoot, "TopMenu/BtnBack");
        // Existing listeners are stripped first so the back handler is not added twice.
        RemoveAllButtonListeners(back);
        AddButtonEventListener(back, OnBtnBack);

        mMeltList = new List<EquipItemNew>();

        mInstanceEquipItem = FindElementGo(mRoot, "GrpEquipment/ScrollRectContent/GridContent/GrpPortrait");
        // The portrait under GridContent is only a template for clones and stays hidden.
        DisActiveGo(mInstanceEquipItem);
        mRedPoint = GameObject.Find("GameUIRoot").transform.Find("PointUIPage").gameObject;

        mShowMeltAnimator = FindElement<Animator>(mRoot, "GrpEquipment");
        mGrpResolveDetail = FindElementGo(mRoot, "GrpResolveDetail");
        mGrpButton = FindElementGo(mRoot, "GrpEquipment/Mask1/GrpButton");
        mTips = FindElementGo(mRoot, "GrpEquipment/LblTip");
        Button btnCancel = FindElement<Button>(mGrpButton, "BtnCancel");
        AddButtonEventListener(btnCancel, OnClickReturnList);
        Button btnToMelt = FindElement<Button>(mGrpButton, "BtnGo");
        AddButtonEventListener(btnToMelt, OnClickToMelt);
        mGoMeltImg = btnToMelt.gameObject.GetComponent<Image>();

        Button btnGreen = FindElement<Button>(mGrpButton, "BtnGreen");
        AddButtonEventListener(btnGreen, OnClickChooseGreen);
        Button btnBlue = FindElement<Button>(mGrpButton, "BtnBlue");
        AddButtonEventListener(btnBlue, OnClickChooseBlue);
        Button btnPurple = FindElement<Button>(mGrpButton, "BtnPurple");
        AddButtonEventListener(btnPurple, OnClickChoosePurple);

        Button btnClose = FindElement<Button>(mGrpResolveDetail, "ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnCloseMeltGet);
        mDecideMeltBtn = FindElement<Button>(mGrpResolveDetail, "ImgFrame/BtnGo");
        AddButtonEventListener(mDecideMeltBtn, OnClickDecideMelt);

        // A list loaded earlier only needs sorting; otherwise it is requested, and the loading
        // animation appears only when the request returns 0. The reply arrives through
        // OnRequestEquipList.
        if (mEquip.IsGotEquipItemList)
        {
            mEquip.SortAllEquipItem();
        }

        else
        {
            int result = mEquip.RequestEquipItemList ();
            if (result == 0)
            {
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
            }
        }
        FillTopMenu();
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();

        // Show fills just 8 slots while the page animates in; once the animation ends, the full
        // list is drawn a single time.
        if (mIsFirst)
        {
            mIsFirst = false;
            FillEquipMeltContent(false);
        }
    }

    public override void Show()
    {
        base.Show();

        mEquip.SortAllEquipItem();

        // The grid is refilled only while GrpEquipment/Mask1 is inactive; when it is active, the
        // current grid and selection are left as they are.
        if (FindElementGo(mRoot, "GrpEquipment/Mask1").activeSelf == false)
        {
            if (mIsFirst)
            {
                FillEquipMeltContent(true);
            }
            else
            {
                FillEquipMeltContent();
            }
        }
    }

    public override void FillContent()
    {
        base.FillContent();

        this.Show();
    }

    void FillTopMenu()
    {
        GameObject top = FindElementGo(mRoot, "TopMenu");
        FillMenu(top);
    }

    private void OnRequestEquipList(CoreEvent eventData)
    {
        // Closes the loading animation opened when InitializePage requested the list.
        UIManager.Instance.CleanAnimLoading(mAnimActionId);

        mEquip.SortAllEquipItem();
        if (FindElementGo(mRoot, "GrpEquipment/Mask1").activeSelf == false)
        {
            // Passing mIsFirst keeps the 8-slot cap if the reply comes in before the opening
            // animation ends.
            FillEquipMeltContent(mIsFirst);
        }
    }

    void OnRequestEquipMeltSuccess(CoreEvent eventData)
    {
        UIManager.Instance.CleanAnimLoading(mAnimActionId);
        // The event data is a result code; 0 plays the melt effect, and any other value re-enables
        // the decide button so the player can try again.
        int index = (int)eventData.Data;
        if (index == 0)
        {
            // The coroutine runs on GameMgr rather than on this page, so it can outlive the page;
            // ShowEffect checks IsDisposed before touching the UI.
            GameMgr.Instance.StartCoroutine(ShowEffect(mMeltEquipItems));
        }else{
            mDecideMeltBtn.enabled = true;
        }
    }

    private IEnumerator ShowEffect(List<GameObject> meltEquipItems)
    {
        int i = 0;
        // Each selected slot in the detail panel is hidden and its matching effect is shown, 0.1 s
        // apart. For example, 3 items take 0.3 s plus the 0.5 s pause below, so the panel closes
        // about 0.8 s after the reply.
        while(meltEquipItems != null && i < meltEquipItems.Count)
        {
            GameObject equip = meltEquipItems[i];
            DisActiveGo(equip);
            if(mMeltEffects.Count > i)
            {
                // If the effect is not already present in the matching holder, it is loaded
                // asynchronously under the item's own transform.
                GameObject melt = FindElementGo(mMeltEffects[i], "fx_decomposition_prefab");
                if(melt == null)
                {
                    if (EffectCfg != null)
                    {
                        EffectCfg.ShowEffectAsync("fx_decomposition_prefab",equip.transform,0);
                    }
                }else{
                    ActiveGo(melt);
                }
            }
            yield return new WaitForSeconds(0.1f);
            i++;
        }
        yield return new WaitForSeconds(0.5f);
        // The page may have been disposed during the waits, and its fields nulled.
        if (IsDisposed) yield break;
        CloseResolveDetail();
        mDecideMeltBtn.enabled = true;
        yield return 1;
    }

    void CloseResolveDetail()
    {
        // Refilling the grid drops the melted items and clears mMeltList; the steps below reset
        // the quality ticks and restore the panel slots and effects for the next melt.
        this.FillEquipMeltContent();
        DisActiveGo(mGrpResolveDetail);
        FillTopMenu();
        DisActiveGo(FindElementGo(mGrpButton, "BtnGreen/ImgNike"));
        DisActiveGo(FindElementGo(mGrpButton, "BtnBlue/ImgNike"));
        DisActiveGo(FindElementGo(mGrpButton, "BtnPurple/ImgNike"));
        for(int i = 0; i < mMeltEquipItems.Count; ++i)
        {
            ActiveGo(mMeltEquipItems[i]);
            DisActiveGo(FindElementGo(mMeltEffects[i], "fx_decomposition_prefab"));
        }
    }

    void OnEquipChangedEvt( CoreEvent eventData)
    {
        // The data is an object array whose first element is the result code of the unequip
        // request sent by OnClickChooseWearedToMelt.
        object[] tempData = (object[])eventData.Data;
        int index = (int)tempData[0];
        // mIndex1 holds the loading animation from that request; it is -1 when none was shown.
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
        if (index == 0)
        {
            // On success, the "equipped" bar is hidden on the last tapped grid slot, which is the
            // item that was unequipped.
            DisActiveGo(FindElementGo(mCurrentChooseEquipGo, "ImgBar"));
        }
    }

    private void FillEquipMeltContent(bool isfirst = false)
    {
        // Each fill starts with an empty selection and a grey confirm button.
        mMeltList.Clear();
        Text goMeltImgText = FindElement<Text>(mGoMeltImg.gameObject, "Text");
        FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
        FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));

        List<EquipItemNew> meltList = mEquip.SortEquipItemListToMelt(mEquip.AllEquipItem);
        mCanMeltList = meltList;
        // Shows the candidate count against a fixed 400; 37 candidates show as "37/400".
        FillText(FindElement<Text>(mShowMeltAnimator.gameObject, "EquipAmount/Amount"), meltList.Count + "/" + 400);
        if (meltList.Count != 0)
        {
            // All pooled slots are hidden and stripped of listeners before the new list redraws
            // only the slots it needs.
            CleanContent(ref mGrpEquipGos);
            FillMeltEquipItem(meltList, isfirst);

            DisActiveGo(mTips);
            FindElement<Button>(mRoot, "GrpEquipment/Mask0/BtnResolve").enabled = false;
            return;
        }

        // With nothing left to melt, the page closes itself and shows a message.
        Close();
        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_NOTHING_MELT"));
    }

    private void CleanContent(ref List<GameObject> content)
    {
        if (content == null || content.Count == 0)
        {
            return;
        }

        // Slots are only hidden, not destroyed, so FillMeltEquipItem can reuse them.
        for (int j = 0; j < content.Count; j++)
        {
            if (content[j] == null)
            {
                continue;
            }

            // Listeners are removed from both the icon button and the clone's own button.
            Button btn = FindElement<Button>(content[j], "ImgEquipment");
            RemoveAllButtonListeners(btn);

            btn = content[j].transform.parent.gameObject.GetComponent<Button>();
            RemoveAllButtonListeners(btn);
            DisActiveGo(content[j].transform.parent.gameObject);
        }
    }

    private void FillMeltEquipItem(List<EquipItemNew> equipItems, bool isfirst)
    {
        for (int i = 0; i < equipItems.Count; ++i)
        {
            // On the first fill, only the first 8 items are drawn.
            if (isfirst && i >= 8)
                break;

            GameObject equipObj;
            // A clone is made only when the pool is shorter than the list. The clone is named
            // after the template plus the index, and it is the clone's "GrpEquip" child that goes
            // into the pool.
            if (i >= mGrpEquipGos.Count)
            {
                equipObj = GameObject.Instantiate(mInstanceEquipItem) as GameObject;

                equipObj.name = mInstanceEquipItem.name + i;
                equipObj.transform.SetParent(mInstanceEquipItem.transform.parent);
                equipObj.transform.localScale = Vector3.one;
                mGrpEquipGos.Add(FindElementGo(equipObj, "GrpEquip"));
            }

            GameObject meltEquipItem = mGrpEquipGos[i];

            EquipItemNew equip = equipItems[i];
            Image icon = FindElement<Image>(meltEquipItem, "ImgEquipment");
            Image meltIconFrame = FindElement<Image>(meltEquipItem, "ImgEquipment/ImgFrame");
            UIUtility.FillIcon(equip, icon);
            UIUtility.FillFrame(equip, meltIconFrame, true);
            Text txLevel = FindElement<Text>(meltEquipItem, "ImgEquipment/LblNumberLevel");
            FillText(txLevel, equip.EquipLevel.ToString());
            Text txName = FindElement<Text>(meltEquipItem, "LblName");
            FillText(txName, equip.FullName);

            // Shows four star slots from the enchant star count; with EnchantStar 2, Star0 and
            // Star1 are shown and Star2 and Star3 are hidden.
            for (int k = 0; k < 4; k++)
            {
                GameObject star = FindElementGo(meltEquipItem, "ImgEquipment/GrpStar/Star" + k);
                if (k < equip.EnchantData.EnchantStar)
                {
                    ActiveGo(star);
                    continue;
                }
                DisActiveGo(star);
            }
            Text txFight = FindElement<Text>(meltEquipItem, "LblFight");
            FillText(txFight, equip.EquipFight.ToString());

            GameObject meltEquiped = FindElementGo(meltEquipItem, "ImgBar");
            if (equip.IsEquipped)
            {
                ActiveGo(meltEquiped);
            }else{
                DisActiveGo(meltEquiped);
            }

            GameObject meltLock = FindElementGo(meltEquipItem, "ImgEquipment/ImgLock");
            DisActiveGo(meltLock);

            GameObject chooseGo = FindElementGo(meltEquipItem, "BtnChoose");
            ActiveGo(chooseGo);
            GameObject nikeGo = FindElementGo(chooseGo, "Nike");
            // The tick under BtnChoose mirrors membership in mMeltList and is toggled only when it
            // differs.
            if (mMeltList.Contains(equip) && !nikeGo.activeSelf)
            {
                ActiveGo(nikeGo);
            }
            else if (!mMeltList.Contains(equip) && nikeGo.activeSelf)
            {
                DisActiveGo(nikeGo);
            }
            Button btn = meltEquipItem.GetComponent<Button>();
            RemoveAllButtonListeners(btn);
            // The listener receives the slot object and the EquipID; the handler looks the item up
            // again by ID.
            object[] objs = new object[] { btn.gameObject, equip.EquipID };
            AddButtonEventListener(btn, OnBtnChooseEquipToMelt, objs);
            ActiveGo(meltEquipItem.transform.parent.gameObject);

            GameObject redPoint = FindElementGo(meltEquipItem, "PointUIPage(Clone)");
            if (redPoint != null)
            {
                DisActiveGo(redPoint);
            }
        }
    }

    /// <summary>
    /// 装备详情。
    /// </summary>
    /// <param name="param"></param>
    void OnBtnEquipItemUp(object param)
    {
        // The equipment ID must arrive boxed as a long; the page opens as an overlay with openType
        // 1.
        JSONObject para = new JSONObject();

        para.AddField("overlp", true);
        para.AddField("equipID", (long)param);
        para.AddField("openType", 1);

        UIManager.Instance.OpenPage(UIPageIDs.PID_EQUIP_INFO, para);
    }

    void OnBtnEquipItemInfo(object[] param)
    {

    }

    void OnMoneyChage(CoreEvent evt)
    {
        // The data is a result code; 0 refreshes the currency shown in the top menu, and anything
        // else goes to the server error handler.
        if ((int)evt.Data == 0)
        {
            FillTopMenu();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage((int)evt.Data);
        }
    }

    /// <summary>
    /// 顶部栏。
    /// </summary>
    void OnBtnBack()
    {
        Close();
    }

    private void OnBtnChooseEquipToMelt(object p)
    {
        // The parameter is the array built in FillMeltEquipItem: the slot object, then the EquipID
        // as a long.
        object[] tempData = (object[])p;
        mChooseEquip = mEquip.GetEquipItemByEquipID((long)tempData[1]);
        mCurrentChooseEquipGo = (GameObject)tempData[0];
        // The tick's state decides the action: an unticked slot is being selected, and a ticked
        // one is being deselected.
        GameObject nikeGo = FindElementGo(mCurrentChooseEquipGo, "BtnChoose/Nike");
        if (!nikeGo.activeSelf)
        {
            // The cap of 10 is checked before the dialog for an equipped item, so the dialog path
            // cannot exceed it either.
            if (mMeltList.Count < 10)
            {
                //判断是否是穿戴中的。
                if (mChooseEquip.IsEquipped)
                {
                    // An equipped item is added only after the player confirms unequipping it in
                    // OnClickChooseWearedToMelt.
                    UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_EQUIP_TAKE_OFF_MELT"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), OnClickChooseWearedToMelt);
                }else{
                    ActiveGo(nikeGo);
                    mMeltList.Add(mChooseEquip);
                    Text chooseText = FindElement<Text>(mGoMeltImg.gameObject, "Text");
                    if (mMeltList.Count == 0)
                    {
                        FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
                        FillText(chooseText, String.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
                    }
                    else
                    {
                        // The confirm button turns normal when the selection is non-empty and grey
                        // when it is empty.
                        FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
                        FillText(chooseText, String.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
                    }
                }
            }
            else
            {
                UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_HAVE_MAX_MELT"));
            }
        }
        else
        {
            DisActiveGo(nikeGo);
            mMeltList.Remove(mChooseEquip);
            Text goMeltImgText = FindElement<Text>(mGoMeltImg.gameObject, "Text");
            if (mMeltList.Count == 0)
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
                FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
            }
            else
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
                FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
            }
        }
    }
    /// <summary>
    /// Loading animation id for the unequip request; starts at -1, meaning none.
    /// </summary>
    private int mIndex1 = -1;

    private void OnClickChooseWearedToMelt(int btnCode)
    {
        // Button code 1 is the confirm choice of the dialog.
        if (btnCode == 1)
        {
            // Asks the fight team data to switch the wearing actor's equipment for this item. The
            // loading animation appears only when the call returns 0, and OnEquipChangedEvt
            // handles the reply.
            int result = mLocal.FightTeamData.SwitchActorEquipment(mChooseEquip.WearActor.ID, 0,mChooseEquip.EquipID);
            if (result == 0)
            {
                mIndex1= UIManager.Instance.PopupAnimLoading();
            }
            GameObject nikeGo = FindElementGo(mCurrentChooseEquipGo, "BtnChoose/Nike");
            ActiveGo(nikeGo);
            // The item is selected right away, without waiting for the unequip reply.
            mMeltList.Add(mChooseEquip);
            Text goMeltImgText = FindElement<Text>(mGoMeltImg.gameObject, "Text");
            if (mMeltList.Count == 0)
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
                FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
            }
            else
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
                FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
            }
        }
    }

    void OnClickChooseToMelt(int btnCode)
    {
        if (btnCode == 1)
        {
            GameObject nikeGo = FindElementGo(mCurrentChooseEquipGo, "BtnChoose/Nike");
            ActiveGo(nikeGo);
            mMeltList.Add(mChooseEquip);
            Text goMeltImgText = FindElement<Text>(mGoMeltImg.gameObject, "Text");
            if (mMeltList.Count == 0)
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
                FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
            }
            else
            {
                FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
                FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
            }
        }
    }

    private void OnClickToMeltList()
    {
        FillEquipMeltContent();
    }

    private void OnClickToMelt()
    {
        // Opening the detail panel requires at least one selected item.
        if (mMeltList.Count == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_NOTHING_SELECT_MELT"));
            return;
        }
        FillMeltGet();

        ActiveGo(mGrpResolveDetail);

        // Effect holders are prepared after the panel is active so one exists for each selected
        // item.
        InstantiateEffect();
    }

    private void InstantiateEffect()
    {
        GameObject itemsGo = FindElementGo(mGrpResolveDetail, "ImgFrame/GrpResolve/GrpEffects");
        GameObject itemGo = FindElementGo(itemsGo, "Item");
        DisActiveGo(itemGo);
        GameObject bossEffectGo = FindElementGo(itemGo, "fx_decomposition_prefab");
        // The template holder loads the effect synchronously only once, at the page's sorting
        // order. Its effect is then hidden so that clones made from it start hidden.
        if (bossEffectGo == null)
        {
            if(EffectCfg != null)
            {
                EffectCfg.ShowEffect("fx_decomposition_prefab",itemGo.transform,SortingOrder);
            }
            bossEffectGo = FindElementGo(itemGo, "fx_decomposition_prefab");
        }
        DisActiveGo(bossEffectGo);

        if (mMeltEffects == null)
        {
            mMeltEffects = new List<GameObject>();
        }
        for (int i = 0; i < mMeltList.Count; i++)
        {
            // Holders are found by the name "Item"+i and cloned only when missing, so they are
            // reused across panel openings.
            GameObject singleItemGo = FindElementGo(itemsGo, "Item" + i);
            if (singleItemGo == null)
            {
                singleItemGo = GameObject.Instantiate(itemGo) as GameObject;
                singleItemGo.name = "Item" + i;
                singleItemGo.transform.SetParent(itemGo.transform.parent);
                singleItemGo.transform.localScale = itemGo.transform.localScale;
                mMeltEffects.Add(singleItemGo);
            }
            // One above the page's sorting order, so the particles draw over the panel.
            UIUtility.SetParticleSortingOrder(singleItemGo.transform, SortingOrder + 1);
            ActiveGo(singleItemGo);
        }
    }

    private void FillMeltGet()
    {
        // Materials are recalculated from the full selection each time it changes.
        mMaterial = mEquip.GetMeltMeterials(mMeltList);

        FillChooseMeltEquipItems(mMeltList);

        FillMaterial(mMaterial);

    }

    private void FillMaterial(List<VirtualItem> materials)
    {
        GameObject goutput = FindElementGo(mGrpResolveDetail, "ImgFrame/GrpOutput/Mask/List");
        GameObject item = FindElementGo(goutput, "Item");

        DisActiveGo(item);
        // The child count includes the hidden template, so count - 1 is the number of material
        // slots. With the template plus Item0 to Item4 (6 children) and 3 materials, Item3 and
        // Item4 are hidden.
        int count = goutput.transform.childCount;
        for(int i = 0; i < materials.Count; i++)
        {
            GameObject itemGo = FindElementGo(goutput, "Item" + i);
            if (itemGo == null)
            {
                itemGo = GameObject.Instantiate(item) as GameObject;
                itemGo.name = "Item" + i;
                itemGo.transform.SetParent(item.transform.parent);
                itemGo.transform.localScale = item.transform.localScale;
            }

            Image img = FindElement<Image>(itemGo, "ImgIcon");
            Image imgFrame = FindElement<Image>(itemGo, "ImgFrame");
            Text num = FindElement<Text>(itemGo, "LblNum");

            UIUtility.FillIcon(materials[i], img);
            UIUtility.FillFrame(materials[i], imgFrame);
            FillText(num, materials[i].Count.ToString());
            ActiveGo(itemGo);
        }
        for(int j = materials.Count;j < count - 1;j++)
        {
            GameObject itemGo = FindElementGo(goutput, "Item" + j);
            if (itemGo != null)
            {
                DisActiveGo(itemGo);
            }
        }

    }

    private void FillChooseMeltEquipItems(List<EquipItemNew> equips)
    {
        GameObject goeuqip = FindElementGo(mGrpResolveDetail, "ImgFrame/GrpResolve/Mask/List");
        GameObject item = FindElementGo(goeuqip, "Item");

        DisActiveGo(item);
        // The list is rebuilt in selection order so that ShowEffect can pair index i with the
        // effect holder "Item"+i.
        if (mMeltEquipItems == null)
        {
            mMeltEquipItems = new List<GameObject>();
        }else{
            mMeltEquipItems.Clear();
        }
        for (int i = 0; i < equips.Count; i++)
        {
            GameObject itemGo = FindElementGo(goeuqip, "Item" + i);
            if (itemGo == null)
            {
                itemGo = GameObject.Instantiate(item) as GameObject;
                itemGo.name = "Item" + i;
                itemGo.transform.SetParent(item.transform.parent);
                itemGo.transform.localScale = item.transform.localScale;
            }

            GameObject animationGo = FindElementGo(itemGo, "GrpAnimation");

            Image meltIcon = FindElement<Image>(animationGo, "ImgIcon");
            Image meltIconFrame = FindElement<Image>(animationGo, "ImgFrame");
            UIUtility.FillIcon(equips[i], meltIcon);
            UIUtility.FillFrame(equips[i], meltIconFrame, true);
            Text txlevel = FindElement<Text>(animationGo, "LblLv");
            FillText(txlevel, equips[i].EquipLevel.ToString());
            Button cancelbtn = FindElement<Button>(animationGo, "BtnClear");
            RemoveAllButtonListeners(cancelbtn);
            // The cancel button carries the EquipID as its parameter, which OnClickCancelMelt
            // reads as a long.
            object obj = equips[i].EquipID;
            AddButtonEventListener(cancelbtn, OnClickCancelMelt, obj);
            mMeltEquipItems.Add(animationGo);
            ActiveGo(itemGo);
        }
        // Hides leftover slots up to the cap of 10; with 4 selected, Item4 to Item9 are hidden.
        for(int j = equips.Count;j < 10;j++)
        {
            GameObject itemGo = FindElementGo(goeuqip, "Item" + j);
            if (itemGo != null)
            {
                DisActiveGo(itemGo);
            }
        }
    }

    private void OnClickCancelMelt(object param)
    {
        EquipItemNew equip = mEquip.GetEquipItemByEquipID((long)param);
        mMeltList.Remove (equip);
        // Removing the last item closes the panel and resets the grid ticks and quality ticks;
        // otherwise the panel is rebuilt from the smaller selection.
        if (mMeltList.Count == 0)
        {
            FillSelect();
            DisActiveGo(FindElementGo(mGrpButton, "BtnGreen/ImgNike"));
            DisActiveGo(FindElementGo(mGrpButton, "BtnBlue/ImgNike"));
            DisActiveGo(FindElementGo(mGrpButton, "BtnPurple/ImgNike"));
            DisActiveGo(mGrpResolveDetail);
        }else{
            FillMeltGet();
        }
    }

    private void OnCloseMeltGet()
    {
        // The selection is kept; only the grid ticks are synced to it before the panel is hidden.
        FillSelect();
        DisActiveGo(mGrpResolveDetail);
    }

    private void OnClickDecideMelt()
    {
        bool havePurple = false;
        for(int i = 0;i < mMeltList.Count;i++)
        {
            // Any item with EquipQuality above 3 needs an extra confirmation through
            // OnClickDoMelt.
            if(mMeltList[i].EquipQuality > 3)
            {
                havePurple = true;
            }
        }
        if (havePurple)
        {
            UIManager.Instance.MessageDialog(KeywordsMgr.T("MSG_EQUIP_PURPLE_MELT"), KeywordsMgr.T("BTN_OK"), KeywordsMgr.T("BTN_CANCEL"), OnClickDoMelt);
            return;
        }
        // The button is disabled before the request so it cannot be sent twice;
        // OnRequestEquipMeltSuccess or ShowEffect turns it back on.
        mDecideMeltBtn.enabled = false;
        int result = mEquip.RequestEquipItemMelt(mMeltList,mMaterial);
        if(result ==0)
            mAnimActionId = UIManager.Instance.PopupAnimLoading();
    }

    private void OnClickDoMelt(int btnCode)
    {
        if (btnCode == 1)
        {
            mDecideMeltBtn.enabled = false;
            int result = mEquip.RequestEquipItemMelt(mMeltList,mMaterial);
            if(result ==0)
                mAnimActionId = UIManager.Instance.PopupAnimLoading();
        }
    }

    private void OnClickReturnList()
    {
        // Refilling the grid also clears the selection, so all quality ticks are cleared to match.
        FillEquipMeltContent();
        DisActiveGo(FindElementGo(mGrpButton, "BtnGreen/ImgNike"));
        DisActiveGo(FindElementGo(mGrpButton, "BtnBlue/ImgNike"));
        DisActiveGo(FindElementGo(mGrpButton, "BtnPurple/ImgNike"));
    }

    private void FillSelect()
    {
        // Relies on mGrpEquipGos[i] showing mCanMeltList[i], the order in which FillMeltEquipItem
        // placed them.
        for (int i = 0; i < mCanMeltList.Count; i++)
        {
            GameObject nikeGo = FindElementGo(mGrpEquipGos[i], "BtnChoose/Nike");
            if (mMeltList.Contains(mCanMeltList[i]) && !nikeGo.activeSelf)
            {
                ActiveGo(nikeGo);
            }
            else if (!mMeltList.Contains(mCanMeltList[i]) && nikeGo.activeSelf)
            {
                DisActiveGo(nikeGo);
            }
        }
        Text goMeltImgText = FindElement<Text>(mGoMeltImg.gameObject, "Text");
        // The confirm button is set grey or normal to match the selection, as in every selection
        // path.
        if (mMeltList.Count == 0)
        {
            FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_grey");
            FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#b4ab9f", KeywordsMgr.T("MSG_CONFIRM")));
        }
        else
        {
            FillImage(mGoMeltImg, "res/atlas_newcommon", "btn_normal");
            FillText(goMeltImgText, String.Format("<color={0}>{1}</color>", "#fffaea", KeywordsMgr.T("MSG_CONFIRM")));
        }
    }

    /// <summary>
    /// 按品质批量选择分解装备。
    /// </summary>
    private void ChooseByQuality(Button btn, int chooseQuality)
    {
        // The ImgNike tick on the quality button is the toggle: when it is off, matching items are
        // added, and when it is on, they are removed.
        int equipCount = 0;
        bool haveThisQuality = false;
        GameObject nikeGo = FindElementGo(btn.gameObject, "ImgNike");
        if (!nikeGo.activeSelf)
        {
            for (int i = 0; i < mCanMeltList.Count; i++)
            {
                // Only unequipped items that are not yet selected are added. For example, with 8
                // selected and 5 matching, 2 are added and the max-selection message shows at the
                // third match.
                if (!mCanMeltList[i].IsEquipped && !mMeltList.Contains(mCanMeltList[i]) && mCanMeltList[i].Quality == chooseQuality)
                {
                    haveThisQuality = true;
                    if (mMeltList.Count < 10)
                    {
                        equipCount++;
                        mMeltList.Add(mCanMeltList[i]);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_HAVE_MAX_MELT"));
                        break;
                    }
                }
            }
            // The "nothing suitable" message appears only when no eligible item of that quality
            // exists. If some existed but the cap was already full, only the max message shows,
            // and the tick stays off.
            if (equipCount == 0)
            {
                if (!haveThisQuality)
                {
                    UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_EQUIP_NOTHING_SUIT"));
                }
            }
            else{
                ActiveGo(nikeGo);
            }
            
        }
        else
        {
            // Removes every selected item of that quality, including ones tapped in by hand. After
            // each removal, i and count step back so the element that shifted into slot i is
            // checked next.
            for (int i = 0, count = mMeltList.Count; i < count; i++)
            {
                if (mMeltList[i].Quality == chooseQuality)
                {
                    mMeltList.Remove(mMeltList[i]);
                    i--;
                    count--;
                }
            }
            DisActiveGo(nikeGo);
        }
        FillSelect();
    }

    void OnClickChooseGreen(Button btn)
    {
        // Green maps to the Comp quality, blue to Rare and purple to Epic.
        ChooseByQuality(btn, (int)EquipQualityType.Comp);
    }

    void OnClickChooseBlue(Button btn)
    {
        ChooseByQuality(btn,(int)EquipQualityType.Rare);
    }

    void OnClickChoosePurple(Button btn)
    {
        ChooseByQuality(btn, (int)EquipQualityType.Epic);
    }
}
