/*
 * Simulates one warship in the sea battle. Fighters added from PlayerActor data set its attack and
 * a life pool split evenly among them, and two model assets loaded by Id and Level supply its gun
 * and hurt points. During Fighting, SeaBattleCtrl calls UpdateFighting every fixed step; this
 * queues and auto-triggers bombs for the ship whose Side is not 0, applies queued hits and runs
 * rage mode. Fire clones effects through SeaBattleCtrl and hands the opposing ship a BeHitInfo, so
 * damage lands later in that ship's own UpdateBeHit. Callers set Side, Id and Level and add
 * fighters before StartLoading.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SeaBattleShipCtrl : MonoBehaviour {
	// 内部类
	class BeHitInfo {
		public Transform target;
		public ShipAccuracyGrade grade;
		public float delayTime;
		/// <summary>
		/// Damage already multiplied by the shooter's adjustments at fire time; it is floored only
		/// when the hit is applied.
		/// </summary>
		public float attack;
		/// <summary>
		/// Seconds since the hit was queued, advanced by UpdateBeHit. The hit lands once this
		/// reaches delayTime.
		/// </summary>
		public float time;

		public BeHitInfo(Transform target, ShipAccuracyGrade grade, float delayTime, float attack) {
			this.target = target;
			this.grade = grade;
			this.delayTime = delayTime;
			this.attack = attack;
		}
	}

	/// <summary>
	/// Order matters: index 0 is reported as CaptainId and is the first target of ordered hit
	/// selection after a reset.
	/// </summary>
	private List<SeaBattleShipFighter> fighters = new List<SeaBattleShipFighter>();

	/// <summary>
	/// Set only when the lit model arrives in OnShipAssetLoaded. SeaBattleCtrl waits on it before
	/// starting the intros.
	/// </summary>
	private bool isLoaded = false;
	private bool isLoading = false;
	private BoxCollider myBox;
	private Rigidbody myRigid;

	private Transform gunPoints;
	private Transform hurtPoints;
	private Transform damagedEffects;

	/// <summary>
	/// Damage multiplier for outgoing shots. Special bombs change it briefly, and UpdateData resets
	/// it to 1.
	/// </summary>
	private float attackAdjust = 1.0f;
	/// <summary>
	/// Scales BombTriggerTime. An enemy's deep-sea special lowers it, and it is restored
	/// afterwards.
	/// </summary>
	private float speedAdjust = 1.0f;
	private int perfectComboCount = 0; // 发射完美炮弹计数
	private int rage = 0; // 怒气值
	private float rageTime = 0; // 怒气值持续时间
	public int Id { get; set; } // 战船Id
	public int Level { get; set; } // 战船等级
	public int Side { get; set; } // 初始为0:right, 1:left(面朝左方时)
	public string ShipName {
		get {
			ShipTable shipTable = DataTableMgr.Instance.GetShipTable(Id);
			if (shipTable != null) {
				return shipTable.InitialName;
			}
			return string.Empty;
		}
	}
	public string TeamName { get; set; } // 队伍名称
	public bool IsLoaded { get { return isLoaded; } }
	public float Attack { get; private set; } // 攻击力
	public int Life { get; private set; } // 生命值（由船员代替，用于判定生死)
	public int MaxLife { get; private set; } // 最大生命值（由船员代替，用于判定生死)
	public int FighterCount { get { return fighters.Count; } } // 战船成员数量
	public int PerfectComboCount { get { return perfectComboCount; } } // 发射完美炮弹计数
	public int Rage { get { return rage; } } // 怒气值
	public float RageTime { get { return rageTime; } } // 怒气值持续时间
	public PlayerActor[] Actors {
		// Builds a new array on each read, in fighter order.
		get { return fighters.ConvertAll<PlayerActor>((a) => { return a.actor; }).ToArray(); }
	} // 战船成员列表
	public List<SeaBattleShipFighter> Fighters { get { return fighters; } } // 战船成员对象列表
	public int CaptainId {
		get {
			if (fighters.Count > 0) {
				return fighters[0].actor.ID;
			}
			return 0;
		}
	} // 船长Id
	public SeaBattleBombClick BombCtrl { get; set; } // 控制自动炸弹射击的控件
	/// <summary>
	/// -1 makes the next ordered hit land on fighter 0, since (-1 + 1) % count is 0.
	/// </summary>
	private int lastHurtIdx = -1; // 上次受击者编号
	public bool SelectHurtFighterByOrder { get; set; } // 受攻击时按顺序选取被攻击的成员，否则为数量权重随机
	private int CurrentDamagedPhase {
		get { return currentDamagedPhase; }
		// Repeated values are ignored. Phase 0 hides both damage effect children, 1 shows the
		// first, and 2 shows both; missing children are skipped.
		set {
			if (currentDamagedPhase == value) {
				return;
			}
			currentDamagedPhase = value;
			if (damagedEffects != null) {
				// 更新
				if (currentDamagedPhase == 0) {
					if (damagedEffects.childCount >= 1) {
						damagedEffects.GetChild(0).gameObject.SetActive(false);
					}
					if (damagedEffects.childCount >= 2) {
						damagedEffects.GetChild(1).gameObject.SetActive(false);
					}
				} else if (currentDamagedPhase == 1) {
					if (damagedEffects.childCount >= 1) {
						damagedEffects.GetChild(0).gameObject.SetActive(true);
					}
					if (damagedEffects.childCount >= 2) {
						damagedEffects.GetChild(1).gameObject.SetActive(false);
					}
				} else if (currentDamagedPhase == 2) {
					if (damagedEffects.childCount >= 1) {
						damagedEffects.GetChild(0).gameObject.SetActive(true);
					}
					if (damagedEffects.childCount >= 2) {
						damagedEffects.GetChild(1).gameObject.SetActive(true);
					}
				}
			}
		}
	}
	private int currentDamagedPhase;

	
	private ShipTable shipTable;
	private ShipSpecialBombTable specialBombTable;
	public int SpecialBombId {
		get {
			// The ship table is looked up once and then cached, so this reflects the Id at first
			// access.
			if (shipTable == null) {
				shipTable = DataTableMgr.Instance.GetShipTable(Id);
			}
			if (shipTable == null) {
				return 0;
			}
			return shipTable.SpecialBomb;
		}
	}
	public ShipSpecialBombTable SpecialBomb {
		get {
			// An id of 0 means no special bomb. The special bomb table is likewise cached after
			// its first lookup.
			if (SpecialBombId == 0) {
				return null;
			}
			if (specialBombTable == null) {
				specialBombTable = DataTableMgr.Instance.GetShipSpecialBombTable(SpecialBombId);
			}
			return specialBombTable;
		}
	}

	/// <summary>
	/// Out-of-range indexes return null.
	/// </summary>
	public SeaBattleShipFighter GetFighter(int idx) {
		if (idx < 0 || idx >= fighters.Count) {
			return null;
		}
		return fighters[idx];
	}

	/// <summary>
	/// 添加船员对象
	/// </summary>
	public void AddFighter(PlayerActor actor) {
		// Recomputes attack and life right away, which refills every fighter to full.
		fighters.Add(new SeaBattleShipFighter(actor));
		UpdateData();
	}

	public Queue<SeaBattleShipBomb> Bombs { get; set; }

	// 发炮
	private int nextFireIdx = 0;
	// 受攻击队列
	private List<BeHitInfo> beHitInfos = new List<BeHitInfo>();

	private float nextBombTime = 0; // 下一枚炮弹生成的时间
	private Queue<SeaBattleShipBomb> bombs = new Queue<SeaBattleShipBomb>(); // 炸弹队列

	/// <summary>
	/// 清除完美发射炮弹计数（被动技能）
	/// </summary>
	public void ClearPerfectCombo() {
		perfectComboCount = 0;
	}

	/// <summary>
	/// 计算船只战力
	/// </summary>
	/// <returns>The fight force.</returns>
	public int CalculateFightForce() {
		// NPC-backed actors add CompareCombatPower and other actors add CombatPower. An empty crew
		// gives 0.
		int fightForce = 0;
		for (int i=0; i<fighters.Count; ++i) {
			if (fighters [i].actor.NpcData != null) {
				fightForce += fighters [i].actor.CompareCombatPower;
			} else {
				fightForce += fighters [i].actor.CombatPower;
			}
		}
		return fightForce;
	}

	/// <summary>
	/// 更新船只数据
	/// </summary>
	public void UpdateData() {
		// Attack is physical plus magic attack, averaged over the crew and halved; life is the
		// crew total split evenly. For example, three fighters with 300 combined attack and 1000
		// life give Attack 50, 333 life each and MaxLife 999. Because MaxLife is rebuilt from the
		// per-fighter share, it matches the fighters' summed life.
		float totalAttack = 0;
		float totalLife = 0;
		for (int i=0; i<fighters.Count; ++i) {
			totalAttack += fighters[i].actor.Attack;
			totalAttack += fighters[i].actor.MagicAttack; // 魔攻也加
			totalLife += fighters[i].actor.Life;
		}

		// 取平均值除以2，避免过低的血量无法承受，过高的血量太容易被干死
		if (fighters.Count > 0) {
			totalAttack /= 2 * fighters.Count;
		}

		Attack = totalAttack;
		MaxLife = Mathf.FloorToInt(totalLife);
		if (fighters.Count > 0) {
			int life = MaxLife/fighters.Count;
			for (int i=0; i<fighters.Count; ++i) {
				fighters[i].Life = life;
				fighters[i].MaxLife = life;
			}
			MaxLife = life*fighters.Count;
		}
		Life = MaxLife;
		// Also resets the damage effects, the hit order and attackAdjust, so calling this
		// mid-battle undoes a special bomb in effect.
		CurrentDamagedPhase = 0;
		SelectHurtFighterByOrder = false;
		// 巡航双倍
		if (GameMgr.Instance != null && GameMgr.Instance.LocalPlayerInfo != null && 
			BattleConfig.Instance != null && BattleConfig.Instance.seabattle_speedup_level > 0 && 
			BattleConfig.Instance.seabattle_speedup_level <= GameMgr.Instance.LocalPlayerInfo.Level) {
			// Players at or above the speed-up level get double attack, alongside the halved fight
			// time in SeaBattleCtrl.
			Attack *= 2;
		}
		attackAdjust = 1.0f;
	}

	/// <summary>
	/// Loads the "_lit" and "_battle" variants of the model listed for this Id and Level. Without a
	/// table entry or a model name, nothing loads and IsLoaded stays false.
	/// </summary>
	public void StartLoading() {
		// 加载战船模型
		var consumeTable = DataTableMgr.Instance.GetShipLevelupConsumptionTable(Id);
		if (consumeTable != null) {
			if (consumeTable.data.ContainsKey(Level)) {
				string shipModel = consumeTable.data[Level].ShipModel;
				if (!string.IsNullOrEmpty(shipModel)) {
					isLoading = true;
					ResMgr.Instance.LoadMultiGameObjectAsset("ships", new string[]{shipModel + "_lit", shipModel + "_battle"}, OnShipAssetLoaded);
				}
			}
		}
	}

	/// <summary>
	/// Index 0 is the lit model and index 1 the battle model, in the order requested; only the lit
	/// model sets IsLoaded. Side 0 takes the right_ gun and hurt groups, any other side the left_
	/// ones, and both damage effects start hidden.
	/// </summary>
	void OnShipAssetLoaded (GameObject[] gos) {
		isLoading = false;
		GameObject litModel = gos[0];
		if (litModel != null) {
			litModel.transform.SetParent(transform);
			litModel.transform.localPosition = Vector3.up * SeaBattleCtrl.Instance.Config.shipPositionHeight;
			litModel.transform.localEulerAngles = new Vector3(-90, 0, 0);
			litModel.transform.localScale = Vector3.one;
			isLoaded = true;
		}
		GameObject battleModel = gos[1];
		if (battleModel != null) {
			battleModel.transform.SetParent(transform);
			battleModel.transform.localPosition = Vector3.up * SeaBattleCtrl.Instance.Config.shipPositionHeight;
			battleModel.transform.localEulerAngles = Vector3.zero;
			battleModel.transform.localScale = Vector3.one;
			if (Side == 0) {
				gunPoints = battleModel.transform.Find ("right_guns");
				hurtPoints = battleModel.transform.Find ("right_hurts");
			} else {
				gunPoints = battleModel.transform.Find ("left_guns");
				hurtPoints = battleModel.transform.Find ("left_hurts");
			}
			// 受伤特效
			damagedEffects = battleModel.transform.Find("damaged");
			if (damagedEffects != null) {
				if (damagedEffects.childCount >= 1) {
					damagedEffects.GetChild(0).gameObject.SetActive(false);
				}
				if (damagedEffects.childCount >= 2) {
					damagedEffects.GetChild(1).gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Caches the collider used for miss points and the rigidbody used by Sink, then recomputes
	/// stats from the fighters present at this point.
	/// </summary>
	void Start() {
		myBox = GetComponent<BoxCollider>();
		myRigid = GetComponent<Rigidbody>();
		UpdateData();
	}
		
	/// <summary>
	/// Damage goes to a single fighter and is capped at that fighter's remaining life, so any
	/// excess is lost. The ship's Life falls by the amount actually taken; for example, a 50 hit on
	/// a fighter with 30 left lowers Life by 30.
	/// </summary>
	private void Hurt(int life) {
		if (fighters.Count == 0) {
			return;
		}

		int fighterCount = fighters.Count;
		int attackerIdx = 0;
		if (SelectHurtFighterByOrder) {
			// Ordered mode takes the fighter after the last one hurt, wrapping around. Random mode
			// starts at a random index.
			attackerIdx = (lastHurtIdx + 1) % fighters.Count;
		} else {
			attackerIdx = UnityEngine.Random.Range (0, fighters.Count);
		}
		int remainLife = life;
		if (SelectHurtFighterByOrder) {
			if (fighters [attackerIdx].Life >= remainLife) {
				fighters [attackerIdx].Life -= remainLife;
			} else {
				remainLife = fighters [attackerIdx].Life;
				fighters [attackerIdx].Life = 0;
			}
			lastHurtIdx = attackerIdx;
		} else {
			// Scans forward from the start index with wrap-around and hurts the first fighter
			// still alive. If every fighter is at 0, no fighter is hurt.
			for (int i = 0; i < fighterCount; ++i) {
				// 轮询
				int idx = (attackerIdx + i) % fighterCount;
				if (fighters [idx].Life > 0) {
					if (fighters [idx].Life >= remainLife) {
						fighters [idx].Life -= remainLife;
					} else {
						remainLife = fighters [idx].Life;
						fighters [idx].Life = 0;
					}
					lastHurtIdx = idx;
					break;
				}
			}
		}

		// 统计只需要统计成功造成的伤害
		Life -= remainLife;

		// 设置船员血量
		if (SeaBattleCtrl.Instance.UIScreen != null) {
			SeaBattleCtrl.Instance.UIScreen.UpdateFellows ();
		}

		// 根据剩余血量更新受损特效
		float ratio = Life * 1.0f / MaxLife;
		if (ratio < SeaBattleCtrl.Instance.Config.damage_phase_2) {
			CurrentDamagedPhase = 2;
		} else if (ratio < SeaBattleCtrl.Instance.Config.damage_phase_1) {
			CurrentDamagedPhase = 1;
		} else {
			CurrentDamagedPhase = 0;
		}
	
	}

	/// <summary>
	/// 选取受击位置
	/// </summary>
	public Transform SelectHitPosition(int gunIndex) {
		// Gun indexes beyond the hurt points map to the last hurt point, so a ship with more guns
		// than hurt points still gets a target.
		if (hurtPoints == null || hurtPoints.childCount == 0) {
			return null;
		}
		if (gunIndex >= hurtPoints.childCount) {
			return hurtPoints.GetChild(hurtPoints.childCount - 1);
		}
		return hurtPoints.GetChild(gunIndex);
	}

	// 生成未命中位置
	public Transform GenerateMissPoint() {
		// Null until Start has cached the box collider.
		if (myBox == null) {
			return null;
		}
		float xratio = 0.5f;
		float xoffset = UnityEngine.Random.Range (0.0f, 6.0f);
		// X lies beyond half the box width by a random 0 to 6 units and is negated when Side is
		// not 0. Z falls within 70% of the box depth on either side. The empty marker is parented
		// to this ship and removed after 2.5 s by SeaBattleCtrl.
		float x = myBox.size.x * xratio + xoffset;
		if (Side != 0) {
			x = -x;
		}
		float zratio = 0.7f;
		return SeaBattleCtrl.Instance.AddAutoDestroyObject(new GameObject("miss_point"), 
			2.5f, transform, new Vector3 (x, myBox.center.y, UnityEngine.Random.Range (-myBox.size.z * zratio, myBox.size.z * zratio)), Vector3.zero, Vector3.one).transform;
	}

	/// <summary>
	/// 普通射击
	/// </summary>
	public void Fire(ShipAccuracyGrade grade, bool fromSpecial = false) {
		// Miss时不发射
		if (grade == ShipAccuracyGrade.Miss) {
			// A Miss fires nothing and leaves the combo and rage untouched.
			return;
		}
		// 炮口特效 -> 炮弹轨迹 -> 受击特效 + 文本特效
		if (gunPoints != null && gunPoints.childCount > 0) {
			// Guns fire in turn, with nextFireIdx cycling through the gun children.
			Transform gun = gunPoints.GetChild(nextFireIdx);
			SeaBattleCtrl.Instance.InstAutoDestroyObject(SeaBattleCtrl.Instance.FireEffect, 1.0f, gun, 
				Vector3.zero, Side == 0 ? Vector3.zero : new Vector3 (0, 180, 0));
			lastFireTime = SeaBattleCtrl.Instance.FightingTime;
			// Each ship shoots at the other: the left ship (Side 0) at RightShip, the right one (Side 1) at LeftShip.
			SeaBattleShipCtrl target = Side == 0 ? SeaBattleCtrl.Instance.RightShip : SeaBattleCtrl.Instance.LeftShip;
			// A Bad shot flies to a random miss point beside the target and shows only the miss
			// effect in UpdateBeHit, without damage. Good and Perfect shots hit the target's hurt
			// point matching this gun.
			Transform hitPosition = grade == ShipAccuracyGrade.Bad ? target.GenerateMissPoint() : target.SelectHitPosition(nextFireIdx);
			if (hitPosition != null) {
				AutoDestroyObject bullet = SeaBattleCtrl.Instance.InstAutoDestroyObject(SeaBattleCtrl.Instance.BulletEffect, 0.5f, gun);
				if (bullet != null) {
					bullet.SetMove(gun.InverseTransformPoint (hitPosition.position), SeaBattleCtrl.Instance.Config.bulletMoveSpeed);
				}
				// Damage is fixed now as Attack times attackParam times attackAdjust, so later
				// changes to attackAdjust do not alter queued hits. It lands after 0.01 s in the
				// target's UpdateBeHit.
				target.DelayBeHit(hitPosition, grade, 0.01f, 
					Attack * SeaBattleCtrl.Instance.Config.attackParam * attackAdjust);
			}

			nextFireIdx = (nextFireIdx + 1) % gunPoints.childCount;
		}
		// 发射完美炸弹计数
		if (rageTime <= 0) {
			if (grade == ShipAccuracyGrade.Perfect) {
				perfectComboCount++;
			} else {
				// Outside rage, a non-Perfect shot resets the combo only while it is below
				// triggerSpecialCount. Once that count is reached, it is kept until UpdateBombs
				// uses it to mark a special bomb.
				if (perfectComboCount < SeaBattleCtrl.Instance.Config.triggerSpecialCount) {
					perfectComboCount = 0;
				}
			}
		}
		// 怒气累积（巡航双倍！）
		if (rageTime <= 0 && !fromSpecial) {
			// Shots from special bombs skip this, since SpecialFire adds its own rage. No rage is
			// gained during rage mode, and gains double for speed-up players.
			if (GameMgr.Instance != null && GameMgr.Instance.LocalPlayerInfo != null && 
				BattleConfig.Instance != null && BattleConfig.Instance.seabattle_speedup_level > 0 && 
				BattleConfig.Instance.seabattle_speedup_level <= GameMgr.Instance.LocalPlayerInfo.Level) {
				if (grade == ShipAccuracyGrade.Perfect) {
					rage += SeaBattleCtrl.Instance.Config.perfectRage * 2;
				} else if (grade == ShipAccuracyGrade.Good) {
					rage += SeaBattleCtrl.Instance.Config.goodRage * 2;
				} else if (grade == ShipAccuracyGrade.Bad) {
					rage += SeaBattleCtrl.Instance.Config.badRage * 2;
				}
			} else {
				if (grade == ShipAccuracyGrade.Perfect) {
					rage += SeaBattleCtrl.Instance.Config.perfectRage;
				} else if (grade == ShipAccuracyGrade.Good) {
					rage += SeaBattleCtrl.Instance.Config.goodRage;
				} else if (grade == ShipAccuracyGrade.Bad) {
					rage += SeaBattleCtrl.Instance.Config.badRage;
				}
			}
		}
	}

	/// <summary>
	/// 延迟受攻击(为了和炮弹同步，让射击方计算受击方位置，传过去算好受攻击位置和时间）
	/// </summary>
	public void DelayBeHit(Transform target, ShipAccuracyGrade grade, float delayTime, float attack) {
		beHitInfos.Add(new BeHitInfo (target, grade, delayTime, attack));
	}

	/// <summary>
	/// 必杀射击
	/// </summary>
	public void SpecialFire(ShipAccuracyGrade grade) {
		// The last two digits of the special bomb id pick the effect; for example, an id ending in
		// 03 selects the critical hit. 0 is a plain shot, and values above 6 fire nothing but
		// still add rage.
		int idx = SpecialBombId % 100;
		if (idx == 0) {
			Fire(grade, true);
		} else if (idx == 1) {
			StartCoroutine(DoSpecailBombFireAll(grade));
		} else if (idx == 2) {
			StartCoroutine(DoSpecailBombSpeedUp(grade));
		} else if (idx == 3) {
			StartCoroutine(DoSpecailBombCriticalHit(grade));
		} else if (idx == 4) {
			StartCoroutine(DoSpecailBombDoubleHit(grade));
		} else if (idx == 5) {
			StartCoroutine(DoSpecailBombAccurateHit(grade));
		} else if (idx == 6) {
			StartCoroutine(DoSpecailBombDeepSeaHit(grade));
		}
		// 怒气累积
		if (rageTime <= 0) {
			if (grade == ShipAccuracyGrade.Perfect) {
				rage += SeaBattleCtrl.Instance.Config.perfectRage;
			} else if (grade == ShipAccuracyGrade.Good) {
				rage += SeaBattleCtrl.Instance.Config.goodRage;
			} else if (grade == ShipAccuracyGrade.Bad) {
				rage += SeaBattleCtrl.Instance.Config.badRage;
			}
		}
	}

	/// <summary>
	/// 万箭穿心！
	/// </summary>
	IEnumerator DoSpecailBombFireAll(ShipAccuracyGrade grade) {
		// Fires one Good shot per enemy fighter, 0.1 s apart, with attack scaled by param 0 in
		// ten-thousandths (15000 gives 1.5x). The enemy takes the hits in crew order, so each
		// fighter gets one. Both changes are undone 0.2 s after the last shot.
		if (SpecialBomb == null) {
			yield break;
		}
		SeaBattleShipCtrl enemy = Side == 0 ? SeaBattleCtrl.Instance.RightShip : SeaBattleCtrl.Instance.LeftShip;
		if (enemy != null) {
			enemy.SelectHurtFighterByOrder = true;
		}
		int bulletCount = enemy.Fighters.Count;
		attackAdjust = SpecialBomb.GetParam(0) * 0.0001f;
		for (int i=0; i<bulletCount; ++i) {
			Fire(ShipAccuracyGrade.Good, true);
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(0.2f);
		attackAdjust = 1;
		if (enemy != null) {
			enemy.SelectHurtFighterByOrder = false;
		}
	}

	/// <summary>
	/// 疾速转算！
	/// </summary>
	IEnumerator DoSpecailBombSpeedUp(ShipAccuracyGrade grade) {
		if (SpecialBomb == null) {
			yield break;
		}
		if (rageTime <= 0) {
			// Outside rage mode, grants param 0 as extra rage, then fires a normal-strength
			// special shot.
			rage += SpecialBomb.GetParam(0);
		}
		Fire(grade, true);
	}

	/// <summary>
	/// 一击必杀！
	/// </summary>
	IEnumerator DoSpecailBombCriticalHit(ShipAccuracyGrade grade) {
		if (SpecialBomb == null) {
			yield break;
		}
		// The multiplier only needs to last for this one Fire, because the damage is captured in
		// the queued hit. It is restored in the same frame.
		attackAdjust = SpecialBomb.GetParam(0) * 0.0001f;
		Fire(grade, true);
		attackAdjust = 1;
	}


	/// <summary>
	/// 无缝连炮！
	/// </summary>
	IEnumerator DoSpecailBombDoubleHit(ShipAccuracyGrade grade) {
		if (SpecialBomb == null) {
			yield break;
		}
		// The first shot goes through Fire's own rage gain; the second, 0.2 s later, does not.
		Fire (grade);
		yield return new WaitForSeconds (0.2f);
		Fire (grade, true);

	}

	/// <summary>
	/// 精确狙击！
	/// </summary>
	IEnumerator DoSpecailBombAccurateHit(ShipAccuracyGrade grade) {
		if (SpecialBomb == null) {
			yield break;
		}
		SeaBattleShipCtrl enemy = Side == 0 ? SeaBattleCtrl.Instance.RightShip : SeaBattleCtrl.Instance.LeftShip;
		if (enemy != null) {
			// Resetting lastHurtIdx aims the ordered hit at fighter 0, the captain. Random
			// selection returns after 0.3 s, well after the 0.01 s hit delay.
			enemy.lastHurtIdx = -1;
			enemy.SelectHurtFighterByOrder = true;
		}
		Fire(grade, true);
		yield return new WaitForSeconds(0.3f);
		if (enemy != null) {
			enemy.SelectHurtFighterByOrder = false;
		}
	}

	/// <summary>
	/// 海底锚定！
	/// </summary>
	IEnumerator DoSpecailBombDeepSeaHit(ShipAccuracyGrade grade) {
		if (SpecialBomb == null) {
			yield break;
		}
		Fire(grade, true);
		// Param 1 is a duration in thousandths of a second and param 0 a slowdown in
		// ten-thousandths. Values of 3000 and 2000 give the enemy speedAdjust 0.8 for 3 s, which
		// shortens its BombTriggerTime by a fifth.
		float continueTime = SpecialBomb.GetParam(1) * 0.001f;
		SeaBattleShipCtrl enemy = Side == 0 ? SeaBattleCtrl.Instance.RightShip : SeaBattleCtrl.Instance.LeftShip;
		float time = 0;
		enemy.speedAdjust = 1.0f - SpecialBomb.GetParam(0) * 0.0001f;
		while (time < continueTime) {
			time += Time.deltaTime;
			yield return 1;
		}
		if (enemy != null) {
			enemy.speedAdjust = 1.0f;
		}
	}

	/// <summary>
	/// 战斗时每帧更新
	/// </summary>
	public void UpdateFighting(float deltaTime) {
		// Rage earned by shots fired in UpdateBombs is checked by UpdateRage within the same step.
		UpdateBombs(deltaTime);
		UpdateBeHit(deltaTime);
		UpdateRage(deltaTime);
	}

	public float MinBombInterval {
		get {
			// In rage mode, the minimum interval is divided by rageModeSpeedChange and the maximum
			// equals it, so bombs come at a fixed, faster pace.
			return rageTime > 0 ? SeaBattleCtrl.Instance.Config.minBombInterval / SeaBattleCtrl.Instance.Config.rageModeSpeedChange : SeaBattleCtrl.Instance.Config.minBombInterval;
		}
	}
	public float MaxBombInterval {
		get {
			return rageTime > 0 ? MinBombInterval : SeaBattleCtrl.Instance.Config.maxBombInterval;
		}
	}
	public float BombTriggerTime {
		get {
			// How long a queued bomb waits before auto-triggering. It is scaled by speedAdjust and
			// shortened by rageModeSpeedChange during rage.
			return rageTime > 0 ? SeaBattleCtrl.Instance.Config.bombTriggerTime * speedAdjust / SeaBattleCtrl.Instance.Config.rageModeSpeedChange : SeaBattleCtrl.Instance.Config.bombTriggerTime * speedAdjust;
		}
	}
	private void UpdateRage(float deltaTime) {
		if (rageTime <= 0) {
			// Entering rage resets the meter and discards queued bombs. Setting nextBombTime to 0
			// makes UpdateBombs rebase the schedule on the current time once rage ends.
			if (rage >= SeaBattleCtrl.Instance.Config.fullRage) {
				rage = 0;
				rageTime = SeaBattleCtrl.Instance.Config.rageTime;
				bombs.Clear();
				nextRageBomb = SeaBattleCtrl.Instance.Config.rage_bomb_interval;
				nextBombTime = 0;
			}
		} else {
			// The meter does not fill while rageTime runs down, and rage mode ends when rageTime
			// reaches 0 or below.
			rageTime -= deltaTime;
		}
	}

	private float nextRageBomb = 0;
	private void UpdateBombs(float deltaTime) {
		// The Side 0 ship generates and triggers no bombs here; only the other side's bombs are
		// automated.
		if (Side == 0) {
			return;
		}
		if (rageTime > 0) {
			// During rage, a Perfect shot fires every rage_bomb_interval seconds instead of using
			// the queue.
			nextRageBomb -= deltaTime;
			if (nextRageBomb < 0) {
				Fire (ShipAccuracyGrade.Perfect);
				nextRageBomb = SeaBattleCtrl.Instance.Config.rage_bomb_interval;
			}
		} else {
			float time = SeaBattleCtrl.Instance.FightingTime;
			if (nextBombTime == 0) {
				nextBombTime = time;
			}
			// Generates every bomb that has come due, so a long step catches up with several
			// bombs.
			while (time >= nextBombTime) {
				nextBombTime = GenerateBomb(nextBombTime);
			}
			while (bombs.Count > 0 && time - bombs.Peek().startTime >= BombTriggerTime) {
				// 模拟点击的准确度（注意B击打是自动完成的，其实也等于是一种模拟点击）
				float grade = UnityEngine.Random.Range(0.0f, 1.0f);
				if (grade <= SeaBattleCtrl.Instance.Config.autoTriggerPerfectRate) {
					TriggerBomb(ShipAccuracyGrade.Perfect);
				} else if (grade <= SeaBattleCtrl.Instance.Config.autoTriggerPerfectRate + SeaBattleCtrl.Instance.Config.autoTriggerGoodRate) {
					TriggerBomb(ShipAccuracyGrade.Good);
				} else if (grade < SeaBattleCtrl.Instance.Config.autoTriggerPerfectRate + SeaBattleCtrl.Instance.Config.autoTriggerGoodRate + SeaBattleCtrl.Instance.Config.autoTriggerBadRate) {
					TriggerBomb(ShipAccuracyGrade.Bad);
				} else {
					TriggerBomb(ShipAccuracyGrade.Miss);
				}
			}
			// 连续若干枚Perfect后，下一枚触发“技能击”
			int triggerLimit = SeaBattleCtrl.Instance.Config.triggerSpecialCount;
			if (perfectComboCount >= triggerLimit && bombs.Count >= triggerLimit) {
				// Advancing the enumerator triggerLimit times lands on the queued bomb at that
				// position, such as the third bomb for a limit of 3. That bomb becomes a special
				// bomb, and the combo resets at once.
				IEnumerator<SeaBattleShipBomb> couter = bombs.GetEnumerator();
				for (int i=0; i<triggerLimit; ++i) {
					couter.MoveNext();
				}
				couter.Current.type = 1;
				perfectComboCount = 0;
			}
		}
	}

	/// <summary>
	/// 手动点击触发炮弹发射 （一定会触发的）
	/// </summary>
	public void TriggerBomb(ShipAccuracyGrade grade) {
		// Dequeue throws on an empty queue, so callers must have a bomb queued. A Miss still
		// consumes the bomb without firing.
		SeaBattleShipBomb bomb = bombs.Dequeue();
		if (bomb != null && grade != ShipAccuracyGrade.Miss) {
			if (bomb.type == 0) {
				Fire(grade);
			} else {
				SpecialFire(grade);
			}
		}
	}

	/// <summary>
	/// 生成炮弹
	/// </summary>
	/// <returns>下一颗炮弹触发的时间</returns>
	public float GenerateBomb(float time) {
		SeaBattleShipBomb bomb = new SeaBattleShipBomb (0, time);
		bombs.Enqueue (bomb);
		// The next due time adds the minimum interval times a random whole number from 1 to
		// floor(max / min). With 0.5 and 1.6, the gap is 0.5, 1.0 or 1.5 s.
		return time + MinBombInterval *
			UnityEngine.Random.Range (1, Mathf.FloorToInt ( MaxBombInterval  / MinBombInterval  ) + 1);
	}

	/// <summary>
	/// 设置什么时候执行受击
	/// </summary>
	private void UpdateBeHit(float deltaTime) {
		// The backwards walk lets entries be removed without skipping any. Hits whose target was
		// destroyed, such as expired miss points, are dropped.
		for (int i=beHitInfos.Count - 1; i>=0; --i) {
			beHitInfos[i].time += deltaTime;
			// 确保target存在
			if (beHitInfos[i].target == null) {
				beHitInfos.RemoveAt(i);
				continue;
			}
			if (beHitInfos[i].time >= beHitInfos[i].delayTime) {
				// 受击特效 受攻击（定点）
				if (beHitInfos[i].grade == ShipAccuracyGrade.Bad) {
					SeaBattleCtrl.Instance.InstAutoDestroyObject(SeaBattleCtrl.Instance.MissEffect, 1.5f, beHitInfos[i].target);
				} else {
					SeaBattleCtrl.Instance.InstAutoDestroyObject(SeaBattleCtrl.Instance.HitEffect, 1.0f, beHitInfos[i].target);
					// Only real hits start the tilt timer and deal damage, floored to whole life
					// points.
					lastBeHitTime = SeaBattleCtrl.Instance.FightingTime;
					Hurt(Mathf.FloorToInt(beHitInfos[i].attack));
				}
				beHitInfos.RemoveAt(i);
			}

		}
	}

	/// <summary>
	/// Fight-clock times of the last shot fired and the last hit received; Update uses them for
	/// recoil and tilt.
	/// </summary>
	float lastFireTime, lastBeHitTime;
	void Update() {
		if (SeaBattleCtrl.Instance.CurrentState == SeaBattleState.Fighting) {

			bool recovery = true;

			// 发射时后退
			float fireInv = SeaBattleCtrl.Instance.FightingTime - lastFireTime;
			if (fireInv < SeaBattleCtrl.Instance.Config.recoilFadeinTime) {
				// After a shot, recoil ramps the x offset from 0 to recoil over recoilFadeinTime,
				// mirrored for Side 1, and writes it directly each frame.
				float back = SeaBattleCtrl.Instance.Config.recoil * (fireInv / SeaBattleCtrl.Instance.Config.recoilFadeinTime);
				if (Side == 1) {
					back = -back;
				}
				transform.localPosition = transform.localPosition.SetX(back);
				recovery = false;
			}

			// 受击时倾斜
			float hitInv = SeaBattleCtrl.Instance.FightingTime - lastBeHitTime;
			if (hitInv < SeaBattleCtrl.Instance.Config.hitFadeinTime) {
				float degree = SeaBattleCtrl.Instance.Config.hitStrength * (hitInv / SeaBattleCtrl.Instance.Config.hitFadeinTime);
				// Tilt only ever grows toward degree. For Side 1, the negative tilt is reported in
				// the 0 to 360 range, so it is clamped against 360 - degree.
				if (Side == 0) {
					if (transform.localEulerAngles.z < degree) {
						transform.localEulerAngles = transform.localEulerAngles.SetZ(degree);
					}
				} else {
					if (transform.localEulerAngles.z < 180) {
						if (transform.localEulerAngles.z > -degree) {
							transform.localEulerAngles = transform.localEulerAngles.SetZ(-degree);
						}
					} else {
						if (transform.localEulerAngles.z > 360 - degree) {
							transform.localEulerAngles = transform.localEulerAngles.SetZ(360 - degree);
						}

					}
				}
				recovery = false;
			}

			// Recovery runs only on frames where neither recoil nor tilt is active.
			if (recovery) {
				AutoRecoveryTransform();
			}
		}
	}

	// 恢复位置和角度
	void AutoRecoveryTransform() {
		// Eases x back to 0 and the y angle to 0 or 360, depending on which side of 180 it is, at
		// recoveryTransformSpeed per second.
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, transform.localPosition.SetX (0.0f), 
			Time.deltaTime * SeaBattleCtrl.Instance.Config.recoveryTransformSpeed);
		if (transform.localEulerAngles.y < 180) {
			transform.localEulerAngles = Vector3.MoveTowards(transform.localEulerAngles, transform.localEulerAngles.SetY(0), 
				Time.deltaTime * SeaBattleCtrl.Instance.Config.recoveryTransformSpeed);
		} else {
			transform.localEulerAngles = Vector3.MoveTowards(transform.localEulerAngles, transform.localEulerAngles.SetY(360), 
				Time.deltaTime * SeaBattleCtrl.Instance.Config.recoveryTransformSpeed);
		}
	}

	public void Sink() {
		Boyancy bo = GetComponent<Boyancy>();
		// Needs both a Boyancy component and the rigidbody cached in Start. The mass is set to 1
		// before sinking starts.
		if (bo != null && myRigid != null) {
			myRigid.mass = 1.0f;
			bo.Sink(true);
		}
	}
}
