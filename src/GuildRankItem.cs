/*
 * Plain record for one guild ranking row: name, rank, id, power, activity, member counts and icon
 * data.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class GuildRankItem
{
	public string name;
	public int rankValue;
	public int guildId;
	public int fightingValue;
	public int activeValue;
	public int maxPeopleCount;
	public int peopleCount;
	public int guildIconId;
	public int guildColorId;
	public int guildAchievementLevel;
}
