/*
 * Drives the in-battle HUD for sea battles. InitializePage hides the dialog, wires the pause
 * button, finds the effect config and builds the fighter health slots. It also loads the guide
 * prefab when either sea battle guide step is not done. Timed banners (encounter, battle start,
 * dialog) run as coroutines started by public methods. Victory, failure and combat-start each swap
 * the battle group for an animation node. UpdateFellows creates the left and right slot lists once
 * and then refreshes each fighter's bar. On damage, UpdateFellowBlood shakes the portrait,
 * tracking running shakes in shakingInfos, and plays hurt or death effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISeaBattleScreen : UIBaseScreen
{
    /// <summary>
    /// Plays a named effect under parent. If no child of that name exists, it is created through
    /// the effect config, with its AutoHide play time set when time is above zero. An existing
    /// child is switched off and on again so that it replays.
    /// </summary>
    public static void ShowMyEffect(UIEffectCfg effectCfg, string name, Transform parent, float time = 0f)
    {
        if (parent == null || effectCfg == null)
        {
            return;
        }

        Transform find = parent.Find(name);
        if (find == null)
        {
            GameObject effectGo = effectCfg.ShowEffect(name, parent);
            if (effectGo != null && time > 0f)
            {
                AutoHide autoHide = effectGo.GetComponent<AutoHide>(true);
                autoHide.playTime = time;
            }
        }
        else
        {
            // Deactivating first ensures the following SetActive(true) is a real activation even
            // when the effect is already visible.
            if (find.gameObject.activeInHierarchy)
            {
                find.gameObject.SetActive(false);
            }
            find.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Factory used by the UI manager; attaches the screen to the UI root and points it at the sea
    /// battle screen prefab.
    /// </summary>
    public static UIBasePage Creator()
    {
        var p = UIManager.Instance.UIRoot.AddComponent<UISeaBattleScreen>();
        p.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE;
        p.IsLoadFromResource = false;
        p.StrAssetBundle = new string[] { "ui/seabattle:UISeaBattleScreen.prefab" };
        return p;
    }

    /// <summary>
    /// True only while DoPlayDialog is showing a dialog, so callers can poll it to wait for the
    /// dialog to end.
    /// </summary>
    public bool IsPlayingDialog
    {
        get;
        private set;
    }

    public override void InitializePage()
    {
        // The guide prefab is loaded only while at least one of the two sea battle guide flags is
        // still unset.
        if (!GameMgr.Instance.LocalPlayerInfo.HasGuideSeaBattleFight() || !GameMgr.Instance.LocalPlayerInfo.HasGuideSeaBattleFightFullOpen())
        {
            ResMgr.Instance.LoadGameObjectAsset("ui/lead", "NormalUILead.prefab", OnGuideLoaded);
        }

        dialog = UIUtility.GetComponentByPath<SeaBattleDialog>(PageBody, "UISeaBattleScreen/Dialog", false);
        dialog.gameObject.SetActive(false);
        IsPlayingDialog = false;
        UIUtility.AddButtonListenerByPath(PageBody.transform, "UISeaBattleScreen/Battle/Up/BtnPause", OnClickPause, true);
        Transform battle = PageBody.transform.Find("UISeaBattleScreen/Battle/Up");
        if (battle != null)
        {
            // Moving the top bar to the last sibling draws it above the other battle elements,
            // keeping the pause button on top.
            battle.SetAsLastSibling();
        }
        effectCfg = FindElement<UIEffectCfg>("UISeaBattleScreen");
        UpdateFellows();
        Show();
    }

    /// <summary>
    /// Puts the loaded guide under the screen root, hidden. It replaces any BattleLead component
    /// with a SeaBattleGuide and, when the bomb click component exists, links the two to each
    /// other.
    /// </summary>
    private void OnGuideLoaded(GameObject go)
    {
        if (go != null)
        {
           
            GameObject parentGo = FindElementGo("UISeaBattleScreen");
            go.transform.SetParent(parentGo.transform);
            go.transform.localScale = Vector3.one;
            go.SetActive(false);

            BattleLead prefabLead = go.GetComponent<BattleLead>();
            if (prefabLead != null)
            {
                GameObject.Destroy(prefabLead);
            }

            battleLead = go.GetComponent<SeaBattleGuide>();
            if (battleLead == null)
            {
                battleLead = go.AddComponent<SeaBattleGuide>();
            }

            GameObject downGo = FindElementGo(parentGo, "Battle/Down");
            if (downGo != null) 
            {
                SeaBattleBombClick seaBattleBombClick = downGo.GetComponent<SeaBattleBombClick>();
                if (seaBattleBombClick != null)
                {
                    seaBattleBombClick.seaBattleGuide = battleLead;
                    battleLead.seaBattleBombClick = seaBattleBombClick;
                }
            }
        }
    }

    /// <summary>
    /// Nulls each slot reference and drops both lists, then clears the remaining cached references
    /// before the base disposal.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        if (leftFellowBars != null)
        {
            for (int i = 0; i < leftFellowBars.Count; i++)
            {
                leftFellowBars[i] = null;
            }

            leftFellowBars.Clear();
            leftFellowBars = null;
        }

        if (rightFellowBars != null)
        {
            for (int i = 0; i < rightFellowBars.Count; i++)
            {
                rightFellowBars[i] = null;
            }

            rightFellowBars.Clear();
            rightFellowBars = null;
        }

        dialog = null;
        effectCfg = null;
        battleLead = null;
        base.Dispose();
    }

    public void PlayDialog(int dialogid)
    {
        StartCoroutine(DoPlayDialog(dialogid));
    }

    public void EncounterEnemy()
    {
        StartCoroutine(DoEncounterEnemy());
    }

    public void ShowBattleStart()
    {
        StartCoroutine(DoShowBattleStart());
    }

    public void ShowFighting()
    {
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/Battle", true);
    }

    public void ShowCombatStart()
    {
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/Battle", false);
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/AnimStartCombat", true);
    }

    public void ShowVictory()
    {
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/Battle", false);
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/AnimVictory", true);
    }

    public void ShowFailed()
    {
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/Battle", false);
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/AnimFailed", true);
    }

    /// <summary>
    /// Shows the dialog only if FetchDialogData succeeds. It then waits one second, polls IsEnd
    /// once per frame, and hides the dialog again, with IsPlayingDialog true for the whole span.
    /// </summary>
    private IEnumerator DoPlayDialog(int dialogid)
    {
        if (dialog == null)
        {
            yield break;
        }

        if (dialog.FetchDialogData(dialogid))
        {
            IsPlayingDialog = true;
            dialog.gameObject.SetActive(true);
            yield return new WaitForSeconds(1f);
            while (!dialog.IsEnd)
            {
                yield return 1;
            }

            dialog.gameObject.SetActive(false);
            IsPlayingDialog = false;
        }
    }

    /// <summary>
    /// Shows the encounter animation for one second, then hides it.
    /// </summary>
    private IEnumerator DoEncounterEnemy()
    {
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/AnimEncounter", true);
        yield return new WaitForSeconds(1f);
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/AnimEncounter", false);
    }

    /// <summary>
    /// Fills the versus banner with both captains' portraits, fight values and team names, then
    /// shows it for 1.5 seconds.
    /// </summary>
    private IEnumerator DoShowBattleStart()
    {
        Transform battleStart = PageBody.transform.Find("UISeaBattleScreen/AnimBattleStart");
        if (battleStart == null)
        {
            yield break;
        }

        // A captain id of 0 from the manager means none is set, so the ship's own captain is used
        // instead.
        int leftCapId = SeaBattleManager.Instance.MyTeamCaptainId;
        if (leftCapId == 0)
        {
            leftCapId = SeaBattleCtrl.Instance.LeftShip.CaptainId;
        }
        int rightCapId = SeaBattleManager.Instance.EnemyTeamCaptainId;
        //敌方：如果敌方没有，那就设置一个默认值
        if (rightCapId == 0)
        {
            rightCapId = SeaBattleCtrl.Instance.RightShip.CaptainId;
        }
        UIUtility.FillImage(battleStart, "GrpAnim/GrpYou/ImgCaptain", UIUtility.LoadRoleHalfBody(leftCapId), true);
        UIUtility.FillText(battleStart, "GrpAnim/GrpYou/FightValue", SeaBattleCtrl.Instance.LeftShip.CalculateFightForce().ToString(), true);
        UIUtility.FillText(battleStart, "GrpAnim/GrpYou/PlayerName", SeaBattleCtrl.Instance.LeftShip.TeamName, true);

        UIUtility.FillImage(battleStart, "GrpAnim/GrEnemy/ImgCaptain", UIUtility.LoadRoleHalfBody(rightCapId), true);
        UIUtility.FillText(battleStart, "GrpAnim/GrEnemy/FightValue", SeaBattleCtrl.Instance.RightShip.CalculateFightForce().ToString(), true);
        UIUtility.FillText(battleStart, "GrpAnim/GrEnemy/PlayerName", SeaBattleCtrl.Instance.RightShip.TeamName, true);

        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/AnimBattleStart", true);
        yield return new WaitForSeconds(1.5f);
        UIUtility.SetVisible(PageBody.transform, "UISeaBattleScreen/AnimBattleStart", false);
    }

    /// <summary>
    /// On first call it builds the slot lists. The left side checks slots Item0 to Item4 and shows
    /// and records one slot for each fighter, up to the ship's fighter count. Later calls skip
    /// straight to the health refresh loops, which index the lists by fighter number.
    /// </summary>
    public void UpdateFellows()
    {
        if (SeaBattleCtrl.Instance == null)
        {
            return;
        }

        if (SeaBattleCtrl.Instance.LeftShip != null)
        {
            int count = SeaBattleCtrl.Instance.LeftShip.FighterCount;
            if (leftFellowBars == null)
            {
                leftFellowBars = new List<RectTransform>();
                for (int i = 0; i < 5; i++)
                {
                    SeaBattleShipFighter fighter = SeaBattleCtrl.Instance.LeftShip.GetFighter(i);
                    RectTransform item = PageBody.transform.Find("UISeaBattleScreen/Battle/Left/Item" + i) as RectTransform;
                    if (item != null)
                    {
                        if (i < count)
                        {
                            item.gameObject.SetActive(true);
                            leftFellowBars.Add(item);
                            UIUtility.FillImage(item, "ImgFellow", fighter.actor.LoadItemIconSprite(), true);
                        }
                        else
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                }
            }

            // Runs on every call, pairing fighter i with the i-th recorded slot.
            for (int i = 0; i < count; i++)
            {
                SeaBattleShipFighter fighter = SeaBattleCtrl.Instance.LeftShip.GetFighter(i);
                UpdateFellowBlood(leftFellowBars[i], fighter.Life, fighter.MaxLife);
            }
        }

        if (SeaBattleCtrl.Instance.RightShip != null)
        {
            int count = SeaBattleCtrl.Instance.RightShip.FighterCount;
            if (rightFellowBars == null)
            {
                rightFellowBars = new List<RectTransform>();
                // The right side also walks every prefab slot past count, so extra slots are hidden.
                for (int i = 0; i < count || PageBody.transform.Find("UISeaBattleScreen/Battle/Right/Item" + i) != null; i++)
                {
                    SeaBattleShipFighter fighter = SeaBattleCtrl.Instance.RightShip.GetFighter(i);
                    RectTransform item = PageBody.transform.Find("UISeaBattleScreen/Battle/Right/Item" + i) as RectTransform;
                    if (item != null)
                    {
                        if (i < count)
                        {
                            item.gameObject.SetActive(true);
                            rightFellowBars.Add(item);
                            UIUtility.FillImage(item, "ImgFellow", fighter.actor.LoadItemIconSprite(), true);
                        }
                        else
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                }
            }

            for (int i = 0; i < count; i++)
            {
                SeaBattleShipFighter fighter = SeaBattleCtrl.Instance.RightShip.GetFighter(i);
                UpdateFellowBlood(rightFellowBars[i], fighter.Life, fighter.MaxLife);
            }
        }
    }

    /// <summary>
    /// Recovers the previous life from the bar's x scale instead of storing it. Example: maxLife
    /// 200 and a scale of 0.5 give oldLife 100. If life is now 80, the scale becomes 0.4, the
    /// portrait shakes and the hurt effect plays. Equal values return early, so unchanged fighters
    /// cost nothing.
    /// </summary>
    private void UpdateFellowBlood(RectTransform fellowItem, int life, int maxLife)
    {
        RectTransform progressBar = fellowItem.Find("Blood/Fill/ImgSSkillBar") as RectTransform;
        if (progressBar == null)
        {
            return;
        }

        int oldLife = Mathf.RoundToInt(maxLife * progressBar.localScale.x);
        if (life == oldLife)
        {
            return;
        }

        progressBar.localScale = progressBar.localScale.SetX(life * 1f / maxLife);
        // A fighter at zero or less life keeps a grey portrait.
        if (life <= 0)
        {
            UIUtility.SetImageColor(fellowItem, "ImgFellow", Color.grey);
        }

        if (life < oldLife)
        {
            RectTransform image = fellowItem.Find("ImgFellow") as RectTransform;
            if (image != null)
            {
                // A new hit stops any running shake on the same portrait and restores its saved
                // position before starting again, so shakes never stack.
                if (shakingInfos.ContainsKey(image))
                {
                    StopCoroutine(shakingInfos[image][0] as Coroutine);
                    image.anchoredPosition = (Vector2)shakingInfos[image][1];
                    shakingInfos.Remove(image);
                }

                // Each entry stores the shake coroutine and the position from before the shake.
                shakingInfos.Add(image, new object[] { StartCoroutine(ShakeUIObject(image, new Vector2(0f, 5f), 0.1f, 2)), image.anchoredPosition });
            }

            ShowMyEffect(effectCfg, "EFX_uiseabattlescreen_behurt_prefab", fellowItem, 1f);
            if (life <= 0)
            {
                ShowMyEffect(effectCfg, "EFX_uiseabattlescreen_dead_prefab", fellowItem, 1f);
            }
        }
    }

    /// <summary>
    /// Moves the object along a sine of shakeValue for cycleCount periods of cycleTime each. With
    /// (0, 5), 0.1 and 2, it bobs up to 5 units up and down over about 0.2 seconds. It stops early
    /// if the object is destroyed.
    /// </summary>
    private IEnumerator ShakeUIObject(RectTransform rt, Vector2 shakeValue, float cycleTime, int cycleCount)
    {
        Vector2 startPosition = rt.anchoredPosition;
        for (int i = 0; i < cycleCount; i++)
        {
            float time = 0f;
            while (time < cycleTime)
            {
                yield return 1;
                if (rt == null)
                {
                    yield break;
                }

                time += Time.deltaTime;
                rt.anchoredPosition = startPosition + Mathf.Sin(2f * Mathf.PI * time / cycleTime) * shakeValue;
            }
        }
    }

    /// <summary>
    /// Rounds to whole seconds and splits them into minutes and seconds. Example: 125.4 gives 125,
    /// shown as "2：5", with the seconds not zero-padded.
    /// </summary>
    public void UpdateTime(float time)
    {
        int m = Mathf.RoundToInt(time);
        int minute = m / 60;
        int second = m % 60;
        UIUtility.FillText(PageBody.transform, "UISeaBattleScreen/Battle/Up/Time", minute.ToString() + "：" + second.ToString(), true);
    }

    /// <summary>
    /// Opens the shared pause page and flags the sea battle controller as paused.
    /// </summary>
    public void OnClickPause()
    {
        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_BATTLE_PAUSE);
        SeaBattleCtrl.Instance.IsPaused = true;
    }

    private List<RectTransform> leftFellowBars;

    private List<RectTransform> rightFellowBars;

    private SeaBattleDialog dialog;

    private UIEffectCfg effectCfg;

    /// <summary>
    /// Keyed by portrait transform; it holds the running shake coroutine and the original anchored
    /// position.
    /// </summary>
    private Dictionary<RectTransform, object[]> shakingInfos = new Dictionary<RectTransform, object[]>();

    private SeaBattleGuide battleLead;
}
