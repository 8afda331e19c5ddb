/*
 * Registers TaskSummonFellowItem.Creator with the task manager under type 1, caching the delegate
 * in a static field.
 */
using UnityEngine;

public class TaskRegister
{
    private static TaskMgr.TaskCreator cty;
    public static void RegisterAll()
    {
        TaskMgr instance = TaskMgr.Instance;
        int type = 1; ; if (cty == null) { cty = TaskSummonFellowItem.Creator; } ;
        instance.RegisterTask(type, cty);
    }
}
