/*
 * Drives one player's marker on the relic-fight map. FirstUpdateContent fills the name, life bar,
 * VIP and MVP badges and places the marker, then Update moves it each frame along the route from
 * pos_start to pos_end. Progress is moveTime multiplied by speed, measured in map-length units.
 * StartMove resets that clock and sets a speed bonus; on reaching the end, OnArrived either slides
 * the marker to a spot at the destination in a coroutine or places it there at once. PlayerBattle
 * refreshes life and, on death, sends the marker back to its side's start and sets waitingRelive,
 * which pauses Update until RelicFightMgr stops reporting the player dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FillRelicPlayer : MonoBehaviour
{
    /// <summary>
    /// Set in Start; OnArrived and PlayDead use it to choose animated coroutines once Start has
    /// run, and direct repositioning before that.
    /// </summary>
    bool hasStart;

    public ProtoNewAllianceWarJoin_player_info playerInfo;

    public FillRelicMap map;

    public float moveTime;

    public float speed = 1f;

    /// <summary>
    /// Direction last applied to the icon, encoded as 2 for rightward x plus 1 for upward y, giving
    /// 0..3.
    /// </summary>
    int dir;

    /// <summary>
    /// Direction wanted; Update calls UpdateDir only when it differs from dir.
    /// </summary>
    int moveDir;

    bool waitingRelive;

    /// <summary>
    /// Averages the hp entries as fractions of 1,000,000 (100 * 10000), counting a negative entry
    /// as full. For example {500000, -1} gives (500000 + 1000000) / 2 / 1000000 = 0.75. Null or
    /// empty input returns 1, a full bar. Entries above 1,000,000 are not clamped.
    /// </summary>
    public static float GetLifeValue(int[] lifeArray)
    {
        if (lifeArray == null || lifeArray.Length == 0)
            return 1f;
        var tempLifeSum = 0f;
        for (int i = 0; i < lifeArray.Length; i++)
        {
			if (lifeArray [i] < 0) {
				tempLifeSum += 100 * 10000;
			} else {
				tempLifeSum += lifeArray [i];
			}
        }
        return tempLifeSum / (float)lifeArray.Length / (100 * 10000);
    }
	/// <summary>
	/// Handle of the running DoMoveEnd; StartMove and PlayDead stop it so an old arrival slide does
	/// not run alongside a new move or a death.
	/// </summary>
	private Coroutine mMoveEndCoroutine;

    void Start()
    {
        hasStart = true;
    }
    void Update()
    {
        // Nothing moves until the fight info exists, since later steps read its alliance and MVP
        // data.
        if (RelicFightMgr.Instance.RelicFightInfo == null)
            return;
        if (waitingRelive)
        {
            if (RelicFightMgr.Instance.IsPlayerDead(playerInfo))
                return;
            waitingRelive = false;
        }
        // A pos_end of zero or less, or equal to pos_start, means the player is standing still.
        if (playerInfo.pos_end > 0 && playerInfo.pos_end != playerInfo.pos_start)
            UpdatePosition();
        if (moveDir != this.dir)
        {
            dir = moveDir;
            UpdateDir();
        }
    }

    public void FirstUpdateContent()
    {
        UIUtility.FillText(transform, "Name/LblName", playerInfo.nick_name + "", true);
        var text = UIUtility.FindComponent<Text>(transform, "Name/LblName");
        if (text != null)
        {
			if(playerInfo.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID || playerInfo.alliance_id == GameMgr.Instance.LocalPlayerInfo.GuildID)
				if (playerInfo.cid == GameMgr.Instance.LocalPlayerInfo.Cid)
					text.color = new Color(241.0f / 255.0f, 182.0f / 255.0f, 46.0f / 255.0f);
				else
					text.color = new Color(103.0f / 255.0f, 216 / 255.0f, 246.0f / 255.0f);
            else
                text.color = new Color(215.0f / 255.0f, 30.0f / 255.0f, 0);
        }

        var slider = UIUtility.FindComponent<Slider>(transform, "Life");
        if (slider != null)
        {
            slider.value = GetLifeValue(playerInfo.hp);
			if (slider.fillRect != null)
            {
				Image img = slider.fillRect.gameObject.GetComponent<Image>();
				if (img != null) 
				{
					if(GameMgr.Instance.LocalPlayerInfo.Cid == playerInfo.cid)
					{
						img.color = FillRelicMap.my_color;
					}
					else if(GameMgr.Instance.LocalPlayerInfo.GuildID == playerInfo.alliance_id)
					{
                        img.color = FillRelicMap.my_team_color;
					}
					else
					{
                        img.color = FillRelicMap.enemy_team_color;
					}
				}
            }
        }
		UIUtility.FillImage (transform, "ImgVip", ResMgr.Instance.LoadSprite ("res/atlas_vip","vip_"+playerInfo.vip_level),true);
		var tickTime = TimeSync.ToLocalDateTime (playerInfo.last_move_time);
		var tickTime1 = TimeSync.LocalDateTime;
		// Ticks are 100 ns units, so dividing by 10,000,000 gives seconds; a gap of 25,000,000
		// ticks becomes 2.5 s. A player already part way along a route therefore appears at the
		// right point, and a future timestamp is clamped to 0.
		moveTime = Mathf.Max(0 , (tickTime1.Ticks - tickTime.Ticks) / 10000000.0f);

		int ret;
		if (playerInfo.alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id) {
			ret = 0;
		} else {
			ret = 1;
		}
        // The left alliance starts with moveDir 1 and the other side with 2. Because dir starts at
        // 0, the next Update sees a difference and calls UpdateDir to set the icon.
        moveDir = ret != 0 ? 2 : 1;
		// Snaps straight to the interpolated point instead of easing toward it.
		UpdatePosition(true);
        UpdateMvp();
        GameObject go = transform.gameObject;
        Animator anim = go.GetComponent<Animator>();
        if(anim != null) anim.enabled = false;
    }

    /// <summary>
    /// Restarts the move clock and sets speed to length / (length - bonus), so the route takes as
    /// long as a route shorter by the side's MoveSpeedUp. For example, length 10 with bonus 2 gives
    /// 1.25. Speed stays 1 when length is not positive or the bonus is not below length.
    /// </summary>
    public void StartMove()
    {
        moveTime = 0;
		if (mMoveEndCoroutine != null) {
			StopCoroutine(mMoveEndCoroutine);
			mMoveEndCoroutine = null;
		}
        float length = map.GetLength(playerInfo.pos_start, playerInfo.pos_end);
        this.speed = 1f;
        // 根据行军速度的增益，计算当前速度
		if (length > 0)
        {
          if (playerInfo.alliance_id == RelicFightMgr.Instance.RelicFightInfo.base_info.left_alliance_info.alliance_id) {
                if (length > RelicFightMgr.Instance.LeftMoveSpeedUp) {
						this.speed = length / (length - RelicFightMgr.Instance.LeftMoveSpeedUp);
                }
            }
            else if (length > RelicFightMgr.Instance.RightMoveSpeedUp)
            {
				this.speed = length / (length - RelicFightMgr.Instance.RightMoveSpeedUp);
            }

        }
    }
    /// <summary>
    /// With d = moveTime * speed, the branches below are checked in order. At d &lt; 1.5 the marker
    /// fades out, from 1.5 to 3 it fades back in, within 1.5 of the end it fades out again, and at
    /// d &gt;= length it arrives. On routes shorter than 3 the early bands win: with length 2, d =
    /// 1.6 takes the second band, not the third.
    /// </summary>
    void UpdatePosition(bool immediately = false)
    {
        if (map == null)
            return;
        // Standing players use the map's per-alliance point for the start node instead of the raw
        // node position.
        var newPos = map.GetPlayerPos(playerInfo.pos_start, playerInfo.alliance_id);
        if (playerInfo.pos_end <= 0 || playerInfo.pos_end == playerInfo.pos_start)
        {
            transform.position = newPos;
			return;
        }
        {
            // 移动处理
            var startPos = map.GetPos(playerInfo.pos_start);
            var endPos = map.GetPos(playerInfo.pos_end);
            var length = map.GetLength(playerInfo.pos_start, playerInfo.pos_end);
			bool b_ret = false;
			bool b_hiding = false;
			if (moveTime*speed < 1.5f)
			{
				newPos = Vector3.Lerp(startPos, endPos, moveTime * speed / length);
				OnHiding (1);
			} 
			else if(moveTime*speed >=1.5f && moveTime*speed <3.0f)
			{
				newPos = Vector3.Lerp(startPos, endPos, moveTime * speed / length);
				OnHiding (2);
			}
			else if(moveTime*speed >= length - 1.5f && moveTime*speed < length)
			{
				newPos = Vector3.Lerp(startPos, endPos, moveTime * speed / length);
				OnHiding (3);
			}
			else if(moveTime*speed >=length)
			{
				newPos = endPos;
				// Copying pos_end into pos_start makes later Update calls treat the player as
				// standing.
				playerInfo.pos_start = playerInfo.pos_end;
				// OnArrived is held back until after moveTime is advanced below.
				b_ret = true;
			}
			else
			{
				newPos = Vector3.Lerp(startPos, endPos, moveTime * speed / length);
			}
            if (immediately)
                transform.position = newPos;
            else
            {
                // MoveTowards插值移动处理
                var span = (startPos - endPos);
                // World distance divided by travel time (length / speed), times 1.5, lets the
                // marker catch up with its target point faster than the route pace.
                var tempSpeed = ((span)).magnitude / (length / speed) * 1.5f;
                var moveVector = newPos - transform.position;
                // The frame's motion sets the direction: moving right and down gives 1 * 2 + 0 =
                // 2.
                moveDir = (moveVector.x > 0 ? 1 : 0) * 2 + (moveVector.y > 0 ? 1 : 0);
                transform.position = Vector3.MoveTowards(transform.position, newPos, tempSpeed * Time.deltaTime);
            }
			moveTime += Time.deltaTime;
			if (b_ret) {
				OnArrived ();
			}
		}
    }
    /// <summary>
    /// Arrival handling is skipped for a dead player, so no arrival event is sent.
    /// </summary>
    void OnArrived()
    {
        if (RelicFightMgr.Instance.IsPlayerDead(playerInfo))
            return;

        if (hasStart)
        {
			mMoveEndCoroutine = StartCoroutine(DoMoveEnd());
		}
        else
            transform.position = map.GetPlayerRandomPos(playerInfo.pos_end, playerInfo.alliance_id);  
		// The arrival event goes out whether the marker slides or is placed directly.
		EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_ARRIVED,playerInfo));
    }
    /// <summary>
    /// Turns a band into alpha. Flag 1 falls from 1 to 0 over the first 1.5 units, flag 2 rises
    /// from 0 to 1 over the next 1.5, flag 3 falls to 0 over the last 1.5, and flag 4 restores full
    /// alpha after death.
    /// </summary>
    void OnHiding(int flag)
    {
        float pro = 0.0f;
		float endPro = 0.0f;
		if (flag == 1)
			endPro = (1.5f - moveTime * speed) / 1.5f;
		else if (flag == 2)
			endPro = (moveTime * speed - 1.5f) / 1.5f;
		else if (flag == 3) {
			pro = map.GetLength (playerInfo.pos_start, playerInfo.pos_end);
			endPro = (pro - moveTime * speed) / 1.5f;
		}
		else if (flag == 4) {
			Log.d ("OnHiding:flag == 4");
			endPro = 1f;
		}

        ShowPlayerHidingProcess(endPro);
    }
    /// <summary>
    /// Applies the alpha to the icon, life bar, name and badges. Name colours follow the same rule
    /// as FirstUpdateContent, but the fill uses fixed yellow, green or red instead of the
    /// FillRelicMap colours. Every child path is looked up without a null check.
    /// </summary>
    void ShowPlayerHidingProcess(float progress)
    {
        var imgIcon = transform.Find("Icon").gameObject.GetComponent<Image>();
        imgIcon.color = new Color(1, 1, 1, progress);
        
        var imgLifeBg = transform.Find("Life/Background").gameObject.GetComponent<Image>();
        imgLifeBg.color = new Color(0, 0, 0, progress);
        
        var imgLifeFull = UIUtility.FindComponent<Slider>(transform, "Life").fillRect.gameObject.GetComponent<Image>();
        var txtName = transform.Find("Name/LblName").gameObject.GetComponent<Text>();
        //自己人员
        if(GameMgr.Instance.LocalPlayerInfo.Cid == playerInfo.cid)
        {
            imgLifeFull.color = new Color(1, 0.92f, 0.016f, progress);
            txtName.color = new Color(241.0f / 255.0f, 182.0f / 255.0f, 46.0f / 255.0f, progress);
        }
        //自己队友
        else if(GameMgr.Instance.LocalPlayerInfo.GuildID == playerInfo.alliance_id)
        {
            imgLifeFull.color = new Color(0, 1, 0, progress);
            txtName.color = new Color(103.0f / 255.0f, 216 / 255.0f, 246.0f / 255.0f, progress);
        }
        else
        {
            imgLifeFull.color = new Color(1, 0, 0, progress);
            txtName.color = new Color(215.0f / 255.0f, 30.0f / 255.0f, 0, progress);
        }

        var imgVip = transform.Find("ImgVip").gameObject.GetComponent<Image>();
        var imgMvp = transform.Find("ImgMvp").gameObject.GetComponent<Image>();
        var imgMvpImg = transform.Find("ImgMvp/Image").gameObject.GetComponent<Image>();
        imgVip.color = new Color(1, 1, 1, progress);
        imgMvp.color = new Color(1, 1, 1, progress);
        imgMvpImg.color = new Color(1, 1, 1, progress);
    }

    /// <summary>
    /// Slides at 0.3 units per second from the node's point toward a spot picked by the map. Alpha
    /// is the fraction of the x distance covered, so the marker fades in as it moves. The loop ends
    /// when the position matches or the transform is gone, and then the handle is cleared.
    /// </summary>
    IEnumerator DoMoveEnd()
    {
        var moveTo = map.GetPlayerRandomPos(playerInfo.pos_end, playerInfo.alliance_id);
        var tempSpeed = 0.3f;
		while (true)
        {
			if (transform == null) {
				break;   
			}
			var moveToPos = map.GetPos(playerInfo.pos_end);
			float beginX = moveToPos.x;
			float movingX = transform.position.x;
			float endX = moveTo.x;
			float progress = (movingX - beginX) / (endX - beginX);
			ShowPlayerHidingProcess(progress);
 
			transform.position = Vector3.MoveTowards(transform.position, moveTo, tempSpeed * Time.deltaTime);
            if (transform.position.FEqual(moveTo))
                break;
            yield return 1;
        }
		mMoveEndCoroutine = null;
    }

    /// <summary>
    /// Called after a fight result; the life bar is updated before the death check.
    /// </summary>
    public void PlayerBattle()
    {
        UpdateLife();
        if (RelicFightMgr.Instance.IsPlayerDead(playerInfo))
            PlayDead();
    }

    /// <summary>
    /// Stopping the arrival slide first keeps it from moving the marker away from the start
    /// position.
    /// </summary>
    void PlayDead()
    {
		if (mMoveEndCoroutine != null) {
			StopCoroutine(mMoveEndCoroutine);
			mMoveEndCoroutine = null;
		}
        if (hasStart)
            StartCoroutine(DoPlayDead());
        else
        {
            transform.position = map.GetPos(RelicFightMgr.Instance.GetStartPos(playerInfo.alliance_id));
            waitingRelive = true;
			// Only the local player's death starts the relive countdown.
			if (playerInfo == RelicFightMgr.Instance.MyPlayerInfo) {
				EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_RELIVE_COUNTDOWN,null));
			}
        }
    }

    /// <summary>
    /// Waits one frame, then sends a death event keyed "Player_&lt;cid&gt;_&lt;serverid&gt;": one
    /// kind for the local player or their opponent, another for everyone else. It holds
    /// anchoredPosition fixed for 0.8 s, sends the marker to the start only if the player is still
    /// dead, and finally restores full alpha.
    /// </summary>
    IEnumerator DoPlayDead()
    {
        RectTransform rt = transform as RectTransform;
        Vector2 pos = rt.anchoredPosition;
        float time = 0;
        var paramsInfo = "Player_" + playerInfo.cid + "_" + playerInfo.serverid;
        yield return 1; 
		if (playerInfo == RelicFightMgr.Instance.MyPlayerInfo || playerInfo == RelicFightMgr.Instance.myEnemyInfo) {
			EventMgr.Instance.DispatchEvent (new CoreEvent (GameEventIDs.EID_RELIC_FIGHT_BATTLE_ME_OR_ENEMY_DEAD, paramsInfo));
		} 
		else 
		{
			EventMgr.Instance.DispatchEvent (new CoreEvent (GameEventIDs.EID_RELIC_FIGHT_BATTLE_PLAYER_DEAD, paramsInfo));
		}
        while (time < 0.8)
        {
            time += Time.deltaTime;
            rt.anchoredPosition = pos;
            yield return null;
        }
        if (RelicFightMgr.Instance.IsPlayerDead(playerInfo))
        {
            transform.position = map.GetPos(RelicFightMgr.Instance.GetStartPos(playerInfo.alliance_id));
            waitingRelive = true;
            if (playerInfo == RelicFightMgr.Instance.MyPlayerInfo)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_RELIC_FIGHT_RELIVE_COUNTDOWN, null));
            }
        }
        OnHiding(4);
    }

    void UpdateDir()
    {
        if(playerInfo.ship_id == 0)
        {
            // A ship_id of 0 is replaced with 501 in playerInfo itself, so later calls see 501.
            playerInfo.ship_id = 501;
        }
        var item = DataTableMgr.Instance.GetItemTable(playerInfo.ship_id);
        if (item == null || string.IsNullOrEmpty(item.Icon))
            return;
        // The y bit picks the "U" or "D" sprite.
        var iconName = item.Icon + (dir % 2 > 0 ? "U" : "D");
        UIUtility.FillImage(transform, "Icon", ResMgr.Instance.LoadSprite("ui/comm/ship", iconName), true);
        var t = transform.Find("Icon");
        if (t != null)
        {
			// Without the x bit, the icon is mirrored horizontally.
			if (dir / 2 > 0)
				t.localScale = new Vector3(1, 1, 1);
			else 
				t.localScale = new Vector3(-1, 1, 1);
        }
    }

    public void UpdateMvp()
    {
        // The MVP badge shows only for the player whose cid matches the fight's mvp_cid.
        UIUtility.SetVisible(transform, "ImgMvp", playerInfo.cid == RelicFightMgr.Instance.RelicFightInfo.base_info.mvp_cid);
    }

    public void UpdateLife()
    {
        var slider = UIUtility.FindComponent<Slider>(transform, "Life");
        if (slider != null)
        {
            slider.value = GetLifeValue(playerInfo.hp);
        }
    }
}
