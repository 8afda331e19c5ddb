/*
 * LoopVerticalScrollRect is the vertical case of LoopScrollRect. It measures items along y and
 * sets directionSign to -1. UpdateItems adds or removes one item at each end by comparing the view
 * bounds with the content bounds, using a threshold that grows with item size. On its first call
 * it also works out mContentCount from the template's preferred height.
 */
using UnityEngine;

namespace UnityEngine.UI
{
	[AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
	[DisallowMultipleComponent]
	public class LoopVerticalScrollRect : LoopScrollRect
	{
        private bool bInited = false;
		protected override float GetSize(RectTransform item)
		{
			// An item's size is the spacing plus either the grid cell height or the item's
			// preferred height. A 100-high item with spacing 10 gives 110.
			float size = contentSpacing;
			if (m_GridLayout != null)
			{
				size += m_GridLayout.cellSize.y;
			}
			else
			{
				size += LayoutUtility.GetPreferredHeight(item);
			}
			return size;
		}

		protected override float GetDimension(Vector2 vector)
		{
			return vector.y;
		}

		protected override Vector2 GetVector(float value)
		{
            return new Vector2(0f, value);
        }

		protected override void Awake()
		{
			base.Awake();
 			
			directionSign = -1;
 			GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
			// Only a FixedColumnCount grid constraint is accepted. Any other constraint only logs
			// an error, and setup continues.
			if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
			{
	            Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
			}
		}

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            if(!bInited)
            {
                // The flag is set before CalcContentCount runs, so the count is computed once even
                // if that call returns early.
                bInited = true;
                CalcContentCount(viewBounds);
            }

            bool changed = false;

			// An item is added once the view edge comes within 1 unit of the content edge. The
			// threshold then rises to 1.1 times the largest size added, so an item is removed only
			// when the content overhangs the view by more than that. With 100-high items the
			// threshold is 110.
			if (viewBounds.min.y < contentBounds.min.y + 1)
			{
				float size = NewItemAtEnd();
				if (size > 0f)
				{
					if (threshold < size)
					{
						threshold = size * 1.1f;
					}
					changed = true;
				}
			}
			else if (viewBounds.min.y > contentBounds.min.y + threshold)
			{
				float size = DeleteItemAtEnd();
				if (size > 0f)
				{
					changed = true;
				}
			}

			// The top end mirrors the bottom one, with max.y in place of min.y, so both ends can
			// change in a single call.
			if (viewBounds.max.y > contentBounds.max.y - 1)
			{
				float size = NewItemAtStart();
				if (size > 0f)
				{
					if (threshold < size)
					{
						threshold = size * 1.1f;
					}
					changed = true;
				}
			}
			else if (viewBounds.max.y < contentBounds.max.y - threshold)
			{
				float size = DeleteItemAtStart();
				if (size > 0f)
				{
					changed = true;
				}
			}

			return changed;
		}

        // 根据创建模板的高度计算出一屏放几项
        void CalcContentCount(Bounds viewBounds)
        {
            // If the template or its LayoutElement is missing, mContentCount keeps its value.
            // Otherwise, a 500-high view with preferred height 90 and spacing 10 gives
            // ceil(500/100) = 5.
            if (Cell == null)
                return;
            var element = Cell.GetComponent<LayoutElement>();
            if (element == null) 
                return;
            mContentCount = Mathf.CeilToInt(viewBounds.size.y / (element.preferredHeight + contentSpacing));
        }
    }
}
