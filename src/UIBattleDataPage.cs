/*
 * Shows a post-battle damage breakdown for both teams. InitializePage picks the statistics source
 * and wires the close button, and FillContent then fills the rows and shows the page. FillData
 * splits fighters by team side and sorts each side by damage, highest first. It clones one
 * template row per fighter and passes each row to the left or right fill method, along with the
 * highest damage found across both sides. Each row's bar is animated toward its damage divided by
 * that shared maximum, and Dispose clears the saved statistics and drops the reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleDataPage : UIBasePage
{
    /// <summary>
    /// Adds the page component to the UI root and sets its page ID and the asset-bundle path of its
    /// prefab, with resource-folder loading turned off.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIBattleDataPage ui = UIManager.Instance.UIRoot.AddComponent<UIBattleDataPage>();
        ui.PageID = UIPageIDs.PAGE_ID_BATTLE_DATA_PAGE;
        ui.IsLoadFromResource = false;
        ui.StrAssetBundle = new string[1] { "ui/battle:BattleSettlementUIPage" };
        return ui;
    }

    public override void Dispose()
    {
        // Clears the statistics kept from the last battle before this page drops its own
        // reference.
        BattleStatistics.ClearLastSaveStatistics();
        mStatistics = null;
        base.Dispose();
    }

    public override void InitializePage()
	{
        base.InitializePage();

        // A live battle's statistics take precedence, and the last saved copy is the fallback.
        // mStatistics is dereferenced just below and in FillData, so one of the two sources must
        // be non-null.
        if (BattleSystemNew.Instance != null && BattleSystemNew.Instance.Battle != null)
        {
            mStatistics = BattleSystemNew.Instance.Battle.BattleStatistics;
        }
        else
        {
            mStatistics = BattleStatistics.LastSaveStatistics;
        }

        Button btnClose = FindElement<Button>("BattleSettlementUIPage/ImgFrame/BtnClose");
        AddButtonEventListener(btnClose, OnClickClose);

        // Both MVP flags are reset on every initialization; the fill methods read them when
        // deciding whether to show the MVP marker.
        mHaveLeftMVP = false;
        mHaveRightMVP = false;
        // The arena flag gates the MVP marker on the right side only; the left side ignores it.
        mIsArean |= mStatistics.DungeonType == (int)GameConstant.DungeonType.Arena;
    }

    public override void FillContent()
    {
        base.FillContent();

        FillData();

         Show();
    }

    /// <summary>
    /// With an empty array Mathf.Max returns 0, so a side with no fighters contributes 0 to the
    /// shared maximum.
    /// </summary>
    int GetMaxDamageNumber(int[] damage)
    {
        int maxDmg = Mathf.Max(damage);
        return maxDmg;
    }

    int GetMaxDamageNumber(IList<FighterStatistics> stats)
    {
        // Copies the damage values into an array so the params overload of Mathf.Max can be used.
        int[] damage = new int[stats.Count];
        for (int i = 0; i < stats.Count; ++i)
        {
            damage[i] = stats[i].damage;
        }

        return GetMaxDamageNumber(damage);
    }

    void FillData()
    {
        ICollection<FighterStatistics> stats = mStatistics.GetAllFighterStatistics();
        List<FighterStatistics> left = new List<FighterStatistics>();
        List<FighterStatistics> right = new List<FighterStatistics>();

        // Any side other than Left goes to the right list.
        foreach (FighterStatistics ft in stats)
        {
            if (ft.fighter.TeamSide == TeamSide.Left)
            {
                left.Add(ft);
            }
            else
            {
                right.Add(ft);
            }
        }

        GameObject itemGo = FindElementGo("BattleSettlementUIPage/ImgFrame/GrpOwn/GrpFellw");
        // The template row is hidden first, so it stays hidden when this side has no fighters.
        DisActiveGo(itemGo);

        // Bars on both sides share one scale. For example, if the left top is 800 and the right
        // top is 1000, the left leader's bar targets 0.8 and the right leader's targets 1.0.
        int maxDamage = Mathf.Max(GetMaxDamageNumber(left), GetMaxDamageNumber(right));
        // 伤害排名
        left.Sort((FighterStatistics a, FighterStatistics b) => { return b.damage.CompareTo(a.damage); });
        // The first fighter reuses the template and later fighters get clones. Each clone is
        // placed under the same container, and its local scale is reset to the template's because
        // reparenting keeps world scale.
        for (int i = 0; i < left.Count; ++i)
        {
            GameObject go;
            if (i == 0)
            {
                go = itemGo;
            }
            else
            {
                go = GameObject.Instantiate(itemGo) as GameObject;
                go.transform.SetParent(itemGo.transform.parent);
                go.transform.localScale = itemGo.transform.localScale;
            }
            ActiveGo(go);

            FillLeftActorInfo(left[i], go, maxDamage);
        }

        itemGo = FindElementGo("BattleSettlementUIPage/ImgFrame/GrpEnemy/GrpFellw");
        DisActiveGo(itemGo);

        // 伤害排名
        right.Sort((FighterStatistics a, FighterStatistics b) => { return b.damage.CompareTo(a.damage); });
        for (int i = 0; i < right.Count; ++i)
        {
            GameObject go;
            if (i == 0)
            {
                go = itemGo;
            }
            else
            {
                go = GameObject.Instantiate(itemGo) as GameObject;
                go.transform.SetParent(itemGo.transform.parent);
                go.transform.localScale = itemGo.transform.localScale;
            }
            ActiveGo(go);

            FillRightActorInfo(right[i], go, maxDamage);
        }
    }

    /// <summary>
    /// Fills one right-side row: icon from the role table, frame from quality and star, stars,
    /// level, damage, MVP and captain markers, and the damage bar.
    /// </summary>
    void FillRightActorInfo(FighterStatistics stats, GameObject itemGo, int maxDamage)
    {
        //设置角色Icon
        Image iconImg = FindElement<Image>(itemGo, "ImgFellow");

        RoleTable table = DataTableMgr.Instance.GetRoleTable(stats.fighter.Id);
        if (table != null)
        {
            // When the fighter has no role table row, the icon image is left as it is.
            UIUtility.FillIcon(table.ActorType, iconImg);
        }

        //设置头像框   
        iconImg = FindElement<Image>(itemGo, "ImgFellow/ImgFrame");
        UIUtility.FillHeroFrame(stats.fighter.Actor.Quality, iconImg, stats.fighter.Actor.Star);

        //设置星级
        GameObject starGo = FindElementGo(itemGo, "ImgFellow/GrpFellowStar");
        if (starGo != null)
        {
            ActiveGo(starGo);
            int star = stats.fighter.Actor.Star;
            // Walks every child of the star group by index and looks each one up by name, so the
            // children must be named ImgFellowStar0, ImgFellowStar1 and so on.
            for (int i = 0; i < starGo.transform.childCount; i++)
            {
                GameObject go = FindElementGo(starGo, "ImgFellowStar" + i);
                UIUtility.FillNewStar(go, star, i, 0);
            }
        }

        //等级
        GameObject lvGo = FindElementGo(itemGo, "ImgFellow/ImgLevelBg");
        if (lvGo != null)
        {
            ActiveGo(lvGo);
            // The ultra caster shows an empty level label.
            UIUtility.FillText(lvGo.transform, "LblNumberLevel", (stats.isUltraCaster) ? string.Empty : stats.fighter.Actor.Level.ToString(), true);
        }

        // 伤害
        Text txtDamage = FindElement<Text>(itemGo, "LbLDamage");
        FillText(txtDamage, Mathf.RoundToInt(stats.damage).ToString());

        // MVP
        GameObject mvpGo = FindElementGo(itemGo, "ImgMVP");
        // The marker appears only in arena battles, and only when this fighter's damage equals the
        // maximum taken across both sides.
        if (mIsArean
            && !mHaveRightMVP
            && stats.damage == maxDamage)
        {
            ActiveGo(mvpGo);
        }
        else
        {
            DisActiveGo(mvpGo);
        }

        UIUtility.SetVisible(itemGo.transform, "ImageCaptain", stats.isUltraCaster);

        //设置统计条
        Slider slider = FindElement<Slider>(itemGo, "SliderFellowStone");
        // The target fill is this fighter's share of the top damage; for example, 300 against a
        // maximum of 1200 gives 0.25.
        float value = (float)stats.damage / (float)maxDamage;
        StartCoroutine(GoSlider(slider, value));
    }

    /// <summary>
    /// Unlike the right side, this method takes the number of stars from the role table's
    /// StarLimit, reads the level from fighter.Level, and shows MVP without the arena check.
    /// </summary>
    void FillLeftActorInfo(FighterStatistics stats, GameObject itemGo, int maxDamage)
    {
        //设置角色Icon
        Image iconImg = FindElement<Image>(itemGo, "ImgFellow");

        RoleTable table = DataTableMgr.Instance.GetRoleTable(stats.fighter.Id);
        if (table != null)
        {
            UIUtility.FillIcon(table.ActorType, iconImg);
        }

        //设置头像框   
        iconImg = FindElement<Image>(itemGo, "ImgFellow/ImgFrame");
        UIUtility.FillHeroFrame(stats.fighter.Actor.Quality, iconImg, stats.fighter.Actor.Star);

        //设置星级
        for (int i = 0; table != null && i < table.StarLimit; ++i)
        {
            GameObject go = FindElementGo(itemGo, "ImgFellow/GrpFellowStar/ImgFellowStar" + i);
            // 从左到右填充
            UIUtility.FillNewStar(go, stats.fighter.Actor.Star, i, 0);
        }

        //等级
        Text txt = FindElement<Text>(itemGo, "ImgFellow/ImgLevelBg/LblNumberLevel");
        FillText(txt, (stats.isUltraCaster) ? string.Empty : stats.fighter.Level.ToString());

        // 伤害
        txt = FindElement<Text>(itemGo, "LbLDamage");
        FillText(txt, Mathf.RoundToInt(stats.damage).ToString());

        // MVP
        GameObject mvpGo = FindElementGo(itemGo, "ImgMVP");
        // The MVP marker needs only damage equal to the cross-side maximum; the dungeon type is
        // not checked.
        if (!mHaveLeftMVP && stats.damage == maxDamage)
        {
            ActiveGo(mvpGo);
        }
        else
        {
            DisActiveGo(mvpGo);
        }

        UIUtility.SetVisible(itemGo.transform, "ImageCaptain", stats.isUltraCaster);

        //设置统计条
        Slider slider = FindElement<Slider>(itemGo, "SliderFellowStone");
        float value = (float)stats.damage / (float)maxDamage;
        StartCoroutine(GoSlider(slider, value));
    }

    /// <summary>
    /// Resets the bar to 0, then adds 0.02 per fixed-update step until it reaches the target or 1.
    /// For example, a target of 0.25 stops after 13 steps at about 0.26, so the bar can overshoot
    /// by up to one step.
    /// </summary>
    IEnumerator GoSlider(Slider slider, float value)
    {
        slider.value = 0;
        while (slider.value < value && slider.value < 1f)
        {
            slider.value += 0.02f;
            yield return new WaitForFixedUpdate();
        }
    }

    void OnClickClose()
    {
        Close();
    }

    /// <summary>
    /// These flags are reset in InitializePage and read by the fill methods to gate the MVP marker.
    /// </summary>
    bool mHaveLeftMVP;
    bool mHaveRightMVP;

    /// <summary>
    /// Set in InitializePage when the statistics' dungeon type is Arena.
    /// </summary>
    bool mIsArean;

    BattleStatistics mStatistics;
}
