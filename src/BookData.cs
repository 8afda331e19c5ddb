/*
 * Computes hero illustration combination data from DataTableMgr tables and the local player's
 * fellows: combination star levels, the buffs active at each star, and the text lines that
 * describe them. It also sends server requests to unlock combination buffs, sync family portraits
 * and claim equipment illustration rewards. All four request methods share one mbRequesting flag,
 * so only one of them can be pending at a time, and each response handler clears the flag.
 * GetCalculateSpecialBuffStar stores the first buff id of the active star in mNowActiveBuff.
 * GetBuffDsc and GetBuffByFellowId read that field right after they call it, so that call must
 * come first. The equipment part groups owned equipment by illustration group and merges the
 * attributes of complete groups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BookData
{
    bool mbRequesting;
    bool mbDisposed;
    /// <summary>
    /// First buff id of the star found by the last GetCalculateSpecialBuffStar call. A call that
    /// finds no star leaves the previous value in place.
    /// </summary>
    int mNowActiveBuff;
    float mPreChangeTime;
    int mCurrentSellShopType;
    int mBuyNum;

    /// <summary>
    /// Captured once when the object is built. The request callbacks and the equipment code use
    /// this reference, while the other methods read GameMgr.Instance.LocalPlayerInfo again on each
    /// call.
    /// </summary>
    LocalPlayerInfoData mLocalPlayer = GameMgr.Instance.LocalPlayerInfo;

    public BookData()
    {
        AddEventListener();
    }

	 /// <summary>
	 /// Exposes the shared pending-request flag. Setting it to true from outside blocks every
	 /// Request method until something clears it.
	 /// </summary>
	 public bool IsRequesting
    {
        get { return mbRequesting; }
        set { mbRequesting = value; }
    }
    /// <summary>
    /// 添加/改变 所有伙伴的属性加成
    /// </summary>
    public void ChangeAllFellowAddAtt()
    {
        //计算相应属性
        var allFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
        // With no fellows, BookAdd.SetAtt is not called at all. An empty or null list returns
        // before any attribute work.
        if (allFellow == null || allFellow.Count == 0)
        {
            return;
        }

        ChangeFellowAddAtt();
    }


    public float PreChangeTime
    {
        get
        {
            // Each read writes the stored time to the log.
            Log.d("mPreChangeTime：" + mPreChangeTime);
            return mPreChangeTime;
        }
        set { mPreChangeTime = value; }
    }
    /// <summary>
    /// 添加/改变 所有伙伴的属性加成
    /// </summary>
    void ChangeFellowAddAtt()
    {
        GameMgr.Instance.LocalPlayerInfo.BookAdd.SetAtt();
    }
    /// <summary>
    /// 获取伙伴所有的基础属性列表，并以 [属性枚举值,属性值] 的格式生成 list返回（用于计算伙伴饰品加成）
    /// </summary>
    public List<int[]> getAllHeroIlluBaseAttr()
    {
        var allFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
        // The first companion is taken only if one exists. The value taken is not used later.
        PlayerActor player = allFellow.Count > 0 ? allFellow[0] : null;//任意取一个伙伴
        // Used only as the initial capacity. The list still receives only the nonzero entries
        // found by the loop below.
        int count = GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAllAttrValueCount();
        var baseAttrList = new List<int[]>(count);
        // Scans attribute indices 0 to 27 and keeps only the nonzero values, so absent attributes
        // produce no entry.
        for (int i = 0; i < 28; i++)
        {
            float att = GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttValue(i);
            if (att != 0)
            {
                // Rounds up, so 12.2 becomes 13 and -3.7 becomes -3.
                int[] attLoc = { i, Mathf.CeilToInt(att) };
                baseAttrList.Add(attLoc);
            }
        }
        return baseAttrList;
    }

    /// <summary>
    /// 获取伙伴所有的基础属性加成的列表，并以 [属性枚举值,属性值] 的格式生成 list返回（用于计算伙伴饰品加成）
    /// </summary>
    public List<float[]> getAllHeroIlluBaseScale()
    {
        var allFellow = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
        PlayerActor player = allFellow.Count > 0 ? allFellow[0] : null;//任意取一个伙伴
        int count = GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAllAttrScaleCount();
        var baseAttrList = new List<float[]>(count);
        for (int i = 0; i < 28; i++)
        {
            float att = GameMgr.Instance.LocalPlayerInfo.BookAdd.GetAttScale(i);
            if (att != 0)
            {
                // Same scan as the attribute version, but the value is kept unrounded and the
                // index is stored as a float, for example {4f, 0.15f}.
                float[] attLoc = { i, att };
                baseAttrList.Add(attLoc);
            }
        }
        return baseAttrList;
    }
    /// <summary>
    /// 获取英雄列传所有的战魂ID列表(id代表组合，非模板id，策划根据每个组合，排列好战魂id，填入英雄列传表中)
    /// </summary>
    public List<int> GetHeroicIdList(int playerId)
    {
        // A missing role row, a null list and an empty list all return null, so callers only have
        // to test for null.
        RoleTable excelTable = DataTableMgr.Instance.GetRoleTable(playerId);
        if (excelTable == null)
        {
            return null;
        }

        var countNum = (null == excelTable.HeroicIdList) ? 0 : excelTable.HeroicIdList.Count;
        if (0 == countNum)
        {
            return null;
        }

        return excelTable.HeroicIdList;
    }
    /// <summary>
    /// 获取战魂组合名称
    /// </summary>
    public string GetHeroicIllustrationsName(int buffId)
    {
        HeroicIllustrationsTable excelTable = DataTableMgr.Instance.GetHeroicIllustrationsTable(buffId);
        if (excelTable == null)
        {
            return null;
        }

        return excelTable.Name;
    }

    /// <summary>
    /// 获取战魂组合 伙伴列表
    /// </summary>
    public List<int> GetHeroicIllustrationsFellowList(int buffId)
    {
        HeroicIllustrationsTable excelTable = DataTableMgr.Instance.GetHeroicIllustrationsTable(buffId);
        if (excelTable == null)
        {
            return null;
        }

        var countNum = (null == excelTable.FellowList) ? 0 : excelTable.FellowList.Count;
        if (0 == countNum)
        {
            return null;
        }

        return excelTable.FellowList;
    }

    /// <summary>
    /// 获取战魂组合，如1号位4星，2号位3星，3号位2星……的具体BUFF列表(每一星与一个buff对应)
    /// </summary>
    public List<List<int>> GetHeroicIllustrationsBuff(int buffId)
    {
        HeroicIllustrationsTable excelTable = DataTableMgr.Instance.GetHeroicIllustrationsTable(buffId);
        if (excelTable == null)
        {
            return null;
        }

        var countNum = (null == excelTable.Buff) ? 0 : excelTable.Buff.Count;
        if (0 == countNum)
        {
            return null;
        }

        return excelTable.Buff;
    }
    /// <summary>
    /// 获取战魂常规属性
    /// </summary>
    public List<List<int>> GetHeroicAttr(int playerId, int star)
    {
        RoleStarUpAttrTable excelTable = DataTableMgr.Instance.GetRoleStarUpAttrTable(playerId);
        if (excelTable == null)
        {
            return null;
        }
        //转换列头 每一个战魂 CSV表 都有与之对应的 战魂属性表，列头表示 战魂星级
        var dict = excelTable.data;
        int maxStarNum;//该战魂 最大星级（代表最高魂技星品数）

        RoleAttributeData data = new RoleAttributeData(playerId);
        if (data == null)
        {
            maxStarNum = 18;
        }
        else
        {
            maxStarNum = data.MaxStar;
        }

        // Scans the star-keyed rows for an exact match with the requested star.
        foreach (KeyValuePair<int, RoleStarUpAttrTable.stRoleStarUpAttrParam> _item in dict)
        {
            int tempStar = _item.Key;
            // A star above the role's MaxStar returns null even when the table has that row. For
            // example, with MaxStar 5 a request for star 6 finds nothing.
            if (tempStar == star && star <= maxStarNum)
            {
                RoleStarUpAttrTable.stRoleStarUpAttrParam _param = _item.Value;
                return _param.HeroicAttr;
            }
        }
        return null;
    }

    /// <summary>
    /// 计算战魂组合，所属buff（根据每个伙伴在阵上的战魂星品数，最低的一个）
    /// 用于显示玩家通过图鉴提升战魂星级后，信息的实时更新
    /// </summary>
    public int GetCalculateBuffStar(int buffId)
    {
        // The combination's star is the lowest star among its members. An owned fellow counts with
        // its current Star, and a fellow not owned counts with the base Star of its role row. For
        // example, owned stars 4 and 2 plus an unowned base of 3 give 2. With no member list the
        // result stays at 30.
        List<int> playerIdList = GetHeroicIllustrationsFellowList(buffId);
        int currStar = 30;//用于存储 所有战魂的最小星级，目前设置为30，只是一个临时值而已，可自行调整（有这么高的星级吗？小于等于30）
        if (playerIdList != null && playerIdList.Count > 0)
        {
            for (int i = 0; i < playerIdList.Count; i++)
            {
                FellowData fellowData = GameMgr.Instance.LocalPlayerInfo.FellowInventory;
                PlayerActor player = fellowData.GetFellow(playerIdList[i]);//根据战魂组合表的，战魂ID 取到对应伙伴
                if (player != null) //如果该伙伴在队伍上
                {
                    if (currStar >= player.Star)
                    {
                        currStar = player.Star;
                    }
                }
                else
                {
                    var roleConfigTable = DataTableMgr.Instance.GetRoleTable(playerIdList[i]);
                    int heroStarNum = roleConfigTable.Star;//该有的原始星级
                    if (currStar >= heroStarNum)
                    {
                        currStar = heroStarNum;
                    }
                }
            }
        }
        return currStar;
    }
    /// <summary>
    /// 计算战魂组合，所属buff（根据每个伙伴在阵上的战魂星品数，最低的一个）
    /// 用于显示玩家通过图鉴提升战魂星级后，信息的实时更新
    /// </summary>
    public int GetCalculateSpecialBuffStar(int buffId)
    {
        // Buff slots are indexed by star minus one. The method returns the highest star, not above
        // the combination's star, whose slot holds a buff, or 0 when no such slot exists.
        int currStar = GetCalculateBuffStar(buffId);
        List<List<int>> buffList = GetHeroicIllustrationsBuff(buffId);
        if (buffList == null || buffList.Count == 0)
        { return 0; }

        int activeStar = 0;
        // Example: combination star 3 and slots [[101],[],[],[104]] check index 2, then 1, then 0,
        // return 1 and store 101.
        for (int i = currStar - 1; i >= 0; i--)
        {
            if (buffList[i] != null && buffList[i].Count != 0)
            {
                activeStar = i + 1;
                mNowActiveBuff = buffList[i][0];
                return activeStar;
            }
        }
        return 0;
    }

    /// <summary>
    /// 根据传入得配置参数 取得首个有效buff描述
    /// </summary>
    public string GetFirstSpecialBuffDsc(int buffId, int maxStar)
    {
        List<List<int>> buffList = GetHeroicIllustrationsBuff(buffId);
        if (buffList == null || buffList.Count == 0)
        {
            return string.Empty;
        }

        int activeStar = 0;
        // Returns the description of the first buff in the first nonempty slot among the first
        // maxStar slots, or an empty string when none of them has a buff.
        for (int i = 0; i < maxStar; i++)
        {
            if (buffList[i] != null && buffList[i].Count != 0)
            {
                activeStar = i + 1;
                int currBuff = buffList[i][0];
                return DataTableMgr.Instance.GetRoleBuffTable(currBuff).Description;
            }
        }
        return string.Empty;
    }

    //List[]{星级，buffId}
    public List<int[]> GetSpecialBuffUpList(int buffId)
    {
        int currStar = GetCalculateSpecialBuffStar(buffId);
        List<List<int>> buffList = GetHeroicIllustrationsBuff(buffId);
        // An active star of 0 or 1 means no lower star exists, so null is returned.
        if (buffList == null || buffList.Count == 0 || currStar == 1 || currStar == 0)
        { return null; }

        List<int[]> buffAate = new List<int[]>();
        // Collects {star, buffId} pairs for the nonempty slots below the active star. Active star
        // 4 with buffs only in slots 1 and 3 gives {1,a} and {3,c}.
        for (int i = 0; i < currStar - 1; i++)
        {
            if (buffList[i] != null && buffList[i].Count != 0)
            {
                int activeStar = i + 1;
                int currBuff = buffList[i][0];
                int[] currList = { activeStar, currBuff };
                buffAate.Add(currList);
            }
        }
        return buffAate;
    }

    //List[]{下一个星级，下一个buffId}
    public List<int[]> GetSpecialBuffDownList(int buffId)
    {
        int currStar = GetCalculateSpecialBuffStar(buffId);
        List<List<int>> buffList = GetHeroicIllustrationsBuff(buffId);
        if (buffList == null || buffList.Count == 0 || currStar == 30)
        { return null; }

        List<int[]> buffAate = new List<int[]>();
        // Starts at the slot just above the active star and runs to the end. Active star 2 with 5
        // slots gives stars 3 to 5 wherever a buff exists. Active star 0 starts at index 0 and so
        // lists every star.
        for (int i = currStar; i < buffList.Count; i++)
        {
            if (buffList[i] != null && buffList[i].Count != 0)
            {
                int activeStar = i + 1;
                int currBuff = buffList[i][0];
                int[] currList = { activeStar, currBuff };
                buffAate.Add(currList);
            }
        }
        return buffAate;
    }

    /// <summary>
    /// 获取 星级buff描述
    /// 类型1、2、3，分别 代表 上一星级，当前星级 和下一星级
    /// </summary>
    public string GetBuffDsc(int buffId, int index)
    {
        if (index == 1)//上一星级
        {
            // Index 1 lists every lower-star buff, one formatted line each, and returns null when
            // there are none.
            List<int[]> upList = GetSpecialBuffUpList(buffId);
            string upBuffInfo = string.Empty;
            if (upList == null || upList.Count == 0)
            {
                //当前没有未激活的buff
                return null;
            }
            for (int i = 0; i < upList.Count; i++)
            {
                int tempStar = upList[i][0];
                int tempBuffId = upList[i][1];
                string tempDescrip = DataTableMgr.Instance.GetRoleBuffTable(tempBuffId).Description;
                // The first line is added without a newline, so lines are joined with no leading
                // or trailing break.
                if (upBuffInfo == string.Empty)
                {
                    upBuffInfo += string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_BUFFINFO_SHOW"), tempStar, tempDescrip);
                }
                else
                {
                    upBuffInfo += Environment.NewLine;
                    upBuffInfo += string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_BUFFINFO_SHOW"), tempStar, tempDescrip);
                }
            }
            return upBuffInfo;
        }
        else if (index == 2)//当前星级
        {
            string nowBuffInfo = string.Empty;
            // This call also refreshes mNowActiveBuff, which the next lines read for the current
            // buff's description.
            int nowStar = GetCalculateSpecialBuffStar(buffId);
            // With no active star, the title is filled with the MSG_ADJUTANT_PALYER_IS_NULL text
            // in place of a star number.
            if (nowStar == 0 || mNowActiveBuff == 0)
            {
                nowBuffInfo = string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_NEXTBUFF_TITLE"), KeywordsMgr.T("MSG_ADJUTANT_PALYER_IS_NULL"));
                nowBuffInfo += Environment.NewLine;
            }
            else
            {
                nowBuffInfo = string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_NEXTBUFF_TITLE"), nowStar);
                nowBuffInfo += Environment.NewLine;
                nowBuffInfo += string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_BUFFINFO_SHOW"), nowStar, DataTableMgr.Instance.GetRoleBuffTable(mNowActiveBuff).Description);
                nowBuffInfo += Environment.NewLine;
            }
            return nowBuffInfo;
        }
        else if (index == 3)//下一星级
        {
            List<int[]> downList = GetSpecialBuffDownList(buffId);
            string downBuffInfo = string.Empty;
            if (downList == null || downList.Count == 0)
            {
                //已经是最高星级
                downBuffInfo = string.Format(KeywordsMgr.T("MSG_BOOK_BUFF_STAR_MAX"));
                return downBuffInfo;
            }
            else
            {
                // Only the first entry of the down list is shown, that is, the nearest higher star
                // that has a buff.
                int upStar = downList[0][0];
                int upBuffId = downList[0][1];
                downBuffInfo = string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_NEXTBUFF_INFO"), upStar);
                string downDescrip = DataTableMgr.Instance.GetRoleBuffTable(upBuffId).Description;
                downBuffInfo += Environment.NewLine;
                downBuffInfo += string.Format(KeywordsMgr.T("MSG_BOOK_COMMON_BUFFINFO_SHOW"), upStar, downDescrip);
            }

            return downBuffInfo;
        }
        // Any index other than 1, 2 or 3 returns null.
        return null;
    }

    private void AddEventListener()
    {

    }
	
	//根据伙伴获取该伙伴对应组合的buff ID //2015-9-25
    public List<int> GetBuffByFellowId(int playerId)
    {
        // For each combination this fellow belongs to that the local player has unlocked, adds the
        // buff of its active star. Unlocked combinations with no active star add nothing. The
        // result is null only when the role has no combination list, and empty when nothing
        // qualifies.
        var buffId = GetHeroicIdList(playerId);
        List<int> buffIdList = new List<int>();
        if (buffId != null)
        {
            for (int j = 0; j < buffId.Count; j++)
            {
                int tid = buffId[j];
                if (GameMgr.Instance.LocalPlayerInfo.HasIlluStrations(tid))
                {
                    int heroicBuffStar = GetCalculateSpecialBuffStar(tid);
                    if (heroicBuffStar != 0)
                    {
                        // Valid only because GetCalculateSpecialBuffStar just set mNowActiveBuff
                        // for this tid.
                        buffIdList.Add(mNowActiveBuff);
                    }
                }
            }
            return buffIdList;
        }
        return null;
    }
    public void Dispose()
    {
        // Only sets the flag, so a second call returns at once.
        if (mbDisposed)
        {
            return;
        }
        mbDisposed = true;
    }
    #region 保存解锁bufID
    /// <summary>
    /// 向服务器请求 保存 已解锁的bufID  //2015-9-24
    /// </summary>
    public void RequestUnlockBuff(int BuffId)
    {
        // While any request is pending the call is dropped without notice. OnRequestUnlockBuff
        // clears the flag.
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("fellow_heroic_illustrations_combination", new object[] { BuffId }, OnRequestUnlockBuff);
    }

    /// <summary>
    /// 分步1：专用于“装备evo图鉴”，检测接口，返回抽奖次数
    /// </summary>
    public void RequestLastEquipIlluRewardNum(UnityEngine.Events.UnityAction<List<int>> cb)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        // The response is expected as [code, int array]. Code 0 hands the copied integers to cb,
        // and any other code goes to the UI error handler.
        ProtocolProxy.RequestCommon("equip_illustrations_reward_check", null, (json) =>
        {
            // Cleared before parsing, so a malformed response or a throwing callback still
            // releases the guard.
            mbRequesting = false;
            try
            {
                if (0 == json[0].i)
                {
                    if (cb != null)
                    {
                        List<int> list = new List<int>();
                        for (int i = 0; i < json[1].Count; i++)
                            list.Add(json[1][i].i);
                        cb(list);
                    }
                }
                else
                    UIManager.Instance.DealServerErrorMessage(json[0].i);
            }
            catch (Exception e)
            {
                // Parsing and callback exceptions are logged and not rethrown, so cb is simply not
                // reached.
                Log.OutputException(e);
            }
        }, true);
    }


    /// <summary>
    /// 分步2：专用于“装备evo图鉴”，按次数发放随机奖励
    /// </summary>
    public void RequestGetEquipIlluReward(int num, UnityEngine.Events.UnityAction cb)
    {
        if (mbRequesting)
        {
            return;
        }
        mbRequesting = true;
        ProtocolProxy.RequestCommon("get_equip_illustrations_reward", new object[] { num }, (json) =>
        {
            mbRequesting = false;
            try
            {
                if (0 == json[0].i)
                {
                    // json[1] is handed to RewardProcess before cb runs, so the callback sees the
                    // rewards already applied.
                    RewardProcess.ProcessJsonReward(json[1]);
                    if (cb != null)
                        cb();
                }
                else
                    UIManager.Instance.DealServerErrorMessage(json[0].i);
            }
            catch (Exception e)
            {
                Log.OutputException(e);
            }
        }, true);
    }

    void OnRequestUnlockBuff(JSONObject response)
    {
        mbRequesting = false;
        // The status code is read as a number and cast to int.
        int code = (int)response[0].n;

        if (code == ErrorCodeTable.NoError)
        {
            JSONObject buff_list = response[1];
            for (int i = 0; i < buff_list.Count; i++)
            {
                // Adds only the ids the player does not already have, so repeated ids in the
                // response are harmless.
                if (mLocalPlayer.HasIlluStrations((int)buff_list[i].n) == false)
                {
                    mLocalPlayer.AddIllustrations((int)buff_list[i].n);
                }
            }
        }
        // Dispatched on failure as well, carrying the code, so listeners must check it.
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(CoreEvents.HeroIllustration, code));
    }
    #endregion

    #region 保存解锁FellowID,同步一家人头像
    /// <summary>
    /// 向服务器请求 保存 已解锁的FellowID  //同步一家人头像
    /// </summary>
    public void RequestUnlockWholeFamily(List<int> PlayerId)
    {
        if (mbRequesting)
        {
            return;
        }

        mbRequesting = true;
        // The whole id list goes to the server as one argument. The reply arrives in
        // OnRequestUnlockWholeFamily.
        GameMgr.Instance.rpc.DesCall("fellow_update_family_portrait", new object[] { PlayerId }, OnRequestUnlockWholeFamily);
    }
    void OnRequestUnlockWholeFamily(JSONObject response)
    {
        mbRequesting = false;
        int code = (int)response[0].n;

        if (code == ErrorCodeTable.NoError)
        {
            JSONObject buff_list = response[1];
            for (int i = 0; i < buff_list.Count; i++)
            {
                if (mLocalPlayer.HasFamily((int)buff_list[i].n) == false)
                {
                    mLocalPlayer.AddFamily((int)buff_list[i].n);
                }
            }
        }
        // Uses the same event type as the buff unlock, so listeners tell the two apart only by
        // context.
        EventMgr.Instance.DispatchEvent<CoreEvent>(new CoreEvent(CoreEvents.HeroIllustration, code));
    }
    #endregion



    #region 装备evo图鉴组合

    /// <summary>
    /// 计算 evo图鉴信息
    /// </summary>
    public CPlayerEquipIllInfo GetPlayerEquipIllInfo()
    {
        // Walks every owned equipment item. Items whose group has no illustration table are
        // skipped, and an item ID seen before is counted once. Per group it counts items and keeps
        // the lowest breakthrough level. For example, levels 3, 1, 2 in one group leave 1.
        CPlayerEquipIllInfo info = new CPlayerEquipIllInfo();
        info.mEquipNum = 0;
        info.mGroupInfos = new Dictionary<int, CPlayerEquipIllInfo.CEquipGroupIllustrationInfo>();
        HashSet<int> addedEquipIds = new HashSet<int>();
        foreach (EquipItemNew item in mLocalPlayer.Equip.AllEquipItem)
        {
            EquipIllustrationsTable illTable = DataTableMgr.Instance.GetIllustrationsTable(item.GroupID);
            if (illTable == null)
                continue;
            if (addedEquipIds.Contains(item.ID))
                continue;
            addedEquipIds.Add(item.ID);

            // Total across all groups of distinct counted items.
            info.mEquipNum++;
            if (!info.mGroupInfos.ContainsKey(item.GroupID))
                info.mGroupInfos[item.GroupID] = new CPlayerEquipIllInfo.CEquipGroupIllustrationInfo(item.GroupID);
            var group = info.mGroupInfos[item.GroupID];
            group.EquipNum += 1;
            // This keeps the lowest breakthrough level in the group. The first item in the group
            // sets the starting value.
            if (1 == group.EquipNum || group.BreakthroughLevel > item.BreakthroughLevel)
                group.BreakthroughLevel = item.BreakthroughLevel;
        }
        return info;
    }

    public int GetMaxEquipIllustrationsCount()
    {
        var illusTables = DataTableMgr.Instance.GetTableByName("equip_illustrations");
        int count = 0;
        foreach (var item in illusTables)
        {
            // Sums the equipment count in row 0 of every equip_illustrations entry, giving the
            // number of items needed to complete every group.
            count += (item.Value as EquipIllustrationsTable).data[0].equips.Length;
        }
        return count;
    }


    /// <summary>
    /// PlayerEquipIll信息，代表玩家身上装备带来的evo信息
    /// </summary>
    public class CPlayerEquipIllInfo
    {
        /// <summary>
        /// 身上装备总提升次数
        /// </summary>
        public int mEquipNum;
        /// <summary>
        /// 身上装备，按组分类，归纳为一个字典
        /// </summary>
        public Dictionary<int, CEquipGroupIllustrationInfo> mGroupInfos;
        /// <summary>
        /// 身上装备，按组分类信息
        /// </summary>
        public class CEquipGroupIllustrationInfo
        {
            /// <summary>
            /// EquipNum and BreakthroughLevel start at 0. GetPlayerEquipIllInfo overwrites the
            /// level with the first item's value.
            /// </summary>
            public CEquipGroupIllustrationInfo(int groupId)
            {
                this.GroupId = groupId;
                this.EquipNum = 0;
                this.BreakthroughLevel = 0;
            }
            /// <summary>
            /// 装备列表id
            /// </summary>
            public int GroupId { get; set; }
            /// <summary>
            /// 身上列表装备个数
            /// </summary>
            public int EquipNum { get; set; }
            /// <summary>
            /// 列表中突破最小值
            /// </summary>
            public int BreakthroughLevel { get; set; }
        }
        /// <summary>
        /// 获取合并装备组后的属性
        /// </summary>
        public List<int[]> GetMergedAttrs()
        {
            List<int[]> mergedAttrs = new List<int[]>();
            foreach (var groupInfo in this.mGroupInfos)
            {
                EquipIllustrationsTable illTable = DataTableMgr.Instance.GetIllustrationsTable(groupInfo.Key);
                if (illTable == null)
                    continue;
                // A group adds attributes only when its owned count reaches the equipment count
                // listed in row 0.
                if (groupInfo.Value.EquipNum < illTable.data[0].equips.Length)//未集齐所有装备之前，不计入属性加成
                    continue;
                // The row used is the one at the group's lowest breakthrough level.
                List<int[]> attrs = illTable.data[groupInfo.Value.BreakthroughLevel].attrs;
                for (int i = 0; i < attrs.Count; i++ )
                {
                    bool bAdded = false;
                    for (int j = 0; j < mergedAttrs.Count; j++)
                    {
                        // Entries merge when their first two ints match, and the third is summed.
                        // [1,0,50] and [1,0,30] become [1,0,80], while [1,1,30] stays separate.
                        if (attrs[i][0] == mergedAttrs[j][0] && attrs[i][1] == mergedAttrs[j][1])
                        {
                            mergedAttrs[j][2] += attrs[i][2];
                            bAdded = true;
                            break;
                        }
                    }
                    if (!bAdded)
                    {
                        // A new array is stored, so later summing changes this copy and not the
                        // table's row.
                        int[] attr = new int[3];
                        attr[0] = attrs[i][0];
                        attr[1] = attrs[i][1];
                        attr[2] = attrs[i][2];
                        mergedAttrs.Add(attr);
                    }
                }
            }
            return mergedAttrs;
        }
    }

    #endregion
}
