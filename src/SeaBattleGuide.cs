/*
 * Shows sea-battle tutorial overlays. The first-bomb guide pauses the battle and shows a localized
 * hint panel and a finger marker at a given position. It stays up until HideFirstBombGuide records
 * it as finished, hides it and resumes. The full-open guide shows only the finger marker, without
 * pausing or setting the flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class SeaBattleGuide : MonoBehaviour 
{
	public SeaBattleBombClick seaBattleBombClick;
	bool mShowingFirstBombGuide;

	public bool ShowingFirstBombGuide {
		get { return this.mShowingFirstBombGuide; }
	}

	public void HideFirstBombGuide(){
		mShowingFirstBombGuide = false;
		// Records completion on the local player before hiding the overlay and unpausing.
		GameMgr.Instance.LocalPlayerInfo.SetSeaBattleFinishGuideForFirstBomb();
		this.gameObject.SetActive(false);
		SeaBattleCtrl.Instance.IsPaused = false;
	}

	public void ShowFirstBombGuide(Vector3 fingerPos)
	{
		mShowingFirstBombGuide = true;
		SeaBattleCtrl.Instance.IsPaused = true;

		GameObject bgObj = this.transform.Find("ImgBlackBg").gameObject;
		if (bgObj != null) {
			bgObj.gameObject.SetActive(false);
		}

		GameObject moveObj = this.transform.Find ("GrpOutSideLeft").gameObject;
		GameObject txtObj = moveObj.transform.Find ("ImgBoard/LblContent").gameObject;
		Text txt = txtObj.GetComponent<Text> ();
		txt.text = KeywordsMgr.T("SEA_BATTLE_GUIDE");
		moveObj.SetActive (true);

		RectTransform rect = moveObj.GetComponent<RectTransform> ();
		// Puts the hint panel 200 units right of its parent's origin.
		rect.localPosition = new Vector3 (200, 0, 0);

		this.ShowFinger (fingerPos);
	
		this.gameObject.SetActive(true);
	}

	public void ShowFirstFullOpenGuide(Vector3 fingerPos)
	{
		// Unlike ShowFirstBombGuide, this leaves IsPaused and the first-bomb flag as they are.
		GameObject bgObj = this.transform.Find("ImgBlackBg").gameObject;
		if (bgObj != null) {
			bgObj.gameObject.SetActive(false);
		}

		GameObject moveObj = this.transform.Find ("GrpOutSideLeft").gameObject;
		moveObj.SetActive (false);

		this.ShowFinger (fingerPos);

		this.gameObject.SetActive(true);
	}

	void ShowFinger(Vector3 fingerPos){
		GameObject bgobj = this.transform.Find("LightNumber").gameObject;
		GameObject fingerOb = this.transform.Find("LightNumber/GrpFinger").gameObject;
		GameObject anim = this.transform.Find("LightNumber/AnimeLightCircle").gameObject;
		RectTransform fingerRect = fingerOb.GetComponent<RectTransform>();
		// The finger and the light circle are both placed at the same world position. Then the
		// LightNumber container is shown.
		fingerRect.position = fingerPos;
		fingerRect = anim.GetComponent<RectTransform>();
		fingerRect.position = fingerPos;
		bgobj.SetActive (true);
	}
}
