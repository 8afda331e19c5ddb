/*
 * Displays a detail sheet for one owned fellow chosen by the "fellowID" open parameter. FillInfo
 * fills trait icons, name, ability levels, exclusive equipment, story and relations.
 * FillAttributeInfo fills the type, the special text and eight numbered attributes. Relation rows
 * are cloned from the first row when more are needed, and rows left over from earlier fills are
 * hidden. The relation info button opens the relation page for this actor as an overlapping page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIFellowInfoPage : UIBasePage
{
    GameObject GrpFrame;
    int mFellowID;
    /// <summary>
    /// Taken from the local inventory. Every fill method dereferences it, so it must be set by
    /// InitOpenParam before FillContent runs.
    /// </summary>
    PlayerActor mCurActor;
    public UIFellowInfoPage()
    {

    }
    public static UIBasePage Creator()
    {
        UIBasePage mUIPage = UIManager.Instance.gameObject.AddComponent<UIFellowInfoPage>();
        mUIPage.PageID = UIPageIDs.PAGE_ID_FELLOW_INFO;
        mUIPage.IsLoadFromResource = false;
        mUIPage.IsAutoDispose = true;
        mUIPage.IsTop = true;

        mUIPage.PageAnimInType = 1;
        mUIPage.PageAnimOutType = 2;
        mUIPage.StrAssetBundle = new string[1] { "ui/fellow:FellowInfoUIPage" };
        mUIPage.IsShow3DBackground = false;
        return mUIPage;
    }
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Checks OpenPara for null before reading it. Without a "fellowID" field, mFellowID and
        // mCurActor keep their defaults.
        if (null != OpenPara && OpenPara.HasField("fellowID"))
        {
            mFellowID = (int)OpenPara["fellowID"].n;
            mCurActor = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetFellow(mFellowID);
        }

    }

    public override void InitializePage()
    {
        GrpFrame = FindElementGo("FellowInfoUIPage/GrpFrame");
        Button btnClose = FindElement<Button>(GrpFrame, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);
        base.InitializePage();
    }
	
	public override void FillContent()
    {
        base.FillContent();
        FillInfo();
        FillAttributeInfo();
        Show();
	}

    void FillInfo()
    {
        GameObject GrpTrait = FindElementGo(GrpFrame, "GrpTrait");
        Text label = FindElement<Text>(GrpTrait, "LblKind0");
        UIUtility.FillFellowMainAttributeText(mCurActor, label);
        Image t = FindElement<Image>(GrpTrait, "ImgKind1");
        UIUtility.FillFellowMainCamp(mCurActor, t);
        label = FindElement<Text>(GrpTrait, "LblKind1");
        UIUtility.FillFellowMainCampText(mCurActor, label);
        t = FindElement<Image>(GrpTrait, "ImgKind2");
        UIUtility.FillFellowPosition(mCurActor, t);
        label = FindElement<Text>(GrpTrait, "LblKind2");
        UIUtility.FillFellowPositionText(mCurActor, label);

        GameObject GrpInfo = FindElementGo(GrpFrame, "ImgInfoBG/GrpInfo");
        t = FindElement<Image>(GrpInfo, "GrpKind0/Image");
        UIUtility.FillFellowMark(mCurActor, t);
        label = FindElement<Text>(GrpInfo, "GrpName/Text");
        UIUtility.FillFellowName(mCurActor, label);

        GameObject ImgDetailBG = FindElementGo(GrpFrame, "ImgDetailBG/Mask/List");

        // The four ability levels map in order to Item0 to Item3: power, viability, control,
        // assist.
        GameObject GrpLevel = FindElementGo(ImgDetailBG, "GrpAttribute/GrpLevel");
        t = FindElement<Image>(GrpLevel, "Item0/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurActor.PowerLevel, t);
        t = FindElement<Image>(GrpLevel, "Item1/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurActor.ViabilityLevel, t);
        t = FindElement<Image>(GrpLevel, "Item2/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurActor.ControlLevel, t);
        t = FindElement<Image>(GrpLevel, "Item3/Level");
        UIUtility.FillFellowAbilityLevelIcon(mCurActor.AssistLevel, t);

        List<int> exclusiveEquip = mCurActor.ExclusiveEquip;
        GameObject exclusiveRoot = FindElementGo(ImgDetailBG, "GrpEquip");
        // Hides the whole equipment group when the list is null or empty.
        if (null == exclusiveEquip || 0 >= exclusiveEquip.Count)
        {
            UIBasePage.DisActiveGo(exclusiveRoot);
        }
        else
        {
            UIBasePage.ActiveGo(exclusiveRoot);
            // Uses six fixed slots. With two equipment IDs, Equip0 and Equip1 are filled and
            // Equip2 to Equip5 hidden. IDs after the sixth have no slot and are not shown.
            for (int i = 0; i < 6; ++i)
            {
                GameObject eGo = FindElementGo(exclusiveRoot, "List/Equip" + i);
                if (i >= exclusiveEquip.Count)
                {
                    UIBasePage.DisActiveGo(eGo);
                }
                else
                {
                    UIBasePage.ActiveGo(eGo);
                    Image icon = FindElement<Image>(eGo, "ImgEquip");
                    UIUtility.FillIcon(exclusiveEquip[i], icon);
                    Image frame = FindElement<Image>(eGo, "ImgFrame");
                    UIUtility.FillFrameByID(exclusiveEquip[i], frame);

                    // Equipment the player owns gets its material cleared to the default.
                    // Equipment not owned is drawn with the grey material on both icon and frame.
                    if (true == GameMgr.Instance.LocalPlayerInfo.Equip.HaveEquip(exclusiveEquip[i]))
                    {
                        icon.material = null;
                        frame.material = null;
                    }
                    else
                    {
                        UIUtility.FillGreyMaterial(icon);
                        UIUtility.FillGreyMaterial(frame);
                    }
                }
            }
        }
        label = FindElement<Text>(ImgDetailBG, "GrpStory/GrpStory/LblStory");
        FillText(label, mCurActor.Description);

        GameObject grpRelation = FindElementGo(ImgDetailBG, "GrpRelation");
        // Rows are matched to relations by index, so row "Item" + i always shows
        // currentRelations[i].
        List<RelationItem> currentRelations = mCurActor.FellowRelation.CurRelationItems;
        if (currentRelations.Count > 0)
        {
            GameObject go = FindElementGo(grpRelation, "Relation");
            GameObject oGo = FindElementGo(go, "Item0");
            for (int i = 0; i < currentRelations.Count; i++)
            {
                GameObject curgGo = FindElementGo(go, "Item" + i);
                if (null == curgGo)
                {
                    // A missing row is cloned from Item0 and renamed "Item" + i, so later fills
                    // find it by name. Its scale is reset to one after reparenting.
                    curgGo = GameObject.Instantiate(oGo);
                    curgGo.transform.SetParent(go.transform);
                    curgGo.transform.localScale = Vector3.one;
                    curgGo.name = "Item" + i;
                }

                RelationItem relation = currentRelations[i];
                FillRelation(curgGo, relation);
            }
            // Hides rows left from an earlier fill with more relations. Example: 5 children and 3
            // relations run count through 3 and 4, hiding Item3 and Item4. The child count is read
            // after any cloning above.
            for (int i = go.transform.childCount, count = currentRelations.Count; count < i; ++count)
            {
                GameObject hideGo = FindElementGo(go, "Item" + count);
                if (null != hideGo)
                {
                    UIBasePage.DisActiveGo(hideGo);
                }
            }

            Button btnInfo = FindElement<Button>(grpRelation, "GrpTitle/BtnInfo");
            // Clears earlier listeners first, so repeated fills do not stack several handlers on
            // the button.
            UIBasePage.RemoveAllButtonListeners(btnInfo);
            AddButtonEventListener(btnInfo, OnClickShowRelation);
            UIBasePage.ActiveGo(grpRelation);
        }
        else
        {
            UIBasePage.DisActiveGo(grpRelation);
        }
    }

    /// <summary>
    /// An activated relation gets a highlighted name and the S background when Class is 2,
    /// otherwise the A background. An inactive one gets the off background. The row is always
    /// reactivated, which undoes any hiding from an earlier fill.
    /// </summary>
    void FillRelation(GameObject go ,RelationItem relation)
    {
        Text label = FindElement<Text>(go, "Name");
        Image bg = go.GetComponent<Image>();
        if (relation.IsActivated)
        {
            UIBasePage.FillText(label, string.Format("<color=#f8ac18>{0}</color>", relation.Name));
            if (2 == relation.Class )
            {
                UIBasePage.FillImage(bg, "res/atlas_relation", "fellow_relationS_on");
            }
            else
            {
                UIBasePage.FillImage(bg, "res/atlas_relation", "fellow_relationA_on");
            }
        }
        else
        {
            UIBasePage.FillText(label, relation.Name);
            UIBasePage.FillImage(bg, "res/atlas_relation", "fellow_relation_off");
        }
        UIBasePage.ActiveGo(go);
    }
    void OnClickShowRelation()
    {
        JSONObject jsonData = new JSONObject();
        // Passes the actor's ID and overlap true so the relation page opens over this one.
        jsonData.AddField("ID", mCurActor.ID);
        jsonData.AddField("overlap", true);
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW_RELATION, jsonData);
    }
    void FillAttributeInfo()
    {
        GameObject GrpKind = FindElementGo(GrpFrame, "Image/GrpKind");
        Image t = FindElement<Image>(GrpKind, "GrpLogo/Image");
        UIUtility.FillFellowMainType(mCurActor, t);
        Text label = FindElement<Text>(GrpKind, "GrpName/Text");
        FillText(label, mCurActor.SpesialDes);

        GameObject AttributeUp = FindElementGo(GrpFrame, "ImgAttributeBG/AttributeUp");
        // The upper group shows attribute IDs 1 to 3 and the lower group IDs 4 to 8, with name and
        // value read by the same ID. Values are formatted with no decimals, so 1234.6 shows as
        // "1235".
        for (int i = 0; i < 3; ++i )
        {
            GameObject UpItem = FindElementGo(AttributeUp, "Item" + i);
            label = FindElement<Text>(UpItem, "LblName");
            FillText(label, PlayerActorUtil.GetAttrName(i + 1));
            label = FindElement<Text>(UpItem, "LblValue");
            FillText(label, string.Format("{0:F0}", mCurActor.GetAttr(i + 1)));
        }

        GameObject AttributeDown = FindElementGo(GrpFrame, "ImgAttributeBG/AttributeDown");
        for (int i = 0; i < 5; ++i)
        {
            GameObject DownItem = FindElementGo(AttributeDown, "Item" + i);
            label = FindElement<Text>(DownItem, "LblName");
            FillText(label, PlayerActorUtil.GetAttrName(i + 4));
            label = FindElement<Text>(DownItem, "LblValue");
            FillText(label, string.Format("{0:F0}", mCurActor.GetAttr(i + 4)));
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        // Drops the cached frame and actor before the base dispose runs, and IsDisposed makes a
        // second call return early.
        GrpFrame = null;
        mCurActor = null;
        base.Dispose();
    }
    void OnClickClose()
    {
        Close(null);
    }
}
