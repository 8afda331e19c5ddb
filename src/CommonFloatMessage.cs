/*
 * Keeps a scrolling, capped list of text rows cloned from a hidden template, plus a button that
 * switches the panel between the Show and Hide animator states. PushDynamicText adds a row and
 * removes the oldest rows through PopDynamicText once the cap is reached. Both methods resize the
 * list through AdjustListPositionAndHeight. Text pushed before Start has found the template, or
 * while the reader has scrolled away from the bottom, waits in mDelayText. Update adds it once the
 * view is back at the bottom.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

public class CommonFloatMessage : MonoBehaviour
{
    /// <summary>
    /// Hard cap on live rows; pushing at the cap removes the oldest rows first.
    /// </summary>
    public int maxDynamicTextCount = 30;
    public int maxVisibleTextCount = 4;

    public bool show = true;

    private Transform mListDynamic;
    private Transform originDynamicText;
    private GridLayoutGroup mLayoutDynamic;
    private ScrollRect mScoll;
    /// <summary>
    /// Count of cloned rows, not counting the template; every height computation uses it.
    /// </summary>
    private int dynamicTextCount = 0;

    private Transform mBtnShow;
    private Animator mAnimator;

    /// <summary>
    /// Texts waiting to be added; Update flushes them in arrival order.
    /// </summary>
    private List<string> mDelayText = new List<string>();
    void Start()
    {
        mScoll = gameObject.GetComponent<ScrollRect>();

        mListDynamic = transform.Find("Viewport/ListDynamic");
        originDynamicText = mListDynamic.Find("item");
        mLayoutDynamic = mListDynamic.GetComponent<GridLayoutGroup>();

        // The template stays inactive and is only cloned, so it never shows as a row.
        originDynamicText.gameObject.SetActive(false);

        mBtnShow = transform.Find("BtnShow");
        mAnimator = gameObject.GetComponent<Animator>();
        UIUtility.AddButtonListenerByPath(transform, "BtnShow", OnClickShow);

        AdjustListPositionAndHeight();

        if (transform.Find("BtnShow") != null)
        {
            transform.Find("BtnShow").gameObject.SetActive(false);
        }

        if (mAnimator != null)
        {
            if (show)
            {
                gameObject.GetComponent<Animator>().Play("Show");
            }
            else
            {
                gameObject.GetComponent<Animator>().Play("Hide");
            }
        }

        if(mBtnShow!=null)
        {
            // Mirrors the button graphic horizontally: x is -1 while shown and 1 while hidden.
            mBtnShow.localScale = new Vector3(!show ? 1 : -1, 1, 1);
        }
    }

    private void OnClickShow()
    {
        show = !show;
        if (show)
        {
            gameObject.GetComponent<Animator>().Play("Show");
        }
        else
        {
            gameObject.GetComponent<Animator>().Play("Hide");
        }

        if (mBtnShow != null)
        {
            mBtnShow.localScale = new Vector3(!show ? 1 : -1, 1, 1);
        }
    }

    public void PushDynamicText(string txt,bool autoAdjust=true)
    {
        if (originDynamicText == null)
        {
            mDelayText.Add(txt);
            return;
        }

        // With more rows than fit and the view not at the bottom (normalized position 0), the text
        // is deferred so the reader's scroll position is not disturbed.
        if(autoAdjust&&dynamicTextCount>maxVisibleTextCount)
        {
            if(mScoll.verticalNormalizedPosition >= 0.001f)
            {
                mDelayText.Add(txt);
                return;            
            }
        }
        while (dynamicTextCount >= maxDynamicTextCount)
        {
            PopDynamicText();
        }

        Transform t = UnityEngine.Object.Instantiate(originDynamicText.gameObject).transform;

        t.SetParent(originDynamicText.parent);
        t.localScale = Vector3.one;

        UIUtility.FillText(t, "background/content", txt);
        t.gameObject.SetActive(true);

        ++dynamicTextCount;
        if (autoAdjust)
        {
            AdjustListPositionAndHeight();
        }

        if (transform.Find("BtnShow") != null)
        {
            transform.Find("BtnShow").gameObject.SetActive(true);
        }
    }

    public void PopDynamicText()
    {
        if (dynamicTextCount <= 0)
        {
            return;
        }
        // Clones are appended after existing children, so index 1 is the oldest row when the
        // template is at index 0.
        mListDynamic.GetChild(1).gameObject.Destroy();
        --dynamicTextCount;
        AdjustListPositionAndHeight();

        if (dynamicTextCount == 0 && transform.Find("BtnShow") != null)
        {
            transform.Find("BtnShow").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sizes the list to hold every row and the panel to at most maxVisibleTextCount rows. For
    /// example, cell height 60 with 6 rows and 4 visible gives a 360 list in a 240 panel, scrolled
    /// to the bottom so the newest row shows.
    /// </summary>
    private void AdjustListPositionAndHeight()
    {
        (mListDynamic as RectTransform).sizeDelta = new Vector2(mLayoutDynamic.cellSize.x, mLayoutDynamic.cellSize.y * dynamicTextCount);
        (transform as RectTransform).sizeDelta = new Vector2(mLayoutDynamic.cellSize.x, mLayoutDynamic.cellSize.y * Mathf.Min(maxVisibleTextCount, dynamicTextCount));

        if (dynamicTextCount > maxVisibleTextCount)
        {
            mScoll.verticalNormalizedPosition = 0f;
        }
        else
        {
            mScoll.verticalNormalizedPosition = 1f;
        }
    }

    void Update()
    {
        if(mDelayText.Count>0)
        {
            if(mScoll.verticalNormalizedPosition<=0.001f)
            {
                // Passing autoAdjust false skips both the deferral check and the per-row resize;
                // one resize follows the loop instead.
                for(int i=0;i<mDelayText.Count;++i)
                {
                    PushDynamicText(mDelayText[i], false);
                }
                mDelayText.Clear();
                AdjustListPositionAndHeight();
            }
        }
    }
}
