/*
 * Runs a one-versus-one sea battle screen that shows the first fighter of each side, with a
 * portrait, an optional skill icon, life, mana and rage bars, and the remaining time.
 * InitializePage caches the bar RectTransforms and records their starting sizes as full-scale
 * lengths. ShowBattleStart shows the screen, takes the fighters from BattleSystem's FighterMgr,
 * fills portraits and skills, and draws once through UpdateBattle. UpdateBattle reads only the
 * cached fighters and bars, so InitializePage and ShowBattleStart must run before it. Dispose
 * clears every cached reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Random = UnityEngine.Random;

public class UISeaBattleCombatScreen : UIBaseScreen
{
    private Fighter leftFighter;
    private Fighter rightFighter;
    // 左军血条显示控件
    private RectTransform leftLifeCtrl;
    // 左军魔法条显示控件
    private RectTransform leftManaCtrl;
    // 左军怒气条显示控件
    private RectTransform leftRageCtrl;
    /// <summary>
    /// Full-scale bar lengths read at initialization. Life and mana use width, and rage uses
    /// height.
    /// </summary>
    private float leftLifeCtrlInitSize = 0;
    private float leftManaCtrlInitSize = 0;
    private float leftRageCtrlInitSize = 0;

    // 右军血条显示控件
    private RectTransform rightLifeCtrl;
    // 右军魔法条显示控件
    private RectTransform rightManaCtrl;
    // 右军怒气条显示控件
    private RectTransform rightRageCtrl;
    private float rightLifeCtrlInitSize = 0;
    private float rightManaCtrlInitSize = 0;
    private float rightRageCtrlInitSize = 0;

    private Text txtTime;

    public static UIBasePage Creator()
    {
        UISeaBattleCombatScreen c = UIManager.Instance.UIRoot.AddComponent<UISeaBattleCombatScreen>();
        c.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE_COMBAT;
        c.IsLoadFromResource = false;
        c.StrAssetBundle = new string[]
        {
            "ui/seabattle:Sea1V1UIPage.prefab",
            "ui/battle:BattleStartUIAnime.prefab",
        };
        return c;
    }

    public override void InitializePage()
    {
        base.InitializePage();

        txtTime = FindElement<Text>("Sea1V1UIPage/ImgFrame/Up/Time");

        leftLifeCtrl = FindElement<RectTransform>("Sea1V1UIPage/ImgFrame/Own/BloodSlider/Mask/Image");
        leftManaCtrl = FindElement<RectTransform>("Sea1V1UIPage/ImgFrame/Own/RangeSlider/Mask/Image");
        leftRageCtrl = FindElement<RectTransform>("Sea1V1UIPage/ImgFrame/Own/GrpSkill/RangeBar");

        // Read before any resize, so these values stand for a full bar.
        leftLifeCtrlInitSize = leftLifeCtrl.rect.width;
        leftManaCtrlInitSize = leftManaCtrl.rect.width;
        leftRageCtrlInitSize = leftRageCtrl.rect.height;

        rightLifeCtrl = FindElement<RectTransform>("Sea1V1UIPage/ImgFrame/Enemy/BloodSlider/Mask/Image");
        rightManaCtrl = FindElement<RectTransform>("Sea1V1UIPage/ImgFrame/Enemy/RangeSlider/Mask/Image");
        rightRageCtrl = FindElement<RectTransform>("Sea1V1UIPage/ImgFrame/Enemy/GrpSkill/RangeBar");

        rightLifeCtrlInitSize = rightLifeCtrl.rect.width;
        rightManaCtrlInitSize = rightManaCtrl.rect.width;
        rightRageCtrlInitSize = rightRageCtrl.rect.height;

        UIUtility.AddButtonListenerByPath(PageBody.transform, "Up/BtnPause", OnClickPause, true);
    }

    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }
        leftFighter = null;
        rightFighter = null;
        leftLifeCtrl = null;
        leftManaCtrl = null;
        leftRageCtrl = null;
        rightLifeCtrl = null;
        rightManaCtrl = null;
        rightRageCtrl = null;

        txtTime = null;
        base.Dispose();
    }

    void OnClickPause()
    {

    }

    public void ShowBattleStart()
    {
        Show();
        GetCombatFighters();
        FillFighters();
        UpdateBattle();
    }

    void GetCombatFighters()
    {
        // Clearing first means a side with an empty or null group stays null, and FillFighters and
        // UpdateBattle then skip it.
        leftFighter = null;
        rightFighter = null;

        List<Fighter> leftFighters = BattleSystem.Instance.FighterMgr.LeftGroup;
        if (leftFighters != null && leftFighters.Count > 0)
        {
            leftFighter = leftFighters[0];
        }
        List<Fighter> rightFighters = BattleSystem.Instance.FighterMgr.RightGroup;
        if (rightFighters != null && rightFighters.Count > 0)
        {
            rightFighter = rightFighters[0];
        }
    }

    // 根据找到的控件初始化对象的信息
    void FillFighters()
    {
        if (leftFighter != null)
        {
            UIUtility.FillImage(PageBody.transform, "Sea1V1UIPage/ImgFrame/Own/ImgPaint", VirtualItemExtend.LoadItemIconSprite(leftFighter.Actor));
            // The skill group is shown only for a captain that has a XianHe skill; otherwise it is
            // hidden.
            if (leftFighter.IsCaptain && leftFighter.GetSkillByType((int)SeaEventType.XianHe) != null)
            {
                UIUtility.SetVisible(PageBody.transform, "Sea1V1UIPage/ImgFrame/Own/GrpSkill", true);
                BaseSkill skill = leftFighter.GetSkillByType((int)SeaEventType.XianHe);
                UIUtility.FillImage(PageBody.transform, "Sea1V1UIPage/ImgFrame/Own/GrpSkill/ImgSkill", ResMgr.Instance.LoadSprite("ui/comm/skilllib", skill.SkillDataInfo.skillIcon));
            }
            else
            {
                UIUtility.SetVisible(PageBody.transform, "Sea1V1UIPage/ImgFrame/Own/GrpSkill", false);
            }
        }

        if (rightFighter != null)
        {
            UIUtility.FillImage(PageBody.transform, "Sea1V1UIPage/ImgFrame/Enemy/ImgPaint", VirtualItemExtend.LoadItemIconSprite(rightFighter.Actor));
            if (rightFighter.IsCaptain && rightFighter.GetSkillByType((int)SeaEventType.XianHe) != null)
            {
                UIUtility.SetVisible(PageBody.transform, "Sea1V1UIPage/ImgFrame/Enemy/GrpSkill", true);
                BaseSkill skill = rightFighter.GetSkillByType((int)SeaEventType.XianHe);
                UIUtility.FillImage(PageBody.transform, "Sea1V1UIPage/ImgFrame/Enemy/GrpSkill/ImgSkill", ResMgr.Instance.LoadSprite("ui/comm/skilllib", skill.SkillDataInfo.skillIcon));
            }
            else
            {
                UIUtility.SetVisible(PageBody.transform, "Sea1V1UIPage/ImgFrame/Enemy/GrpSkill", false);
            }
        }
    }

    // 刷新对象的信息
    public void UpdateBattle()
    {
        UIUtility.FillText(PageBody.transform, "Sea1V1UIPage/ImgFrame/Up/Time", GetTimeString());

        if (leftFighter != null)
        {
            // Each bar's length is its full size scaled by current over max. The float is
            // multiplied first, so the division is not integer division. For example, width 200
            // with Life 750 of 1000 gives 150.
            leftLifeCtrl.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, leftLifeCtrlInitSize * leftFighter.Life / leftFighter.MaxLife);
            leftManaCtrl.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, leftManaCtrlInitSize * leftFighter.Mana / leftFighter.MaxMana);
            leftRageCtrl.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, leftRageCtrlInitSize * leftFighter.Rage / leftFighter.MaxRage);
        }

        if (rightFighter != null)
        {
            rightLifeCtrl.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rightLifeCtrlInitSize * rightFighter.Life / rightFighter.MaxLife);
            rightManaCtrl.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rightManaCtrlInitSize * rightFighter.Mana / rightFighter.MaxMana);
            rightRageCtrl.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rightRageCtrlInitSize * rightFighter.Rage / rightFighter.MaxRage);
        }
    }

    string GetTimeString()
    {
        // Floors the remaining seconds and splits them into minutes and seconds, padded to two
        // digits. For example, 125.7 gives 125, which shows as "02:05".
        int rest = Mathf.FloorToInt(BattleSystem.Instance.RemainTime);
        int min = rest / 60;
        rest = rest % 60;
        return string.Format("{0:D2}:{1:D2}", min, rest);
    }

    void Update()
    {

    }
}
