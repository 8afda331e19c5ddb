/*
 * Fills a battle-statistics panel with per-fighter and per-team damage figures, once, on its first
 * Update after Start has cached the close button and the battle's statistics object. Fighters are
 * split by TeamSide into the own side (0) and the other side, each drawn into up to five detail
 * slots found by name. GetMaxIndex picks one MVP per side through a chain of tie-breaks built on
 * GetMaxDamageNumber, and SetData marks that fighter's slot while summing the team totals shown in
 * the header rows.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BattleStatisticsUI : MonoBehaviour
{
    /// <summary>
    /// Set after the first SetData call and never cleared here, so the panel keeps the figures read
    /// on its first frame; re-enabling the object does not refresh them.
    /// </summary>
    private bool hasSet = false;
    // 关闭按钮
    Button btnClose;

    BattleStatistics mStatistics;

    void Start()
    {
        btnClose = transform.Find("ImgBackground/BtnClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() => { gameObject.SetActive(false); });

        // Cached in Start, which Unity runs before the first Update, so SetData can rely on it; a
        // battle must already exist when the panel starts.
        mStatistics = BattleSystemNew.Instance.Battle.BattleStatistics;
    }

    void Update()
    {
        // 将战斗统计数据填充到界面上
        if (hasSet == false)
        {
            SetData();
            hasSet = true;
        }
    }

    /// <summary>
    /// 返回所有最大值的索引
    /// </summary>
    private List<int> GetMaxDamageNumber(int[] damage)
    {
        // Collects every position holding the maximum, so the caller can tell whether the top
        // value is shared; for {5, 9, 9} it returns [1, 2].
        int maxNum = Mathf.Max(damage);
        List<int> indexes = new List<int>();
        for (int i = 0; i < damage.Length; i++)
        {
            if (maxNum == damage[i])
            {
                indexes.Add(i);
            }
        }
        return indexes;
    }

    /// <summary>
    /// 获取最大值索引
    /// </summary>
    private int GetMaxIndex(List<FighterStatistics> stats)
    {
        // A side without fighters gets -1; SetData compares against index + 1, so no slot is
        // marked on that side.
        if (stats.Count == 0)
        {
            return -1;
        }
        int index = -1;
        // 先获取总伤害最大值
        int[] damage = new int[stats.Count];
        for (int i = 0; i < stats.Count; i++)
        {
            // Damage is floored before comparing, so 100.7 and 100.2 count as a tie at 100.
            damage[i] = Mathf.FloorToInt(stats[i].damage);
        }
        List<int> maxIndexes = GetMaxDamageNumber(damage);
        // 如果最大伤害不唯一
        if (maxIndexes.Count != 1)
        {
            // 获取连击伤害最大值
            int[] comboDamage = new int[stats.Count];
	        for (int i = 0; i < stats.Count; i++)
	        {
	            // Fighters outside the current tie get -1, which puts them below any tied fighter
	            // whose floored value is zero or more, while positions still match stats.
	            int hurt = -1;
                if (maxIndexes.Contains(i))
                {
                    hurt = Mathf.FloorToInt(stats[i].comboDamage);
                }
                comboDamage[i] = hurt;
	        }
            maxIndexes = GetMaxDamageNumber(comboDamage);
            // 如果连击伤害最大值仍不唯一
            if (maxIndexes.Count != 1)
            {
                // 获取连击数最大值
                int[] comboNum = new int[stats.Count];
                for (int i = 0; i < stats.Count; i++)
                {
                    int comboCount = -1;
                    if (maxIndexes.Contains(i))
                    {
                        comboCount = Mathf.FloorToInt(stats[i].maxComboCount);
                    }
                    comboNum[i] = comboCount;
                }
                maxIndexes = GetMaxDamageNumber(comboNum);
                // 连击数仍相同时取第一个
                index = maxIndexes[0];
            }
            else // 连击伤害最大值唯一
            {
                index = maxIndexes[0];
            }           
        }
        else // 伤害最大值唯一
        {
            index = maxIndexes[0];
        }
        return index;
    }

    /// <summary>
    /// Walks the statistics twice in the same order, first to split them per side and find each
    /// side's MVP, then to fill the slots, so a fighter's position in its side list equals its slot
    /// number.
    /// </summary>
    private void SetData()
    {
        var datas = mStatistics.GetAllFighterStatistics();
        int selfIndex = 0;
        int enemyIndex = 0;
        float selfAllHurt = 0;
        float selfAllComboHurt = 0;
        float enemyAllHurt = 0;
        float enemyAllComboHurt = 0;
        // Stays 0 until the first other-side fighter with a non-zero Id is seen; that fighter's
        // icon and frame fill the enemy header.
        int enemyFighterId = 0;
        int iEnemyFighterQuality = 0;

        List<FighterStatistics> formerFightersStats = new List<FighterStatistics>();
        List<FighterStatistics> latterFightersStats = new List<FighterStatistics>();
        foreach (var p in datas)
        {
            if (p.fighter.TeamSide == 0)
            {
                formerFightersStats.Add(p);
            }
            else
            {
                latterFightersStats.Add(p);
            }
        }

        int formerMaxIndex = GetMaxIndex(formerFightersStats);
        int latterMaxIndex = GetMaxIndex(latterFightersStats);
        foreach (var p in datas)
        {
            Transform t = null;
            if (p.fighter.TeamSide == 0)
            {
                t = transform.Find("ImgBackground/GrpOwnHurt/GridContent/GrpHurtDetail" + selfIndex);
                selfAllHurt += p.damage;
                selfAllComboHurt += p.comboDamage;
                // Incremented after the slot lookup, so from here selfIndex is the slot number
                // plus one, which is why the MVP test adds 1 to the max index.
                selfIndex++;
            }
            else
            {
                t = transform.Find("ImgBackground/GrpEnemyHurt/GridContent/GrpHurtDetail" + enemyIndex);
                enemyAllHurt += p.damage;
                enemyAllComboHurt += p.comboDamage;
                if (enemyFighterId == 0)
                {
                    enemyFighterId = p.fighter.Id;
                    iEnemyFighterQuality = p.fighter.Actor.Quality;
                }
                enemyIndex++;
            }

            // t is null when no slot with that number exists, such as for a sixth fighter on one
            // side; the fighter is then not drawn, though its damage is already in the totals.
            if (t != null)
            {
                t.Find("NubChain").GetComponent<Text>().text = p.maxComboCount.ToString();
                t.Find("NubHurt").GetComponent<Text>().text = Mathf.FloorToInt(p.comboDamage).ToString();
                // Combo share of total damage via {0:P}, e.g. 50 of 200 gives 25.00%; zero or
                // negative damage shows 0.00% without dividing.
                t.Find("NubAddition").GetComponent<Text>().text = p.damage <= 0 ? "0.00%" : string.Format("{0:P}", p.comboDamage / p.damage);
                t.Find("NubTotalHurt").GetComponent<Text>().text = Mathf.FloorToInt(p.damage).ToString();
                GameObject MVP = t.Find("ImgMarkMvp").gameObject;
                Image img = t.GetComponent<Image>();
                // The other side is tested with TeamSide == 1, so a fighter whose side is neither
                // 0 nor 1 fills a slot but is never marked.
                if ((p.fighter.TeamSide == 0 && (selfIndex == formerMaxIndex + 1))
                    ||(p.fighter.TeamSide == 1 && (enemyIndex == latterMaxIndex + 1)))
                {
                    img.color = new Color(1, 1, 1, 1);
                    MVP.SetActive(true);
                }
                else
                {
                    img.color = new Color(1, 1, 1, 150f / 255);
                    MVP.SetActive(false);
                }
                Image imgFighter = t.Find("ImgFellow").GetComponent<Image>();
                Image imgFighterFrame = t.Find("ImgFellow/ImgFrame").GetComponent<Image>();
                UIUtility.FillIcon(p.fighter.Id, imgFighter);
                UIUtility.FillFrameByID(p.fighter.Id, imgFighterFrame);
            }         
        }
        // Slots past the last filled one are hidden; the lookup has no null check, so
        // GrpHurtDetail0 to GrpHurtDetail4 must exist on both sides.
        for (int i = selfIndex; i < 5; i++)
        {
            transform.Find("ImgBackground/GrpOwnHurt/GridContent/GrpHurtDetail" + i).gameObject.SetActive(false);
        }
        for (int i = enemyIndex; i < 5; i++)
        {
            transform.Find("ImgBackground/GrpEnemyHurt/GridContent/GrpHurtDetail" + i).gameObject.SetActive(false);
        }
        // 己方的总伤害		
        transform.Find("ImgBackground/GrpOwnHurt/ImgBG/LblTotalHurt").GetComponent<Text>().text = Mathf.FloorToInt(selfAllHurt).ToString();
        // 己方的连击伤害
        transform.Find("ImgBackground/GrpOwnHurt/ImgBG/LblHurtDetail/NubHurtDetail").GetComponent<Text>().text = Mathf.FloorToInt(selfAllComboHurt).ToString();
        // 己方的额外加成
        if(selfAllHurt > 0)
        {
            // Floored to a whole percent, e.g. 75 combo damage of 300 total gives 25%.
            transform.Find("ImgBackground/GrpOwnHurt/ImgBG/LblHurtUpDetail/NubHurtUpDetail").GetComponent<Text>().text =
                Mathf.FloorToInt(100 * selfAllComboHurt / selfAllHurt).ToString() + "%";
        }
        else
        {
            transform.Find("ImgBackground/GrpOwnHurt/ImgBG/LblHurtUpDetail/NubHurtUpDetail").GetComponent<Text>().text = "0%";
        }
                
		// Any exception while loading the local player's portrait is swallowed, so the enemy
		// section below is still filled.
		try{
			// 己方的Icon
            transform.Find("ImgBackground/GrpOwnHurt/ImgBG/GrpHead/ImgMask/ImgFellow").GetComponent<Image>().sprite = PortraitData.Instance.LoadIcon(GameMgr.Instance.LocalPlayerInfo.PortraitIconID);
            transform.Find("ImgBackground/GrpOwnHurt/ImgBG/GrpHead/ImgFrame").GetComponent<Image>().sprite = PortraitData.Instance.LoadFrame(GameMgr.Instance.LocalPlayerInfo.PortraitFrameIconID);
		}catch{}
        
        // 对方总伤害		
        transform.Find("ImgBackground/GrpEnemyHurt/ImgBG/LblTotalHurt").GetComponent<Text>().text = Mathf.FloorToInt(enemyAllHurt).ToString();
        // 对方的连击伤害
        transform.Find("ImgBackground/GrpEnemyHurt/ImgBG/LblHurtDetail/NubHurtDetail").GetComponent<Text>().text = Mathf.FloorToInt(enemyAllComboHurt).ToString();
        // 对方的额外加成
        if(enemyAllHurt > 0)
        {
            transform.Find("ImgBackground/GrpEnemyHurt/ImgBG/LblHurtUpDetail/NubHurtUpDetail").GetComponent<Text>().text =
                Mathf.FloorToInt(100 * enemyAllComboHurt / enemyAllHurt).ToString() + "%";
        }
        else
        {
            transform.Find("ImgBackground/GrpEnemyHurt/ImgBG/LblHurtUpDetail/NubHurtUpDetail").GetComponent<Text>().text = "0%";
        }
                
		// Skipped when no other-side fighter with a non-zero Id was found, leaving the enemy
		// header images unchanged.
		if(enemyFighterId != 0){
   			Image imgFighter = transform.Find("ImgBackground/GrpEnemyHurt/ImgBG/GrpHead/ImgMask/ImgFellow").GetComponent<Image>();
			Image imgFighterFrame = transform.Find("ImgBackground/GrpEnemyHurt/ImgBG/GrpHead/ImgFrame").GetComponent<Image>();
   			UIUtility.FillIcon(enemyFighterId, imgFighter);
			UIUtility.FillFrameByID(enemyFighterId, imgFighterFrame);
		}
    }
    
}
