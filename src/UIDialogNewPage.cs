/*
 * Opens a dialog page that plays the one dialog sequence named by the dialog_id open parameter and
 * reports whether it is still running. FillContent turns off UIDialogNew's static test mode, finds
 * the UIDialogNew controller and starts playback only for a positive id. Close resets the
 * controller before the base page closes.
 */
using UnityEngine;

public class UIDialogNewPage : UIBasePage
{
    private int dialog_id = 0;
    private UIDialogNew dialogCtrl = null;

    public static new UIBasePage Creator()
    {
        UIDialogNewPage page = UIManager.Instance.UIRoot.AddComponent<UIDialogNewPage>() as UIDialogNewPage;

        page.PageID = UIPageIDs.PAGE_ID_DIALOG_NEW;
        page.PageAnimInType = 0;
        page.PageAnimOutType = 0;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = false;
        page.IsTop = true;
        page.StrAssetBundle = new string[] { "ui/dialog/uidialog:UIDialogNew" };

        return page;
    }

    /// <summary>
    /// 读取传递的参数
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        
        if (OpenPara != null && OpenPara.HasField("dialog_id"))
        {
            // The JSON number is cast to int, which drops any fraction; a missing parameter or
            // field gives 0, which blocks playback and makes IsPlaying false.
            dialog_id = (int)OpenPara["dialog_id"].n;
        }
        else
        {
            dialog_id = 0;
        }

    }

    /// <summary>
    /// 填充具体的一页
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();


        UIDialogNew.test_mode = false;
        dialogCtrl = this.FindElement<UIDialogNew>("UIDialogNew");

        if (dialogCtrl != null && dialog_id > 0)
        {
            dialogCtrl.PlayDialog(dialog_id);
        }
        Show();
    }
    public override int Close(JSONObject parameter)
    {
        // Looked up again instead of using the stored field, so Reset still runs even when
        // FillContent never set it.
        dialogCtrl = this.FindElement<UIDialogNew>("UIDialogNew");
        if (dialogCtrl != null)
        {
            dialogCtrl.Reset();
        }

        return base.Close(parameter);
    }
    public bool IsPlaying
    {
        get {
            // True only with a non-zero id, a controller that was found and a dialog that has not
            // reached its end.
            if (dialog_id == 0)
            {
                return false;
            }
            if (dialogCtrl == null)
            {
                return false;
            }
            if (dialogCtrl.IsEnd)
            {
                return false;
            }
            return true;
        }
    }
}
