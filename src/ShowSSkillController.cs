/*
 * Plays the full-screen ultra-skill cut-in for a battle fighter. A singleton is created on first
 * use, stretched over the UI root, and owns a ResLoaderHelper. PreloadFighterSSkillAssets loads
 * the cut-in prefabs for the current left and right ultra casters and parks them inactive under
 * the holder. Show later fetches those instances by name, pauses the battle, hides the battle
 * camera and UI, and plays the animators. It then restores everything. The side follows the
 * fighter's TeamSide, except in swapped replays, where left and right assets trade places.
 */
using System;
using UnityEngine;

public class ShowSSkillController : MonoBehaviour
{
    /// <summary>
    /// All cut-in prefabs come from this one bundle; each prefix constant gets a fighter ID
    /// appended to form the asset name, and the A-prefixed names are the right-side variants.
    /// </summary>
    const string package_name = "ui/battle";

    const string asset_name_common_left                            = "GSkill_Anim"                      ;
    const string asset_name_common_right                           = "AGSkill_Anim"                     ;
    const string asset_name_left_long_prefix                       = "LongSSkill_"                      ;
    const string asset_name_left_short_prefix                      = "ShortSSkill_"                     ;
    const string asset_name_right_long_prefix                      = "ALongSSkill_"                     ;
    const string asset_name_right_short_prefix                     = "AShortSSkill_"                    ;
    const string asset_name_left_assist_prefix                     = "SskillIdle_"                      ;
    const string asset_name_right_assist_prefix                    = "SskillIdle_"                      ;

    /// <summary>
    /// {0} is the assist index i, giving each assist its own attach point under the common
    /// animation.
    /// </summary>
    const string element_path_assit_attach      = "GSkill_Anim/GrpAnim/Role{0}/GetRole";
    const string element_path_anim_role          = "SskillRole";
    const string element_path_anim_skill_name    = "SskillName";

    /// <summary>
    /// {0} is filled with the assist count, so each count selects its own animator trigger.
    /// </summary>
    const string trigger_name_battle_gskill                  = "Battle_GSkill{0}";

    const int event_id_battle_ultra_skill = GameEventIDs.EID_BATTLE_NEW_SHOW_SSKILL;

    static ShowSSkillController mInstance;
    readonly ResLoaderHelper mResLoaderHelper = new ResLoaderHelper(true);

    //====================================================================================================

    public static ShowSSkillController Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = CreateInstance();
            return mInstance;
        }
    }

    /// <summary>
    /// Destroys the holder's GameObject only if an instance exists; OnDestroy then clears
    /// everything the loader holds.
    /// </summary>
    public static void Destory()
    {
        if (mInstance == null)
            return;
        mInstance.gameObject.Destroy();
    }

    void OnDestroy()
    {
        mResLoaderHelper.Clear();
    }

    /// <summary>
    /// Builds a full-screen holder under UIRoot: anchors 0 to 1 with zero offsets stretch it over
    /// the parent's rect, and a RectTransform is added only if the new GameObject lacks one.
    /// </summary>
    static ShowSSkillController CreateInstance()
    {
        var go = new GameObject("ShowSSkill");
        go.transform.SetParent(UIManager.Instance.UIRoot.transform);
        go.transform.localScale             = Vector3.one;
        go.transform.localPosition          = Vector3.zero;
        go.transform.localEulerAngles       = Vector3.zero;
        var rt = go.transform as RectTransform;
        if (rt == null)
            rt = go.AddComponent<RectTransform>();
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.offsetMax = rt.offsetMin = Vector2.zero;
        go.AddComponent<CanvasRenderer>();
        return go.AddComponent<ShowSSkillController>();
    }

    //====================================================================================================

    public bool IsLoading
    {
        get { return mResLoaderHelper.IsLoading; }
    }

    public bool IsPlaying
    {
        get;
        private set;
    }

    /// <summary>
    /// Parents an instance at the local origin with unit scale, ensures it has a RectTransform and
    /// sets its active state; a null instance, as from a failed load, is ignored.
    /// </summary>
    void AttachAsset(Transform parent, GameObject go, bool active)
    {
        if (go == null)
            return;
        go.transform.SetParent(parent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        if (go.GetComponent<RectTransform>() == null)
            go.AddComponent<RectTransform>();
        go.SetActive(active);
    }

    /// <summary>
    /// Attaches under top.Find(path) and does nothing if that path is missing. Unless
    /// recurisiveActive is false, every inactive ancestor between the new parent and top is
    /// switched on so the attached object can actually show.
    /// </summary>
    void AttachAsset(Transform top, string path, GameObject go, bool active, bool recurisiveActive = true)
    {
        if (go == null)
            return;
        var parent = top.Find(path);
        if (parent == null)
            return;
        AttachAsset(parent, go, active);
        if (recurisiveActive == false)
            return;
        for (var p = go.transform.parent; p != null && p != top; p = p.parent)
        {
            if (p.gameObject.activeSelf == false)
                p.gameObject.SetActive(true);
        }
    }

    void RemoveAllChilds(Transform parent, string path)
    {
        if (parent == null || parent == transform)
            return;
        var target = parent.Find(path);
        if (target == null)
            return;
        while (target.childCount > 0)
            target.GetChild(0).gameObject.Destroy();
    }

    //====================================================================================================

    public void Show(Fighter fighter)
    {
        // The event goes out before the coroutine starts, even when DoShow then exits early
        // because the fighter is not an ultra caster or its assets were not loaded.
        EventMgr.Instance.DispatchEvent(new CoreEvent(event_id_battle_ultra_skill, null));

        StartCoroutine(DoShow(fighter));
    }

    /// <summary>
    /// Must run before Show, because DoShow only fetches instances already held by
    /// mResLoaderHelper. In a swapped replay, the left caster gets right-side assets and vice
    /// versa, matching the side flip in DoShow.
    /// </summary>
    public void PreloadFighterSSkillAssets()
    {
		var assetList = new System.Collections.Generic.List<string> ();

		if (BattleSystemNew.Instance.Battle.IsPlayRecord && BattleSystemNew.Instance.Battle.Recorder.SwapReplay)
		{
			if (BattleSystemNew.Instance.Battle.FighterMgr.LeftUltraCaster != null) 
			{
				assetList.Add (asset_name_right_short_prefix + BattleSystemNew.Instance.Battle.FighterMgr.LeftUltraCaster.Actor.ID);
				assetList.Add (asset_name_common_right);
			}

			if (BattleSystemNew.Instance.Battle.FighterMgr.RightUltraCaster != null) 
			{
				assetList.Add (asset_name_left_short_prefix + BattleSystemNew.Instance.Battle.FighterMgr.RightUltraCaster.Actor.ID);
				assetList.Add (asset_name_common_left);
			}
		} 
		else 
		{
			if (BattleSystemNew.Instance.Battle.FighterMgr.LeftUltraCaster != null) 
			{
				assetList.Add (asset_name_left_short_prefix + BattleSystemNew.Instance.Battle.FighterMgr.LeftUltraCaster.Actor.ID);
				assetList.Add (asset_name_common_left);
			}

			if (BattleSystemNew.Instance.Battle.FighterMgr.RightUltraCaster != null) 
			{
				assetList.Add (asset_name_right_short_prefix + BattleSystemNew.Instance.Battle.FighterMgr.RightUltraCaster.Actor.ID);
				assetList.Add (asset_name_common_right);
			}
		}


		foreach (var assetName in assetList)
		{
			// Loaded instances are parked inactive under this holder; the parent check skips
			// reattaching one that is already here.
			mResLoaderHelper.LoadOneInstanceGameObject(package_name, assetName, (go) =>
				{
					if (go != null && go.transform.parent != transform)
						AttachAsset(transform, go, false);
				}, false);
		}
    }

    System.Collections.IEnumerator DoShow(Fighter fighter)
    {
        if (!fighter.IsUltraCaster)
            yield break;

        var isFighterTeamSideLeft = fighter.TeamSide == 0;

        if (fighter.Battle.IsPlayRecord && fighter.Battle.Recorder.SwapReplay)
            isFighterTeamSideLeft = !isFighterTeamSideLeft;

        var aliveFighters = BattleSystemNew.Instance.Battle.FighterMgr.Fighters;

        var assists = new System.Collections.Generic.List<Fighter>();

        // Both lookups must succeed or the show ends before anything is paused. The main name is
        // the side's short prefix when assists is empty, or its long prefix otherwise, plus
        // fighter.Id; for example, left side, no assists and Id 101 give ShortSSkill_101.
        var animCommon = mResLoaderHelper.GetOneInstanceGo(package_name, isFighterTeamSideLeft ? asset_name_common_left : asset_name_common_right);
        var animMain = mResLoaderHelper.GetOneInstanceGo(package_name, (isFighterTeamSideLeft ? (assists.Count <= 0 ? asset_name_left_short_prefix : asset_name_left_long_prefix) : (assists.Count <= 0 ? asset_name_right_short_prefix : asset_name_right_long_prefix )) + fighter.Id);
        if (animCommon == null || animMain == null)
            yield break;

        var animAssists = new GameObject[assists.Count];
        for (var i = 0; i < assists.Count; i++)
        {
            // Assist instances are freshly instantiated and destroyed at the end, unlike the
            // common and main instances, which are only deactivated and reused.
            animAssists[i] = mResLoaderHelper.InstantiateCachedGameObject(package_name, (isFighterTeamSideLeft ? asset_name_left_assist_prefix : asset_name_right_assist_prefix) + assists[i].Id);
            if (animAssists[i] != null)
            {
                AttachAsset(animCommon.transform, string.Format(element_path_assit_attach, i), animAssists[i], true);
                UIUtility.SetChildActive(animAssists[i], animAssists[i].name, true);
            }
        }

        // The battle is paused and the holder moved to last sibling so it draws above the other UI
        // before the yield; the camera, battle UI and fighter animation are switched off after it.
        ScaleTimeInfo.Instance.Stop();
        transform.SetAsLastSibling();
        BattleSystemNew.Instance.Battle.IsPaused = true;
        IsPlaying = true;
        yield return new WaitForFixedUpdate();//wait a frame to hide ui and camera.
        BattleSystemNew.Instance.DisableBattleCamera(true);
        BattleSystemNew.Instance.HideBattleUI();
        fighter.Ctrl.PauseAnim();

        animMain.SetActive(true);
        UIUtility.SetChildActive(animMain, element_path_anim_role, true);
        UIUtility.SetChildActive(animMain, element_path_anim_skill_name, true);
        if (assists.Count > 0)
        {
            // The common animation is activated only when there are assists, and its trigger
            // carries the count; for example, 2 assists fire Battle_GSkill2.
            animCommon.SetActive(true);
            var animator = animCommon.GetComponentInChildren<Animator>();
            if (animator != null)
                animator.SetTrigger(string.Format(trigger_name_battle_gskill, assists.Count));
        }

        // One frame passes after activation so the animators have started before their state is
        // polled.
        yield return 0;

        var anims = animMain.GetComponentsInChildren<Animator>();
        // Polls each frame until the helper reports that the main animation's animators are done,
        // then also waits for an enabled SpineFadeout to finish.
        while (PocHelper.IsPlayingAnim(anims, true))
            yield return 1;

        var spineFadeout = animMain.GetComponentInChildren<SpineFadeout>();
        if (spineFadeout != null && spineFadeout.enabled)
        {
            while (!spineFadeout.IsFadeoutEnd)
                yield return 1;
        }

        // Instances are only hidden so a later Show can reuse them; the steps below undo the setup
        // in the same order: unpause, clear IsPlaying, restore the camera, UI and fighter
        // animation.
        animCommon.SetActive(false);
        animMain.SetActive(false);

        foreach (var go in animAssists)
        {
            if (go != null)
                go.Destroy();
        }

        BattleSystemNew.Instance.Battle.IsPaused = false;
        IsPlaying = false;
        BattleSystemNew.Instance.EnableBattleCamera();
        BattleSystemNew.Instance.ShowBattleUI();
        fighter.Ctrl.ResumeAnim();
    }
}
