/*
 * Fetches and caches, per hero, what the server says resetting level, quality, potential or skill
 * would return and cost. RequestBackData sends the request unless one is in flight.
 * OnRequestBackData clears and refills eight item lists and four costs, then announces the result
 * with a HERO_GETRESETDATA event carrying the error code. When mbHasGotData is set,
 * RequestBackData only dispatches the event with 0. Callers read the Normal list or the other one
 * per reset type.
 */
using System;
using System.Collections.Generic;

public class PlayerActorResetData
{
    PlayerActor mActor;

    /// <summary>
    /// mbRequesting blocks overlapping requests until the response handler runs.
    /// </summary>
    bool mbRequesting = false;
    bool mbHasGotData = false;

    /// <summary>
    /// Each type matches a response group at index type - 1: quality 0, level 1, potential 2, skill
    /// 3.
    /// </summary>
    public const int ResetTypeLevel = 2;
    public const int ResetTypeQuality = 1;
    public const int ResetTypePotential = 3;
    public const int ResetTypeSkill = 4;
    
    public int LevelBackCost { get; private set; }
    public int QualityBackCost { get; private set; }
    public int PotentialBackCost { get; private set; }
    public int SkillBackCost { get; private set; }

    List<ItemStruct> LevelBackData = null;
    List<ItemStruct> QualityBackData = null;
    List<ItemStruct> PotentialBackData = null;
    List<ItemStruct> SkillBackData = null;
    List<ItemStruct> NormalLevelBackData = null;
    List<ItemStruct> NormalQualityBackData = null;
    List<ItemStruct> NormalPotentialBackData = null;
    List<ItemStruct> NormalSkillBackData = null;
    /// <summary>
    /// Built from server triples ordered [Type, ID, Count].
    /// </summary>
    public struct ItemStruct
    {
        public int ID;
        public int Type;
        public int Count;
    }

    /// <summary>
    /// All eight lists are created here and only cleared or filled afterwards, so the getters
    /// always return the same list objects.
    /// </summary>
    public PlayerActorResetData(PlayerActor actor)
    {
        mActor = actor;
        LevelBackData = new List<ItemStruct>();
        QualityBackData = new List<ItemStruct>();
        PotentialBackData = new List<ItemStruct>();
        SkillBackData = new List<ItemStruct>();
        NormalLevelBackData = new List<ItemStruct>();
        NormalQualityBackData = new List<ItemStruct>();
        NormalPotentialBackData = new List<ItemStruct>();
        NormalSkillBackData = new List<ItemStruct>();
    }

    /// <summary>
    /// Returns the last parsed cost for the type. Potential costs 0 when the actor's PotentialData
    /// reports no reset needed, and unknown types cost 0.
    /// </summary>
    public int GetDataBackCost(int type)
    {
        switch (type)
        {
            case (int)ResetTypeLevel:
                return LevelBackCost;
            case (int)ResetTypeQuality:
                return QualityBackCost;
            case (int)ResetTypePotential:
                if (mActor != null)
                {
                    if (!mActor.PotentialData.IsNeedReset())
                        return 0;

                    return PotentialBackCost;
                }
                return PotentialBackCost;
            case (int)ResetTypeSkill:
                return SkillBackCost;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// nomal true selects the Normal list. Callers get the live list, which a later response clears
    /// and refills in place.
    /// </summary>
    public List<ItemStruct> GetLevelBackData(bool nomal)
    {
        if (nomal)
            return NormalLevelBackData;

        return LevelBackData;
    }

    public void ResetLevelBackData()
    {
        if(NormalLevelBackData != null)
            NormalLevelBackData.Clear();

        if(LevelBackData != null)
            LevelBackData.Clear();
    }

    public List<ItemStruct> GetQualityBackData(bool nomal)
    {
        if (nomal)
            return NormalQualityBackData;

        return QualityBackData;
    }

    public void ResetQualityBackData()
    {
        if(NormalQualityBackData != null)
            NormalQualityBackData.Clear();

        if(QualityBackData != null)
            QualityBackData.Clear();
    }

    public List<ItemStruct> GetPotentialBackData(bool nomal)
    {
        if (nomal)
            return NormalPotentialBackData;

        return PotentialBackData;
    }

    public void ResetPotentialBackData()
    {
        if(NormalPotentialBackData != null)
            NormalPotentialBackData.Clear();

        if(PotentialBackData != null)
            PotentialBackData.Clear();
    }

    public List<ItemStruct> GetSkillBackData(bool nomal)
    {
        if (nomal)
            return NormalSkillBackData;

        return SkillBackData;
    }

    public void ResetSkillBackData()
    {
        NormalSkillBackData.Clear();
        SkillBackData.Clear();
    }

    /// <summary>
    /// Only clears the flag; the lists and costs keep their values.
    /// </summary>
    public void ResetGotDataFlag()
    {
        mbHasGotData = false;
    }

    void ResetData()
    {
        NormalQualityBackData.Clear();
        QualityBackData.Clear();
        
        NormalLevelBackData.Clear();
        LevelBackData.Clear();

        NormalPotentialBackData.Clear();
        PotentialBackData.Clear();

        NormalSkillBackData.Clear();
        SkillBackData.Clear();
    }

    /// <summary>
    /// Requires a non-null actor. The actor ID and type are sent with a trailing 0.
    /// </summary>
    public void RequestBackData(int type = 0)
    {
        if (mbRequesting)
            return;

        if (mbHasGotData)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.HERO_GETRESETDATA, 0));
            return;
        }

        mbRequesting = true;
        //发送请求返还材料
        GameMgr.Instance.rpc.Call("get_reset_fellow_award",new object[] { mActor.ID , type , 0 }, OnRequestBackData);
    }

    /// <summary>
    /// Element 0 is the error code. On success, all lists are cleared before parsing so a repeated
    /// response replaces rather than appends. Element 1 must hold at least four groups, each
    /// [normal list, other list, cost]. With fewer groups the lists stay empty and the costs keep
    /// their old values. The event is dispatched in every case with the code.
    /// </summary>
    void OnRequestBackData(JSONObject response)
    {
        mbRequesting = false;
        Log.d("OnRequestBackData:{0}",response.Print());
        int ErrorCode = (int)response[0].n;
        if (ErrorCode == 0)
        {
            ResetData();
            JSONObject data = response[1];
            if (data != null && data.Count >= 4)
            {
                //quality                
                JSONObject qualityData = data[0][0];
                Log.d("qualityData:{0}", qualityData.Print());
                for (int i = 0; i < qualityData.Count; ++i)
                {
                    ItemStruct calm = new ItemStruct();
                    // For example, an entry [2, 1001, 5] gives Type 2, ID 1001 and Count 5.
                    calm.ID = (int)qualityData[i][1].n;
                    calm.Type = (int)qualityData[i][0].n;
                    calm.Count = (int)qualityData[i][2].n;
                    NormalQualityBackData.Add(calm);
                }
                qualityData = data[0][1];
                Log.d("qualityData:{0}", qualityData.Print());
                for (int i = 0; i < qualityData.Count; ++i)
                {
                    ItemStruct m = new ItemStruct();
                    m.ID = (int)qualityData[i][1].n;
                    m.Type = (int)qualityData[i][0].n;
                    m.Count = (int)qualityData[i][2].n;
                    QualityBackData.Add(m);
                }
                // The third element of each group is that reset's cost.
                QualityBackCost = (int)data[0][2].n;
                //level
                JSONObject levelData = data[1][0];
                Log.d("levelData:{0}", levelData.Print());
                for (int i = 0; i < levelData.Count; ++i)
                {
                    ItemStruct calm = new ItemStruct();
                    calm.ID = (int)levelData[i][1].n;
                    calm.Type = (int)levelData[i][0].n;
                    calm.Count = (int)levelData[i][2].n;
                    NormalLevelBackData.Add(calm);
                }
                levelData = data[1][1];
                Log.d("levelData:{0}", levelData.Print());
                for (int i = 0; i < levelData.Count; ++i)
                {
                    ItemStruct m = new ItemStruct();
                    m.ID = (int)levelData[i][1].n;
                    m.Type = (int)levelData[i][0].n;
                    m.Count = (int)levelData[i][2].n;
                    LevelBackData.Add(m);
                }
                LevelBackCost = (int)data[1][2].n;
                //potential
                JSONObject potentialData = data[2][0];//normal
                Log.d("potentialData:{0}", potentialData.Print());
                for (int i = 0; i < potentialData.Count; ++i)
                {
                    ItemStruct calm = new ItemStruct();
                    calm.ID = (int)potentialData[i][1].n;
                    calm.Type = (int)potentialData[i][0].n;
                    calm.Count = (int)potentialData[i][2].n;
                    NormalPotentialBackData.Add(calm);
                }
                potentialData = data[2][1];
                Log.d("potentialData:{0}", potentialData.Print());
                for (int i = 0; i < potentialData.Count; ++i)
                {
                    ItemStruct m = new ItemStruct();
                    m.ID = (int)potentialData[i][1].n;
                    m.Type = (int)potentialData[i][0].n;
                    m.Count = (int)potentialData[i][2].n;
                    PotentialBackData.Add(m);
                }
                PotentialBackCost = (int)data[2][2].n;
                //skill
                JSONObject skillData = data[3][0];
                Log.d("skillData:{0}", skillData.Print());
                for (int i = 0; i < skillData.Count; ++i)
                {
                    ItemStruct calm = new ItemStruct();
                    calm.ID = (int)skillData[i][1].n;
                    calm.Type = (int)skillData[i][0].n;
                    calm.Count = (int)skillData[i][2].n;
                    NormalSkillBackData.Add(calm);
                }
                skillData = data[3][1];
                Log.d("skillData:{0}", skillData.Print());
                for (int i = 0; i < skillData.Count; ++i)
                {
                    ItemStruct m = new ItemStruct();
                    m.ID = (int)skillData[i][1].n;
                    m.Type = (int)skillData[i][0].n;
                    m.Count = (int)skillData[i][2].n;
                    SkillBackData.Add(m);
                }
                SkillBackCost = (int)data[3][2].n;
            }
        }

        // Listeners receive the server's error code; 0 means the lists were refreshed.
        EventMgr.Instance.DispatchEvent(new CoreEvent((int)GameEventID.HERO_GETRESETDATA, ErrorCode));
    }
}
