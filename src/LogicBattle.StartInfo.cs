/*
 * Sets up a battle between a left and a right side and turns that setup into JSON and back.
 * LogicBattleFighterStartInfo wraps one PlayerActor with a captain flag, a wave index and a
 * starting life. LogicBattleStartInfo holds the scene and dungeon, optional override fighter lists
 * per side, forces and flags. When an override list is null, GetLeftStartFighters and
 * GetRightStartFighters build fighters from the local player's active team and the dungeon's
 * monster waves. ToJson writes a fixed positional array that the JSON constructor reads back by
 * index. IsDungeonPassed is worked out during construction and decides whether the dungeon's
 * left-side monsters join the left team.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class LogicBattleFighterStartInfo {
	public PlayerActor actor;
	public bool isCaptain;
	public int wave;
	/// <summary>
	/// Stays -1 unless set by the life-array constructor, the JSON data or
	/// InitStartLifeByMillionPercent.
	/// </summary>
	public int startLife = -1;

	public LogicBattleFighterStartInfo(PlayerActor actor) {
		this.actor = actor;
	}

	/// <summary>
	/// Expects [actorJson, [isCaptain, startLife, wave]]; when only the actor element is present,
	/// captain stays false, wave 0 and startLife -1.
	/// </summary>
	public LogicBattleFighterStartInfo(JSONObject json) {
		actor = PlayerActor.CreatePlayerActor(json[0]);
		if (json.Count > 1) {
			this.isCaptain = json[1][0].b;
			this.startLife = (int)json[1][1].n;
			this.wave = (int)json[1][2].n;
		}
	}

	public JSONObject ToJson() {
		JSONObject json = JSONObject.Create(JSONObject.Type.ARRAY);
		json.Add(actor.ToJson());
		// The three values must stay in the order the JSON constructor reads them: captain, life,
		// wave.
		json.Add(new JSONObject(new JSONObject[] { new JSONObject(isCaptain), new JSONObject((long)startLife), new JSONObject((long)wave) }));
		
		return json;
	}

	/// <summary>
	/// A null list gives null rather than an empty array, so ToJson writes null for a side without
	/// overrides.
	/// </summary>
	public static JSONObject ListToJson(List<LogicBattleFighterStartInfo> list) {
		if (list == null) {
			return null;
		}
		JSONObject json = new JSONObject();
		for (int i = 0; i < list.Count; ++i) {
			json.Add(list[i].ToJson());
		}
		return json;
	}

	/// <summary>
	/// Null, non-array or empty input gives null, not an empty list, so an empty side in the data
	/// later falls back to the local team or the dungeon monsters.
	/// </summary>
	public static List<LogicBattleFighterStartInfo> ListFromJson(JSONObject json) {
		if (json == null || json.IsArray == false || json.Count < 1) {
			return null;
		}
		List<LogicBattleFighterStartInfo> fighters = new List<LogicBattleFighterStartInfo>(json.Count);
		for (int i = 0; i < json.Count; ++i) {
			fighters.Add(new LogicBattleFighterStartInfo(json[i]));
		}
		return fighters;
	}
}

public class ShowBattleOption {
	public RenderTexture mTargetTexture;
    public float mShowRemainTime;
    public bool mIsUndead;
    public bool mIsMidayEnter;
}

/// <summary>
/// When an override list is set for a side, it replaces every other source of fighters for that
/// side; otherwise the fighters are rebuilt on each request.
/// </summary>
[Serializable]
public class LogicBattleStartInfo {
    public int forceRandomValue;
	public SceneItem sceneItem;
	public DungeonItem dungeonItem;
	/// <summary>
	/// When non-null, this exact list instance is returned by GetLeftStartFighters, so changes made
	/// to the returned list change this object.
	/// </summary>
	[NoToLua]
	public List<LogicBattleFighterStartInfo> overrideLeftFighters;
	[NoToLua]
	public List<LogicBattleFighterStartInfo> overrideRightFighters;
    public string leftPlayerName;
    public string rightPlayerName;
    public int leftForce;
    public int rightForce;

    public bool isPlayingAutoBattle;
    public bool dispatchAutoBattleEnd;

    public int[][] leftRelicBuff;
	public int[][] rightRelicBuff;

    public bool allowDraw;

	/// <summary>
	/// Takes the local player's current scene and its current dungeon and marks the battle online;
	/// without a game manager or local player, no dungeon is set and the battle is offline.
	/// </summary>
	public LogicBattleStartInfo() {
		if (GameMgr.Instance != null && GameMgr.Instance.LocalPlayerInfo != null) {
			this.sceneItem = GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem;
			this.dungeonItem = this.sceneItem.CurrentDungeon;
			this.isOffline = false;
		} else {
			this.isOffline = true;
		}
        // Must run after dungeonItem and isOffline are set, because GetDungeonPassed reads both.
        this.IsDungeonPassed = this.GetDungeonPassed();
    }

	[NoToLua]
	public LogicBattleStartInfo(SceneItem sceneItem, DungeonItem dungeonItem, bool offline = true) {
		this.sceneItem = sceneItem;
		this.dungeonItem = dungeonItem;
		this.isOffline = offline;
        this.IsDungeonPassed = this.GetDungeonPassed();
	}

	[NoToLua]
	public LogicBattleStartInfo(int sceneId, int dungeonId, bool offline = true) {
		if (sceneId > 0 && dungeonId > 0) {
			this.dungeonItem = new DungeonItem(sceneId, dungeonId);
			// On a mismatch the early return leaves dungeonItem set but isOffline and
			// IsDungeonPassed at false, because the later assignments are skipped.
			if (this.dungeonItem.Id != dungeonId) {
				Log.E("invalid dungeon {0}:{1}", sceneId, dungeonId);
				return;
			}
			this.isOffline = offline;
		} else {
			this.dungeonItem = new DungeonItem(dungeonId);
			this.isOffline = true;
		}
        this.IsDungeonPassed = this.GetDungeonPassed();
	}

	[NoToLua]
	public LogicBattleStartInfo(int sceneId, int dungeonId, PlayerActor[] leftActors, PlayerActor[] rightActors, bool offline = true) 
		: this(sceneId, dungeonId, offline) {
		if (leftActors != null && leftActors.Length > 0) {
			this.overrideLeftFighters = new List<LogicBattleFighterStartInfo>();
			for (int i = 0; i < leftActors.Length; ++i) {
				this.overrideLeftFighters.Add(new LogicBattleFighterStartInfo(leftActors[i]));
			}
		}
		if (rightActors != null && rightActors.Length > 0) {
			this.overrideRightFighters = new List<LogicBattleFighterStartInfo>();
			for (int i = 0; i < rightActors.Length; ++i) {
				this.overrideRightFighters.Add(new LogicBattleFighterStartInfo(rightActors[i]));
			}
		}
	}

    [NoToLua]
    public LogicBattleStartInfo(int sceneId, int dungeonId, PlayerActor[] leftActors, PlayerActor[] rightActors, int leftCaptainId, int rightCaptainId, int[] leftLifes, int[] rightLifes, bool offline = true)
        : this(sceneId, dungeonId, offline) {
        if (leftActors != null && leftActors.Length > 0) {
            this.overrideLeftFighters = new List<LogicBattleFighterStartInfo>();
            for (int i = 0; i < leftActors.Length; ++i) {
                LogicBattleFighterStartInfo fighterStartInfo = new LogicBattleFighterStartInfo(leftActors[i]);
                fighterStartInfo.isCaptain = fighterStartInfo.actor.ID == leftCaptainId;
                fighterStartInfo.startLife = leftLifes[i];
                this.overrideLeftFighters.Add(fighterStartInfo);
            }
        }
        if (rightActors != null && rightActors.Length > 0) {
            this.overrideRightFighters = new List<LogicBattleFighterStartInfo>();
            for (int i = 0; i < rightActors.Length; ++i) {
                LogicBattleFighterStartInfo fighterStartInfo = new LogicBattleFighterStartInfo(rightActors[i]);
                fighterStartInfo.isCaptain = fighterStartInfo.actor.ID == rightCaptainId;
                fighterStartInfo.startLife = rightLifes[i];
                this.overrideRightFighters.Add(fighterStartInfo);
            }
        }
    }

    [NoToLua]
    public LogicBattleStartInfo(int sceneId, int dungeonId, PlayerActor[] leftActors, PlayerActor[] rightActors, int leftCaptainId, int rightCaptainId, bool offline = true, int leftForce = 0, int rightForce = 0)
        : this(sceneId, dungeonId, offline) {
        if (leftActors != null && leftActors.Length > 0) {
            this.overrideLeftFighters = new List<LogicBattleFighterStartInfo>();
            for (int i = 0; i < leftActors.Length; ++i) {
                if (leftActors[i] != null) {
                    this.overrideLeftFighters.Add(new LogicBattleFighterStartInfo(leftActors[i]));
                }
            }
            
        }
        if (rightActors != null && rightActors.Length > 0) {
            this.overrideRightFighters = new List<LogicBattleFighterStartInfo>();
            for (int i = 0; i < rightActors.Length; ++i) {
                if (rightActors[i] != null) {
                    this.overrideRightFighters.Add(new LogicBattleFighterStartInfo(rightActors[i]));
                }
            }
        }

        // Only the first fighter with a matching ID becomes captain, and a captain id of zero or
        // less marks none.
        if (leftCaptainId > 0 && this.overrideLeftFighters != null) {
            foreach(var val in this.overrideLeftFighters) {
                if (val.actor.ID == leftCaptainId) {
                    val.isCaptain = true;
                    break;
                }
            }
        }
        if (rightCaptainId > 0 && this.overrideRightFighters != null) {
            foreach (var val in this.overrideRightFighters) {
                if (val.actor.ID == rightCaptainId) {
                    val.isCaptain = true;
                    break;
                }
            }
        }
        this.leftForce = leftForce;
        this.rightForce = rightForce;
    }

    /// <summary>
    /// Layout: 0 scene id, 1 dungeon id, 2 left fighters, 3 left ship data, 4 right fighters, 5
    /// right ship data, then the optional 6 left force, 7 right force, 8 left book data and 9 right
    /// book data.
    /// </summary>
    public LogicBattleStartInfo(JSONObject json, bool offline = true) {
        int sceneId = (int)json[0].n;
        int dungeonId = (int)json[1].n;
        // sceneItem is not set and IsDungeonPassed stays false here, so a side with no fighters in
        // the data also gets the dungeon's left monsters through GetLeftStartFighters.
        this.dungeonItem = new DungeonItem(sceneId, dungeonId);

        this.overrideLeftFighters = LogicBattleFighterStartInfo.ListFromJson(json[2]);
        // Every fighter on a side gets the same ship and book data, taken from one shared entry.
        // If element 2 held no fighters, ListFromJson returns null and the loop is skipped.
        foreach (var val in this.overrideLeftFighters ?? new List<LogicBattleFighterStartInfo>()) {
            val.actor.ParseShipData(json[3]);
            if (json.Count > 8) {
                val.actor.ParseBookAttr(json[8]);
            }
        }

        this.overrideRightFighters = LogicBattleFighterStartInfo.ListFromJson(json[4]);
        foreach (var val in this.overrideRightFighters ?? new List<LogicBattleFighterStartInfo>()) {
            val.actor.ParseShipData(json[5]);
            if (json.Count > 9) {
                val.actor.ParseBookAttr(json[9]);
            }
        }

        // Elements 6 to 9 are optional: a shorter array keeps forces at 0 and skips the book data.
        if (json.Count > 6) {
            this.leftForce = json[6].i; 
        }
        if (json.Count > 7) {
            this.rightForce = json[7].i;
        }
        isOffline = offline;
    }

    public bool isOffline {
		get; 
		private set;
	}

	/// <summary>
	/// Read from the first left fighter: for a non-NPC leader it is that actor's active ultra
	/// fellow ID; for an NPC leader it is the ID of the first NPC captain. Example: fighters [NPC
	/// 301, NPC 302 captain] give 302. Each read may rebuild the fighter list.
	/// </summary>
	public int leftUltraActorID {
		get {
			List<LogicBattleFighterStartInfo> startFighters = this.GetLeftStartFighters();
            if (startFighters == null || startFighters.Count == 0 || startFighters[0].actor == null) {
                return 0;
            }
            PlayerActor mainActor = startFighters[0].actor;
			if (mainActor.IsNpc == false) {
				return mainActor.ActiveUltraFellowID;
			} else {
				foreach (var fighter in startFighters) {
					if (fighter.isCaptain && fighter.actor != null && fighter.actor.IsNpc) {
						return fighter.actor.ID;
					}
				}
				return 0;
			}
		}
	}

	/// <summary>
	/// Chooses the fighter the same way as leftUltraActorID, but an NPC captain without an
	/// UltraSkill is passed over, so a later NPC captain can supply the level.
	/// </summary>
	public int leftUltraLevel {
		get {
			List<LogicBattleFighterStartInfo> startFighters = this.GetLeftStartFighters();
            if (startFighters == null || startFighters.Count == 0 || startFighters[0].actor == null) {
                return 0;
            }
            PlayerActor mainActor = startFighters[0].actor;
			if (mainActor.IsNpc == false) {
				return mainActor.ActiveUltraLevel;
			} else {
				foreach (var fighter in startFighters) {
					if (fighter.isCaptain && fighter.actor != null && fighter.actor.IsNpc && fighter.actor.UltraSkill != null) {
						return fighter.actor.UltraSkill.Level;
					}
				}
				return 0;
			}
		}
	}

	/// <summary>
	/// Same rule as leftUltraActorID, applied to the right fighters.
	/// </summary>
	public int rightUltraActorID {
		get {
			List<LogicBattleFighterStartInfo> startFighters = this.GetRightStartFighters();
            if (startFighters == null || startFighters.Count == 0 || startFighters[0].actor == null) {
                return 0;
            }
            PlayerActor mainActor = startFighters[0].actor;
			if (mainActor.IsNpc == false) {
				return mainActor.ActiveUltraFellowID;
			} else {
				foreach (var fighter in startFighters) {
					if (fighter.isCaptain && fighter.actor != null && fighter.actor.IsNpc) {
						return fighter.actor.ID;
					}
				}
				return 0;
			}
		}
	}

	/// <summary>
	/// Same rule as leftUltraLevel, applied to the right fighters.
	/// </summary>
	public int rightUltraLevel {
		get {
			List<LogicBattleFighterStartInfo> startFighters = this.GetRightStartFighters();
            if (startFighters == null || startFighters.Count == 0 || startFighters[0].actor == null) {
                return 0;
            }
            PlayerActor mainActor = startFighters[0].actor;
			if (mainActor.IsNpc == false) {
				return mainActor.ActiveUltraLevel;
			} else {
				foreach (var fighter in startFighters) {
					if (fighter.isCaptain && fighter.actor != null && fighter.actor.IsNpc && fighter.actor.UltraSkill != null) {
						return fighter.actor.UltraSkill.Level;
					}
				}
				return 0;
			}
		}
	}

    public int SceneId {
        get {
            return dungeonItem == null ? 0 : dungeonItem.ScreenId;
        }
    }

    public int DungeonId {
        get {
            return dungeonItem == null ? 0 : dungeonItem.Id;
        }
    }

    /// <summary>
    /// With no dungeon this reports 1, while SceneId and DungeonId report 0.
    /// </summary>
    public int DungeonType {
        get {
            return dungeonItem == null ? 1 : dungeonItem.Type;
        }
    }

    public bool IsDungeonPassed {
        get; 
        private set;
    }

    /// <summary>
    /// Without an override, builds a new list on each call: the local team's members first,
    /// skipping empty slots and keeping their captain flags, then the dungeon's left monsters in
    /// wave order when the dungeon counts as not passed or the global LogicBattle flag forces it.
    /// </summary>
    public List<LogicBattleFighterStartInfo> GetLeftStartFighters() {
		if (this.overrideLeftFighters != null) {
			return this.overrideLeftFighters;
		}
		List<LogicBattleFighterStartInfo> fighters = new List<LogicBattleFighterStartInfo>();
		// GameMgr.Instance is read here without a null check, unlike in the default constructor.
		if (GameMgr.Instance.LocalPlayerInfo != null && GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab != null) {
			TeamMember[] teams = GameMgr.Instance.LocalPlayerInfo.FightTeamData.CurrentActiveTeamPrefab.TeamActors;
			for (int i = 0; i < teams.Length; ++i) {
				if (teams[i] == null || teams[i].Actor == null) {
					continue;
				}
                LogicBattleFighterStartInfo fighterStartInfo = new LogicBattleFighterStartInfo(teams [i].Actor);
                fighterStartInfo.isCaptain = teams[i].IsCaptain;
				fighters.Add(fighterStartInfo);
			}
		}
        if (this.IsDungeonPassed == false || LogicBattle.global_force_unpassed_dungeon_by_external) {
            if (dungeonItem != null) {
                PlayerActor[][] leftActors = dungeonItem.GetLeftMonsters(dungeonItem.Type);
                if (leftActors != null) {
                    for (int i = 0; i < leftActors.Length; ++i) {
                        if (leftActors[i] == null) {
                            continue;
                        }
                        for (int j = 0; j < leftActors[i].Length; ++j) {
                            if (leftActors[i][j] == null) {
                                continue;
                            }
                            LogicBattleFighterStartInfo fighterStartInfo = new LogicBattleFighterStartInfo(leftActors[i][j]);
                            // A monster is captain only when its NPCID is positive and matches the
                            // captain of its own wave. Example: wave 1 captain 5002 and a monster
                            // with NPCID 5002 gives captain true, wave 1.
                            fighterStartInfo.isCaptain = leftActors[i][j].NPCID > 0 && leftActors[i][j].NPCID == dungeonItem.LeftMonsterCaptain(i);
                            fighterStartInfo.wave = i;
                            fighters.Add(fighterStartInfo);
                        }
                    }
                }
            }
        }

		return fighters;
	}

	/// <summary>
	/// Without an override, builds the right side only from the dungeon's monsters; no team members
	/// are added.
	/// </summary>
	public List<LogicBattleFighterStartInfo> GetRightStartFighters() {
		if (this.overrideRightFighters != null) {
			return this.overrideRightFighters;
		}
		List<LogicBattleFighterStartInfo> fighters = new List<LogicBattleFighterStartInfo>();
		if (dungeonItem != null) {
			PlayerActor[][] rightActors = dungeonItem.GetRightMonsters(dungeonItem.Type);
			if (rightActors != null) {
				for (int i = 0; i < rightActors.Length; ++i) {
                    if (rightActors[i] == null) {
                        continue;
                    }
                    for (int j = 0; j < rightActors[i].Length; ++j) {
                        if (rightActors[i][j] == null) {
                            continue;
                        }
                        LogicBattleFighterStartInfo fighterStartInfo = new LogicBattleFighterStartInfo(rightActors[i][j]);
                        fighterStartInfo.isCaptain = rightActors[i][j].NPCID > 0 && rightActors[i][j].NPCID == dungeonItem.RightMonsterCaptain(i);
                        // Side effect: when at least one monster is added, rightForce is
                        // overwritten with the dungeon's value, so calling this method, ToJson or
                        // the right ultra properties can change rightForce.
                        this.rightForce = dungeonItem.RightMonsterForce;
                        fighterStartInfo.wave = i;
                        fighters.Add(fighterStartInfo);
                    }
				}
			}
		}
		return fighters;
	}
		
	/// <summary>
	/// With forceConvertFighter true, the fully resolved lists are written, including team and
	/// dungeon fallback; with false, only the override lists are written, as null when absent. Ship
	/// and book data come only from the first fighter's actor, and empty arrays hold their places,
	/// so the indices the JSON constructor reads stay fixed.
	/// </summary>
	public JSONObject ToJson(bool forceConvertFighter = true) {
		JSONObject json = new JSONObject();
		// dungeonItem must be set before serializing.
		json.Add(this.dungeonItem.ScreenId);
		json.Add(this.dungeonItem.Id);
		if (forceConvertFighter) {
			List<LogicBattleFighterStartInfo> teamInfo = this.GetLeftStartFighters();
			json.Add(LogicBattleFighterStartInfo.ListToJson(teamInfo));
			if (teamInfo.Count > 0 && teamInfo[0].actor != null) {
				json.Add(teamInfo[0].actor.ShipDataToJson());
			} else {
				json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
			}
			teamInfo = this.GetRightStartFighters();
			json.Add(LogicBattleFighterStartInfo.ListToJson(teamInfo));
			if (teamInfo.Count > 0 && teamInfo[0].actor != null) {
				json.Add(teamInfo[0].actor.ShipDataToJson());
			} else {
				json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
			}
		} else {
			json.Add(LogicBattleFighterStartInfo.ListToJson(this.overrideLeftFighters));
			if (this.overrideLeftFighters != null && this.overrideLeftFighters.Count > 0 && this.overrideLeftFighters[0].actor != null) {
				json.Add(this.overrideLeftFighters[0].actor.ShipDataToJson());
			} else {
				json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
			}
			json.Add(LogicBattleFighterStartInfo.ListToJson(this.overrideRightFighters));
			if (this.overrideRightFighters != null && this.overrideRightFighters.Count > 0 && this.overrideRightFighters[0].actor != null) {
				json.Add(this.overrideRightFighters[0].actor.ShipDataToJson());
			} else {
				json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
			}
		}
        // In converting mode GetRightStartFighters has already run, so rightForce here can be the
        // dungeon's force rather than the constructor value.
        json.Add(this.leftForce);
        json.Add(this.rightForce);
        if (forceConvertFighter) {
            // The fighter lists are rebuilt a second time here when there is no override.
            List<LogicBattleFighterStartInfo> teamInfo = this.GetLeftStartFighters();
            if (teamInfo.Count > 0 && teamInfo[0].actor != null) {
                json.Add(teamInfo[0].actor.BookAttrToJson());
            } else {
                json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
            }
            teamInfo = this.GetRightStartFighters();
            if (teamInfo.Count > 0 && teamInfo[0].actor != null) {
                json.Add(teamInfo[0].actor.BookAttrToJson());
            } else {
                json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
            }
        } else {
            if (this.overrideLeftFighters != null && this.overrideLeftFighters.Count > 0 && this.overrideLeftFighters[0].actor != null) {
                json.Add(this.overrideLeftFighters[0].actor.BookAttrToJson());
            } else {
                json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
            }
            if (this.overrideRightFighters != null && this.overrideRightFighters.Count > 0 && this.overrideRightFighters[0].actor != null) {
                json.Add(this.overrideRightFighters[0].actor.BookAttrToJson());
            } else {
                json.Add(JSONObject.Create(JSONObject.Type.ARRAY));
            }
        }
		return json;
	}

	/// <summary>
	/// Decides whether the dungeon counts as cleared: no dungeon gives false, and offline gives
	/// false except for type 22. Normal and Elite need the current dungeon to compare equal to this
	/// one and the matching turn counter to be above the dungeon's Turn. Type 22 counts entries per
	/// day, and any other type counts as passed.
	/// </summary>
	private bool GetDungeonPassed() {
        if (this.dungeonItem == null) {
            return false;
        }
        if (this.dungeonItem.Type != 22 && this.isOffline) {
            return false;
        }
		try {
            if (this.dungeonItem.Type == (int)DungeonSceneType.Normal) {
                return dungeonItem == GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon && GameMgr.Instance.LocalPlayerInfo.SceneMgr.CommonTurn > this.dungeonItem.Turn;
            } else if (dungeonItem.Type == (int)DungeonSceneType.Elite) {
				return dungeonItem == GameMgr.Instance.LocalPlayerInfo.SceneMgr.CurSceneItem.CurrentDungeon && GameMgr.Instance.LocalPlayerInfo.SceneMgr.EliteTurn > this.dungeonItem.Turn;
            } else if (dungeonItem.Type == 22) {
                int currTime = TimeSync.LocalDateTime.Day;
                if (currTime != GameMgr.Instance.LocalPlayerInfo.TodayDay) {
                    GameMgr.Instance.LocalPlayerInfo.TodayDay = currTime;
                    GameMgr.Instance.LocalPlayerInfo.EnterBaseBossBattleTimes = 1;
                    return false;
                } else if (GameMgr.Instance.LocalPlayerInfo.EnterBaseBossBattleTimes == 0) {
                    GameMgr.Instance.LocalPlayerInfo.EnterBaseBossBattleTimes += 1;
                    return false;
                } else {
                    GameMgr.Instance.LocalPlayerInfo.EnterBaseBossBattleTimes += 1;
                    return true;
                }
            } else {
                return true;
			}
		} catch (Exception ex) {
			Log.E("{0}, {1}", ex.StackTrace, ex.Message);
			return true;
		}
	}

    /// <summary>
    /// Values are millionths of each actor's Life: 1,000,000 is full life and a negative entry
    /// leaves startLife unchanged. Example: Life 8000 at 250000 gives 8000 × 250000 / 1,000,000 =
    /// 2000. Work is done in double, so the product does not overflow int.
    /// </summary>
    public void InitStartLifeByMillionPercent(int[] leftMillionPercent, int[] rightMillionPercent) {
        if (leftMillionPercent != null && leftMillionPercent.Length > 0) {
            // Copies the resolved list into the override, which fixes the fighter list for later
            // calls even if the array length then fails to match.
            if (this.overrideLeftFighters == null) {
                this.overrideLeftFighters = GetLeftStartFighters();
            }
            // The array must match the fighter count exactly; otherwise no start life is set for
            // that side.
            if (this.overrideLeftFighters != null && this.overrideLeftFighters.Count == leftMillionPercent.Length) {
                for (int i = 0; i < this.overrideLeftFighters.Count; ++i) {
                    if (leftMillionPercent[i] >= 0) {
                        this.overrideLeftFighters[i].startLife = Mathf.RoundToInt((float)((double)this.overrideLeftFighters[i].actor.Life * leftMillionPercent[i] / 1000000.0));
                    }
                }
            }
        }
        if (rightMillionPercent != null && rightMillionPercent.Length > 0) {
            if (this.overrideRightFighters == null) {
                this.overrideRightFighters = GetRightStartFighters();
            }
            if (this.overrideRightFighters != null && this.overrideRightFighters.Count == rightMillionPercent.Length) {
                for (int i = 0; i < this.overrideRightFighters.Count; ++i) {
                    if (rightMillionPercent[i] >= 0) {
                        this.overrideRightFighters[i].startLife = Mathf.RoundToInt((float)((double)this.overrideRightFighters[i].actor.Life * rightMillionPercent[i] / 1000000.0));
                    }
                }
            }
        }
    }
}
