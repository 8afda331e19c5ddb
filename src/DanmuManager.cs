/*
 * Drives the danmu UI of a page: an on/off button, a panel for writing a new entry, and a
 * DanmuPlayer under GrpTracks that shows entries. InitDanmu wires the controls from the host page
 * and restores the on/off choice from PlayerPrefs. StartDanmu binds a dungeon, starts the player
 * and listens for the dungeon battle start, which calls StopDanmu. While started and enabled,
 * Update asks DanmuDataManager for the next batch every three seconds when no request is pending.
 * Sending posts the typed text to the server and passes the returned items to the reward flow.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class DanmuManager : MonoBehaviour
{
    /// <summary>
    /// StartDanmu seeds this with 0 for a new dungeon; the Get/Set helpers below read and update
    /// the entry for mDungeonId.
    /// </summary>
    private Dictionary<int, int> mDungeonStartPos = new Dictionary<int, int>();
    private const float REQUEST_DANMU_INTERVAL = 3f;

    private UIBasePage mHostPage;
    private bool mEnableDanmu;
    private DanmuPlayer mPlayer;
    private InputField mInput;
    private int mDungeonId;
    private bool mIsStart;
    private bool mIsRequesting;
    /// <summary>
    /// Seconds until the next batch request. It begins at 0 on a new component, so the first
    /// started Update requests at once, and StartDanmu does not reset it.
    /// </summary>
    private float mRequestInterval;

    void OnDisable()
    {
        // Disabling the object ends playback and removes the battle-start listener.
        StopDanmu();
    }

    public void InitDanmu(UIBasePage page)
    {
        mHostPage = page;

        // Without a host page nothing is wired, and UpdateEnableDanmu, which needs the page, is
        // never reached.
        if (mHostPage == null)
        {
            return;
        }

        mPlayer = mHostPage.FindElement<DanmuPlayer>(gameObject, "GrpTracks");

        mInput = mHostPage.FindElement<InputField>(gameObject, "CreateDanmu/GrpUp/InputField");

        mHostPage.SetButtonEventListener(mHostPage.FindElement<Button>(gameObject, "BtnDanmu"), OnClickDanmu);
        mHostPage.SetButtonEventListener(mHostPage.FindElement<Button>(gameObject, "CreateDanmu/GrpDown/BtnSubmit"), OnClickSubmitCreate);
        mHostPage.SetButtonEventListener(mHostPage.FindElement<Button>(gameObject, "CreateDanmu/BtnClose"), OnClickCloseCreate);

        FillDanmuCost();
        UIUtility.SetVisible(transform, "CreateDanmu", false);

        // A missing preference counts as enabled, since the default is 1.
        mEnableDanmu = PlayerPrefs.GetInt("enable_danmu", 1) == 1;
        UpdateEnableDanmu(mEnableDanmu);

        // The button stays hidden until StartDanmu binds a dungeon.
        UIUtility.SetChildActive(gameObject, "BtnDanmu", false);
    }

    public void FillDanmuCost()
    {
        Dictionary<int, TableBase> table = DataTableMgr.Instance.GetTableByName("danmu_cost");
        if(table!=null)
        {
            var it = table.GetEnumerator();
            if(it.MoveNext())
            {
                //首条数据作为当前价格
                DanmuCostTable danmuTable = it.Current.Value as DanmuCostTable;
                if(danmuTable!=null&&danmuTable.CostItems!=null&&danmuTable.CostItems.Length>0)
                {
                    // Only the first cost item is shown: its icon and amount go on the submit
                    // button.
                    ProtoItemInfo itemInfo = danmuTable.CostItems[0];

                    UIUtility.FillSpesialIcon(itemInfo.item_id, UIUtility.GetComponentByPath<Image>(transform, "CreateDanmu/GrpDown/BtnSubmit/Diamond"));
                    UIUtility.FillText(transform, "CreateDanmu/GrpDown/BtnSubmit/Diamond/Cost", itemInfo.item_num.ToString());
                }
            }
        }
    }

    public void StartDanmu(int dungeonid)
    {
        // Stopping first removes the earlier event listener and stops the player.
        // DanmuPlayer.StartPlay ignores calls while already playing, so without this step the
        // player would keep the old dungeon id.
        if(mIsStart)
        {
            StopDanmu();
        }

        mDungeonId = dungeonid;
        if (!mDungeonStartPos.ContainsKey(mDungeonId))
        {
            mDungeonStartPos.Add(mDungeonId, 0);
        }
        UIUtility.SetChildActive(gameObject, "BtnDanmu", true);
        mIsStart = true;

        if(mPlayer!=null && mEnableDanmu)
        {
            mPlayer.StartPlay(mDungeonId);
        }

        // Paired with RemoveEventListener in StopDanmu; the mIsStart guards keep the listener
        // registered only once.
        EventMgr.Instance.AddEventListener(GameEventIDs.EID_BATTLE_START_DUNGEON, OnDungeonBattleStart);
    }

    private void OnDungeonBattleStart(CoreEvent evt)
    {
        StopDanmu();
    }

    private int GetCurDungeonStartPos()
    {
        if (mDungeonStartPos.ContainsKey(mDungeonId))
        {
            return mDungeonStartPos[mDungeonId];
        }
        return 0;
    }

    private void SetCurDungeonStartPos(int pos)
    {
        if (mDungeonStartPos.ContainsKey(mDungeonId))
        {
            mDungeonStartPos[mDungeonId] = pos;
        }
        else
        {
            mDungeonStartPos.Add(mDungeonId, pos);
        }
    }

    public void StopDanmu()
    {
        // Repeat calls do nothing, so OnDisable, the battle-start event and StartDanmu can all
        // call this.
        if(!mIsStart)
        {
            return;
        }

        if(mPlayer!=null)
        {
            mPlayer.StopPlay();
        }
        UIUtility.SetChildActive(gameObject, "BtnDanmu", false);
        mIsStart = false;

        EventMgr.Instance.RemoveEventListener(GameEventIDs.EID_BATTLE_START_DUNGEON, OnDungeonBattleStart);
    }

    void Update()
    {
        if (!mIsStart)
        {
            return;
        }

        if (!mEnableDanmu)
        {
            return;
        }

        //计算继续请求距离
        if (!DanmuDataManager.Instance.IsRequesting)
        {
            // The countdown pauses while a request is pending, so the three seconds count from the
            // end of the previous request.
            mRequestInterval -= Time.deltaTime;
            if (mRequestInterval < 0)
            {
                DanmuDataManager.Instance.RequestNext(mDungeonId);
                mRequestInterval = REQUEST_DANMU_INTERVAL;
            }
        }
    }

    private void OnClickDanmu()
    {
        // Each time the panel opens it shows the local player's portrait and an empty input.
        UIUtility.FillImage(transform, "CreateDanmu/GrpUp/head", PortraitData.Instance.LoadIcon(GameMgr.Instance.LocalPlayerInfo.PortraitIconID));
        UIUtility.SetVisible(transform, "CreateDanmu", true);

        if(mInput!=null)
        {
            mInput.text = string.Empty;
        }
    }

    private void OnClickSubmitCreate()
    {
        // Empty text sends nothing and leaves the panel open.
        if(mInput!=null&&string.IsNullOrEmpty(mInput.text))
        {
            return;
        }

        // Sending also requires the local player's adventure data to be loaded.
        if(GameMgr.Instance.LocalPlayerInfo.TheWorldOfAdventureData==null)
        {
            return;
        }

        ProtocolProxy.RequestCommon("send_adventure_danmu", new object[]{
                mDungeonId,mInput.text
            }, (response) =>
            {
                try
                {
                    // A zero first value means success, and the first entry of the second element
                    // holds the item array. Any other code shows a failure popup; an exception
                    // while parsing shows a generic error and is logged.
                    if (response[0].i == 0)
                    {
                        ProtoItemInfo[] items = ProtoItemInfo.ParseArray(response[1][0]);
                        RewardProcess.ProcessReward(RewardFrom.Unknown, items);
                    }
                    else
                    {
                        UIManager.Instance.MessagePopUp("发送弹幕失败，请确认发送弹幕的需求是否满足！");
                    }
                }
                catch(System.Exception e)
                {
                    UIManager.Instance.MessagePopUp("未知错误！");
                    Log.E("{0}, {1}", e.Message, e.StackTrace);
                }
            }, true);

        // The panel closes at once, without waiting for the server response.
        UIUtility.SetVisible(transform, "CreateDanmu", false);
    }

    private void OnClickCloseCreate()
    {
        UIUtility.SetVisible(transform, "CreateDanmu", false);
    }

    /// <summary>
    /// Applies the on/off state to the button icons, the toggle, the input and the submit button.
    /// The toggle is inverted: it is on when danmu is disabled.
    /// </summary>
    private void UpdateEnableDanmu(bool enableDanmu)
    {
        UIUtility.SetVisible(transform, "BtnDanmu/enable", enableDanmu);
        UIUtility.SetVisible(transform, "BtnDanmu/disable", !enableDanmu);
        GameObject danmuUp;
        danmuUp = mHostPage.FindElementGo(gameObject, "CreateDanmu");
        if (danmuUp == null)
        {
            return;
        }

        Toggle toggle = mHostPage.FindElement<Toggle>(danmuUp, "GrpDown/Toggle");
        if (toggle != null)
        {
            // Listeners are removed before isOn is set, so syncing the toggle here does not call
            // OnEnableDanmuToggleChanged back.
            toggle.onValueChanged.RemoveAllListeners();
            if(toggle.isOn == enableDanmu)
            {
                toggle.isOn = !enableDanmu;
            }
            toggle.onValueChanged.AddListener(OnEnableDanmuToggleChanged);
        }

        if(mInput!=null)
        {
            UIUtility.SetVisible(mInput.transform, "Placeholder", enableDanmu);
            // While disabled, the input component is switched off and the submit button is
            // disabled.
            mInput.enabled = enableDanmu;
        }

        if (enableDanmu)
        {
            UIUtility.EnableButton(mHostPage.FindElement<Button>(danmuUp, "GrpDown/BtnSubmit"),
                                   true, ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_yellow"), null);
        }
        else
        {
            UIUtility.DisableButton(mHostPage.FindElement<Button>(danmuUp, "GrpDown/BtnSubmit"),
                                   true, null, null);
        }
    }

    private void OnEnableDanmuToggleChanged(bool b)
    {
        // Because the toggle is inverted, b equal to mEnableDanmu means the state must flip. For
        // example, danmu is enabled and the toggle is off; the user turns the toggle on, b is
        // true, so danmu becomes disabled and the player stops.
        if(mEnableDanmu == b)
        {
            mEnableDanmu = !b;
            UpdateEnableDanmu(mEnableDanmu);
            if (mPlayer != null)
            {
                if (mEnableDanmu)
                {
                    mPlayer.StartPlay(mDungeonId);
                }
                else
                {
                    mPlayer.StopPlay();
                }
            }
        }

        // The choice is saved on every call, including calls that changed nothing.
        PlayerPrefs.SetInt("enable_danmu", mEnableDanmu ? 1 : 0);
        PlayerPrefs.Save();
    }
}
