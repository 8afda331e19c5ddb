/*
 * Holds one bullet effect's settings, copied field by field from the bullet table row for the
 * given ID, with integer codes cast to the effect enums. If no row exists, an error with the ID is
 * logged and every field keeps its default, including id, which then stays 0.
 */
using System;
using UnityEngine;

[Serializable]
public class SecondActorData
{
	public SecondActorData(int id)
	{
		BulletTable bulletTable = DataTableMgr.Instance.GetBulletTable(id);
		if (bulletTable != null)
		{
			this.id = id;
			name = bulletTable.Name;
			description = bulletTable.Des;
			followType = (EffectFollowType)bulletTable.FollowType;
			targetType = (EffectTargetType)bulletTable.TargetType;
			targetObjName = bulletTable.TargetObjName;
			offset = bulletTable.Offset;
			rotation = bulletTable.Rotation;
			effect = bulletTable.Effect;
			actorType = (EffectType)bulletTable.EffectType;
			hitDestroyType = (BulletHitDestroyType)bulletTable.Festroy;
			festroyEffectId = bulletTable.FestroyEffect;
			scale = bulletTable.Scale;
			// A scale of zero from the table is read as unset and becomes Vector3.one, so an
			// all-zero value never shrinks the effect away.
			if (scale == Vector3.zero)
			{
				scale = Vector3.one;
			}
			lifeTime = bulletTable.LifeTime;
			speed = bulletTable.Speed;
			sound = bulletTable.Sound;
			targetOffset = bulletTable.TargetOffset;
			targetRandomRange = bulletTable.TargetRandomRange;
			startOffset = bulletTable.StartOffset;
			startRandomRange = bulletTable.StartRandomRange;
			startDirectionRandomRange = bulletTable.StartDirectionRandomRange;
			moveType = (SecondActorMoveType)bulletTable.MoveType;
			// Repeating is turned on only when the table value is exactly 1.
			repeatSound = (bulletTable.SoundRepeat == 1);
		}
		else
		{
			Log.E("读取子弹特效数据 {0} 出错", new object[]
			{
				id
			});
		}
	}


	public int id;


	public string name;


	public string description;


	public EffectFollowType followType;


	public EffectTargetType targetType;


	public string targetObjName;


	public Vector3 offset;


	public Vector3 rotation;


	public string effect;


	public EffectType actorType;


	public int festroyEffectId;


	public Vector3 scale;


	public int lifeTime;


	public int speed;


	public string sound;


	public Vector3 targetOffset;


	public BulletHitDestroyType hitDestroyType;


	public Vector2 targetRandomRange;


	public Vector3 startOffset;


	public Vector2 startRandomRange;


	public int startDirectionRandomRange;


	public SecondActorMoveType moveType;


	public bool repeatSound;
}
