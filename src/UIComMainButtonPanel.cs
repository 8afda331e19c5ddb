/*
 * Builds the persistent main button bar. The constructor requests the "MainButtonPanel" prefab
 * asynchronously, and the panel is attached, positioned and wired to its arrow and four buttons
 * only when the load callback delivers it. The arrow switches the button group between two
 * animator states, tracked by one flag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  常驻主界面按钮面板
/// </summary>
class UIComMainButtonPanel : UIBasePanel
{
    GameObject mParent = null;
    /// <summary>
    /// True means the next arrow click plays "arrowDown". It starts true, so the first click moves
    /// the group down.
    /// </summary>
    private bool mbMove2Down = true;

    public UIComMainButtonPanel(GameObject parent)
        : base(parent)
    {
        mParent = parent;
        ResMgr.Instance.LoadGameObjectAsset("ui/pages", "MainButtonPanel", OnAssetLoaded);
    }

    public override void Dispose()
    {
        mParent = null;
        base.Dispose();
    }

    void OnAssetLoaded(GameObject go)
    {
        // If the load fails or finishes after Dispose, the panel gets no body and no listeners are
        // attached.
        if (mbDisposed || go == null)
            return;
        mPanelBody = go;

        mPanelBody.transform.SetParent(mParent.transform);
        mPanelBody.transform.localScale = Vector3.one;
        RectTransform rect = mPanelBody.GetComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(0, 0);

        Initialize();
    }

    void Initialize()
    {
        GameObject go = FindElementGo("grpArrow");
        AddButtonEventListener(go, OnClickButtonArrow);

        Button btn = FindElement<Button>("grpButton/btnMain");
        AddButtonEventListener(btn, OnClickMain);

        btn = FindElement<Button>("grpButton/btnBag");
        AddButtonEventListener(btn, OnClickBag);

        btn = FindElement<Button>("grpButton/btnItems");
        AddButtonEventListener(btn, OnClickItems);

        btn = FindElement<Button>("grpButton/btnTask");
        AddButtonEventListener(btn, OnClickTask);
    }

    /// <summary>
    /// The flag flips before the trigger fires, so clicks alternate down, up, down. The flag still
    /// flips when the "grpButton" animator is missing.
    /// </summary>
    void OnClickButtonArrow()
    {
        if (mbMove2Down)
        {
            mbMove2Down = false;
            Animator am = FindElement<Animator>("grpButton");
            if (am != null)
            {
                am.SetTrigger("arrowDown");
            }
        }
        else
        {
            
            mbMove2Down = true;
            Animator am = FindElement<Animator>("grpButton");
            if (am != null)
            {
                am.SetTrigger("arrowUp");
            }
        }
    }

    void OnClickMain()
    {
    }

    void OnClickBag()
    {
    }

    void OnClickItems()
    {

    }

    void OnClickTask()
    {

    }
}
