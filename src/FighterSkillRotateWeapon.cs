/*
 * Defines integer axis codes 1 to 6 for forward, up, right and their inverses. The component
 * beside them only holds a node name, a look-at target, a speed and two axis codes.
 */
using UnityEngine;

public sealed class GoAxis
{
	public const int Forward = 1;
	
	public const int Up = 2;
	
	public const int Right = 3;
	
	public const int InverseForward = 4;
	
	public const int InverseUp = 5;
	
	public const int InverseRight = 6;
}

public class FighterSkillRotateWeapon : MonoBehaviour
{
	public string nodeName;
	public Transform lookAt;
	public float speed;
	public int upAxis;
	public int forwardAxis;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDisable()
	{
	}
}
