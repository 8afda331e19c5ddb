/*
 * Shows a tip while the pointer is held, for whichever of item, skill or player is set, in that
 * priority, anchored to this object's RectTransform; releasing or dragging hides the tip of each
 * source that is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TipsEvent : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IDragHandler
{
	[HideInInspector]
	public VirtualItem item;
	[HideInInspector]
	public PlayerActor player;
    public BaseSkill skill;

    public void OnPointerDown(PointerEventData eventData)
	{
		if (item != null)
		{
			UIMessage.Instance.ShowDetailInfo(item, gameObject.GetComponent<RectTransform>(), 1);
			// Clearing player keeps pointer up and drag from hiding actor tips alongside the item
			// tip; player then stays null for later presses.
			player = null;
		}
		else if (skill != null)
		{
			UIManager.Instance.ShowSkillTips(skill.SkillName, skill.SkillDataInfo.skillDesc, gameObject.GetComponent<RectTransform>());
			player = null;
		}
		else if(player != null)
		{
			UIManager.Instance.ShowActorTips(player, gameObject.GetComponent<RectTransform>());
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (item != null)
		{
			UIMessage.Instance.HideDetailInfo();
		}

		if(player != null)
		{
			UIManager.Instance.HideActorTips();
		}

		if (skill != null)
		{
			UIManager.Instance.HideSkillTips();
		}

    }

    public void OnDrag(PointerEventData eventData)
	{
		if (item != null)
		{
			UIMessage.Instance.HideDetailInfo();
		}

		if(player != null)
		{
			UIManager.Instance.HideActorTips();
		}

		if (skill != null)
		{
			UIManager.Instance.HideSkillTips();
		}

    }
}
