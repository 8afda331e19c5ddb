/*
 * Shows the sea battle victory result: the two captains and their names, a star count, and the
 * rewards from an activity-over message passed in at open time. InitOpenParam must run before
 * InitializePage so the star count, reward lists and quick-fight flag are ready. Rewards are
 * handed to RewardProcess, which calls ShowRewards back; the items then appear one at a time, and
 * only afterwards does the background become clickable. OnClick, also reached from the device back
 * button, opens the chest page when chests remain, and otherwise refreshes or leaves the battle.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UISeaBattleVictoryPage : UIBasePage
{
	/// <summary>
	/// Number of stars shown, read from the "star" open parameter.
	/// </summary>
	private int star;

	/// <summary>
	/// Created up front so a default instance exists when no "activity_over_res" field is passed.
	/// </summary>
	private ProtoShipActivityOver activityOverInfo = new ProtoShipActivityOver();

	/// <summary>
	/// Hidden template that DoShowItems clones once per reward.
	/// </summary>
	private GameObject originItem;

	/// <summary>
	/// Effect prefab names passed to EffectUtility when each reward item is shown.
	/// </summary>
	private string[] mEffectPONames = new string[]
	{
		"EFX_battleendvictory_huodewupin_purple_prefab",
		"EFX_battleendvictory_huodewupin_yellow_prefab",
		"EFX_taskreward_huode_s_prefab",
		"EFX_taskreward_huode_ss_prefab"
	};

	private bool quicklyFight;

	public static UIBasePage Creator()
	{
		UISeaBattleVictoryPage page = UIManager.Instance.UIRoot.AddComponent<UISeaBattleVictoryPage>();
		page.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE_VICTORY;
		page.PageAnimInType = 1;
		page.PageAnimOutType = 2;
		page.IsLoadFromResource = false;
		page.IsAutoDispose = true;
		page.IsTop = true;
		page.StrAssetBundle = new string[]
		{
			"ui/seabattle:SeaBattleVictory"
		};
		return page;
	}

	public override void InitOpenParam()
	{
		base.InitOpenParam();
		if (this.OpenPara != null && this.OpenPara.HasField("activity_over_res"))
		{
			this.activityOverInfo.ParseFromJSON(this.OpenPara["activity_over_res"]);
		}
		if (this.OpenPara != null && this.OpenPara.HasField("star"))
		{
			this.star = (int)this.OpenPara["star"].n;
		}
		if (this.OpenPara != null && this.OpenPara.HasField("quickly_fight"))
		{
			this.quicklyFight = this.OpenPara["quickly_fight"].b;
		}
		else
		{
			// A missing field resets the flag, so the page treats the battle as a normal,
			// non-quick fight.
			this.quicklyFight = false;
		}
	}

	public override void InitializePage()
	{
		base.InitializePage();
		int captainId = SeaBattleManager.Instance.MyTeamCaptainId;
		// When no captain is set, falls back to the first ally actor ID.
		if (captainId == 0 && SeaBattleManager.Instance.LeftActorIds.Length > 0)
		{
			captainId = SeaBattleManager.Instance.LeftActorIds[0];
		}
		int enemyTeamCaptainId = SeaBattleManager.Instance.EnemyTeamCaptainId;
		UIUtility.FillImage(this.PageBody.transform, "SeaBattleVictory/GrpAnim/GrpYou/ImgCaptain", UIUtility.LoadRoleHalfBody(captainId), true);
		UIUtility.FillImage(this.PageBody.transform, "SeaBattleVictory/GrpAnim/GrEnemy/ImgCaptain", UIUtility.LoadRoleHalfBody(enemyTeamCaptainId), true);
		UIUtility.FillText(this.PageBody.transform, "SeaBattleVictory/GrpAnim/GrpYou/PlayerName", GameMgr.Instance.LocalPlayerInfo.NickName, true);
		UIUtility.FillText(this.PageBody.transform, "SeaBattleVictory/GrpAnim/GrEnemy/PlayerName", SeaBattleManager.Instance.EnemyTeamName, true);
		// Stars are shown by index: a star count of 3 turns on Star0 to Star2 and leaves the rest
		// as authored.
		for (int i = 0; i < this.star; i++)
		{
			UIUtility.SetVisible(this.PageBody.transform, "SeaBattleVictory/GrpAnim/GrpVictory/Star" + i, true);
		}
		UIUtility.SetVisible(this.PageBody.transform, "SeaBattleVictory/GrpAnim/GrpYou/Win", false);
		UIUtility.SetVisible(this.PageBody.transform, "SeaBattleVictory/GrpAnim/GrEnemy/Win", false);
		this.originItem = base.FindElementGo("SeaBattleVictory/GrpAnim/GridItem/item0");
		if (this.originItem != null)
		{
			this.originItem.SetActive(false);
		}
		// Consumed items are processed without a display callback; only the gained item list
		// drives ShowRewards.
		RewardProcess.ProcessReward(RewardFrom.Unknown, this.activityOverInfo.consume_list, false);
		RewardProcess.ProcessReward(RewardFrom.Unknown, this.activityOverInfo.item_list, true, new RewardProcess.ShowRewardCallback(this.ShowRewards));
		// The result is also stored on the local player info, so the activity ID, chest count and
		// quick-fight flag remain available after this page closes.
		GameMgr.Instance.LocalPlayerInfo.SeaBattleVictoryActivityId = SeaBattleManager.Instance.ActivityId;
		GameMgr.Instance.LocalPlayerInfo.SeaBattleVictoryActivityOverInfo = this.activityOverInfo.num;
		GameMgr.Instance.LocalPlayerInfo.SeaBattleVictoryQuicklyFight = this.quicklyFight;
		this.Show();
	}

	public override void Dispose()
	{
		if (this.IsDisposed)
		{
			return;
		}
		this.activityOverInfo = null;
		this.originItem = null;
		this.mEffectPONames = null;
		base.Dispose();
	}

	private void ShowRewards(ProtoItemInfo[] rewards, int[] extraInfo)
	{
		base.StartCoroutine(this.DoShowItems(rewards));
	}

	private IEnumerator DoShowItems(ProtoItemInfo[] rewards)
	{
		if (this.originItem == null)
		{
			yield break;
		}
		// Each clone joins the template's parent and is followed by a 0.2-second wait, so five
		// rewards take about a second before the button is wired.
		for (int i = 0; i < rewards.Length; i++)
		{
			GameObject go = UnityEngine.Object.Instantiate<GameObject>(this.originItem);
			go.transform.SetParent(this.originItem.transform.parent);
			go.transform.localScale = Vector3.one;
			this.FillItem(go.transform, rewards[i]);
			go.SetActive(true);
			yield return new WaitForSeconds(0.2f);
		}
		Button btn = UIUtility.GetComponentByPath<Button>(this.PageBody, "SeaBattleVictory/ImgBackground", true);
		// Clearing listeners first stops a second run of this coroutine from adding OnClick twice.
		btn.onClick.RemoveAllListeners();
		btn.onClick.AddListener(new UnityAction(this.OnClick));
		yield break;
	}

	private void FillItem(Transform itemTrans, ProtoItemInfo itemInfo)
	{
		UIUtility.FillFrameByID(itemInfo.item_id, UIUtility.GetComponentByPath<Image>(itemTrans.gameObject, "ImgFrame", false));
		UIUtility.FillIcon(itemInfo.item_id, UIUtility.GetComponentByPath<Image>(itemTrans.gameObject, "ImgIcon", false));
		UIUtility.FillText(itemTrans, "LblNumber", itemInfo.item_num.ToString(), true);
		VirtualItem virtualItem = VirtualItem.Creator(itemInfo.item_id);
		EffectUtility.Instance.ShowEffectByVirtualItem(itemTrans.gameObject, virtualItem, this.EffectCfg, this.mEffectPONames, this.SortingOrder, true);
	}

	private void OnClick()
	{
		if (this.quicklyFight)
		{
			// In a quick fight, this page closes after opening the chest page, or dispatches
			// EID_SEA_BATTLE_REFRESH when there are no chests.
			if (this.activityOverInfo.num > 0)
			{
				JSONObject pageParam = new JSONObject();
				pageParam.AddField("activity_id", SeaBattleManager.Instance.ActivityId);
				pageParam.AddField("open_count", this.activityOverInfo.num);
				pageParam.AddField("quickly_fight", true);
				UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_OPEN_CHEST, pageParam);
				base.Close(null);
			}
			else
			{
				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_SEA_BATTLE_REFRESH, 0));
				base.Close(null);
			}
		}
		else if (this.activityOverInfo.num > 0)
		{
			// In a normal fight, the chest page opens on top without closing this page; with no
			// chests, the player leaves the battle.
			JSONObject pageParam = new JSONObject();
			pageParam.AddField("activity_id", SeaBattleManager.Instance.ActivityId);
			pageParam.AddField("open_count", this.activityOverInfo.num);
			pageParam.AddField("quickly_fight", false);
			UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_SEA_BATTLE_OPEN_CHEST, pageParam);
		}
		else
		{
			TranscriptTool.Instance.ReturnToMainCityOrWorldMap(14, null);
		}
	}

	public override void NotifyDeviceBackClicked()
	{
		this.OnClick();
	}
}
