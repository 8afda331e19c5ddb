/*
 * Holds one combat area's identifiers, state, timing and behaviour flags, the fighters on each
 * side plus summoned fighters, and reports the area's box size.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗区域。
/// 提供重生点集合。
/// </summary>
public class BattleField : MonoBehaviour
{
	private const float MAX_BOX_HEIGHT = 4.5f;
	private const float DEFAULT_BOX_X = 10.0f;
	private const float DEFAULT_BOX_Y = 4.5f;
	private const float DEFAULT_BOX_Z = 20.0f;
    
    private Vector3 mAllowFightPositionDiff = new Vector3(0.3f, 0.01f, 0.75f);

	public int id;
    public BattleFieldState state;
    public bool enableDropDownShake;
	private float centerOffsetX;
	public float battleTime;

	private BoxCollider mBox = null;
    private Bounds mLocalBound = new Bounds();

    public List<Fighter> leftFighters = new List<Fighter>();
    public List<Fighter> rightFighters = new List<Fighter>();
    public List<Fighter> summonFighters = new List<Fighter>();

	public bool endAtOnce;
    public bool EnableLockLeftDeadFighter = false;

	public bool FixLeftPosition = false;
	public bool FixRightPosition = false;

	public int battleIndex = -1;

	private FighterBlock[] leftBlocks;
	private FighterBlock[] rightBlocks;
	private SpawnPoint[] sps;

	/// <summary>
	/// Caches the BoxCollider on first use and returns its size. Without a collider it returns 10
	/// by 4.5 by 20, and GetComponent is tried again on the next read.
	/// </summary>
	public Vector3 Size {
		get {
			if (mBox == null) {
				mBox = GetComponent<BoxCollider>();
			}
			if (mBox != null) {
                return mBox.size;
			} else {
				return new Vector3(DEFAULT_BOX_X, MAX_BOX_HEIGHT, DEFAULT_BOX_Z);
			}
		}
	}
}
