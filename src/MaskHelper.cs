/*
 * Hides graphics under a ScrollRect whose rectangles fall outside the scroll view's rectangle by
 * setting their CanvasRenderer cull flag. Start caches the view rectangle once; LateUpdate builds
 * the graphic list on its first scan and rescans every entry only when the content's
 * anchoredPosition has changed since the last scan. Refresh rebuilds the list for graphics added
 * later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 滚动裁剪 辅助脚本（scrollview子节点必须都有一个Image）
/// 实现方法：根据当前每个子节点是否在rect内，来设置自身Image物件是否显示，True则表示显示
/// </summary>

public class MaskHelper : UIBehaviour
{

    private class TransMask
    {
        public RectTransform rt;// 顶点RectTransform
        public MaskableGraphic mg;
    }

    public ScrollRect mScrollView = null;
    Rect mViewMaskRect;
    List<TransMask> mRectElements = null;
    /// <summary>
    /// Starts at (-1, -1) so the first scan runs unless the content sits exactly there.
    /// </summary>
    private Vector2 mScrollContentPos = new Vector2(-1f, -1f);
    private bool mbInited = false;
    private bool mbStarted = false;
    private int mUpdateFrames = 0;

    protected override void Start()
    {
        if(mScrollView == null)
        {
            this.enabled = false;
        }
        else
        {
            mViewMaskRect = GetWorldRect(mScrollView.GetComponent<RectTransform>());
        }
        mbStarted = true;
        mUpdateFrames = 0;
    }

    protected override void OnDestroy()
    {
        mScrollView = null;
        if (mRectElements != null)
        {
            mRectElements.Clear();
            mRectElements = null;
        }
        base.OnDestroy();
    }

    protected void LateUpdate()
    {
        if (mScrollView == null || mScrollView.content == null)
        {
            return;
        }

        // mUpdateFrames is 0 on the first LateUpdate, so scanning starts no earlier than the
        // second frame.
        if (mUpdateFrames > 0 && mScrollView != null && mbStarted && mScrollContentPos != mScrollView.content.anchoredPosition)
        {
            if (!mbInited)
            {
                mbInited = true;
                Init();
            }
            
            for (int i = 0; i < mRectElements.Count; ++i)
            {
                ScanViewContent(mRectElements[i]);
            }
            mScrollContentPos = mScrollView.content.anchoredPosition;
        }

        ++mUpdateFrames;
    }
    
    void ScanViewContent(TransMask transmask)
    {
        if (transmask == null || transmask.rt == null || transmask.mg == null)
        {
            return;
        }
        Rect bounds = GetWorldRect(transmask.rt);
        bool shouldActive = false;
        // Rectangles with zero width or height are judged by whether their centre lies in the
        // view; all others by overlap.
        if (bounds.width == 0f || bounds.height == 0f)
        {
            if (mViewMaskRect.Contains(bounds.center))
            {
                shouldActive = true;
            }
            else
            {
                shouldActive = false;
            }
        }
        else if (mViewMaskRect.Overlaps(bounds))
        {
            shouldActive = true;
        }
        else
        {
            shouldActive = false;
        }

        bool cull = !shouldActive;

        // The flag is written only on change, and a graphic becoming visible is marked fully dirty
        // so it rebuilds.
        if (transmask.mg.canvasRenderer.cull != cull)
        {
            transmask.mg.canvasRenderer.cull = cull;

            if (!cull)
            {
                transmask.mg.SetAllDirty();
            }
        }
    }

    Rect GetWorldRect(RectTransform rect)
    {
        var rc = rect.rect;
        Vector2 size;
        Vector3 pos = rect.position;
        // The view and every element go through this same conversion from world position, pivot
        // and rect size, with y negated, so their rectangles are compared in one space.
        size = new Vector2(pos.x * 360f - rect.pivot.x * rc.width, (rect.pivot.y - 1f) * rc.height - rect.position.y * 360f);
        
        rc = new Rect(size.x, size.y, rc.width, rc.height);
        return rc;
    }


    void Init()
    {
        // Only active graphics are collected, including the scroll view's own graphic if it has
        // one.
        MaskableGraphic[] gphs = mScrollView.GetComponentsInChildren<MaskableGraphic>(false);
        if (mRectElements == null)
        {
            mRectElements = new List<TransMask>(gphs.Length);
        }
        else
        {
            mRectElements.Clear();
        }

        for (int i = 0; i < gphs.Length; ++i)
        {
            MaskableGraphic gph = gphs[i];
            RectTransform rect = gph.GetComponent<RectTransform>();
            TransMask tmask = new TransMask();
            tmask.rt = rect;
            tmask.mg = gph;
            mRectElements.Add(tmask);
        }
    } 

    public void Refresh()
    {
        Init();
    }

}
