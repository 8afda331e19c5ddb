/*
 * Shows a popup for a single item, identified by the numeric itemID open parameter, with its icon,
 * frame and name and an OK button whose caption can be replaced. FillContent builds a VirtualItem
 * from the stored ID each time it runs and fills the PopupUnlock prefab from it. The OK button
 * closes the page and reports button index 0.
 */
using UnityEngine.UI;

public class UIDialogItemOkPage : UIDialogPage
{
    private int mItemID;
    private Text m_labOk;                                       ///Ok字样
    private string m_strOk = string.Empty;                    ///Ok字样
    public static UIBasePage Creator()
    {
        UIDialogItemOkPage ret = UIManager.Instance.gameObject.AddComponent<UIDialogItemOkPage>();

        ret.PageID = UIPageIDs.PAGE_ID_DIALOG_ITEM_OK;
        ret.IsAutoDispose = false;
        ret.IsLoadFromResource = false;
        ret.PageAnimInType = UIBasePage.ANIM_FADEIN;
        ret.PageAnimOutType = UIBasePage.ANIM_NO;
        ret.StrAssetBundle = new string[] { "ui/commprefab:PopupUnlock" };
        return ret;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("itemID"))
        {
            // The JSON number is cast to int, so a fractional value such as 3.7 becomes 3. Without
            // the key, the ID from the previous opening, or 0, is kept.
            mItemID = (int)OpenPara["itemID"].n;
        }
        if (OpenPara != null && OpenPara.HasField("Ok"))
        {
            m_strOk = OpenPara["Ok"].str;
        }
    }

    public override void InitializePage()                        ///控件初始化
    {
        base.InitializePage();
        m_labOk = FindElement<Text>("PopupUnlock/GrpFrame/BtnOK/Text");
        var ok = FindElement<Button>("PopupUnlock/GrpFrame/BtnOK");
        AddButtonEventListener(ok, OnClickBtnClose);
    }

    public override int Open(JSONObject parameter)
    {
        return base.Open(parameter);
    }

    public override void FillContent()
    {
        base.FillContent();

        VirtualItem item = VirtualItem.Creator(mItemID);
        Image icon = FindElement<Image>("PopupUnlock/GrpFrame/item/ImgIcon");
        Image frame = FindElement<Image>("PopupUnlock/GrpFrame/item/ImgFrame");
        UIUtility.FillIcon(item, icon);
        UIUtility.FillFrame(item, frame);
        FillText(FindElement<Text>("PopupUnlock/GrpFrame/item/LblName"), item.Name);
        if (m_labOk != null && m_strOk.Length > 0)
            m_labOk.text = m_strOk;
        
        Show();
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
    }

    private void OnClickBtnClose()
    {
        if (!IsEnabled)
            return;
        // Close runs before OnClickButton(0) here, the reverse of the order in the other dialogs.
        Close();
        OnClickButton(0);
    }

}
