/// <summary>
/// Buff validity periods; only the first value is explicit, so Always is 1.
/// </summary>
public enum Buff_Available_Period
{
    Buff_Avilable_Alive = 0,//活着，保证角色一直存在
    Buff_Avilable_Always,   //一直有效，不受角色影响
}
