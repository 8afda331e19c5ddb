/*
 * A confirmation dialog that lists the gems to be consumed for a selected gem and reports the
 * player's choice through OnClickButton, with 1 for OK and 0 for Cancel. InitOpenParam reads the
 * message, the button captions and the gem id from the open parameters. FillContent overwrites
 * prefab texts only with non-empty values, then builds the gem rows by cloning a template. Open
 * disables the background image, and NotifyAnimEnd enables it once the page animation finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIConfirmConsumeGemPage : UIDialogPage
{
    private GameObject mRoot;

    private Text m_labMessage;

    private Text m_labOk;

    private Text m_labCancel;

    /// <summary>
    /// An empty string keeps the prefab's own text, because FillContent only writes strings with a
    /// length above zero.
    /// </summary>
    private string m_strMessage = string.Empty;

    private string m_strOk = string.Empty;

    private string m_strCancel = string.Empty;

    /// <summary>
    /// Id of the gem whose consumption list is shown; it stays 0 when "gemid" is absent.
    /// </summary>
    private long mGemId;

    public UIConfirmConsumeGemPage()
    {
    }

    public static UIBasePage Creator()
    {
        UIConfirmConsumeGemPage ui_confirm_consume_gem_page = UIManager.Instance.gameObject.AddComponent<UIConfirmConsumeGemPage>();
        ui_confirm_consume_gem_page.PageID = UIPageIDs.PAGE_ID_CONFIRM_CONSUME_GEM;
        ui_confirm_consume_gem_page.IsAutoDispose = true;
        ui_confirm_consume_gem_page.IsLoadFromResource = false;
        ui_confirm_consume_gem_page.PageAnimInType = UIBasePage.ANIM_LEFTIN;
        ui_confirm_consume_gem_page.PageAnimOutType = UIBasePage.ANIM_RIGHTOUT;
        ui_confirm_consume_gem_page.StrAssetBundle = new string[] { "ui/treasure:TreasureSelectOKUIPage" };
        return ui_confirm_consume_gem_page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (this.OpenPara != null && this.OpenPara.HasField("message"))
        {
            this.m_strMessage = this.OpenPara["message"].str;
        }
        if (this.OpenPara != null && this.OpenPara.HasField("Ok"))
        {
            this.m_strOk = this.OpenPara["Ok"].str;
        }
        if (this.OpenPara != null && this.OpenPara.HasField("Cancel"))
        {
            this.m_strCancel = this.OpenPara["Cancel"].str;
        }

        if (this.OpenPara != null && this.OpenPara.HasField("gemid"))
        {
            // Taken from the JSON number field and stored as the gem id that FillGems looks up.
            this.mGemId = this.OpenPara.GetField("gemid").n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        this.mRoot = this.FindElementGo("TreasureSelectOKUIPage");
        this.m_labMessage = this.FindElement<Text>(this.mRoot, "GrpFrame/LblContent");
        this.m_labOk = this.FindElement<Text>(this.mRoot, "GrpFrame/BtnOK/Text");
        this.m_labCancel = this.FindElement<Text>(this.mRoot, "GrpFrame/BtnCancel/Text");
        Button btn = this.FindElement<Button>(this.mRoot, "GrpFrame/BtnOK");
        this.AddButtonEventListener(btn, new UIBasePage.ButtonListenerNoParam(this.OnClickBtnOK));
        btn = this.FindElement<Button>(this.mRoot, "GrpFrame/BtnCancel");
        this.AddButtonEventListener(btn, new UIBasePage.ButtonListenerNoParam(this.OnClickBtnClose));
    }

    public override int Open(JSONObject parameter)
    {
        // 延迟显示背景
        Image background = this.FindElement<Image>(this.mRoot, "Content");
        if (background != null)
        {
            background.enabled = false;
        }

        return base.Open(parameter);
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
        // 延迟显示背景
        Image background = this.FindElement<Image>(this.mRoot, "Content");
        if (background != null)
        {
            background.enabled = true;
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        // Each label is written only if it was found and its string is non-empty.
        if (this.m_labMessage != null && this.m_strMessage.Length > 0)
        {
            this.m_labMessage.text = this.m_strMessage;
        }

        if (this.m_labOk != null && this.m_strOk.Length > 0)
        {
            this.m_labOk.text = this.m_strOk;
        }

        if (this.m_labCancel != null && this.m_strCancel.Length > 0)
        {
            this.m_labCancel.text = this.m_strCancel;
        }

        FillGems();
        this.Show();
    }

    private void FillGems()
    {
        var listParent = FindElementGo(mRoot, "GrpFrame/Mask/List");
        var item = FindElementGo(listParent, "Item");
        // Without the list container or its template row, no list is built.
        if (listParent == null || item == null)
        {
            return;
        }

        var gemData = GameMgr.Instance.LocalPlayerInfo.GemMgr;
        var selectedGem = gemData.GetGem(mGemId);
        // If the selected gem is not found, the list is left as it was.
        if (selectedGem != null)
        {
            List<long> gemsForConsume = selectedGem.GemForConsume;
            int inListCount = 0;
            for (int i = 0; i < gemsForConsume.Count; i++)
            {
                var gem = gemData.GetGem(gemsForConsume[i]);
                // Only gems that exist and have a level above 0 get a row, so the row count can be
                // lower than the list length.
                if (gem != null && gem.Level > 0)
                {
                    // Rows are named Item0, Item1, and so on, and reused by name on later fills;
                    // only missing rows are cloned from the template.
                    var child = FindElementGo(listParent, "Item" + inListCount);
                    if (child == null)
                    {
                        child = GameObject.Instantiate(item);
                        child.transform.SetParent(listParent.transform);
                        child.transform.localPosition = Vector3.zero;
                        // The template's local scale is copied because SetParent keeps world scale
                        // by default, which can change the clone's local scale.
                        child.transform.localScale = item.transform.localScale;
                        child.name = "Item" + inListCount;
                    }

                    var icon = FindElement<Image>(child, "ImgIcon");
                    UIUtility.FillIcon(gem.ID, icon);
                    var frame = FindElement<Image>(child, "ImgFrame");
                    UIUtility.FillFrame(gem, frame);
                    var lvLabel = FindElement<Text>(child, "LblNum");
                    // The level label reads "+3" for a level 3 gem.
                    FillText(lvLabel, "+" + gem.Level);
                    ActiveGo(child);

                    inListCount++;
                }
            }

            // The template is always hidden, and leftover rows past the current count are hidden
            // too: after Item0 to Item3, a fill with two gems hides Item2 and Item3.
            DisActiveGo(item);
            int childCount = listParent.transform.childCount;
            for (int i = inListCount; i < childCount; i++)
            {
                var child = FindElementGo(listParent, "Item" + i);
                if (child != null)
                {
                    DisActiveGo(child);
                }
            }
        }
    }

    public void OnClickBtnClose()
    {
        // Clicks during the open or close animation are ignored.
        if (IsPageAnimation)
        {
            return;
        }
        // The page closes first, then reports 0 for Cancel; OnClickBtnOK reports 1 in the same
        // order.
        Close(null);
        this.OnClickButton(0);
    }

    public void OnClickBtnOK()
    {
        if (IsPageAnimation)
        {
            return;
        }
        Close(null);
        this.OnClickButton(1);
    }
}
