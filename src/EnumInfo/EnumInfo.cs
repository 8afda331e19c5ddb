/*
 * Holds shared constants and small lookups for actors, UI colours, atlas names, item quality,
 * dungeon monsters and lottery boxes. It also has two helpers that compare role marks and one that
 * counts the fellow quality levels defined for an actor.
 */
using UnityEngine;
using System.Collections.Generic;

namespace EnumInfo 
{
    public class PlayerActorRoleMarkInfo
    {
        public const string SSS = "SS+";
        public const string SS = "SS";
        public const string S = "S";
        public const string A = "A";
        public const string B = "B";
        public const string C = "C";

        /// <summary>
        /// Any string other than A, B or C counts as above A, so SS+, SS and S all return true.
        /// </summary>
        public static bool GreaterThanA(string roleMarkStr)
        {
            if (roleMarkStr != PlayerActorRoleMarkInfo.A && roleMarkStr != PlayerActorRoleMarkInfo.B && roleMarkStr != PlayerActorRoleMarkInfo.C)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The integer form treats marks above 1 as above A, so 0 and 1 return false.
        /// </summary>
        public static bool GreaterThanA(int roleMark)
        {
            if (roleMark > 1)
                return true;
            else
                return false;
        }
    }

    public class PlayerActor12AttrInfo
    {
        /// <summary>
        /// Both counts of 5 match the lengths of MainAttr1List and NextAttr2List, and MaxAttrCount
        /// of 10 is their sum.
        /// </summary>
        public const int MainAttr1Count = 5;
        public const int NextAttr2Count = 5;
        public const int MaxAttrCount = 10;

        //the first group of 5 attributes
        public const int Attr_Power = 1;
        public const int Attr_Agility = 2;
        public const int Attr_Intelligence = 3;

        /// <summary>
        /// Physique and Perception take ids 22 and 23, outside the 1 to 8 range of the other
        /// attributes, yet belong to the first display group.
        /// </summary>
        public const int Attr_Physique = 22;
        public const int Attr_Perception = 23;


        //the second group of 5 attributes
        public const int Attr_Life = 4;
        public const int Attr_Attack = 5;
        public const int Attr_MagicAttack = 6;
        public const int Attr_Defense = 7;
        public const int Attr_MagicDefense = 8;

        // main 1 attributes (show at the first area)
        public static List<int> MainAttr1List = new List<int>()
        {
            PlayerActor12AttrInfo.Attr_Power,
            PlayerActor12AttrInfo.Attr_Agility,
            PlayerActor12AttrInfo.Attr_Intelligence,

            PlayerActor12AttrInfo.Attr_Physique,
            PlayerActor12AttrInfo.Attr_Perception,
        };


        // second group max 5 attributes (show at the second area)
        public static List<int> NextAttr2List = new List<int>()
        {
            PlayerActor12AttrInfo.Attr_Life,
            PlayerActor12AttrInfo.Attr_Attack,
            PlayerActor12AttrInfo.Attr_MagicAttack,
            PlayerActor12AttrInfo.Attr_Defense,
            PlayerActor12AttrInfo.Attr_MagicDefense,
        };
    }


    public class PlayerActorSkillInfo
    {
        /// <summary>
        /// Skill slot indices run 0 to 3, matching SkillNum of 4.
        /// </summary>
        public const int SeqSkill0 = 0;
        public const int SeqSkill1 = 1;
        public const int SeqSkill2 = 2;
        public const int SeqSkill3 = 3;

        public const int Skill1OpenQuality = 4;
        public const int Skill2OpenQuality = 7;

        public const int SkillNum = 4;
    }

    public class PlayerActorQualityInfo
    {
        /// <summary>
        /// Looks up the fellow quality table for the actor's RoleMark and returns how many quality
        /// levels are listed under the actor's CharacterType. For example, an inner map with 7
        /// entries gives 7. It returns 0 for a null actor, a missing table or no matching type.
        /// </summary>
        public static int GetMaxFellowQuality(PlayerActor actor)
        {
            int maxFellowQuarity = 0;
            if (actor != null)
            {
                FellowQualityLevelTable qualityLevelTable = DataTableMgr.Instance.GetFellowQualityLevelTable(actor.RoleMark);
                if (qualityLevelTable != null)
                {
                    foreach (KeyValuePair<int, Dictionary<int, FellowQualityLevelTable.stFellowQualityLevelItem>> kvp in qualityLevelTable.data)
                    {
                        if (kvp.Key == actor.CharacterType)
                        {
                            maxFellowQuarity = kvp.Value.Count;
                        }
                    }
                }
            }
            return maxFellowQuarity;
        }
    }

    public class PlayerActorStarInfo
    {
        public const int MaxStarCount = 6;
    }

    public class PlayerActorEquipmentInfo
    {
        public const int MaxEquipmentCount = 6;
    }

    public class PlayerActorAdjutantInfo
    {
        /// <summary>
        /// These are static fields rather than constants, so they can be assigned at run time. Both
        /// master levels start at 0.
        /// </summary>
        public static int MaxCabinItemCount = 4;

        public static int MaxTrainMasterLevel = 0;
        public static int MaxStarMasterLevel = 0;
    }

    public class FontColorInfo
    {
        public const string White = "#ffffff";
        public const string Black = "#000000";

        public const string Green = "#a8ee39";
        public const string Red = "#f43e35";
        public const string Blue = "#39caee";
        public const string Purple = "#a863c8";
        public const string Orange = "#e4ab3e";

        public const string Normal = "#2A1B04";

        public const string Yellow = "#fbdb54";
    
        /// <summary>
        /// Ordered White, Green, Blue, Purple, Orange, Red, the same order as VirtualItemQuality,
        /// whose values run 1 to 6. A quality value q therefore lines up with index q - 1.
        /// </summary>
        public static string[] ColorQualitiy = { White, Green, Blue, Purple, Orange,Red};
    }

    public class CommonAtlasInfo
    {
        public const string NewCommonPackageName = "res/atlas_newcommon";
        public const string NewButtonNormal = "btn_normal";
        public const string NewButtonRed = "btn_red";
        public const string NewButtonYellow = "btn_yellow";
        public const string NewButtonGrey = "btn_grey";
    }

    public class VirtualItemQuality
    {
        public const int White = 1;
        public const int Green = 2;
        public const int Blue = 3;
        public const int Purple = 4;
        public const int Orange = 5;
        public const int Red = 6;
    }

    public class DungeonMonsterType
    {
        /// <summary>
        /// These are static fields, not constants, so other code may reassign them.
        /// </summary>
        public static int Common = 0;
        public static int Elite = 1;
        public static int Boss = 2;
    }

    /************野外奖励********/
    /// <summary>
    /// 抽奖宝箱类型
    /// </summary>
    public class LotteryInfo
    {
        public const int Lottery_Box_Type_Common = 0; //普通宝箱
        public const int Lottery_Box_Type_Advanced = 1;  //高级宝箱
    }

}
