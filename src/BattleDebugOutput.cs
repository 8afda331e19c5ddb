/*
 * Draws a debug overlay over a running battle and drives its pause state from the numeric keypad.
 * Update reads keys once per frame and changes three shared fields: whether the panel is shown,
 * which page is selected, and a request to pause again on the next frame. OnGUI reads those fields
 * and always draws the key hint. When the panel is on, it draws page 0 as a battle summary or page
 * n as the nth fighter from the fighter manager. Both methods do nothing until the battle
 * singleton, its battle and its fighter manager all exist.
 */
using UnityEngine;

public class BattleDebugOutput : MonoBehaviour
{
    private bool mIsShowInfo = false;
    /// <summary>
    /// Selected page: 0 is the battle summary and n is fighter n-1. Update moves it with no bounds
    /// check, and OnGUI clamps and wraps it before use.
    /// </summary>
    private int mInfoIdx = 0;
    private bool mIsPausedAtNextFrame = false;

    private void Update()
    {
        if (BattleSystemNew.Instance == null ||
            BattleSystemNew.Instance.Battle == null ||
            BattleSystemNew.Instance.Battle.FighterMgr == null)
        {
            return;
        }

        var battle = BattleSystemNew.Instance.Battle;

        // Set by numpad + on an earlier frame, which unpaused the battle. Pausing again here,
        // before any key is read, leaves the battle running only for the interval between those
        // two Updates.
        if (mIsPausedAtNextFrame)
        {
            BattleSystemNew.Instance.DoPause(true);
            mIsPausedAtNextFrame = false;
        }

        if (Input.GetKeyUp(KeyCode.KeypadMultiply))
        {
            mIsShowInfo = !mIsShowInfo;
            // Showing the panel pauses the battle and hiding it resumes it, so closing the panel
            // also clears any pause set by numpad - or +.
            if (mIsShowInfo)
            {
                BattleSystemNew.Instance.DoPause(true);
            }
            else
            {
                BattleSystemNew.Instance.DoPause(false);
            }
        }

        if (mIsShowInfo)
        {
            // These keys act only while the panel is shown, and the else-if chain handles at most
            // one of them per frame.
            if (Input.GetKeyUp(KeyCode.KeypadMinus))
            {
                // Flips the pause state by reading battle.IsPaused, so repeated presses alternate
                // between paused and running.
                BattleSystemNew.Instance.DoPause(!battle.IsPaused);
            }
            else if (Input.GetKeyUp(KeyCode.KeypadPlus))
            {
                BattleSystemNew.Instance.DoPause(false);
                // Unpause now and ask the next Update to pause again, which steps the battle
                // forward by one frame.
                mIsPausedAtNextFrame = true;
            }
            else if (Input.GetKeyUp(KeyCode.PageDown))
            {
                ++mInfoIdx;
            }
            else if (Input.GetKeyUp(KeyCode.PageUp))
            {
                --mInfoIdx;
            }
        }
    }

    private void OnGUI()
    {
        if (BattleSystemNew.Instance == null ||
            BattleSystemNew.Instance.Battle == null ||
            BattleSystemNew.Instance.Battle.FighterMgr == null)
        {
            return;
        }

        ShowHint();

        // The hint line is drawn on every OnGUI call; only the pages below depend on the panel
        // being shown.
        if (!mIsShowInfo) return;

        var battle = BattleSystemNew.Instance.Battle;

        // adjust index
        if (mInfoIdx < 0)
        {
            // Negative values clamp to 0 instead of wrapping, so PageUp stops at the battle
            // summary rather than jumping to the last fighter.
            mInfoIdx = 0;
        }
        else if (mInfoIdx > 0)
        {
            var fighters = battle.FighterMgr.AllFighters;
            // Positive values wrap over fighter count plus one pages. With 3 fighters, 4 becomes 0
            // (the battle page) and 5 becomes 1 (the first fighter).
            mInfoIdx %= (fighters.Count + 1);
        }

        if (mInfoIdx == 0)
        {
            ShowBattleInfo();
        }
        else
        {
            // Page n maps to list entry n-1 because page 0 is taken by the battle summary.
            ShowFighterInfo(battle.FighterMgr.AllFighters[mInfoIdx - 1]);
        }
    }

    private void ShowHint()
    {
        // The hint sits at y 100, and both info pages start at y 150 just below it.
        GUILayout.BeginArea(new Rect(50, 100, 1000, 50));
        GUILayout.Label("numpad * : pause and show info;  numpad - : switch pause;  numpad + : next frame pause");
        GUILayout.EndArea();
    }

    private void ShowBattleInfo()
    {
        GUILayout.BeginArea(new Rect(50, 150, 1000, 600));

        var battle = BattleSystemNew.Instance.Battle;

        var info = "state:" + battle.CurrentState.ToString();
        info += "\tmode:" + battle.GameMode;
        info += "\tdungeon:" + battle.DungeonId;
        info += "\ttype:" + battle.DungeonType;
        info += "\tframe:" + battle.FrameCount;
        GUILayout.Label(info);

        // The per-field lines read from BattleScene and are drawn only while a current battle
        // field exists.
        if (battle.CurrentBattleField != null)
        {
            var bf = battle.CurrentBattleField;
            GUILayout.Label("battle info:");
            GUILayout.Label("\tidx:" + battle.BattleScene.CurrentBattleIdx);
            GUILayout.Label("\tfield:" + battle.BattleScene.CurrentBattleInfo.fieldid);
            GUILayout.Label("\ttime:" + battle.BattleScene.TotalBattleTime);
            GUILayout.Label("\tstate:" + battle.CurrentBattleField.CurrentState);
            GUILayout.Label("\tpos:" + bf.FloorCenter.ToString("f2"));
            GUILayout.Label("\tforward:" + bf.Forward.ToString("f2"));
        }

        // Joins the left team, right team and shared lock arrays in that order, each as its own
        // bracketed list.
        GUILayout.Label("skill lock: "
            + GetFloatArrayStr(battle.SkillLockMgr.LeftTeamLocks)
            + GetFloatArrayStr(battle.SkillLockMgr.RightTeamLocks)
            + GetFloatArrayStr(battle.SkillLockMgr.AllTeamLocks));

        GUILayout.Label("stat: ");
        {
            var stats = battle.BattleStatistics.GetAllFighterStatistics();
            foreach (var t in stats)
            {
                // Statistics entries without a fighter are skipped; each remaining entry prints
                // id, damage and heal.
                if (t.fighter == null)
                {
                    continue;
                }
                GUILayout.Label("    " + t.fighter.Id + " " + t.damage + " " + t.heal);
            }

            GUILayout.EndArea();
        }
    }

    private void ShowFighterInfo(Fighter fighter)
    {
        GUILayout.BeginArea(new Rect(50, 150, 1000, 600));

        var info = "id:" + fighter.Id;
        info += "\tname:" + fighter.Name;
        info += "\twave:" + fighter.Wave;
        info += "\tspawned:" + fighter.IsSpawned;
        info += "\tdisposed:" + fighter.IsDisposed;
        info += "\tteam:" + fighter.TeamSide;
        info += "\tlevel:" + fighter.Level;
        info += "\tstar:" + fighter.Actor.Star;
        GUILayout.Label(info);

        info = "\tatk:" + fighter.Attack.ToString("f2");
        info += "\tm-atk:" + fighter.MagicAttack.ToString("f2");
        info += "\tdef:" + fighter.Defense.ToString("f2");
        info += "\tm-def:" + fighter.MagicDefense.ToString("f2");
        info += "\tcrit:" + fighter.Crit.ToString("f2");
        info += "\tdodge:" + fighter.DodgeRate.ToString("f2");
        GUILayout.Label(info);

        info = "\tlife:" + fighter.Life;
        info += "\tmana:" + fighter.Mana;
        info += "\trage:" + fighter.Rage;
        GUILayout.Label(info);

        info = "\tcrit_resis:" + fighter.CritResistance;
        info += "\tpenetration:" + fighter.IgnoreDefense;
        info += "\tmpenetration:" + fighter.MagicPenetration;
        info += "\tshield:" + fighter.BuffMgr.ShieldValue;
        info += "\taccuracy:" + fighter.HitRate;
        GUILayout.Label(info);

        info = "\tstate:" + fighter.CurrentStateId;
        GUILayout.Label(info);

        // Buffs, transform, cooldowns and the current skill are read only for a fighter that is
        // spawned and not yet disposed.
        if (fighter.IsSpawned && !fighter.IsDisposed)
        {
            info = "\tbuffs:[";
            for (var i = 0; i < fighter.StateData.BuffMgr.BuffList.Count; i++)
            {
                // Stopped buffs stay in the list but are left out of the line; each kept buff
                // prints as id:remaining time.
                if (fighter.StateData.BuffMgr.BuffList[i].HasBeenStop) continue;
                info += fighter.StateData.BuffMgr.BuffList[i].BuffId + ":" + fighter.StateData.BuffMgr.BuffList[i].LeftTime.ToString("f2") + ", ";
            }
            info += "]";
            GUILayout.Label(info);

            GUILayout.Label("\tpos:" + fighter.Position.ToString("f2"));
            GUILayout.Label("\tforward:" + fighter.Forward.ToString("f2"));

            GUILayout.Label("\tskillcd:" + GetFloatArrayStr(fighter.StateData.SkillStateData.SkillCds));

            GUILayout.Label("\tcommoncd:" + string.Format("{0:0.000}, ", fighter.StateData.SkillStateData.CommonCd));

            if (fighter.CurrentSkill != null)
            {
                info = "\tcurrent_skill:" + fighter.CurrentSkill.Id;
                info += "\tskill_lv:" + fighter.CurrentSkill.Level;
                info += "\tskill_frame:" + fighter.StateData.SkillStateData.Frame;
                GUILayout.Label(info);
            }
        }

        GUILayout.EndArea();
    }

    /// <summary>
    /// Formats each value with three decimals followed by a comma and a space. For example, {1.5,
    /// 0} gives "[1.500, 0.000, ]" and an empty array gives "[]".
    /// </summary>
    private string GetFloatArrayStr(float[] fArray)
    {
        var s = "[";
        foreach (var f in fArray)
        {
            s += string.Format("{0:0.000}, ", f);
        }
        s += "]";
        return s;
    }
}
