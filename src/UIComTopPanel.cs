/*
 * Shows the player's gold, credits and stamina in a top bar. The prefab loads asynchronously; when
 * it arrives it is attached under the parent 32 units down and its three groups get click
 * handlers. The panel then subscribes to the UI refresh event, so each refresh rewrites all three
 * values from the local player info, and Dispose removes that subscription.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 界面上部UnityPanel
/// </summary>
class UIComTopPanel : UIBasePanel
{
    protected GameObject mParent = null;

    public UIComTopPanel(GameObject parent)
        : base(parent)
    {
        mParent = parent;
        ResMgr.Instance.LoadGameObjectAsset("ui/pages", "TopPanel", OnAssetLoaded);
    }

    public override void Dispose()
    {
        // Returning early makes a second Dispose a no-op, so the listener is removed and base
        // disposal runs only once.
        if (mbDisposed) return;
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_UI_REFRESH, OnCurrencyChanged);
        mParent = null;
        base.Dispose();
    }

    void OnAssetLoaded(GameObject go)
    {
        // A load finishing after Dispose is ignored, since the parent has been cleared.
        if (mbDisposed || mParent == null) return;
        mPanelBody = go;

        mPanelBody.transform.SetParent(mParent.transform);
        mPanelBody.transform.localScale = Vector3.one;
        RectTransform rect = mPanelBody.GetComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(0, -32);

        Initialize();
    }

    void Initialize()
    {
        GameObject grpGold = FindElementGo("grpGold");
        AddButtonEventListener(grpGold, OnClickGold);
        GameObject grpCredits = FindElementGo("grpCredits");
        AddButtonEventListener(grpCredits,OnClickCredits);
        GameObject grpTiLi = FindElementGo("grpTiLi");
        AddButtonEventListener(grpTiLi,OnClickTiLi);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_UI_REFRESH, OnCurrencyChanged);
        FillContent();
    }

    /// <summary>
    /// Every value is read from GameMgr's local player info on each call, so one refresh event
    /// updates all three labels at once; for example, a Gold of 1500 is written as "1500".
    /// </summary>
    void FillContent()
    {
        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;

        Text text = FindElement<Text>("grpGold/Text");
        text.text = string.Format("{0}", playerInfo.Gold);
        text = FindElement<Text>("grpCredits/Text");
        text.text = string.Format("{0}", playerInfo.Credit);
        text = FindElement<Text>("grpTiLi/Text");
        text.text = string.Format("{0}", playerInfo.CurrentStamina);
    }

    private void OnClickGold()
    {
        
    }

    private void OnClickCredits()
    {
        
    }

    private void OnClickTiLi()
    {
        
    }

    void OnCurrencyChanged(CoreEvent evt)
    {
        FillContent();
    }
}
