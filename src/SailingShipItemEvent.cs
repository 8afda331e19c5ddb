/*
 * Moves a ship marker along a straight line on the sea page as its remaining sailing time runs
 * down, and hides it once that time drops below zero. Initialize must run after mShipInfo and
 * mIndex are set; it takes the remaining seconds from the server clock and the line's slope from
 * the page's per-index bounds. Update then counts the time down once a second.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SailingShipItemEvent : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public SailingShipItemEvent()
	{
	}

	public void OnPointerClick(PointerEventData eventData)
	{
	}


	public void Initialize()
	{
		this.mRestTime = this.mShipInfo.EndSailingTime - (long)TimeSync.ServerTimeSeconds;
		this.mK_VALUE = (UICrossServiceResourceSeaPage.mY_MAX_OTHER[this.mIndex] - UICrossServiceResourceSeaPage.mY_MIN_OTHER[this.mIndex]) / (UICrossServiceResourceSeaPage.mX_MIN_OTHER[this.mIndex] - UICrossServiceResourceSeaPage.mX_MAX_OTHER[this.mIndex]);
		this.mbInitialized = true;
	}


	private void SetMyShipPosition()
	{
		if (this.mShipGo != null && !this.mShipGo.activeSelf)
		{
			this.mShipGo.SetActive(true);
		}
		RectTransform component = this.mShipGo.GetComponent<RectTransform>();
		if (component != null)
		{
			// Uses the remaining-time fraction, capped at 1: a remaining time of 18000 or more
			// puts x at its minimum, 0 puts it at its maximum, and 9000 puts it halfway.
			float x = UICrossServiceResourceSeaPage.mX_MAX_OTHER[this.mIndex] - (UICrossServiceResourceSeaPage.mX_MAX_OTHER[this.mIndex] - UICrossServiceResourceSeaPage.mX_MIN_OTHER[this.mIndex]) * Mathf.Min(1f * (float)this.mRestTime / 18000f, 1f);
			float y = this.GetPositionY(x);
			component.anchoredPosition = new Vector2(x, y);
		}
	}


	private float GetPositionY(float x)
	{
		// The line passes through (xMin, yMax) with the slope from Initialize, so x at its maximum
		// gives y at its minimum.
		float intercept = UICrossServiceResourceSeaPage.mY_MAX_OTHER[this.mIndex] - this.mK_VALUE * UICrossServiceResourceSeaPage.mX_MIN_OTHER[this.mIndex];
		return this.mK_VALUE * x + intercept;
	}


	private void Update()
	{
		if (this.mbInitialized)
		{
			this.mUpdateSeconds += Time.deltaTime;
			// Counts whole seconds; the timer is reset to 0 after each step rather than keeping
			// the remainder.
			if (this.mUpdateSeconds >= 1f)
			{
				this.mRestTime -= 1L;
				if (this.mShipInfo != null && this.mRestTime < 0L)
				{
					this.mUpdateSeconds = 0f;
					if (this.mShipGo != null)
					{
						this.mShipGo.SetActive(false);
						this.mbInitialized = false;
					}
				}
				else
				{
					this.SetMyShipPosition();
					this.mUpdateSeconds = 0f;
				}
			}
		}
	}


	public GameObject mShipGo;


	public ResourceShipItem mShipInfo;


	public int mIndex;


	private float mUpdateSeconds;


	private long mRestTime;


	private bool mbInitialized;


	private float mK_VALUE;
}
