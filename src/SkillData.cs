/// <summary>
/// A skill's description and targeting, read from its role skill table row: name, icon and texts,
/// what it does, which side and floor it aims at, how it picks and filters targets, how many and
/// how far. valid is false when the row is missing.
/// </summary>
public class SkillData
{
    public int skillId;
    public bool valid;

    public string skillName = string.Empty;
    public string skillIcon = string.Empty;
    public string skillDesc = string.Empty;
    public string skillSpeDes = string.Empty;
    public string destinationDesc = string.Empty;

    public SkillFunctionType functionType;
    public Skill_Select_Type selectTargetType;
    public Target_Team_Type targetTeamType;
    public Skill_Target_Floor_Type targetFloorType;
    public int[] selectRules = new int[0];
    public int[] filterRules = new int[0];
    public int maxTargetNumber;
    public float skillDistance;

    public SkillData(int id)
    {
        skillId = id;
        RoleSkillTable table = DataTableMgr.Instance.GetRoleSkillTable(id);
        if (table == null)
        {
            return;
        }
        skillName = table.SkillName;
        skillIcon = table.SkillIcon;
        skillDesc = table.SkillDesc;
        skillSpeDes = table.SkillCharacteristcDesc;
        destinationDesc = table.DestinationDesc;
        functionType = (SkillFunctionType)table.FunctionType;
        selectTargetType = (Skill_Select_Type)table.SelectTargetType;
        targetTeamType = (Target_Team_Type)table.TargetTeamType;
        targetFloorType = (Skill_Target_Floor_Type)table.TargetFloorType;
        selectRules = table.SelectTargetRule ?? new int[0];
        filterRules = table.FilterTargetRule ?? new int[0];
        maxTargetNumber = table.TargetNum;
        skillDistance = table.SkillDistance;
        valid = true;
    }

    public void Dispose()
    {
        selectRules = null;
        filterRules = null;
        valid = false;
    }
}
