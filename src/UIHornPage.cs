/*
 * Lets the player send a horn message. Creator registers the page on the UI root, set to stay on
 * top, with its assets in the chat bundle. InitOpenParam takes the item ID and type from the open
 * parameters. InitializePage wires the buttons and input field. OnSend spends one horn item with
 * the typed text. The last send time lives on the shared inventory data, so the 10-second cooldown
 * still applies after the page is reopened.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 喇叭使用页面
/// </summary>
public class UIHornPage : UIBasePage
{
    InputField inputField;//发言文本

    LocalPlayerInfoData player;
    InventoryData inventoryData;
    /// <summary>
    /// Both stay 0 when the open parameters lack the field.
    /// </summary>
    int itemID;
    int itemType;

    float speakTime;

    public UIHornPage()
        : base()
    {
    }

    public static UIBasePage Creator()
    {
        UIHornPage page = UIManager.Instance.UIRoot.AddComponent<UIHornPage>();

        //页面ID号（也可以理解为他的优先级）
        page.PageID = UIPageIDs.PAGE_ID_HORN;
        //是否始终置顶
        page.IsTop = true;
        page.IsLoadFromResource = false;

        //页面资源路径配置
        page.StrAssetBundle = new string[]
		{
			"ui/chat:ZouMaDeng",
		};
        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("itemID"))
        {
            itemID = (int)OpenPara["itemID"].n;
        }
        if (OpenPara != null && OpenPara.HasField("itemType"))
        {
            itemType = (int)OpenPara["itemType"].n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();
        // Cached here, so OnSend only works after InitializePage has run.
        player = GameMgr.Instance.LocalPlayerInfo;
        inventoryData = player.Inventory;
        Button btnClose = this.FindElement<Button>("ZouMaDeng/BtnClose");
        AddButtonEventListener(btnClose, new ButtonListenerNoParam(OnClose));

        Button btnSend = this.FindElement<Button>("ZouMaDeng/BtnSend");
        AddButtonEventListener(btnSend, new ButtonListenerNoParam(OnSend));

        inputField = this.FindElement<InputField>("ZouMaDeng/ImgInput");
        inputField.onValueChanged.AddListener(OnInputChangeText);

        UnityEngine.UI.Text title = this.FindElement<UnityEngine.UI.Text>("ZouMaDeng/Title");
        title.text = KeywordsMgr.T("MSG_HORN_INFORMATION");
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    void OnClose()
    {
        Close(null);
    }

    void OnSend()//喇叭使用
    {
        float now = Time.time;
        // Last send at 100s: sending at 110s is blocked (exactly 10), at 110.5s allowed.
        if (now - inventoryData.mHornSpeakTime <= 10f)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_HORN_TIME"));
            return;
        }
        // Whitespace-only text is rejected, but the untrimmed text is what gets sent.
        if (string.IsNullOrEmpty(inputField.text.Trim()))//判断文本是否为空
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_CONENTISNULL"));
            return;
        }
        // Only a return of 0 counts as success and starts the cooldown; the page closes either
        // way.
        int reutrnValue = inventoryData.RequestUseItem(itemType, itemID, 1, 0, inputField.text);
        if (reutrnValue == 0)
        {
            UIManager.Instance.MessagePopUp(KeywordsMgr.T("MSG_SEND_SUCCESS"));
            inventoryData.mHornSpeakTime = Time.time;
        }
        OnClose();
    }

    /// <summary>
    /// 发言内容
    /// </summary>
    private void OnInputChangeText(string content)
    {
        // Whitespace-only input is left as typed, without the length cut or filtering.
        if (string.IsNullOrEmpty(inputField.text.Trim()))//判断文本是否为空
        {
            return;
        }

        // With a limit of 50, a 60-character entry keeps its first 50 characters.
        if (content.Length >= ChatDataMgr.Instance.MaxContentLength)//判断文本输入长度是否超过限制
        {
            content = content.Substring(0, ChatDataMgr.Instance.MaxContentLength);
        }
        string showText = FilterKeyWords.ReplaceKeywords(content);
        // The field's text is replaced with the cut and keyword-replaced version.
        inputField.text = showText;
    }
}
