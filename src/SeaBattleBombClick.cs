/*
 * Runs a timing mini-game for the left ship's attacks. Bombs are cloned from a hidden template at
 * random intervals in FixedUpdate, slid along a track each Update, and graded Perfect, Good or Bad
 * by their distance from a target point when the button is clicked. The bomb queue is ordered
 * oldest first, so its head is always the bomb nearest to or past the target, and both clicks and
 * miss checks look only at that head. While the ship has rage, generation and movement stop, bombs
 * are hidden and every click counts as Perfect. Tuning values come from the ship and the battle
 * config, with fixed fallbacks when those are absent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SeaBattleBombClick : MonoBehaviour {
    /// <summary>
    /// Pairs the gameplay bomb record with the on-screen clone that shows it; the clone is
    /// destroyed after the pair leaves the queue.
    /// </summary>
    private class UIBombInfo {
        public SeaBattleShipBomb bomb;
        public RectTransform rt;
    }

    /// <summary>
    /// Each window is a total width in seconds centred on the target, so half of it times moveSpeed
    /// is the allowed distance on either side. Example: at 200 units/s, perfect 0.2 gives ±20
    /// units, good 0.3 gives ±30 and bad 0.6 gives ±60.
    /// </summary>
    public float perfectTime = 0.2f;    // 完美时长
    public float goodTime = 0.3f;       // 高亮时长
    public float badTime = 0.6f;        // 闪动时长

    public Text rageBombCountText;
    public Sprite[] specialImgs;

    private Queue<UIBombInfo> bombs = new Queue<UIBombInfo>();

    private UIEffectCfg effectCfg;
    private RectTransform bombOrigin;
    private RectTransform noticePerfect;
    private RectTransform noticeGood;
    private RectTransform noticeBad;
    private RectTransform noticeMiss;
    private RectTransform noticeFire;
    private RectTransform perfectRangeShow;
    private RectTransform goodRangeShow;
    private RectTransform badRangeShow;
    private RectTransform rageBar;

    private float fullRageHeight = 90;  // RageBar的满长度
    private float targetX = 1000;

    private Vector3 btnPos = Vector3.zero;

    private float nextGenerateTime = 0;
    private SeaBattleShipCtrl ship;
    /// <summary>
    /// Without a ship, bombs are spaced in multiples of 0.3 s (0.18 s during rage) with up to 5
    /// units (1 during rage). With a ship, the count is MaxBombInterval / MinBombInterval rounded,
    /// e.g. 1.2 / 0.3 = 4.
    /// </summary>
    private float intervalUnit { get { return ship != null ? ship.MinBombInterval : (rageTime > 0 ? 0.18f : 0.3f); } }
    private int maxIntervalUnitNum { get { return ship != null ? Mathf.RoundToInt((ship.MaxBombInterval) / ship.MinBombInterval) : (rageTime > 0 ? 1 : 5); } }
    private float startX;
    private float startOffset;
    /// <summary>
    /// This is the distance per second needed to go from startX to targetX in bombTriggerTime
    /// seconds. With targetX 1000, startX 0 and trigger time 5, that is 200 units/s. A negative
    /// value means leftward travel, which CheckMiss and CheckInRange mirror.
    /// </summary>
    private float moveSpeed { get { return (targetX - startX) / bombTriggerTime; } }
    private float bombTriggerTime { get { return ship != null ? ship.BombTriggerTime : (rageTime > 0 ? 3 : 5); } }
    /// <summary>
    /// Number of bombs that fit over startX at the minimum spacing of intervalUnit * moveSpeed,
    /// rounded up.
    /// </summary>
    private int maxBombCount { get { return Mathf.CeilToInt(startX / (intervalUnit * moveSpeed)); } }
    private float rageTime { get { return ship != null ? ship.RageTime : 0; } }
    private float maxRageTime { get { return SeaBattleCtrl.Instance != null ? SeaBattleCtrl.Instance.Config.rageTime : 5; } }
    private int rage { get { return ship != null ? ship.Rage : 0; } }
    private int fullRage { get { return SeaBattleCtrl.Instance != null ? SeaBattleCtrl.Instance.Config.fullRage : 1000; } }
    private int triggerSpecialCount { get { return SeaBattleCtrl.Instance != null ? SeaBattleCtrl.Instance.Config.triggerSpecialCount : 5; } }
    private int perfectComboCount { get { return ship != null ? ship.PerfectComboCount : 0; } }
    private bool isRageMode;
    private int rageBombCount;

    /// <summary>
    /// Ring buffer of the last four interval multipliers, written at randomIntervalCntHistoryIdx.
    /// Its zero entries never match a roll, because rolls start at 1.
    /// </summary>
    private int[] randomIntervalCntHistory = new int[4];
    private int randomIntervalCntHistoryIdx = 0;

    private SeaBattleGuide mSeaBattleGuide;
    public SeaBattleGuide seaBattleGuide {
        set { mSeaBattleGuide = value; }
    }
    
    private GameObject[] rageModeEffects;

    /// <summary>
    /// Looks up UI parts by path, sizes the judging track and binds the button. bombOrigin must be
    /// found here before GenerateBomb can clone it.
    /// </summary>
    void Start() {
        this.effectCfg = this.GetComponentInParent<UIEffectCfg>();
        this.bombOrigin = transform.Find("Bombs/Bomb") as RectTransform;
        this.noticePerfect = transform.Find("Notice/NoticePerfect") as RectTransform;
        this.noticeGood = transform.Find("Notice/NoticeGood") as RectTransform;
        this.noticeBad = transform.Find("Notice/NoticeBad") as RectTransform;
        this.noticeMiss = transform.Find("Notice/NoticeMiss") as RectTransform;
        this.noticeFire = transform.Find("Notice/NoticeFire") as RectTransform;
        UIUtility.SetVisible(transform, "Background/Track/Efx", false);

        if (rageBombCountText == null && noticeFire != null) {
            rageBombCountText = UIUtility.GetComponentByPath<Text>(noticeFire.gameObject, "Combo/Lbl_ComboNum");
        }
        

        var bombContainer = transform.Find("Bombs") as RectTransform;
        if (bombContainer != null) {
            // The target point is the container width, so grading measures a bomb's anchored x
            // against that width.
            targetX = bombContainer.rect.width;
        }

        this.rageBar = transform.Find("RageBar") as RectTransform;
        // The full bar height becomes the tallest child image, never less than the default 90.
        foreach (var img in rageBar.GetComponentsInChildren<Image>()) {
            var rt = img.transform as RectTransform;
            if (rt == rageBar)
                continue;           // 自己不需要计算
            if (rt.rect.height > fullRageHeight)
                fullRageHeight = rt.rect.height;
        }

        RectTransform btnGo = transform.Find("GrpGo/BtnGo").GetComponent<RectTransform>();
        // World position of the button, kept for placing guide prompts.
        this.btnPos = btnGo.position;
        UIUtility.AddButtonListenerByPath(transform, "GrpGo/BtnGo", OnClickSlot);

        // The template stays inactive with its Perfect marker hidden, so clones start as plain
        // bombs and only ChangeBombToSpecial shows the marker.
        bombOrigin.gameObject.SetActive(false);
        UIUtility.SetVisible(bombOrigin, "Perfect", false);
        if (SeaBattleCtrl.Instance != null) {
            ship = SeaBattleCtrl.Instance.LeftShip;
        }
        if (rageBombCountText != null) {
            rageBombCountText.gameObject.SetActive(false);
        }

        UpdateRageBar();
    }

    /// <summary>
    /// Outside rage mode, slides every queued bomb at moveSpeed each frame. While paused nothing
    /// moves, and during rage the bombs stay frozen where they were.
    /// </summary>
    void Update() {
        if (SeaBattleCtrl.Instance != null && SeaBattleCtrl.Instance.IsPaused) {
            return;
        }
        if (!isRageMode) {
            this.CheckGuild();
            foreach (var bombInfo in bombs) {
                bombInfo.rt.anchoredPosition += moveSpeed * Time.deltaTime * Vector2.right;
            }
            // check perfect combo for special
            if (perfectComboCount >= triggerSpecialCount && bombs.Count >= triggerSpecialCount) {
                ChangeBombToSpecial(GetBombInfoByIdx(triggerSpecialCount - 1));
                ClearPerfectCombo();
            }
        }
    }

    /// <summary>
    /// Marks a bomb special only when the ship has a special bomb; type 1 makes OnClickSlot call
    /// SpecialFire. The icon is swapped only if specialImgs holds a sprite named after the special
    /// bomb's Icon.
    /// </summary>
    private void ChangeBombToSpecial(UIBombInfo bombInfo) {
        if (ship != null && ship.SpecialBombId > 0 && ship.SpecialBomb != null) {
            bombInfo.bomb.type = 1;
            UIUtility.SetVisible(bombInfo.rt, "Perfect", true);
            var img = GetSpecialImg(ship.SpecialBomb.Icon);
            if (img != null) {
                UIUtility.FillImage(bombInfo.rt, "ImgBomb", img);
            }
        }
    }

    private Sprite GetSpecialImg(string name) {
        if (specialImgs == null) {
            return null;
        }
        for (int i = 0; i < specialImgs.Length; ++i) {
            if (specialImgs[i].name == name) {
                return specialImgs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Walks the queue enumerator idx steps from the head, where index 0 is the oldest bomb.
    /// Returns null when idx is not below the count.
    /// </summary>
    private UIBombInfo GetBombInfoByIdx(int idx) {
        if (idx >= bombs.Count) {
            return null;
        }
        int i = 0;
        var iter = bombs.GetEnumerator();
        iter.MoveNext();
        while (i < idx) {
            ++i;
            iter.MoveNext();
        }
        return iter.Current;
    }

    private void ClearPerfectCombo() {
        if (ship != null) {
            ship.ClearPerfectCombo();
        }
    }

    public void OnClickSlot() {
        if (mSeaBattleGuide != null && mSeaBattleGuide.ShowingFirstBombGuide) {
            mSeaBattleGuide.HideFirstBombGuide();
        }
        if (isRageMode) {       // 狂暴状态下怎么点击都是Perfect
            UISeaBattleScreen.ShowMyEffect(effectCfg, "EFX_uiseabattlescreen_perfect_tips_prefab", transform.Find("Background/Track/Efx"), 0);
            if (ship != null) {
                ship.Fire(ShipAccuracyGrade.Perfect);
            }
            // Counts rage clicks for the combo label; the count is reset on entering and on
            // leaving rage.
            rageBombCount++;
            if (rageBombCountText != null) {
                rageBombCountText.text = rageBombCount.ToString();
            }
            return;
        }

        // Missed bombs are dropped first, so the head is the oldest bomb still inside or before
        // the bad window.
        ProcessMissBombs();
        if (bombs.Count == 0)
            return;

        var bottomBombInfo = bombs.Peek();
        // A click before the head reaches the bad window is ignored with no penalty. After the
        // miss pass, a head that passes this check lies within half the bad window of the target
        // when speed is positive, so one of the three grades below applies.
        if (!CheckInRange(bottomBombInfo.rt)) {
            return;
        }

        if (rageTime > 0) {
        } else {
            // Example at 200 units/s with target 1000: a bomb at x 985 is 15 off and gets Perfect
            // (≤20), one at 975 gets Good (≤30), and one at 950 gets Bad (≤60).
            float offset = Mathf.Abs(bottomBombInfo.rt.anchoredPosition.x - this.targetX);
            if (offset <= perfectTime * moveSpeed * 0.5f) {
                ShowNotice(ShipAccuracyGrade.Perfect);
                if (ship != null) {
                    // Type 0 is a normal bomb; any other type fires the ship's special attack.
                    if (bottomBombInfo.bomb.type == 0) {
                        ship.Fire(ShipAccuracyGrade.Perfect);
                    } else {
                        ship.SpecialFire(ShipAccuracyGrade.Perfect);
                    }
                }
                // Each graded bomb leaves the queue and its clone is destroyed, so the next click
                // judges the following bomb.
                bombs.Dequeue();
                UnityEngineExtends.Destroy(bottomBombInfo.rt.gameObject);
            } else if (offset <= goodTime * moveSpeed * 0.5f) {
                ShowNotice(ShipAccuracyGrade.Good);
                if (ship != null) {
                    if (bottomBombInfo.bomb.type == 0) {
                        ship.Fire(ShipAccuracyGrade.Good);
                    } else {
                        ship.SpecialFire(ShipAccuracyGrade.Perfect);
                    }
                }
                bombs.Dequeue();
                UnityEngineExtends.Destroy(bottomBombInfo.rt.gameObject);
            } else if (offset <= badTime * moveSpeed * 0.5f) {
                ShowNotice(ShipAccuracyGrade.Bad);
                if (ship != null) {
                    if (bottomBombInfo.bomb.type == 0) {
                        ship.Fire(ShipAccuracyGrade.Bad);
                    } else {
                        ship.SpecialFire(ShipAccuracyGrade.Bad);
                    }
                }
                bombs.Dequeue();
                UnityEngineExtends.Destroy(bottomBombInfo.rt.gameObject);
            }
            UpdateRageBar();
        }
    }

    /// <summary>
    /// During rage the bar height shows remaining rage time; otherwise it shows accumulated rage.
    /// Either way it is clamped between 0.1 and the full height. Example: rage 500 of 1000 with
    /// full height 90 gives 45.
    /// </summary>
    private void UpdateRageBar() {
        if (rageBar == null) return;

        if (rageTime > 0) {
            rageBar.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Clamp(rageTime / maxRageTime * fullRageHeight, 0.1f, fullRageHeight));
        } else {
            rageBar.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathf.Clamp(rage * 1.0f / fullRage * fullRageHeight, 0.1f, fullRageHeight));
        }
    }

    private void ShowNotice(ShipAccuracyGrade hitGrade) {
        RectTransform notice = null;
        if (hitGrade == ShipAccuracyGrade.Perfect) {
            notice = noticePerfect;
        } else if (hitGrade == ShipAccuracyGrade.Good) {
            notice = noticeGood;
        } else if (hitGrade == ShipAccuracyGrade.Bad) {
            notice = noticeBad;
        } else {
            notice = noticeMiss;
        }
        if (notice == null) return;
        // An already showing notice is deactivated first, so activating it again restarts its
        // appearance on each hit.
        if (notice.gameObject.activeInHierarchy) {
            notice.gameObject.SetActive(false);
        }
        notice.gameObject.SetActive(true);
    }

    void FixedUpdate() {
        // Outside the Fighting state, the track is emptied on every step.
        if (SeaBattleCtrl.Instance != null && SeaBattleCtrl.Instance.CurrentState != SeaBattleState.Fighting) {
            ClearBombs();
            return;
        }
        if (SeaBattleCtrl.Instance != null && SeaBattleCtrl.Instance.IsPaused) {
            return;
        }

        float currentTime = SeaBattleCtrl.Instance.FightingTime;
        if (!isRageMode) {
            // Rage starts and ends as the ship's rageTime crosses zero; the handlers switch the
            // track visuals and the fire notice.
            if (rageTime > 0) {
                // enter rage mode now
                isRageMode = true;
                OnEnterRageMode(currentTime);
            }
        } else if (rageTime <= 0) {
            isRageMode = false;
            OnLeaveRageMode(currentTime);
        }
        // The first fighting step starts the generation schedule at the current fighting time.
        if (nextGenerateTime == 0) {
            nextGenerateTime = currentTime;
        }
        if (!isRageMode) {      // rage模式下什么都不生成
            // Generates every bomb whose scheduled time has passed, so a late step can create
            // several at once. Each GenerateBomb call moves nextGenerateTime forward by
            // intervalUnit times a roll of at least 1.
            while (currentTime >= nextGenerateTime) {
                var bombInfo = GenerateBomb(nextGenerateTime);
                if (rageTime > 0 && currentTime >= nextGenerateTime) {
                    startOffset -= (nextGenerateTime - bombInfo.bomb.startTime) * moveSpeed;
                }
            }
            startOffset = 0;
            // After generating, bombs that are past the bad window are dropped as misses.
            ProcessMissBombs();
        }
        if (rageTime > 0) {
            UpdateRageBar();
        }
    }

    /// <summary>
    /// Clones the template onto its parent at x startX + startOffset with copied layout. It then
    /// records a normal bomb stamped with the scheduled time, enqueues it at the tail and schedules
    /// the next bomb.
    /// </summary>
    private UIBombInfo GenerateBomb(float currentTime) {
        Log.D("GenerateBomb");
        GameObject bomb = GameObject.Instantiate(bombOrigin.gameObject);
        bomb.transform.SetParent(bombOrigin.parent);
        RectTransform rt = bomb.transform as RectTransform;
        rt.localScale = bombOrigin.localScale;
        rt.pivot = bombOrigin.pivot;
        rt.anchorMin = bombOrigin.anchorMin;
        rt.anchorMax = bombOrigin.anchorMax;
        rt.anchoredPosition = bombOrigin.anchoredPosition.SetX(startX + startOffset);
        rt.gameObject.SetActive(true);

        UIBombInfo uiBombInfo = new UIBombInfo();
        SeaBattleShipBomb ssb = new SeaBattleShipBomb((int)SeaBattleBombType.Normal, currentTime);
        uiBombInfo.rt = rt;
        uiBombInfo.bomb = ssb;
        bombs.Enqueue(uiBombInfo);

        // The integer Random.Range excludes its upper bound, hence the +1; the multiplier runs
        // from 1 to maxIntervalUnitNum.
        int i = UnityEngine.Random.Range(1, maxIntervalUnitNum + 1);
        if (maxIntervalUnitNum > 1) {  // 随机值不能连续5次等于同一个值
            bool ok = false;
            // Rerolls while all four remembered values equal the roll, so no multiplier appears
            // five times running. With only one possible value the check is skipped, since it
            // could never pass.
            while (!ok) {
                for (int j = 0; j < randomIntervalCntHistory.Length; ++j) {
                    if (randomIntervalCntHistory[j] != i) {
                        ok = true;
                        break;
                    }
                }
                if (!ok) {
                    i = UnityEngine.Random.Range(1, maxIntervalUnitNum + 1);
                }
            }
            randomIntervalCntHistory[randomIntervalCntHistoryIdx] = i;
            randomIntervalCntHistoryIdx = (randomIntervalCntHistoryIdx + 1) % randomIntervalCntHistory.Length;
        }
        // Example: intervalUnit 0.3 and a roll of 3 schedule the next bomb 0.9 s later.
        nextGenerateTime += intervalUnit * i;

        return uiBombInfo;
    }

    private void ProcessMissBombs() {
        // Pops head bombs past the bad window, showing a Miss for each, and stops at the first
        // head that has not missed. All bombs share one speed and enter in order, so bombs behind
        // the head are farther back.
        while (bombs.Count > 0 && CheckMiss(bombs.Peek().rt)) {
            StartCoroutine(DestroyMissBomb(bombs.Dequeue().rt));
            ShowNotice(ShipAccuracyGrade.Miss);
        }
    }

    /// <summary>
    /// 检查判定点是否已经超出。超出判定点代表Miss
    /// </summary>
    private bool CheckMiss(RectTransform bomb) {
        if (moveSpeed > 0) {
            return bomb.anchoredPosition.x > targetX + badTime * moveSpeed * 0.5f;
        } else {
            // With negative speed, badTime * moveSpeed * 0.5 is negative, so the same expression
            // gives the far edge on the left side.
            return bomb.anchoredPosition.x < targetX + badTime * moveSpeed * 0.5f;
        }
    }
    /// <summary>
    /// 取Bad值的最大值，这个值内才有可能击中
    /// </summary>
    private bool CheckInRange(RectTransform bomb) {
        if (moveSpeed > 0) {
            return bomb.anchoredPosition.x >= targetX - badTime * moveSpeed * 0.5f;
        } else {
            return bomb.anchoredPosition.x <= targetX - badTime * moveSpeed * 0.5f;
        }
    }

    /// <summary>
    /// Toggles every Graphic four times at 0.05 s steps, an even count that leaves them as they
    /// started, then destroys the bomb about 0.2 s later.
    /// </summary>
    IEnumerator DestroyMissBomb(RectTransform bomb) {
        Graphic[] gs = bomb.GetComponentsInChildren<Graphic>();
        for (int i = 0; i < 4; ++i) {
            for (int j = 0; j < gs.Length; ++j) {
                gs[j].enabled = !gs[j].enabled;
            }
            yield return new WaitForSeconds(0.05f);
        }
        GameObject.Destroy(bomb.gameObject);
    }

    private void OnEnterRageMode(float currentTime) {
        if (noticeFire != null) {
            noticeFire.gameObject.SetActive(true);
        }
        rageBombCount = 0;
        if (rageBombCountText != null) {
            rageBombCountText.gameObject.SetActive(true);
            rageBombCountText.text = rageBombCount.ToString();
        }
        UIUtility.SetVisible(transform, "Background/Track/Efx", true);
        // Hides the bomb container instead of destroying bombs, so queued bombs reappear where
        // they froze when rage ends.
        UIUtility.SetVisible(transform, "Bombs", false);

        SetRageModeGuide(true);
    }

    private void OnLeaveRageMode(float currentTime) {
        if (noticeFire != null) {
            noticeFire.gameObject.SetActive(false);
        }
        startOffset = 0;
        // Pulls the schedule forward so the generation loop does not create a burst of bombs for
        // the time spent in rage.
        if (nextGenerateTime < currentTime) {
            nextGenerateTime = currentTime;
        }
        rageBombCount = 0;
        if (rageBombCountText != null) {
            rageBombCountText.gameObject.SetActive(false);
        }
        UIUtility.SetVisible(transform, "Background/Track/Efx", false);
        UIUtility.SetVisible(transform, "Bombs", true);

        SetRageModeGuide(false);
    }

    /// <summary>
    /// Destroys queued clones only; bombs already handed to DestroyMissBomb finish on their own.
    /// </summary>
    private void ClearBombs() {
        while (bombs.Count > 0) {
            UnityEngineExtends.Destroy(bombs.Dequeue().rt.gameObject);
        }
    }

    /// <summary>
    /// Shows the first-bomb guide at the button while the fight guide is unfinished and the head
    /// bomb is inside the perfect window. Returns at once when both guides are done.
    /// </summary>
    private void CheckGuild() {
        if (mSeaBattleGuide == null) {
            return;
        }
        var localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        if (localPlayerInfo.HasGuideSeaBattleFight() && localPlayerInfo.HasGuideSeaBattleFightFullOpen()) {
            return;
        }
        if (!localPlayerInfo.HasGuideSeaBattleFight() && bombs.Count > 0) {
            UIBombInfo bottomBombInfo = bombs.Peek();
            if (!CheckInRange(bottomBombInfo.rt)) {
                return;
            }
            float offset = Mathf.Abs(bottomBombInfo.rt.anchoredPosition.x - targetX);
            if (offset <= perfectTime * moveSpeed * 0.5f) {
                mSeaBattleGuide.ShowFirstBombGuide(btnPos);
            }
        }
    }

    /// <summary>
    /// times counts rage entries while the full-open guide is unfinished. Leaving rage once more
    /// than one entry has been counted records that guide as finished, and every leave hides the
    /// guide object.
    /// </summary>
    private void SetRageModeGuide(bool start) {
        if (mSeaBattleGuide == null) {
            return;
        }
        var localPlayerInfo = GameMgr.Instance.LocalPlayerInfo;
        if (localPlayerInfo.HasGuideSeaBattleFightFullOpen()) {
            return;
        }
        if (start) {
            times++;
            mSeaBattleGuide.ShowFirstFullOpenGuide(btnPos);
        } else {
            if (times > 1) {
                localPlayerInfo.SetSeaBattleFinishGuideForFullOpen();
            }
            mSeaBattleGuide.gameObject.SetActive(false);
        }
    }
    private int times = 0;

    /// <summary>
    /// On destroy, the full-open guide is recorded as finished once rage has been entered more than
    /// once.
    /// </summary>
    private void OnDestroy()
    {
        if (times > 1)
        {
            SetRageModeGuide(false);
        }
    }
}
