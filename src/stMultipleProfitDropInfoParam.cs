using UnityEngine;

public class stMultipleProfitDropInfoParam
{
}
