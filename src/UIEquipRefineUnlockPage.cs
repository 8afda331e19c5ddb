/*
 * Shows a popup announcing an attribute newly unlocked by refining an equipment item: its large
 * image, a caption with the refine level, and the attribute value before and after. InitOpenParam
 * reads the item id, attribute kind, added amount and level; InitializePage fills the content only
 * when the item was found; FillContent shows the page and plays a success effect over the item.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEquipRefineUnlockPage : UIBasePage
{
    private GameObject mRoot;
    private long mCurrentEquipID;
    private int mAttributeKind;
    private float mAddValue;
    private int mLevel;
    private EquipItemNew mCurrentEquip;

    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIEquipRefineUnlockPage>();
        page.PageID = UIPageIDs.PAGE_ID_EQUIP_REFINE_UNLOCK;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsAutoDispose = true;
        page.PageAnimInType = UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = (int)UIPageAnimType.Flip3Dh;
        page.StrAssetBundle = new string[] { "ui/equipment:UnlockTheNewAttributeUIPage" };

        return page;
    }

    #region IUIBasePage
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // A dropped connection clears the Requesting flag on the local player's fight team data.
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("equipID"))
        {
            mCurrentEquipID = (long)OpenPara["equipID"].n;
            // Resolved here because InitializePage runs later and needs it; an unknown id leaves
            // it null and the content unfilled.
            mCurrentEquip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mCurrentEquipID);
        }
        if (OpenPara != null && OpenPara.HasField("kind"))
        {
            mAttributeKind = (int)OpenPara["kind"].n;
        }
        if (OpenPara != null && OpenPara.HasField("addValue"))
        {
            // Read as float, unlike the integer fields that truncate n.
            mAddValue = OpenPara["addValue"].f;
        }
        if (OpenPara != null && OpenPara.HasField("level"))
        {
            mLevel = (int)OpenPara["level"].n;
        }
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        mRoot = null;
        mCurrentEquip = null;
        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("UnlockTheNewAttributeUIPage");
        var btnClose = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        if (mCurrentEquip != null)
        {
            var imgObjIcon = FindElement<Image>(mRoot, "ImgOBJList/Image");
            FillImage(imgObjIcon, "res/bigequips", mCurrentEquip.ImageName);

            var txtObjName = FindElement<Text>(mRoot, "ImgOBJList/Text");
            FillText(txtObjName, string.Format(KeywordsMgr.T("MSG_EQUIP_REFINE_ACTIVE_NEW_ATTRIBUTE"), mLevel));

            var attributeGo = FindElementGo(mRoot, "ImgOBJList/GrpAttribute/ItemUp");
            float value = 0;
            string name = string.Empty;
            string prefix = string.Empty;
            // GetTotalAttr yields the total for this kind after the unlock, so the left side shows
            // the value before it by subtracting the added amount. With total 12.5 and add 2.5 the
            // left reads "10.00" and "+2.50", the right "12.50", always two decimals plus the unit
            // suffix.
            mCurrentEquip.GetTotalAttr(mAttributeKind, out value, out name, out prefix);

            txtObjName = FindElement<Text>(attributeGo, "Left/LblName");
            FillText(txtObjName, name + ":");
            txtObjName = FindElement<Text>(attributeGo, "Left/LblValue");
            FillText(txtObjName, string.Format("{0:F2}{1}", value - mAddValue, prefix));
            txtObjName = FindElement<Text>(attributeGo, "Left/LblAdd");
            FillText(txtObjName, string.Format("+{0:F2}{1}", mAddValue, prefix));

            txtObjName = FindElement<Text>(attributeGo, "Right/LblName");
            FillText(txtObjName, name + ":");
            txtObjName = FindElement<Text>(attributeGo, "Right/LblValue");
            FillText(txtObjName, string.Format("{0:F2}{1}", value, prefix));
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
        // The effect is parented to ImgOBJList and uses the page's sorting order so it renders
        // with this page.
        EffectUtility.Instance.ShowEffectNewAsync(FindElementGo(mRoot, "ImgOBJList"), EffectCfg, "EFX_TreasureWakeUpSuccess 1_1_prefab", SortingOrder, true);
    }
    #endregion  // IUIBasePage

    private void OnClickClose()
    {
        Close(null);
    }
}
