/*
 * Builds the pre-battle lineup screen: five lanes, each pairing one of the player's ship fighters
 * against the enemy fighter at the same lane index, and a bottom row of up to five fellows.
 * InitializePage fills both areas from SeaBattleCtrl and SeaBattleManager, then wires pointer
 * handlers so a portrait can be dragged onto a lane. A drag spawns a temporary image that follows
 * the pointer. On release, the drop point is tested against each lane's own-side slot, the fighter
 * is assigned through SeaBattleManager, and both areas are refilled from that new state.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UISeaBattleStartCombatPage : UIBasePage
{
	/// <summary>
	/// Converts the pointer between screen and viewport space, and lane corners from world to
	/// viewport space.
	/// </summary>
	private Camera uiCamera;
	/// <summary>
	/// Actor ID captured when a drag starts and handed to SetLeftCombatById on a successful drop;
	/// it is reset to 0 afterwards.
	/// </summary>
	private int dragId;
	/// <summary>
	/// Temporary image that follows the pointer; CreateDragRole destroys any previous one first, so
	/// at most one exists at a time.
	/// </summary>
	private RectTransform dragTarget;

	public static UIBasePage Creator()
	{
		UISeaBattleStartCombatPage page = UIManager.Instance.UIRoot.AddComponent<UISeaBattleStartCombatPage>();
		page.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE_START_COMBAT;
		page.PageAnimInType = 1;
		page.PageAnimOutType = 2;
		page.IsLoadFromResource = false;
		page.IsAutoDispose = true;
		page.IsTop = true;
		page.StrAssetBundle = new string[]
		{
			"ui/seabattle:ShipWarUIPage"
		};
		return page;
	}

	public override void InitializePage()
	{
		base.InitializePage();

        // The camera must be found before any drag handler runs, because OnDrag and OnEndDrag both
        // use it.
        this.uiCamera = UIUtility.GetComponentByPath<Camera>(UIManager.Instance.gameObject, "UICamera", false);
        this.FillFellowList(this.PageBody.transform.Find(string.Concat(new object[]{
            "ShipWarUIPage/ImgFrame/GrpBottom/ImgBG/FellowList"
        })));
        this.FillBattles(this.PageBody.transform.Find(string.Concat(new object[]{
            "ShipWarUIPage/ImgFrame/GrpMid"
        })));
        this.Show();
	}

	public override void Dispose()
	{
		// Guard so a second Dispose does not reach base.Dispose again.
		if (this.IsDisposed)
		{
			return;
		}
		this.uiCamera = null;
		this.dragTarget = null;
		base.Dispose();
	}

	private void FillBattles(Transform battles)
	{
		// Lanes are looked up as GrpBattle0 to GrpBattle4; this count must match the five lanes
		// that OnEndDrag tests.
		for (int i = 0; i < 5; i++)
		{
			this.FillBattle(battles.Find("GrpBattle" + i), i);
		}
	}

	private void FillBattle(Transform battle, int idx)
	{
		// The own-side fighter comes from the lane-to-fighter mapping held by SeaBattleManager,
		// while the enemy is taken directly at the lane index.
		SeaBattleShipFighter leftFighter = SeaBattleCtrl.Instance.LeftShip.GetFighter(SeaBattleManager.Instance.GetCombatFighterIdx(idx));
		SeaBattleShipFighter rightFighter = SeaBattleCtrl.Instance.RightShip.GetFighter(idx);
		if (leftFighter != null)
		{
			Transform ownPaint = UIUtility.SetVisible(battle, "OwnPaint", true);
			UIUtility.SetVisible(battle, "OwnEmpty", false);
			UIUtility.FillImage(battle, "OwnPaint", UIUtility.LoadRoleHalfBody(leftFighter.actor.ID), true);
			Transform ownBar = battle.Find("OwnBlood/Fill/ImgSSkillBar");
			if (ownBar != null)
			{
				// The bar's height tracks remaining life: Life 30 of MaxLife 120 gives a Y scale
				// of 0.25.
				ownBar.localScale = ownBar.localScale.SetY((float)leftFighter.Life * 1f / (float)leftFighter.MaxLife);
			}
			UIUtility.SetVisible(battle, "OwnDie", leftFighter.Life <= 0);
			UIUtility.SetVisible(battle, "OwnBlood", true);
			// The portrait is also a drag source, so a fighter already in a lane can be dragged to
			// another lane.
			UIEventTriggerListener dragListener = ownPaint.GetComponent<UIEventTriggerListener>(true);
			dragListener.onPointerDown = delegate
			{
				this.CreateDragRole(leftFighter.actor.ID);
			};
			dragListener.onDrag = this.OnDrag;
			dragListener.onEndDrag = this.OnEndDrag;
		}
		else
		{
			UIUtility.SetVisible(battle, "OwnPaint", false);
			UIUtility.SetVisible(battle, "OwnEmpty", true);
			UIUtility.SetVisible(battle, "OwnBlood", false);
		}
		if (rightFighter != null)
		{
			UIUtility.FillImage(battle, "EnemyPaint", UIUtility.LoadRoleHalfBody(rightFighter.actor.ID), true);
			Transform enemyBar = battle.Find("EnemyBlood/Fill/ImgSSkillBar");
			if (enemyBar != null)
			{
				enemyBar.localScale = enemyBar.localScale.SetY((float)rightFighter.Life * 1f / (float)rightFighter.MaxLife);
			}
			UIUtility.SetVisible(battle, "EnemyDie", rightFighter.Life <= 0);
		}
		// A missing fighter counts as life 0. The enemy side is checked first, so an empty enemy
		// slot, or both sides at 0, shows Win; only a defeated or absent own fighter against a
		// living enemy shows Lose.
		int result = this.CheckCombatResutl((leftFighter != null) ? leftFighter.Life : 0, (rightFighter != null) ? rightFighter.Life : 0);
		UIUtility.SetVisible(battle, "Win", result > 0);
		UIUtility.SetVisible(battle, "Lose", result < 0);
	}

	private int CheckCombatResutl(int leftLife, int rightLife)
	{
		if (rightLife <= 0)
		{
			return 1;
		}
		if (leftLife <= 0)
		{
			return -1;
		}
		return 0;
	}

	private void FillFellowList(Transform fellowList)
	{
		if (fellowList == null)
		{
			return;
		}
		PlayerActor[] actors = SeaBattleCtrl.Instance.LeftShip.Actors;
		for (int i = 0; i < 5; i++)
		{
			// A fellow counts as selected when the manager maps it to a lane index of 0 or more.
			this.FillFellow(fellowList.Find("Item" + i), SeaBattleCtrl.Instance.LeftShip.GetFighter(i), SeaBattleManager.Instance.GetLeftCombat(i) >= 0);
		}
	}

	private void FillFellow(Transform fellowItem, SeaBattleShipFighter shipFighter, bool selected)
	{
		if (fellowItem == null)
		{
			return;
		}
		if (shipFighter == null)
		{
			fellowItem.gameObject.SetActive(false);
			return;
		}
		fellowItem.gameObject.SetActive(true);
		UIUtility.FillFellow(shipFighter.actor, UIUtility.GetComponentByPath<Image>(fellowItem.gameObject, "GrpFellow/ImgFellow", false), UIUtility.GetComponentByPath<Image>(fellowItem.gameObject, "GrpFellow/ImgFrame", false), null, null);
		Transform bloodBar = fellowItem.Find("GrpFellow/Blood/Fill/ImgSSkillBar");
		if (bloodBar != null)
		{
			// Fellow bars fill horizontally, unlike the vertical lane bars.
			bloodBar.localScale = bloodBar.localScale.SetX((float)shipFighter.Life * 1f / (float)shipFighter.MaxLife);
		}
		UIUtility.SetVisible(fellowItem, "Select", selected);
		UIEventTriggerListener dragListener = fellowItem.GetComponent<UIEventTriggerListener>(true);
		// Fellows already in a lane have their handlers cleared so they cannot be dragged from the
		// list again; each refill resets the handlers to match the current assignment.
		if (!selected)
		{
			dragListener.onPointerDown = delegate
			{
				this.CreateDragRole(shipFighter.actor.ID);
			};
			dragListener.onDrag = this.OnDrag;
			dragListener.onEndDrag = this.OnEndDrag;
		}
		else
		{
			dragListener.onPointerDown = null;
			dragListener.onDrag = null;
			dragListener.onEndDrag = null;
		}
	}

	private void CreateDragRole(int id)
	{
		if (this.dragTarget != null)
		{
			this.dragTarget.gameObject.Destroy();
		}
		// The image is parented to PageBody with both anchors at its lower-left corner, so the
		// anchoredPosition set in OnDrag is measured from that corner.
		GameObject dragGo = new GameObject("drag");
		dragGo.transform.SetParent(this.PageBody.transform);
		dragGo.transform.localScale = Vector3.one;
		Image image = dragGo.AddComponent<Image>();
		image.sprite = UIUtility.LoadRoleHalfBody(id);
		this.dragTarget = (dragGo.transform as RectTransform);
		this.dragTarget.anchorMin = Vector3.zero;
		this.dragTarget.anchorMax = Vector3.zero;
		this.dragId = id;
		// Places the image under the pointer at once, then hides it until the first real drag
		// event shows it again.
		this.OnDrag();
		dragGo.SetActive(false);
	}

	private void OnDrag()
	{
		if (this.dragTarget != null)
		{
			this.dragTarget.gameObject.SetActive(true);
			// Viewport coordinates run from 0 to 1, so scaling by the UI size gives a position:
			// viewport (0.5, 0.25) with width 1280 and height 720 gives (640, 180).
			Vector3 viewportPoint = this.uiCamera.ScreenToViewportPoint(Input.mousePosition);
			this.dragTarget.anchoredPosition = new Vector2(viewportPoint.x * UIManager.Instance.width, viewportPoint.y * UIManager.Instance.height);
		}
	}

	private void OnEndDrag()
	{
		if (this.dragTarget != null)
		{
			this.dragTarget.gameObject.Destroy();
			// The drop point stays in viewport space so it can be compared with the lane corners
			// converted to the same space.
			Vector3 dropPoint = this.uiCamera.ScreenToViewportPoint(Input.mousePosition);
			Vector3[] corners = new Vector3[4];
			for (int i = 0; i < 5; i++)
			{
				RectTransform rectTransform = this.PageBody.transform.Find("ShipWarUIPage/ImgFrame/GrpMid/GrpBattle" + i + "/OwnPaint") as RectTransform;
				// An empty lane has its portrait hidden, so its OwnEmpty placeholder is tested as
				// the drop area instead.
				if (rectTransform == null || !rectTransform.gameObject.activeInHierarchy)
				{
					rectTransform = (this.PageBody.transform.Find("ShipWarUIPage/ImgFrame/GrpMid/GrpBattle" + i + "/OwnEmpty") as RectTransform);
				}
				// Corner 0 is bottom-left and corner 2 is top-right, which together give the
				// lane's bounds.
				rectTransform.GetWorldCorners(corners);
				Vector3 laneMin = this.uiCamera.WorldToViewportPoint(corners[0]);
				Vector3 laneMax = this.uiCamera.WorldToViewportPoint(corners[2]);
				if (dropPoint.x <= laneMax.x && dropPoint.x >= laneMin.x && dropPoint.y <= laneMax.y && dropPoint.y >= laneMin.y)
				{
					// The first lane containing the drop point takes the fighter; a drop outside
					// all lanes changes nothing.
					SeaBattleManager.Instance.SetLeftCombatById(this.dragId, i);
					this.FillFellowList(this.PageBody.transform.Find("ShipWarUIPage/ImgFrame/GrpBottom/ImgBG/FellowList"));
					this.FillBattles(this.PageBody.transform.Find("ShipWarUIPage/ImgFrame/GrpMid"));
					break;
				}
			}
			this.dragId = 0;
		}
	}
}
