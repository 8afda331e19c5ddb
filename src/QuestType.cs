using UnityEngine;

/// <summary>
/// Values start at 1, so default(QuestType), which is 0, matches no named task type.
/// </summary>
public enum QuestType
{
    SeriesTask = 1, //主线任务
    DailyTask = 2,  //日常任务
    ActivityTask = 3, //活动任务
    OtherTask = 4, //其他任务
}
