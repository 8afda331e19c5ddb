using UnityEngine;

public class SyncHeightWith : MonoBehaviour {
	//目标rectTransform
	public RectTransform syncTarget;
	//源头rectTransform
	private RectTransform myRt;
	public float minHeight = 40;
	// Use this for initialization
	void Start () {
		myRt = transform as RectTransform;
	}
	
	// Update is called once per frame
	void Update () {
		if (syncTarget != null) {
			// The target's height is copied every frame but never goes below minHeight; for
			// example, 25 becomes 40. Width stays as it is.
			float syncHeight = syncTarget.rect.height;
			if (syncHeight < minHeight) {
				syncHeight = minHeight;
			}
			myRt.sizeDelta =myRt.sizeDelta.SetY(syncHeight);
		}
	}
}
