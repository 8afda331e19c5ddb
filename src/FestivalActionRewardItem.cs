using UnityEngine;

public class FestivalActionRewardItem
{
}
