/*
 * Shows one piece of the local player's equipment. InitOpenParam takes the id from the open
 * parameters, and FillContent looks it up and fills the icon, frame, level and name inside
 * GrpFrame before showing the page.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A page that UIProtocol registers under UIPageIDs.PID_EQUIP_DETAIL; its content is built by its own prefab.
/// Opened with "equipID" (UIEquipMasterPage); it shows that equipment of the player as UIEquipInfoPage does.
/// </summary>
public class UIEquipDetailPage : UIBasePage
{
    /// <summary>
    /// Zero unless the open parameters carry equipID. It is read through the float n and cast to
    /// long.
    /// </summary>
    long mEquipID;

    public static UIBasePage Creator()
    {
        UIEquipDetailPage page = UIManager.Instance.gameObject.AddComponent<UIEquipDetailPage>();
        page.PageID = UIPageIDs.PID_EQUIP_DETAIL;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.StrAssetBundle = new string[] { "ui/equip:EquipDetailUIPage" };
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Without OpenPara or the key, mEquipID keeps its previous value, which is 0 on a fresh
        // page.
        if (OpenPara != null && OpenPara.HasField("equipID"))
        {
            mEquipID = (long)OpenPara["equipID"].n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        AddButtonEventListener(FindElement<Button>("EquipDetailUIPage/BtnClose"), OnClickClose);
    }

    void OnClickClose()
    {
        Close();
    }

    public override void FillContent()
    {
        base.FillContent();
        EquipItemNew equip = GameMgr.Instance.LocalPlayerInfo.Equip.GetEquipItemByEquipID(mEquipID);
        // When no item matches the id, the frame keeps whatever the prefab shows, but the page is
        // still shown.
        if (equip != null)
        {
            GameObject frame = FindElementGo("EquipDetailUIPage/GrpFrame");
            UIUtility.FillIcon(equip, FindElement<Image>(frame, "ImgIcon"));
            UIUtility.FillFrame(equip, FindElement<Image>(frame, "ImgIcon/ImgFrame"), true);
            FillText(FindElement<Text>(frame, "ImgIcon/LblLv"), equip.EquipLevel.ToString());
            FillText(FindElement<Text>(frame, "GrpName/LblName"), equip.Name);
        }
        Show();
    }
}
