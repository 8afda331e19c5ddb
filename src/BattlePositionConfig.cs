using UnityEngine;
using System;

/// <summary>
/// Fighter positions within a formation block, plus attack ranges for each row.
/// </summary>
[Serializable]
public class BattlePositionConfig
{
	/// <summary>
	/// Five fixed slots, one per fighter index. The X value sets depth and Y spreads the fighters
	/// sideways; for example, slot 3 works out to X = 1.5/2*3/2 = 0.5625.
	/// </summary>
	public Vector2[] positionInBlock = new Vector2[5]{
		new Vector2(0f, -2.5f), 
		new Vector2(0.75f/2, 0f), 
		new Vector2(0.75f, 2.5f),
		new Vector2(1.5f/2*3/2, -2.5f/2), 
		new Vector2(1.5f, 2.5f/2)};

	/// <summary>
	/// The front, middle and back ranges increase in steps of 3.
	/// </summary>
	public float attackDistanceFront = 3.5f;
	public float attackDistanceMiddle = 6.5f;
	public float attackDistanceBack = 9.5f;


	// whether default position of fighter is keeped as team center
	public bool keepCenter = true;
}
