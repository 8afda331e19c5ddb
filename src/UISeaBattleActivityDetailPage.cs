/*
 * Shows the details of one sea battle activity and lets the player enter it or, for activities in
 * the history finish list, fight it at once. InitOpenParam reads the activity id from the
 * "activityId" open parameter, and it must run before InitializePage fills the task card, the
 * description and the buttons from the ship activity table. Both actions check the VIP entry limit
 * before calling into SeaBattleManager, and tapping a reward icon shows that item's detail info
 * over it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISeaBattleActivityDetailPage : UIBasePage
{
    public static UIBasePage Creator()
    {
        UISeaBattleActivityDetailPage page =
            UIManager.Instance.UIRoot.AddComponent<UISeaBattleActivityDetailPage>();
        page.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE_ACTIVITY_DETAIL;

        page.PageAnimInType = (int)PAGE_ANIM_TYPE.UP_RISE;
        page.PageAnimOutType = (int)UIBasePage.ANIM_FADEOUT;

        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/seabattle:MissonDetailUIPage" };

        return page;
    }

    /// <summary>
    /// Stays 0 when the open parameter has no activityId.
    /// </summary>
    int ActivityId { get; set; }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara.HasField("activityId"))
        {
            // The JSON number is cast to int before use as a table key.
            ActivityId = (int)OpenPara.GetField("activityId").n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        FillActivity(FindElement<Transform>("MissonDetailUIPage/GrpTask"), ActivityId);

        var shipTable = DataTableMgr.Instance.GetShipActivityTable(ActivityId);
        if (shipTable != null)
        {
            UIUtility.FillText(PageBody.transform, "MissonDetailUIPage/GrpDetail/LblDescribe", shipTable.ActivityDescribe, true);
            UIUtility.FillText(PageBody.transform, "MissonDetailUIPage/GrpDetail/Level/Amount", shipTable.NPCLevel.ToString(), true);
            UIUtility.FillText(PageBody.transform, "MissonDetailUIPage/GrpDetail/Fight/Amount", shipTable.FightValue.ToString(), true);

            SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "MissonDetailUIPage/GrpDetail/BtnChange"), OnClickBtnStart);
            Button constBtn = UIUtility.GetComponentByPath<Button>(PageBody.transform, "MissonDetailUIPage/GrpDetail/BtnQuicklyFight");
            // The quick fight button is shown and wired only for activities in the history finish
            // list; otherwise it is hidden and its listeners are removed, so a reused button does
            // nothing.
            if (SeaBattleManager.Instance.inHistroyFinishIdList(ActivityId))
            {
                ActiveGo(constBtn.gameObject);
                AddButtonEventListener(constBtn, OnQuicklyFight);
            }
            else
            {
                DisActiveGo(constBtn.gameObject);
                RemoveAllButtonListeners(constBtn);
            }
        }

        // Tapping the background closes the page.
        SetButtonEventListener(UIUtility.GetComponentByPath<Button>(PageBody.transform, "MissonDetailUIPage/ImgBackground"), () => { this.Close(); });

        Show();
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;

        base.Dispose();
    }

    #region 按钮回调函数

    /// <summary>
    /// 进入海战活动按钮
    /// </summary>
    public void OnClickBtnStart()
    {
        // Entry is allowed while the used count is below the VIP limit; a limit of 0 blocks every
        // entry.
        if (SeaBattleManager.Instance.ActivityNum < SeaBattleManager.GetSeaBattleMaxEnterCount())
        {
            SeaBattleManager.Instance.RequestStartActivity(ActivityId);
        }
        else
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ENTER_CNT_NOT_ENOUGH"));
        }
    }
    /// <summary>
    /// 立即战斗
    /// </summary>
    public void OnQuicklyFight()
    {
        if (!CheckQuicklyFight())
            return;

        SeaBattleManager.Instance.RequestQuicklyFight(ActivityId);
        // The page closes right after sending; the result then shows up as the victory page opened
        // by SeaBattleManager.OnQuicklyFight.
        this.Close();
    }

    /// <summary>
    /// 检查立即战斗条件
    /// </summary>
    /// <returns>可以立即战斗, 否则返回false</returns>
    bool CheckQuicklyFight()
    {
        // The checks run in order: enter count, then VIP minimum, then history; the history check
        // fails without any message.
        if (SeaBattleManager.Instance.ActivityNum >= SeaBattleManager.GetSeaBattleMaxEnterCount())
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_ENTER_CNT_NOT_ENOUGH"));
            return false;
        }

        int vipLevel = GameMgr.Instance.LocalPlayerInfo.VIPLv;
        int minVipLevel = SeaBattleManager.GetSeaBattleQuicklyFightMinVipLevel();
        // For example, if the lowest key with quick fights is 3, a player at level 2 sees the
        // message with 3 filled in.
        if (vipLevel < minVipLevel)
        {
            UIManager.Instance.MessagePopUp(string.Format(KeywordsMgr.T("SEA_BATLE_QUICKLY_FIGHT_NEED_VIP"), minVipLevel));
            return false;
        }

        if (!SeaBattleManager.Instance.inHistroyFinishIdList(ActivityId))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 填充活动内容
    /// </summary>
    /// <param name="activityTransform"></param>
    /// <param name="activityId"></param>
    void FillActivity(Transform activityTransform, int activityId)
    {
        if (activityTransform == null)
            return;

        var shipTable = DataTableMgr.Instance.GetShipActivityTable(activityId);
        if (shipTable == null)
        {
            activityTransform.gameObject.SetActive(false);
            return;
        }

        UIUtility.FillText(activityTransform, "Name", shipTable.ActivityName, true);
        UIUtility.FillImage(activityTransform, "Level",
            ResMgr.Instance.LoadSprite("res/atlas_common",
                shipTable.Quality == 3 ? "Fellow_SS" : shipTable.Quality == 2 ? "Fellow_S" : "Fellow_A"), true);

        // Five star slots: Star i is visible when i is below Star, so a Star of 3 shows Star0 to
        // Star2.
        for (int i = 0; i < 5; i++)
            UIUtility.SetVisible(activityTransform, "GrpStar/Star" + i.ToString(), i < shipTable.Star);

        UIUtility.FillImage(activityTransform, "Logo",
            ResMgr.Instance.LoadSprite("ui/comm/ship", shipTable.Logo), true);

        // At most two reward slots; a slot with no gift is hidden.
        if (shipTable.ShowGifts.Length > 0)
            FillGift(activityTransform.Find("GrpReward/Cost0"), shipTable.ShowGifts[0]);
        else
            UIUtility.SetVisible(activityTransform, "GrpReward/Cost0", false);

        if (shipTable.ShowGifts.Length > 1)
            FillGift(activityTransform.Find("GrpReward/Cost1"), shipTable.ShowGifts[1]);
        else
            UIUtility.SetVisible(activityTransform, "GrpReward/Cost1", false);
    }
    void FillGift(Transform giftTransform, int id)
    {
        if (giftTransform == null)
            return;

        // Slots that are inactive in the hierarchy are left unfilled.
        if (!giftTransform.gameObject.activeInHierarchy)
            return;

        UIUtility.FillIcon(id, UIUtility.GetComponentByPath<Image>(giftTransform.gameObject, "ImgIcon"));
        UIUtility.FillFrameByID(id, UIUtility.GetComponentByPath<Image>(giftTransform.gameObject, "ImgFrame"));

        var btn = giftTransform.GetComponent<Button>();

        // Listeners are cleared before adding, so repeated fills do not stack click handlers.
        RemoveAllButtonListeners(btn);
        AddButtonEventListener(btn, OnClickBtnGift, id);
    }
    void OnClickBtnGift(Button btn, object id)
    {
        // id arrives boxed as the int passed in FillGift; the detail info is placed using the
        // button's RectTransform.
        if (id != null && btn != null)
            UIMessage.Instance.ShowDetailInfoByID((int)id, btn.GetComponent<RectTransform>());
    }

    #endregion
}
