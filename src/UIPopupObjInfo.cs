/*
 * Moves the root panel up, or down when down is set, by half this object's height minus 60, then
 * enables the canvas. Start must run first to cache both.
 */
using UnityEngine;

public class UIPopupObjInfo : MonoBehaviour
{
	public RectTransform root;
	RectTransform mGrpFrameTrans;
	Canvas mCanvas;
	bool mDown = false;
	public bool down
	{
		set
		{
			mDown = value;
		}
	}

	void Start()
	{
		mGrpFrameTrans = gameObject.GetComponent<RectTransform>();
		mCanvas = gameObject.GetComponent<Canvas>();
		if (mCanvas == null)
		{
			mCanvas = root.GetComponent<Canvas>();
		}
	}

	public void Relocate()
	{
		if (root != null)
		{
			Rect area = root.rect;

			Vector3 p = root.localPosition;

			if (mDown)
			{
				// A height of 200 moves the panel by 40.
				p.y -= (mGrpFrameTrans.rect.height * 0.5f - 60);
			}
			else
			{
				p.y += (mGrpFrameTrans.rect.height * 0.5f - 60);
			}

			root.localPosition = p;

			if (mCanvas != null)
			{
				mCanvas.enabled = true;
			}
		}
	}
}
