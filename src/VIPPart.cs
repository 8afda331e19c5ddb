/// <summary>
/// Which part of the recharge page opens ("VIPPart" of its open parameters).
/// </summary>
public enum VIPPart
{
    FECTION_ADVENTURE_FINISH_ACTION5 = 5,
}
