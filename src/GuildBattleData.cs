using UnityEngine;

public class GuildBattleData
{
}
