/*
 * Plays a list of TalkData entries as speech items that stack on screen. Start hooks up the next
 * button, hides the "Item" template, records the left actors' IDs and plays entry 0. Each Play
 * stops any running talk and starts DoTalk. DoTalk clones an item, attaches a role portrait,
 * slides the previous item up, then reveals the text. While a talk runs, clicks only finish the
 * text at once. After it ends, a click or the 0.4-second Update timer plays the next entry.
 * Portrait prefabs are cached in talkRolesOrigin, and only one loads at a time through
 * loadingAssetName.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SeaBattleDialog : MonoBehaviour {
	/// <summary>
	/// Non-null while a DoTalk is running. It is set when the entry is picked and cleared after its
	/// text finishes, which switches both OnClick and the Update timer.
	/// </summary>
	private TalkData talkingData {get; set;}

	public TalkData[] talkDatas;
	/// <summary>
	/// Index of the next entry to play. It is post-incremented on every Play, so it sits one past
	/// the index most recently requested.
	/// </summary>
	private int nextTalk = 0;

	private RectTransform itemOrigin;
	private RectTransform lastTalkItem;
	private RectTransform currentTalkItem;

	private string loadingAssetName = string.Empty;
	private GameObject loadedAsset = null;
	private List<GameObject> talkRolesOrigin = new List<GameObject> ();

	private bool isShowingTalkContent {get; set;}

	void Start() {
		UIUtility.AddButtonListenerByPath (this.transform, "BtnNext", this.OnClick);
		itemOrigin = this.transform.Find("Item") as RectTransform;
		itemOrigin.gameObject.SetActive(false);
		// One-based role slots in the talk data map to these actor IDs; see GetRoleId.
		_actors = SeaBattleCtrl.BattleData.LeftActors.ConvertArray(a=>a.ID);
		this.nextTalk = 0;
		isShowingTalkContent = false;
		talkingData = null;
		Play(this.nextTalk ++);
	}

	int[] _actors;
	private int talkingRoleId;

	const float auto_next_interval = 0.4f;

	private const int RoleIDForEnemy = 0;
	private float mAutoNextTime;
	void Update(){
		if (talkingData == null && nextTalk > 0) {
			// mAutoNextTime is reset to auto_next_interval when a talk finishes, so the next entry
			// plays about 0.4 seconds later if nobody clicks.
			mAutoNextTime -= Time.deltaTime;
			if (mAutoNextTime < 0) {
				Play(this.nextTalk ++);
			}
		}
	}

	void OnDisable() {
		talkRolesOrigin.Clear ();
	}

	public bool IsEnd {
		get {
			// With 3 entries, playing index 2 leaves nextTalk at 3, which is not yet the end. The
			// next Play request raises it to 4, and only then is this true.
			return this.talkDatas == null || this.nextTalk > this.talkDatas.Length;
		}
	}

	void OnClick() {
		if (talkingData != null) {
			// The first click during the reveal shows the full text. Further clicks do nothing
			// until DoTalk clears talkingData.
			if(this.isShowingTalkContent) {
				TextShowController textShow = UIUtility.GetComponentByPath<TextShowController>(this.currentTalkItem.gameObject, "Content");
				textShow.ShowImmediately();
				this.isShowingTalkContent = false;
			}
		} else {
			Play(this.nextTalk ++);
		}
	}

	void Play(int idx){
		// Cancelling first keeps a single DoTalk in charge of currentTalkItem and the shared
		// talking state.
		StopAllCoroutines ();
		StartCoroutine(DoTalk(idx));
	}


	IEnumerator DoTalk(int idx) {
		if(this.talkDatas == null){
			yield break;
		}

		if(this.talkDatas.Length <= idx){
			yield break;
		}

		this.talkingData = this.talkDatas[idx];
		this.CreateCurrentTalkItem();
		// The order matters. The item must exist before a portrait can attach to its "TalkRole"
		// child. The old item slides while the new one is still hidden.
		yield return StartCoroutine(DoInitRole());
		yield return StartCoroutine(DoTranslateLastTalk());
		yield return StartCoroutine(DoShowCurrentTalk());
		talkingData = null;

		mAutoNextTime = auto_next_interval;
	}
	
	IEnumerator DoTranslateLastTalk() {
		if(this.lastTalkItem != null) {
			// Moves up 300 units per second for about 0.5 s, so roughly 150 units in total.
			for(float time = 0; time < 0.5f; time += Time.deltaTime) {
				this.lastTalkItem.anchoredPosition = this.lastTalkItem.anchoredPosition.SetY(this.lastTalkItem.anchoredPosition.y + Time.deltaTime * 300f);
				yield return 1;
			}
		}
	}

	IEnumerator DoShowCurrentTalk() {

		string title = this.talkingData.title;
		if(string.IsNullOrEmpty(title)) {
			// With no title in the data, the role table name plus a full-width colon is used. If
			// the role is not found, the title stays empty.
			RoleTable role = DataTableMgr.Instance.GetRoleTable(this.talkingRoleId);
			if(role != null) {
				title = role.Name + "：";
			}
		}

		UIUtility.FillText(this.currentTalkItem, "Title", title);

		TextShowController textShow = UIUtility.GetComponentByPath<TextShowController>(this.currentTalkItem.gameObject, "Content");
		textShow.content = this.talkingData.content;
		textShow.enabled = true;
		this.currentTalkItem.gameObject.SetActive(true);
		this.isShowingTalkContent = true;
		while(!textShow.IsEnd) {
			yield return 1;
		}
		this.isShowingTalkContent = false;
	}

	void CreateCurrentTalkItem(){
		// At most two items are kept. The older one is destroyed, and the current one becomes the
		// one that slides up.
		if(this.lastTalkItem != null) {
			this.lastTalkItem.gameObject.Destroy();
		}
		this.lastTalkItem = this.currentTalkItem;
		GameObject go = GameObject.Instantiate(this.itemOrigin.gameObject) as GameObject;
		go.transform.SetParent(this.itemOrigin.parent);
		this.currentTalkItem = go.transform as RectTransform;
		this.currentTalkItem.localScale = this.itemOrigin.localScale;
		this.currentTalkItem.anchoredPosition = itemOrigin.anchoredPosition;

		// Stays hidden until DoShowCurrentTalk fills and activates it.
		go.SetActive(false);
	}

	int GetRoleId(int talkDataId) {
		// Id 0 picks a random slot from 1 to _actors.Length. Ids within range map to
		// _actors[id-1], and larger ids pass through as raw role IDs. With 3 actors, 2 gives
		// _actors[1] and 7 gives 7.
		if (talkDataId == RoleIDForEnemy) {
			talkDataId = UnityEngine.Random.Range (1, _actors.Length + 1);
		}
		if (talkDataId <= _actors.Length) {
			return _actors [talkDataId - 1];
		} else {
			return talkDataId;
		}
	}
	IEnumerator DoInitRole() {
		int roleid = this.GetRoleId(talkingData.roleid);
		this.talkingRoleId = roleid;
		// A resolved id of 0 means no portrait; the title also stays from the data.
		if(roleid == 0) {
			yield break;
		}
		// For role 12, the name is "12talk", loaded from "ui/dialog/12talk".
		string talkAssetName = roleid.ToString() + "talk";
		GameObject talkRoleOrigin = this.GetTalkRoleOrigin (talkAssetName);

		if (talkRoleOrigin == null) {
			yield return StartCoroutine (this.LoadDialogAsset (talkAssetName));
			talkRoleOrigin = this.loadedAsset;
			// Cleared so a later load cannot pick up this result again.
			this.loadedAsset = null;

			if (talkRoleOrigin != null) {
				talkRolesOrigin.Add (talkRoleOrigin);
			}
		}

		if (talkRoleOrigin == null) {
			yield break;
		}

		GameObject go = GameObject.Instantiate (talkRoleOrigin) as GameObject;

		go.transform.SetParent (this.currentTalkItem.Find ("TalkRole"));
		RectTransform talkingRole = go.transform as RectTransform;

		// Bottom-centre anchors and pivot make the portrait stand on the bottom edge of the
		// TalkRole slot.
		talkingRole.anchorMin = new Vector2(0.5f, 0f);
		talkingRole.anchorMax = new Vector2(0.5f, 0f);
		talkingRole.pivot = new Vector2(0.5f, 0f);

		talkingRole.localScale = new Vector3(1, 1, 1);
		talkingRole.anchoredPosition = Vector2.zero;
	}

	IEnumerator LoadDialogAsset(string assetName) {
		// loadingAssetName and loadedAsset hold one load at a time, so wait for any other load to
		// finish first.
		while(!string.IsNullOrEmpty(loadingAssetName)) {
			yield return 1;
		}

		this.loadingAssetName = assetName;
		ResMgr.Instance.LoadPriorGameObjectRefAsset ("ui/dialog/" + assetName, assetName, OnDialogAssetLoaded);

		// OnDialogAssetLoaded empties loadingAssetName, which ends this wait.
		while(!string.IsNullOrEmpty(loadingAssetName)) {
			yield return 1;
		}
	}

	void OnDialogAssetLoaded(GameObject go) {
		this.loadingAssetName = string.Empty;
		this.loadedAsset = go;
	}

	GameObject GetTalkRoleOrigin(string name) {
		for(int i=0; i<talkRolesOrigin.Count; ++i) {
			// Linear search by GameObject name. A null result makes DoInitRole load the prefab and
			// add it to the cache.
			if (talkRolesOrigin [i].name.CompareTo (name) == 0) {
				return talkRolesOrigin[i];
			}
		}
		return null;
	}


	/// <summary>
	/// Rebuilds talkDatas from the dialog table. Any exception is logged and leaves an empty array,
	/// with false returned. Play then does nothing for that dialog.
	/// </summary>
	public bool FetchDialogData(int dialogid){
		try{
			CorpsDialogTable dialog = DataTableMgr.Instance.GetCorpsDialogTable(dialogid);
			talkDatas = new TalkData[dialog.Items.Count];
			for(int i=0;i<talkDatas.Length;++i){
				talkDatas[i] = new TalkData();
				talkDatas[i].GetData(dialogid, i, dialog.Items[i]);
			}
			return true;
		}catch(Exception e){
			Log.E("{0}, {1}", e.StackTrace, e.Message);
			talkDatas = new TalkData[0];
			return false;
		}
	}
}
