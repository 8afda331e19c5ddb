public enum Buff_RemoveBuffType
{
    RemoveRandom = 0
}
