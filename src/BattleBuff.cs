using UnityEngine;

public class BattleBuff
{
}
