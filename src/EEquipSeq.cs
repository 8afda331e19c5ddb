public enum EEquipSeq
{
    EES_Max = 0
}
