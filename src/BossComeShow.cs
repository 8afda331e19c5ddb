/*
 * Plays a boss introduction over the battle. Show fills name, camp, description and skill texts
 * from the role table, loads the fighter's hero-show model onto the shared hero-show platform and
 * raises that camera above the scene. A coroutine then makes the background tappable after 5
 * seconds and closes the panel after 15. Closing, by tap or timeout, deactivates the object, and
 * OnDisable undoes the platform and camera changes, destroys the model and shows the battle screen
 * again. IsShow ties the asynchronous model load to this lifetime.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class BossComeShow : MonoBehaviour {
    private const string element_path_abs = "GrpAnim/GrpLeft/ABS"; 
    private const string element_path_txt_name = "GrpAnim/GrpLeft/Name";
    private const string element_path_img_kind = "GrpAnim/GrpLeft/FellowKind";
	private const string element_path_txt_kind = "GrpAnim/GrpLeft/FellowKind/LblKind";
    private const string element_path_txt_tip = "GrpAnim/GrpLeft/LblTip";
    private const string element_path_bg = "ImgBackground";
    private const string element_path_heroshow_platform = "Show/Hero_platform";
    private const string element_path_heroshow_bgcamera = "Show/BGCamera";
    private const string element_path_heroshow_camera = "Show/Camera";
    private const string element_path_heroshow_show = "Show";
    private const string element_path_img_skill = "GrpAnim/GrpRightU/Skill/ImgMask/ImgSkill";
    private const string element_path_txt_skill_name = "GrpAnim/GrpRightU/Name";
    private const string element_path_txt_skill_tip = "GrpAnim/GrpRightU/LblTip";
    private const string element_path_dingwei = "GrpAnim/GrpRightd/LblTip";
    
    private const string efx_name_bosscome_light_loop = "EFX_bosscome_light_loop_prefab";
    private const string efx_name_bosscome_light = "EFX_bosscome_light_prefab";

    /// <summary>
    /// Total display time in seconds from Show; the tap becomes active after click_enable_delay, so
    /// WaitAndHide's second wait is 15 - 5 = 10 seconds.
    /// </summary>
    private const float show_time = 15.0f;
    private const float click_enable_delay = 5.0f;

	private Transform mHeroShowPlatform = null;
    private GameObject mHeroShowGo = null;
    /// <summary>
    /// Camera depth from before Show raised it to 100; OnDisable restores it only when it is above
    /// zero.
    /// </summary>
    private float mHeroShowCameraDepthBackup = 0;

	public bool IsShow { get; private set; }

	public void Show(Fighter fighter) {
        try {
            // OnDisable later calls ShowBattleScreen to undo this.
            BattleSystemNew.Instance.HideBattleScreen();
            var tbl = DataTableMgr.Instance.GetRoleTable(fighter.Id);
            if(tbl == null) {
                Log.E("role tbl item {0} not found! ", fighter.Id);
                return;
            }

            UIUtility.FillFellowMarkWithFellowABS(tbl.FellowABS, UIUtility.GetComponentByPath<Image>(transform, element_path_abs, false));
            UIUtility.FillText(transform, element_path_txt_name, tbl.Name, true);
            UIUtility.FillFellowMainCamp(fighter.Actor, UIUtility.GetComponentByPath<Image>(transform, element_path_img_kind, false));
            UIUtility.FillFellowMainCampText(fighter.Actor, UIUtility.GetComponentByPath<Text>(transform, element_path_txt_kind, false));
            UIUtility.FillText(transform, element_path_txt_tip, MLManager.GetString(tbl.Description), true);

            // Uses the ultra skill when present and enabled, otherwise the advance skill; with
            // neither, the skill fields are not filled.
            var skill = (fighter.UltraSkill == null || !fighter.UltraSkill.IsEnabled) ? fighter.AdvanceSkill : fighter.UltraSkill;
            if (skill != null) {
                UIUtility.FillImage(transform, element_path_img_skill, UIUtility.LoadSkillSprite(skill.SkillDataInfo.skillIcon), true);
                UIUtility.FillText(transform, element_path_txt_skill_name, MLManager.GetString(skill.SkillName), true);
                UIUtility.FillText(transform, element_path_txt_skill_tip, MLManager.GetString(skill.SkillDataInfo.skillDesc), true);
            }
            UIUtility.FillText(transform, element_path_dingwei, MLManager.GetString(tbl.SpecialDesc), true);
            
            IsShow = true;
            mHeroShowPlatform = UIGameObjectPool.HeroShow.transform;
            if (mHeroShowPlatform != null) {
			    // The load may finish later. If the panel has closed by then, OnDisable has
			    // already cleaned up, so the model is destroyed rather than attached.
			    fighter.Actor.LoadHeroShowAssets(0, (go) => {
					if (go == null) {
						return;
					}
					if (IsShow == false || mHeroShowPlatform == null) {
						go.Destroy();
						return;
					}

					mHeroShowGo = go;
					mHeroShowGo.transform.SetParent(mHeroShowPlatform);
					mHeroShowGo.transform.localPosition = new Vector3(0, 0.4f, 0);
					AvatarSizeData.Instance.SetAvatarRotation(mHeroShowGo.name, mHeroShowGo);

				    UIUtility.SetVisible(mHeroShowPlatform, element_path_heroshow_platform, false);
				    UIUtility.SetVisible(mHeroShowPlatform, element_path_heroshow_show, true);
				    UIUtility.SetVisible(mHeroShowPlatform, element_path_heroshow_bgcamera, false);
			        var camera = UIUtility.GetComponentByPath<Camera>(mHeroShowPlatform, element_path_heroshow_camera, false);
			        if (camera != null) {
			            // Depth 100 with depth-only clearing draws the model over the scene
			            // without wiping it; the old depth is kept for OnDisable.
			            mHeroShowCameraDepthBackup = camera.depth;
			            camera.depth = 100;
			            camera.clearFlags = CameraClearFlags.Depth;
				        UIGameObjectPool.EnableHeroShowShadow = false;
			        }

                    var animator = mHeroShowGo.GetComponent<Animator>();
                    if (animator != null) {
                        // AlwaysAnimate keeps the model animating even when Unity judges its
                        // renderers invisible.
                        animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                    }

				    mHeroShowPlatform.gameObject.SetActive(true);
			    });
            }

            BattleSystemNew.Instance.ShowBattleUI();
            gameObject.SetActive(true);
            // Also set before the load call, so a callback that fires at once keeps the model.
            IsShow = true;
        
            var img = UIUtility.GetComponentByPath<Button>(transform, element_path_bg, true);
            if (img != null) {            
                // Clearing the listeners makes a tap do nothing until WaitAndHide adds OnClick
                // after the delay, and drops a listener left from an earlier showing.
                img.onClick.RemoveAllListeners();
            }
            StartCoroutine(WaitAndHide());
        } catch (System.Exception e) {
            Log.E("{0}:{1}", e.Message, e.StackTrace);
        }
	}

	/// <summary>
	/// Stopping the coroutine keeps the pending timeout from firing later; deactivating the object
	/// triggers the OnDisable cleanup.
	/// </summary>
	void OnClick() {
		StopAllCoroutines();
        gameObject.SetActive(false);
	}

	IEnumerator WaitAndHide() {
		yield return new WaitForSeconds( click_enable_delay);
        var btn = UIUtility.GetComponentByPath<Button>(transform, element_path_bg, true);
		if (btn != null)  {			
			btn.onClick.AddListener(OnClick);
		}

		yield return new WaitForSeconds(show_time - click_enable_delay);
		gameObject.SetActive(false);
	}

    void OnDisable() {
        // Cleared first so a model load that finishes after closing destroys its model instead of
        // attaching it.
        IsShow = false;
        if (mHeroShowGo != null) {
            mHeroShowGo.Destroy();
        }
	    if (mHeroShowPlatform != null) {
            UIUtility.SetVisible(mHeroShowPlatform, element_path_heroshow_platform, true);
            UIUtility.SetVisible(mHeroShowPlatform, element_path_heroshow_bgcamera, true);
            var camera = UIUtility.GetComponentByPath<Camera>(mHeroShowPlatform, element_path_heroshow_camera, false);
            if (camera != null && mHeroShowCameraDepthBackup > 0) {
                camera.depth = mHeroShowCameraDepthBackup;
                camera.clearFlags = CameraClearFlags.SolidColor;
                UIGameObjectPool.EnableHeroShowShadow = true;
            }

		    mHeroShowPlatform.gameObject.SetActive(false);
        }

        BattleSystemNew.Instance.ShowBattleScreen();
    }
}
