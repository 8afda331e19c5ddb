using UnityEngine;

public class ShipTradingData
{
}
