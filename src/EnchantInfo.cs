/*
 * Holds enchant limit settings behind an indexer on EnchantInfoData, plus a fixed CostPerUnit
 * value. The getter reads a static dictionary keyed by quality, creating it on first access and
 * calling ConfigData when the key is missing.
 */
using System.Collections.Generic;
using UnityEngine;
// 保存精炼所用到的配置信息
public static class EnchantInfo
{
    // 精炼上限配置
    public static EnchantInfoData Quality;
    public struct EnchantInfoData
    {
        public int MaxEnchantLv;
        public int[] EnchantLvExp;
        /// <summary>
        /// Static, so every EnchantInfoData value, including the Quality field, shares this one
        /// dictionary.
        /// </summary>
        private static Dictionary<int, EnchantInfoData> _quality;
        public EnchantInfoData this[int index]
        {
            get
            {
                if (null == _quality)
                {
                    _quality = new Dictionary<int, EnchantInfoData>();
                }
                if (_quality.ContainsKey(index))
                    return _quality[index];
                ConfigData(index);
                return _quality[index];
            }
        }
        private void ConfigData(int quality)
        {
        }
    }
    // 精炼对应速度
    public static int CostPerUnit = 210;
}
