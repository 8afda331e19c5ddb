// Replacement for the loop-scroll list library (LoopScrollRect, LoopHorizontalScrollRect and the
// Lua cell callback) that src/UnityEngine/UI/LoopVerticalScrollRect.cs derives from: a scroll
// list that shows totalCount entries with copies of one template cell, making a cell when an
// entry scrolls into view and removing it when it leaves, and handing each cell and its index to
// the page's callback to fill. A list holds its content ("List") and the cell it copies ("Item")
// as its children, which on blank art come as the placeholder gives any child. LoopScrollRect
// itself is a plain list here (the library's is abstract), so a page that looks up the base type
// on blank art gets one.
using System.Collections.Generic;
using LuaInterface;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public delegate void LuaUpdateCellCallback(LuaTable param, GameObject cell, int globalIdx);

	public class LoopScrollRect : MonoBehaviour
	{
		public delegate void UpdateCellCallback(GameObject cell, int idx);

		public class ScrollRectEvent : UnityEvent<Vector2> { }

		/// <summary>The template cell, kept hidden; entries are shown in copies of it.</summary>
		public Transform Cell;
		public int totalCount;
		public UpdateCellCallback CellCallback;
		public RectTransform content;
		public RectTransform viewport;
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();

		protected float contentSpacing;
		protected GridLayoutGroup m_GridLayout;
		protected int directionSign;
		protected float threshold;
		/// <summary>How many entries fill one screen (0 until the first update measures it).</summary>
		protected int mContentCount;

		protected int itemTypeStart;
		protected int itemTypeEnd;

		private readonly List<GameObject> m_Cells = new List<GameObject>();
		private LuaTable m_LuaParam;
		private LuaUpdateCellCallback m_LuaCallback;
		private Vector2 m_NormalizedPosition;

		protected virtual float GetSize(RectTransform item) { return contentSpacing; }
		protected virtual float GetDimension(Vector2 vector) { return vector.y; }
		protected virtual Vector2 GetVector(float value) { return new Vector2(0f, value); }
		protected virtual bool UpdateItems(Bounds viewBounds, Bounds contentBounds) { return false; }

		public Vector2 normalizedPosition
		{
			get { return m_NormalizedPosition; }
			set
			{
				m_NormalizedPosition = value;
				onValueChanged.Invoke(value);
			}
		}

		public float horizontalNormalizedPosition
		{
			get { return m_NormalizedPosition.x; }
			set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
		}

		public float verticalNormalizedPosition
		{
			get { return m_NormalizedPosition.y; }
			set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
		}

		protected virtual void Awake()
		{
			if (content == null)
				content = (transform.Find("List") ?? (transform.childCount > 0 ? transform.GetChild(0) : null)) as RectTransform;
			if (Cell == null)
				Cell = transform.Find("Item");
			if (viewport == null)
				viewport = transform as RectTransform;
			if (content != null)
			{
				m_GridLayout = content.GetComponent<GridLayoutGroup>();
				HorizontalOrVerticalLayoutGroup layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
				if (layout != null)
					contentSpacing = layout.spacing;
			}
			if (Cell != null)
				Cell.gameObject.SetActive(false);
		}

		public void SetUpdateCellCallback(LuaTable param, LuaUpdateCellCallback callback)
		{
			m_LuaParam = param;
			m_LuaCallback = callback;
		}

		/// <summary>Stops the list's scrolling motion; this list moves only when its position is set, so there is none to stop.</summary>
		public void ForbidMove()
		{
		}

		/// <summary>Shows the list again from the first entry, refilling every cell.</summary>
		public void RefreshCells()
		{
			Fill(0);
		}

		/// <summary>Shows the list from entry idx on.</summary>
		public void MoveTo(int idx)
		{
			Fill(Mathf.Clamp(idx, 0, Mathf.Max(0, totalCount - 1)));
		}

		public void Reset()
		{
			ClearCells();
			m_NormalizedPosition = Vector2.zero;
		}

		/// <summary>Removes every shown cell and empties the list until its page sets totalCount again; the template stays.</summary>
		public void ClearCells()
		{
			for (int i = 0; i < m_Cells.Count; i++)
				Destroy(m_Cells[i]);
			m_Cells.Clear();
			itemTypeStart = 0;
			itemTypeEnd = 0;
			totalCount = 0;
		}

		/// <summary>Removes every shown cell and forgets the callbacks.</summary>
		public void DestroyCells(bool isDestroyLuaCallback = true)
		{
			ClearCells();
			CellCallback = null;
			if (isDestroyLuaCallback)
			{
				m_LuaCallback = null;
				m_LuaParam = null;
			}
		}

		void Fill(int start)
		{
			while (m_Cells.Count > 0)
				DeleteItemAtEnd();
			itemTypeStart = start;
			itemTypeEnd = start;
			// A screenful when it is known; else every entry from start.
			int count = mContentCount > 0 ? mContentCount + 1 : totalCount - start;
			for (int i = 0; i < count && itemTypeEnd < totalCount; i++)
				NewItemAtEnd();
		}

		GameObject CreateCell(int idx, bool atStart)
		{
			if (Cell == null || content == null)
				return null;
			GameObject go = (GameObject)Instantiate(Cell.gameObject);
			go.transform.SetParent(content, false);
			if (atStart)
				go.transform.SetAsFirstSibling();
			go.SetActive(true);
			if (atStart)
				m_Cells.Insert(0, go);
			else
				m_Cells.Add(go);
			if (CellCallback != null)
				CellCallback(go, idx);
			if (m_LuaCallback != null)
				m_LuaCallback(m_LuaParam, go, idx);
			return go;
		}

		/// <summary>Shows the entry before the first shown one; returns the size it takes, 0 when there is none.</summary>
		protected float NewItemAtStart()
		{
			if (itemTypeStart <= 0)
				return 0f;
			GameObject go = CreateCell(itemTypeStart - 1, true);
			if (go == null)
				return 0f;
			itemTypeStart--;
			return GetSize(go.transform as RectTransform);
		}

		/// <summary>Shows the entry after the last shown one; returns the size it takes, 0 when there is none.</summary>
		protected float NewItemAtEnd()
		{
			if (itemTypeEnd >= totalCount)
				return 0f;
			GameObject go = CreateCell(itemTypeEnd, false);
			if (go == null)
				return 0f;
			itemTypeEnd++;
			return GetSize(go.transform as RectTransform);
		}

		/// <summary>Removes the first shown cell; returns the size it took.</summary>
		protected float DeleteItemAtStart()
		{
			if (m_Cells.Count == 0)
				return 0f;
			GameObject go = m_Cells[0];
			float size = GetSize(go.transform as RectTransform);
			m_Cells.RemoveAt(0);
			Destroy(go);
			itemTypeStart++;
			return size;
		}

		/// <summary>Removes the last shown cell; returns the size it took.</summary>
		protected float DeleteItemAtEnd()
		{
			if (m_Cells.Count == 0)
				return 0f;
			GameObject go = m_Cells[m_Cells.Count - 1];
			float size = GetSize(go.transform as RectTransform);
			m_Cells.RemoveAt(m_Cells.Count - 1);
			Destroy(go);
			itemTypeEnd--;
			return size;
		}

		/// <summary>Each frame the shown cells follow what the view covers of the content.</summary>
		protected virtual void LateUpdate()
		{
			if (content == null || viewport == null)
				return;
			Rect view = viewport.rect;
			Rect area = content.rect;
			Vector2 offset = content.anchoredPosition;
			Bounds viewBounds = new Bounds(new Vector3(view.center.x, view.center.y, 0f), new Vector3(view.size.x, view.size.y, 0f));
			Bounds contentBounds = new Bounds(new Vector3(area.center.x + offset.x, area.center.y + offset.y, 0f), new Vector3(area.size.x, area.size.y, 0f));
			UpdateItems(viewBounds, contentBounds);
		}
	}

	public class LoopHorizontalScrollRect : LoopScrollRect
	{
		protected override float GetSize(RectTransform item)
		{
			float size = contentSpacing;
			if (m_GridLayout != null)
				size += m_GridLayout.cellSize.x;
			else
				size += LayoutUtility.GetPreferredWidth(item);
			return size;
		}

		protected override float GetDimension(Vector2 vector) { return -vector.x; }
		protected override Vector2 GetVector(float value) { return new Vector2(-value, 0f); }

		protected override void Awake()
		{
			base.Awake();
			directionSign = 1;
		}

		protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
		{
			bool changed = false;
			if (viewBounds.max.x > contentBounds.max.x - 1)
			{
				float size = NewItemAtEnd();
				if (size > 0f)
				{
					if (threshold < size)
						threshold = size * 1.1f;
					changed = true;
				}
			}
			else if (viewBounds.max.x < contentBounds.max.x - threshold)
			{
				changed = DeleteItemAtEnd() > 0f;
			}

			if (viewBounds.min.x < contentBounds.min.x + 1)
			{
				float size = NewItemAtStart();
				if (size > 0f)
				{
					if (threshold < size)
						threshold = size * 1.1f;
					changed = true;
				}
			}
			else if (viewBounds.min.x > contentBounds.min.x + threshold)
			{
				changed = DeleteItemAtStart() > 0f || changed;
			}
			return changed;
		}
	}
}
