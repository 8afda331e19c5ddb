using System.Collections.Generic;

/// <summary>
/// 红包信息
/// </summary>
public class AdventureRandomBoxInfo
{
    /// <summary>
    /// 场景ID
    /// </summary>
    public int SceneId { get; set; }
    
    /// <summary>
    /// 副本ID
    /// </summary>
    public int DungeonId { get; set; }
    
    /// <summary>
    /// 回合
    /// </summary>
    public int Turn { get; set; }
    
    /// <summary>
    /// 红包状态
    /// </summary>
    public int BoxStatus { get; set; }
    
    /// <summary>
    /// 领取红包概率
    /// </summary>
    public float GetBoxProbability { get; set; }
    
    /// <summary>
    /// 购买铲子次数
    /// </summary>
    public int BuyScoopCount { get; set; }
    
    /// <summary>
    /// 更新时间
    /// </summary>
    public int UpdateTime { get; set; }
    
    /// <summary>
    /// 宝箱内物品
    /// </summary>
    public List<VirtualItem> BoxItemList { get; set; }
}
