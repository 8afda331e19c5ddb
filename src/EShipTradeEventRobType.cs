public enum EShipTradeEventRobType
{
    BeRob = 0,
    RobSuccess = 1,
    RobFail = 2,
    BeRobFail = 3
}
