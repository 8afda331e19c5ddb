/// <summary>
/// Declares contracts for a task's lifecycle, for moving on to the next task in a series, and for
/// tracking a task.
/// </summary>
internal interface ITask
{
    void Initialize();
    void UpdateData(CoreEvent evt);
    void CheckCondition();
    void CompleteTask();
}

internal interface ISeriesTask
{
    void GetSeriesNextTask();
}

internal interface ITaskTrack
{
    void Track();
}
