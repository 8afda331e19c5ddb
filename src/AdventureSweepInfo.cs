/*
 * Holds one scene's sweep state: last sweep time, status, type, and the current, free and credits
 * sweep counts.
 */
using System.Collections.Generic;


public class AdventureSweepInfo
{
    public AdventureSweepInfo() { }

    public int SceneId { get; set; }

    public long LastSweepTime { get; set; }

    public int CurrentSweepStatus { get; set; }

    public int CurrentSweepCount { get; set; }

    public int CurrentFreeSweepCount { get; set; }

    public int CurrentCreditsSweepCount { get; set; }

    public int SweepType { get; set; }

    public int SweepFreeRewardCount { get; set; }

    /// <summary>
    /// Rewards grouped under an int key; created empty so callers can add entries at once.
    /// </summary>
    public Dictionary<int, List<VirtualItem>> SweepRewardDic = new Dictionary<int, List<VirtualItem>>();
}
