/*
 * Shows a fighter's health bar over its blood bar position and animates the fill when that
 * fighter's life changes. A life-change event shows the bar and runs a coroutine that moves the
 * fill scale toward the new ratio. Once the fill settles, Update fades the images after a second
 * and hides the bar when alpha drops below 0.1. The bar also hides on the
 * EID_BATTLE_NEW_SHOW_SSKILL event and destroys itself when its fighter is disposed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class FighterLifeBar : MonoBehaviour
{
    public Fighter fighter;

    public Vector2 followOffset;

    private Transform captain;

    private Transform scaleBar;

    private const int ValueGridCount = 100;
    private int toValue = 0;
    private float timeFromLastChange = 0;
    
    private Image[] images;
    private float currentAlpha = 1f;

    private RectTransform rt;

    /// <summary>
    /// The setter activates or deactivates the whole object, so Update stops running while the bar
    /// is hidden.
    /// </summary>
    bool lifebarVis = true;
    public bool LifeBarVis
    {
        get
        {
            return lifebarVis;
        }
        set
        {
            if (lifebarVis != value)
            {
                lifebarVis = value;
                gameObject.SetActive(lifebarVis);
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        captain = transform.Find("Grid_LifePanel");
        scaleBar = transform.Find("ProgressBar_Life/Foreground_Full");
        images = GetComponentsInChildren<Image>(true);
        rt = GetComponent<RectTransform>();

        if (fighter != null)
        {
            gameObject.name = "LifeBar_" + fighter.Id + (fighter.TeamSide == (int)BattleEnums.FighterSide.RIGHT ? "_R" : "_L");
            if (captain != null)
            {
                captain.gameObject.SetActive(fighter.IsCaptain);
            }
            UpdatePosition();
        }

        scaleBar.localScale = scaleBar.localScale.SetX(1f);

        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_LIFE_CHANGED, OnFighterLifeChanged);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_FIGHTER_DISPOSE, OnFighterDispose);
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_SSKILL, OnShowSSkill);

        // lifebarVis starts true, so this goes through the setter and deactivates the object; the
        // bar stays hidden until the first life change.
        LifeBarVis = false;
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_LIFE_CHANGED, OnFighterLifeChanged);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_FIGHTER_DISPOSE, OnFighterDispose);
        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_NEW_SHOW_SSKILL, OnShowSSkill);
    }

    void OnShowSSkill(CoreEvent ev)
    {
        LifeBarVis = false;
    }

    void OnFighterLifeChanged(CoreEvent ev)
    {
        Fighter ft = ev.Data as Fighter;
        // Every bar receives every fighter's event, and only the matching bar reacts.
        if (ft != fighter)
        {
            return;
        }

        // The object is activated before the coroutine starts, because Unity cannot start a
        // coroutine on an inactive object.
        LifeBarVis = true;

        //更新血量
        if (mIsChangingValue)
        {
            StopCoroutine(mChangingCoroutin);
        }
        // A running animation is stopped and the new one starts from the current fill, so rapid
        // hits retarget smoothly. For example, Life 300 of MaxLife 1000 targets 0.3.
        mChangingCoroutin = StartCoroutine(ChangeValueTo(Mathf.Clamp01((float)fighter.Life / fighter.MaxLife)));
    }

    private bool mIsChangingValue;

    IEnumerator ChangeValueTo(float toValue)
    {
        CurrentAlpha = 1f;
        timeFromLastChange = 0;
        mIsChangingValue = true;
        while (!PocHelper.FEqual(scaleBar.localScale.x, toValue))
        {
            // The fill moves one full bar width per second, so going from 1.0 to 0.4 takes about
            // 0.6 s. Once PocHelper.FEqual reports a match, the exact value is set.
            scaleBar.localScale = scaleBar.localScale.SetX(Mathf.MoveTowards(scaleBar.localScale.x, toValue, Time.deltaTime));
            yield return 1;
        }
        scaleBar.localScale = scaleBar.localScale.SetX(toValue);
        mIsChangingValue = false;
    }

    private Coroutine mChangingCoroutin;

    void OnFighterDispose(CoreEvent ev)
    {
        Fighter ft = ev.Data as Fighter;
        if (ft == fighter)
        {
            StopAllCoroutines();
            gameObject.Destroy();
        }
    }

    void OnEnable()
    {
        UpdatePosition();
        OnValueChange();
    }

    // Update is called once per frame
    void Update()
    {
        // Fading waits for the fill to settle, and unscaled time keeps it going under a changed
        // time scale. Alpha is 2 minus the seconds since the last change: at 1.5 s it is 0.5, and
        // past about 1.9 s it drops under 0.1 and the bar hides.
        if (!mIsChangingValue)
        {
            timeFromLastChange += Time.unscaledDeltaTime;
            if (timeFromLastChange > 1)
                CurrentAlpha = Mathf.Clamp01(2 - timeFromLastChange);
        }
        UpdatePosition();
    }

    private void OnValueChange()
    {
        CurrentAlpha = 1f;
        timeFromLastChange = 0;
    }

    float CurrentAlpha
    {
        get
        {
            return currentAlpha;
        }
        set
        {
            // An alpha below 0.1 hides the bar instead of tinting it; otherwise each active image
            // gets the new alpha.
            if (!PocHelper.FEqual(currentAlpha, value))
            {
                currentAlpha = value;
                if (currentAlpha < 0.1f)
                {
                    LifeBarVis = false;
                }
                else
                {
                    SetImageAlpha(currentAlpha);
                }
            }
        }
    }

    void SetImageAlpha(float alpha)
    {
        for (int i = 0; i < images.Length; i++)
        {
            // Inactive images, such as the captain marker on a non-captain, keep their alpha.
            if (images[i].gameObject.activeInHierarchy)
            {
                images[i].color = images[i].color.SetAlpha(currentAlpha);
            }
        }
    }

    public void UpdatePosition()
    {
        Camera cam = BattleCamera.CurrentFighterCamera;
        // Uses the same centred 1280 by 720 mapping as the floating words, re-reading bloodBarPos
        // into followOffset on each call.
        if (fighter != null && gameObject.activeInHierarchy && cam != null && !fighter.IsDisposed && !fighter.Actor.IsDisposed)
        {
            followOffset = fighter.Actor.AvatarData.bloodBarPos;
            Vector3 wp = cam.WorldToViewportPoint(fighter.Position + fighter.Forward * followOffset.x + Vector3.up * followOffset.y);
            rt.anchoredPosition3D = new Vector3(
                (wp.x - 0.5f) * 1280f,
                (wp.y - 0.5f) * 720f,
                0);
        }
    }
}
