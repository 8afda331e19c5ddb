/*
 * Stores, per id, a list of achievement rewards, each with a type, a score and an array of reward
 * items, and moves them between a binary stream and parsed data. Serialize writes the id, the
 * reward count and then each reward's type, score, item count and items; Deserialize reads that
 * layout into a new array. Parser reads a counted run of records keyed by id. Converter expects
 * each row to be a list of reward dictionaries rather than a dictionary of columns.
 */
using System.Collections.Generic;

public class FestivalAchievementRewardTable : TableBase
{
    public AchievementReward[] RewardData;
	public FestivalAchievementRewardTable()
	{

	}

    /// <summary>
    /// Dispose is called on the array element itself, so it changes the stored struct rather than a
    /// copy; the array is dropped afterwards.
    /// </summary>
    public override void Dispose()
    {
        if (RewardData != null)
        {
            for (int i = 0; i < RewardData.Length; i++)
            {
                RewardData[i].Dispose();
            }
            RewardData = null;
        }
    }

    public override void Serialize(ref System.IO.Stream stream)
    {
        this.stream = stream;
        this.WriteInteger(this.id);
        // A null array is written as a count of 0 with no entries, so it reads back as an empty
        // array.
        var RewardData_n = RewardData == null ? 0 : RewardData.Length;
        WriteVariant(ref stream, RewardData_n);
        if (RewardData != null)
        {
            for (int i = 0; i < RewardData.Length; i++)
            {
                var achievement = RewardData[i];
                WriteInteger(achievement.AchievementType);
                WriteInteger(achievement.Score);
                WriteVariant(ref stream, achievement.RewardItemList.Length);
				for (int i2 = 0; i2 < achievement.RewardItemList.Length; i2++)
				{
					achievement.RewardItemList[i2].Serialize(ref stream);

				}
			}

        }
    }

    public override void Deserialize(System.IO.Stream stream)
    {
        id = ReadInteger(stream);
        int RewardData_n = ReadVariant(stream);
        RewardData = new AchievementReward[RewardData_n];
        for (int i = 0; i < RewardData_n; i++)
        {
			// Each reward is built in a local struct and stored afterwards; the array slot holds
			// its own copy.
			AchievementReward achievement = new AchievementReward();
			achievement.AchievementType = ReadInteger(stream);
			achievement.Score = ReadInteger(stream);
            int RewardData_n3 = ReadVariant(stream);
            achievement.RewardItemList = new ItemData[RewardData_n3];
            for (int i2 = 0; i2 < RewardData_n3; i2++)
            {
				ItemData item = new ItemData();
                item.Deserialize(stream);
                achievement.RewardItemList[i2] = item;
            }
			RewardData[i] = achievement;
        }
    }
 

    /// <summary>
    /// Reads a variant count and that many records keyed by id; a repeated id makes Add throw.
    /// </summary>
    public static Dictionary<int, TableBase> Parser(System.IO.Stream stream)
    {
        int len = ReadVariant(stream);
        Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(len);
        for (int i = 0; i < len; ++i)
        {
            FestivalAchievementRewardTable argsT = new FestivalAchievementRewardTable();
            argsT.Deserialize(stream);
            dict.Add(argsT.id, argsT);
        }
        return dict;
    }
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }

        Dictionary<object, object> dicJsonData = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> dicTable = new Dictionary<int, TableBase>(dicJsonData.Count);
        foreach (KeyValuePair<object, object> kv in dicJsonData) 
        {
            int __id = (int)kv.Key;
            // These casts sit outside the try, so a non-int key or a row that is not a list stops
            // the whole conversion.
            var __item = (List<object>)kv.Value; 
            try
            {
                FestivalAchievementRewardTable arg = new FestivalAchievementRewardTable();
                arg.id = __id;
			{
                {
					arg.RewardData = new AchievementReward[__item.Count];
                    for (var i1 = 0; i1 < __item.Count; i1++)
                    {
                        // Each list element is a dictionary with AchievementType, Score and
                        // RewardItemList; for example two such entries give a RewardData array of
                        // length 2.
                        var __item1 = (Dictionary<object, object>)__item[i1]; 
						AchievementReward achievement = new AchievementReward();
						achievement.AchievementType = (int)__item1["AchievementType"];
						achievement.Score = (int)__item1["Score"];
                        var RewardItemList = (List<object>)__item1["RewardItemList"];
                        achievement.RewardItemList = new ItemData[RewardItemList.Count];
                        for (var i2 = 0; i2 < RewardItemList.Count; i2++)
                        {
                            ItemData Reward = new ItemData();
                            // Each reward item is parsed into a new ItemData at the same position.
                            Reward.Parse(RewardItemList[i2]);
                            achievement.RewardItemList[i2] = Reward;
                        }
						arg.RewardData[i1] = achievement;
                    }
                  
                }
			}

                dicTable.Add(__id, arg);
            }
            catch (System.Exception ex)
            {
                // Logs the id and stack trace, and the row is left out of the result.
                Log.e("解析 FestivalAchievementRewardTable 表格失败：{0}, {1}", __id, ex.StackTrace);
                continue;
            }
        }     
        return dicTable;
    }
 

}
