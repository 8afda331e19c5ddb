/*
 * Shows a splash image that fades in over one second. Meanwhile it waits, frame by frame, for the
 * config download, SDK readiness, an update callback and version-check readiness. Once all of
 * these hold and the fade has finished, it hides its parent object and starts the version update.
 * Update treats the SDK as ready once it reports initialized or 1.5 seconds have passed since
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SplashScreen : MonoBehaviour {
    public RawImage SplashAlrelix;
    public RawImage PrironorSplashAlrelix;
    public Transform VersionCheckTrans ;

    float fBeginTime;
    bool sdkOk;
	// Use this for initialization
	void Start () {
        QuickSDKEventHandle.Instance.Register();
        LebianSdk.Instance.QueryUpdate();
        fBeginTime = Time.time;
        StartCoroutine(ShowSplashScreen());
        
	}
	
	// Update is called once per frame
	void Update () {

        float fDeltaTime = Time.time - fBeginTime;
        if (QuickSDKEventHandle.Instance.Inited || fDeltaTime > 1.5f)
        {
            sdkOk = true;
        }
	}

    IEnumerator ShowSplashScreen()
    {
        StartCoroutine(DoShowFadinFadout());
        // The conditions are checked in order, so each loop begins only after the previous one has
        // passed.
        while (!FetchLORLERENConfig.Instance.Downloaded)
        {
            yield return 1;
        }

        while (!sdkOk)
        {
         	 yield return 1;
        }
        while (!LebianSdk.Instance.LebianUpdateCallback) {
            yield return 1;
		}
        while (!VersionCheck.Instance.Ready) {
			yield return 1;
		}
        while (mIsShowingFadinFadout)
        {
            yield return 1;
        }

        // Hiding the parent stops this object's coroutines, but StartUpdate below still runs
        // because no yield comes before it.
        gameObject.transform.parent.gameObject.SetActive(false);

        // Now actually start version check
        VersionCheck.Instance.StartUpdate();
    }

    /// <summary>
    /// True only while the fade-in runs; ShowSplashScreen waits on it before hiding the splash.
    /// </summary>
    bool mIsShowingFadinFadout;
    IEnumerator DoShowFadinFadout()
    {
        mIsShowingFadinFadout = true;
        SplashAlrelix.enabled = true;
        yield return StartCoroutine(FadeIn(SplashAlrelix, 1));
        mIsShowingFadinFadout = false;
    }

    IEnumerator FadeIn(RawImage image, float duration)
    {
        // Alpha starts at 0 and grows with frame time; with duration 1 and 0.02 second frames, it
        // reaches 0.5 after 25 frames.
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
        float delta = 0;
        while (delta < duration)
        {
            yield return 1;
            delta += Time.deltaTime;
            image.color = new Color(image.color.r, image.color.g, image.color.b, delta / duration);
        }
    }

    IEnumerator FadeOut(RawImage image, float duration)
    {
        // Alpha falls from 1 as (duration - delta) / duration; halfway through a 2 second fade it
        // is 0.5.
        image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
        float delta = 0;
        while (delta < duration)
        {
            yield return 1;
            delta += Time.deltaTime;
            image.color = new Color(image.color.r, image.color.g, image.color.b, (duration - delta) / duration);
        }
    }

}
