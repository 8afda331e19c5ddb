/// <summary>
/// Reuses the inherited quest task list parsing unchanged and adds no members.
/// </summary>
public class ProtoUpdateQuestToClient : ProtoEquipQuestTaskList
{
}
