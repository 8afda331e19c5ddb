/*
 * Collects the vip_charge rows whose IsMonth equals 5 into packages keyed by table id. The
 * collection is built lazily on first use by any accessor, GetPackage or SetPackageInfo, and is
 * then never rebuilt. RequestLianTongPackageStatus sends one status call at a time. Its callback
 * passes the payload to SetPackageInfo, which sets each matching package's remaining days, key id
 * and a state from NotHave, HaveBuy and HaveGet, then dispatches EID_XIAO_WO_INFO with the result
 * code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LianTongPackageData
{
    public const int NotHave = 0;

    public const int HaveBuy = 1;

    public const int HaveGet = 2;

    private bool mbRequesting;

    private Dictionary<int, LianTongPackageItem> mPackages;

    private int mOpenLevel;

    public Dictionary<int, LianTongPackageItem> Packages
    {
        get
        {
            if (this.mPackages == null)
            {
                this.ConfigPackages();
            }
            return this.mPackages;
        }
    }

    public bool mIsShow
    {
        get
        {
            if (this.mPackages == null)
            {
                this.ConfigPackages();
            }
            // False when no package was configured, because mOpenLevel then stays 0; otherwise
            // true once the local player's level reaches the lowest package open level.
            return this.mOpenLevel > 0 && GameMgr.Instance.LocalPlayerInfo.Level >= this.mOpenLevel;
        }
    }

    public int OpenLevel
    {
        get
        {
            if (this.mPackages == null)
            {
                this.ConfigPackages();
            }
            return this.mOpenLevel;
        }
    }

    public void Dispose()
    {
    }

    public LianTongPackageItem GetPackage(int id)
    {
        if (this.mPackages == null)
        {
            this.ConfigPackages();
        }
        LianTongPackageItem result = null;
        this.mPackages.TryGetValue(id, out result);
        return result;
    }

    private void ConfigPackages()
    {
        this.mPackages = new Dictionary<int, LianTongPackageItem>();
        Dictionary<int, TableBase> tableByName = DataTableMgr.Instance.GetTableByName("vip_charge");
        foreach (KeyValuePair<int, TableBase> current in tableByName)
        {
            int key = current.Key;
            VipChargeTable vipChargeTable = (VipChargeTable)current.Value;
            if (vipChargeTable.IsMonth == 5)
            {
                LianTongPackageItem lianTongPackageItem = new LianTongPackageItem(key);
                // Keeps the smallest open level, treating 0 as not yet set: open levels 20, 15 and
                // 30 leave mOpenLevel at 20, then 15, then 15.
                if (this.mOpenLevel == 0 || lianTongPackageItem.OpenLevel < this.mOpenLevel)
                {
                    this.mOpenLevel = lianTongPackageItem.OpenLevel;
                }
                this.mPackages.Add(key, lianTongPackageItem);
            }
        }
    }

    private void GetOpenLevel()
    {
    }

    public void SetPackageInfo(JSONObject data)
    {
        if (data == null)
        {
            return;
        }
        if (this.mPackages == null)
        {
            this.ConfigPackages();
        }
        List<string> keys = data.keys;
        if (keys != null)
        {
            for (int i = 0; i < keys.Count; i++)
            {
                JSONObject field = data.GetField(keys[i]);
                // Each entry needs at least six elements: element 5 holds the package id at index
                // 0, and element 0 holds the expiry in seconds at index 1. Entries that fail these
                // checks or name an unknown package are ignored.
                if (field.Count > 5 && field[5].Count > 0 && field[0].Count > 1)
                {
                    LianTongPackageItem lianTongPackageItem = null;
                    this.mPackages.TryGetValue((int)field[5][0].n, out lianTongPackageItem);
                    if (lianTongPackageItem != null)
                    {
                        if (field[0][1].n > TimeSync.ServerTimeSeconds)
                        {
                            // Whole remaining days, truncated: 200000 seconds left is about 2.3
                            // days, so RestDays becomes 2.
                            TimeSpan timeSpan = TimeSpan.FromSeconds(field[0][1].n - TimeSync.ServerTimeSeconds);
                            lianTongPackageItem.RestDays = timeSpan.Days;
                            int keyID = 0;
                            // A key that is not a number leaves KeyID at 0.
                            int.TryParse(keys[i], out keyID);
                            lianTongPackageItem.KeyID = keyID;
                            // Element 4 is read as seconds, multiplied by 10,000,000 ticks per
                            // second and shifted by TimeSync.TIME_ZERO. Its calendar day is then
                            // compared with the local date: the same day gives HaveGet, and any
                            // other day gives HaveBuy.
                            DateTime dateTime = new DateTime(field[4].n * 10000000L);
                            DateTime dateTime2 = new DateTime(dateTime.Ticks + TimeSync.TIME_ZERO.Ticks);
                            if (dateTime2.Year == TimeSync.LocalDateTime.Year && dateTime2.Month == TimeSync.LocalDateTime.Month && dateTime2.Day == TimeSync.LocalDateTime.Day)
                            {
                                lianTongPackageItem.PackageState = 2;
                            }
                            else
                            {
                                lianTongPackageItem.PackageState = 1;
                            }
                        }
                        else
                        {
                            // An expiry at or before server time marks the package as not owned.
                            lianTongPackageItem.PackageState = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns 1 without sending when a call is already pending; otherwise sends it and returns 0.
    /// </summary>
    public int RequestLianTongPackageStatus()
    {
        if (this.mbRequesting)
        {
            return 1;
        }
        this.mbRequesting = true;
        GameMgr.Instance.rpc.DesCall("month_card_status_xiaowo", new object[0], new SelreNo.SelreNoCallback(this.OnRequestLianTongPackageStatus));
        return 0;
    }

    private void OnRequestLianTongPackageStatus(JSONObject response)
    {
        this.mbRequesting = false;
        int num = (int)response[0].n;
        Log.d("OnRequestLianTongPackageStatus:" + response.Print(false), new object[0]);
        if (num == 0)
        {
            JSONObject data = response[1];
            this.SetPackageInfo(data);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_XIAO_WO_INFO, num));
    }
}
