/*
 * Copies one row of the effect table, looked up by id through DataTableMgr, into serializable
 * fields, casting the follow and target types to their enums.
 */
using UnityEngine;
using EnumInfo;
[System.Serializable]
public class EffectData
{
    public int id;
    public string name;
    public string des;
    public int lifeTime;    
    public EffectFollowType followTargetType;
    public EffectTargetType targetType;
    public string targetObjName;
    public float delay;
    public Vector3 offset;
    public Vector3 rotation;
    public Vector3 mirrorRotation;
    public string effect;
    /** 特效声音 */
    public string sound;
    public bool repeatSound;
    public bool valid;
    public EffectData(int id)
    {
        // valid becomes true only when the row exists. Otherwise every other field keeps its
        // default, including id, which stays 0 rather than the requested id, and the failure is
        // logged. When the row exists, repeatSound is true only for a SoundRepeat of exactly 1, so
        // 2 gives false.
        valid = false;
        EffectTable effectTable = DataTableMgr.Instance.GetEffectTable(id);
        if (effectTable != null)
        {
            this.id = id;
            name = effectTable.Name;
            des = effectTable.Des;
            lifeTime = effectTable.LifeTime;    
            followTargetType = (EffectFollowType) effectTable.FollowType;
            targetType = (EffectTargetType)effectTable.TargetType;
            targetObjName = effectTable.TargetObjName;
            delay = effectTable.Delay;
            offset = effectTable.Offset;
            rotation = effectTable.Rotation;
            mirrorRotation = effectTable.MirrorRotation;
            effect = effectTable.Effect;
            /** 加载特效音频相关信息 */
            sound = effectTable.Sound;
            /** 设定重复播放 */
            repeatSound = effectTable.SoundRepeat == 1;
            valid = true;
        }
        else
        {
            Log.d("特效ID {0} 配置读取出错", id);
        }
    }
}
