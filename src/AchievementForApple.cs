/*
 * Holds fixed achievement thresholds for three counters: level, owned heroes and five-star heroes.
 * Each counter has a list of thresholds and a dictionary that maps the same thresholds to string
 * ids. The tables are static, so every instance shares them, including the one Instance creates.
 * InitAchievementInfo rebuilds the tables, and GetNextAchievementCount picks the smallest
 * threshold in a list that is not below a given count.
 */
using System.Collections.Generic;
using System;

/// <summary>
/// 成就单例 有什么成就 可以直接作为单例的函数来添加
/// </summary>
public class AchievementForApple
{
    //天梯组队竞速
    private const string TeamFightId = "lb_teamfight";

    private static AchievementForApple _instance;
    public AchievementForApple()
    {
    }

    /// <summary>
    /// Creates the shared object on the first read and returns that same object on every later
    /// read; the constructor is public, so other instances can exist, but they all see the same
    /// static tables.
    /// </summary>
    public static AchievementForApple Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AchievementForApple();
            }
            return _instance;
        }
    }

    public void InitInfo()
    {
    }

    /// <summary>
    /// 根据数据初始化成就列表
    /// </summary>
    [NoToLua]
    private void InitAchievementInfo()
    {
        // Clearing comes first because Dictionary.Add throws on a key already present, so a second
        // run without it would fail at the first Add, and the lists would gain duplicate
        // thresholds.
        LevelAchievementList.Clear();
        LevelAchievementDic.Clear();
        FellowCountAchievementList.Clear();
        FellowCountAchievementDic.Clear();
        FellowSCountAchievementList.Clear();
        FellowSCountAchievementDic.Clear();

        //添加成就列表数据
        LevelAchievementList.Add(10);
        LevelAchievementList.Add(30);
        LevelAchievementList.Add(80);

        FellowCountAchievementList.Add(5);
        FellowCountAchievementList.Add(34);

        FellowSCountAchievementList.Add(1);
        FellowSCountAchievementList.Add(13);

        //添加成就map数据
        //场景等级type=1
        LevelAchievementDic.Add(10, "ach_level_10");//等级10
        LevelAchievementDic.Add(30, "ach_level_30");//等级30
        LevelAchievementDic.Add(80, "ach_level_80");//等级80

        //英雄个数type=2
        FellowCountAchievementDic.Add(5, "ach_hero_5");//拥有5个英雄
        FellowCountAchievementDic.Add(34, "ach_hero_34");//拥有34个英雄

        //5星英雄个数type=3
        FellowSCountAchievementDic.Add(1, "ach_s_hero_1");//5星英雄数1
        FellowSCountAchievementDic.Add(13, "ach_s_hero_13");//5星英雄数13
    }

    public void ReportLeaderboard(long value)
    {
        return;
    }

    //上传成就
    public void ReportArchivement(AchievementType type, int count)
    {

    }

    [NoToLua]
    private static int GetNextAchievementCount(List<int> list, int count)
    {
        if (list != null)
        {
            if (list.Count > 0)
            {
                // Sorting in place reorders the caller's list so the loop can stop at the first
                // match; with {10, 30, 80}, a count of 25 returns 30, a count of 30 returns 30,
                // and a count of 81 falls through.
                list.Sort();
                for (int i = 0; i < list.Count; i++)
                {
                    if (count <= list[i])
                    {
                        return list[i];
                    }
                }
            }
        }

        // Reached for a null list, an empty list, or a count above every threshold.
        return -1;
    }

    private static List<int> LevelAchievementList = new List<int>();
    private static Dictionary<int, string> LevelAchievementDic = new Dictionary<int, string>();
    private static List<int> FellowCountAchievementList = new List<int>();
    private static Dictionary<int, string> FellowCountAchievementDic = new Dictionary<int, string>();
    private static List<int> FellowSCountAchievementList = new List<int>();
    private static Dictionary<int, string> FellowSCountAchievementDic = new Dictionary<int, string>();
}
