public enum ECompEventType
{
    ECET_Click = 0
}
