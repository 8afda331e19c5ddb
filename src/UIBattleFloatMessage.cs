/*
 * Shows two stacked lists of floating text, each built by cloning a hidden template child. The
 * keep list refuses new text once full, and the dynamic list below it drops its oldest text to
 * make room. After each push or pop, the dynamic list is moved down by the keep list's height and
 * the root height is set to cover both.
 */
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
public class UIBattleFloatMessage : MonoBehaviour
{

    public int maxKeepTextCount = 3;
    public int maxDynamicTextCount = 10;

    private Transform mListKeep;
    private Transform mListDynamic;
    private Transform originKeepText;
    private Transform originDynamicText;
    private GridLayoutGroup mLayoutKeep;
    private GridLayoutGroup mLayoutDynamic;

    /// <summary>
    /// Counts of clones currently in each list; they drive both the caps and the layout height.
    /// </summary>
    private int keepTextCount = 0;
    private int dynamicTextCount = 0;

    // Use this for initialization
    void Start()
    {
        mListKeep = transform.Find("ListKeep");
        mListDynamic = transform.Find("ListDynamic");
        originKeepText = mListKeep.Find("item");
        originDynamicText = mListDynamic.Find("item");
        mLayoutKeep = mListKeep.GetComponent<GridLayoutGroup>();
        mLayoutDynamic = mListDynamic.GetComponent<GridLayoutGroup>();

        originKeepText.gameObject.SetActive(false);
        originDynamicText.gameObject.SetActive(false);

        AdjustListPositionAndHeight();
    }

    public void PushKeepText(string txt)
    {
        // When the keep list is full, the new text is dropped rather than queued.
        if (keepTextCount >= maxKeepTextCount)
            return;

        var newTextGo = GameObject.Instantiate(originKeepText.gameObject).transform;
        newTextGo.SetParent(originKeepText.parent);
        newTextGo.localScale = Vector3.one;

        UIUtility.FillText(newTextGo, @"background/content", txt);
        newTextGo.gameObject.SetActive(true);

        keepTextCount++;
        AdjustListPositionAndHeight();
    }

    public void PopKeepText()
    {
        if (keepTextCount <= 0)
            return;

        // Child 0 is expected to be the hidden template, so index 1 is the oldest clone.
        UnityEngineExtends.Destroy(mListKeep.GetChild(1).gameObject);
        keepTextCount--;

        AdjustListPositionAndHeight();
    }


    public void PushDynamicText(string txt)
    {
        // Pops the oldest texts until the count is below the cap, so the list holds at most
        // maxDynamicTextCount texts after the push.
        while (dynamicTextCount >= maxDynamicTextCount)
        {
            PopDynamicText();
        }

        var newTextGo = GameObject.Instantiate(originDynamicText.gameObject).transform;
        newTextGo.SetParent(originDynamicText.parent);
        newTextGo.localScale = Vector3.one;

        UIUtility.FillText(newTextGo, @"background/content", txt);
        newTextGo.gameObject.SetActive(true);

        dynamicTextCount++;
        AdjustListPositionAndHeight();
    }

    public void PopDynamicText()
    {
        if (dynamicTextCount <= 0)
            return;

        UnityEngineExtends.Destroy(mListDynamic.GetChild(1).gameObject);
        dynamicTextCount--;
        AdjustListPositionAndHeight();
    }

    private void AdjustListPositionAndHeight()
    {
        //keep list
        var oneStepHeight = mLayoutKeep.cellSize.y;
        // Example: with a keep cell height of 40, two keep texts and three dynamic texts of height
        // 30, the dynamic list sits at y = -80 and the root height becomes 80 + 90 = 170.
        var keepListHeight = oneStepHeight * keepTextCount;

        //dynamic list
        ((RectTransform)mListDynamic).anchoredPosition = new Vector2(0, -keepListHeight);
        var dynamicListHeight = keepListHeight + mLayoutDynamic.cellSize.y * dynamicTextCount;

        //add up
        var sizeDelta = ((RectTransform)transform).sizeDelta;
        ((RectTransform)transform).sizeDelta = new Vector2(sizeDelta.x, dynamicListHeight);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
