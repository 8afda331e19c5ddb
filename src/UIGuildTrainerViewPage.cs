/*
 * Builds a read-only list of guild trainers grouped by unlock level, using the dictionary stored
 * from the current guild's training data. InitOpenParam stores that dictionary and InitializePage
 * locates the panel, binds Close and calls FillPage, so the dictionary has to be set before
 * InitializePage runs. For each level, FillPage reuses or clones a row, sorts that level's hero
 * ids and reuses or clones one cell per hero. A hero is greyed out while the guild building level
 * is below the row's unlock level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildTrainerViewPage : UIBasePage
{
    private GameObject mRoot;
    private GameObject mParentGo;
    private GameObject mOrigeItemGo;

    /// <summary>
    /// Keys are compared with the guild building level in FillPage. Each value list is reordered in
    /// place by SortFellow.
    /// </summary>
    private Dictionary<int /* 解锁等级 */, List<int /* 英雄linkID */>> mTrainsDic;

    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.UIRoot.AddComponent<UIGuildTrainerViewPage>();
        page.PageID = UIPageIDs.PAGE_ID_GUILD_TRAINER_VIEW;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.IsTop = true;
        page.IsLoadFromResource = false;
        page.IsShow3DBackground = false;

        page.StrAssetBundle = new string[] { "ui/guild:TrainViewUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // This is the same dictionary object held by the guild's training data, so the in-place
        // sort in FillPage also changes the order of the lists stored there.
        mTrainsDic = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.TrainingData.TrainerIDs;
    }

    public override void Dispose()
    {
        if (IsDisposed)
            return;
        mRoot = null;
        mParentGo = null;
        mOrigeItemGo = null;
        mTrainsDic = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("TrainViewUIPage/ImgFrame");
        mParentGo = FindElementGo(mRoot, "Mask/List");
        mOrigeItemGo = FindElementGo(mParentGo, "GrpLock");

        var btnClose = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        FillPage();
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    #region 逻辑

    private void FillPage()
    {
        // With no dictionary the rows already in the prefab are left as they are, including the
        // visible GrpLock template.
        if (mTrainsDic == null)
            return;

        // Read once per fill and compared with every row key below. For example, level 5 unlocks
        // rows keyed 1 to 5.
        var guildBaseLv = GameMgr.Instance.LocalPlayerInfo.GuildMgr.CurGuildItem.BuildingData.GetBuild(3).Level;

        foreach (var item in mTrainsDic)
        {
            var key = item.Key;
            // Rows are named "Item" plus the level, so a later fill finds and reuses the row built
            // earlier. Only a missing row is cloned from the GrpLock template, with the template's
            // scale copied.
            var itemGo = FindElementGo(mParentGo, "Item" + key);

            if (itemGo == null)
            {
                itemGo = Instantiate(mOrigeItemGo);
                itemGo.name = "Item" + key;
                itemGo.transform.SetParent(mParentGo.transform);
                itemGo.transform.localScale = mOrigeItemGo.transform.localScale;
            }

            var textLockLv = FindElement<Text>(itemGo, "GrpTitle/Text");
            var hintCont = KeywordsMgr.T("MSG_GUILD_TRAIN_VIEW_UNLOCK_LEVEL");
            // The localized format string receives the unlock level as argument {0}.
            FillText(textLockLv, string.Format(hintCont, key));

            var lstParent = FindElementGo(itemGo, "ItemList");
            var lstItem = FindElementGo(lstParent, "Item");

            var heroslist = item.Value;
            // Sorting before the loop means cell i shows the i-th hero in descending mark order.
            SortFellow(heroslist);
            for (var i = 0; i < heroslist.Count; i++)
            {
                // Cells are named "Item0", "Item1" and so on inside the row's ItemList and are
                // reused by index. The unnamed "Item" child is the template for cloning.
                var itemNew = FindElementGo(lstParent, "Item" + i);
                if (itemNew == null)
                {
                    itemNew = Instantiate(lstItem);
                    itemNew.name = "Item" + i;
                    itemNew.transform.SetParent(lstParent.transform);
                    itemNew.transform.localScale = lstItem.transform.localScale;
                }
                var heroId = heroslist[i];
                var idTxt = FindElement<Image>(itemNew, "GrpFellow/ImgIcon");
                UIUtility.FillIcon(heroId, idTxt);
                var imgFrame = FindElement<Image>(itemNew, "GrpFellow/ImgFrame");
                UIUtility.FillHeroFrameByID(heroId, imgFrame);
                var SabImg = FindElement<Image>(itemNew, "GrpFellow/SAB");
                UIUtility.FillFellowMark(PlayerActorUtil.GetRoleMarkImgUrl(heroId), SabImg);

                // Clearing the material undoes any grey set on a reused cell. With guildBaseLv 5,
                // a row keyed 3 shows normally and a row keyed 8 is greyed.
                if (guildBaseLv >= key)
                {
                    idTxt.material = null;
                    imgFrame.material = null;
                }
                else
                {
                    UIUtility.FillGreyMaterial(idTxt);
                    UIUtility.FillGreyMaterial(imgFrame);
                }
                ActiveGo(itemNew);
            }

            // The templates stay in the hierarchy so later clones can be made, but they are hidden
            // once all real cells and rows are built.
            DisActiveGo(lstItem);

            ActiveGo(itemGo);
        }

        DisActiveGo(mOrigeItemGo);
    }

    /// <summary>
    /// Exchange sort into descending order of GetRoleMarkById, with equal marks left unswapped. It
    /// looks up both marks for every pair. Marks [1,3,2] become [3,1,2] after the first pass and
    /// [3,2,1] after the second.
    /// </summary>
    private void SortFellow(List<int> ids)
    {
        for (var i = 0; i < ids.Count - 1; i++)
        {
            for (var j = i + 1; j < ids.Count; j++)
            {
                var quality1 = PlayerActorUtil.GetRoleMarkById(ids[i]);
                var quality2 = PlayerActorUtil.GetRoleMarkById(ids[j]);
                if (quality1 >= quality2)
                    continue;
                var tempData = ids[i];
                ids[i] = ids[j];
                ids[j] = tempData;
            }
        }
    }

    #endregion

    #region 控件相关

    private void OnClickClose()
    {
        Close();
    }

    #endregion
}
