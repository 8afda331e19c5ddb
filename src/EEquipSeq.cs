/// <summary>
/// Equipment slots (EquipItemNew.EquipSeq runs 1..EES_Max). LocalPlayerInfoData sizes a fellow's slot array with
/// EES_Max and indexes it at EquipSeq - 1: the six slots EquipDataNew and FellowEquipNew hold (EQUIPMENT_MAX).
/// </summary>
public enum EEquipSeq
{
    EES_Max = 6
}
