/*
 * Shows the time from TimeSync.LocalDateTime on a child Text as zero-padded hours, minutes and
 * seconds, refreshed every frame, e.g. 9:05:03 becomes "09:05:03". The whole object hides itself
 * when TimeSync.TIME_ZONE_INT is above 999.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpdateTimeInfo : MonoBehaviour {
    private Text mText;
    void Start () {
        mText = transform.Find("Text").GetComponent<Text>();
        if(TimeSync.TIME_ZONE_INT > 999)
        {
            gameObject.SetActive(false);
        }
    }
	void Update () {
	    if(mText != null)
        {
            System.DateTime lt = TimeSync.LocalDateTime;
            mText.text = string.Format("{0:D2}:{1:D2}:{2:D2}",
                lt.Hour,
                lt.Minute,
                lt.Second
            );
        }
	}
}
