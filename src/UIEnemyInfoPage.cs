/*
 * Popup page that lays out a line-up of actor slots. Creator adds the page as a component on the
 * UI manager's object and sets its ID, animations and prefab. InitOpenParam reads the dungeon
 * index and type from the open parameters. InitializePage then wires the close and go buttons and
 * fills one slot per actor, cloning the Hero0 template as needed. FillContent shows the page.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEnemyInfoPage : UIBasePage
{
	private int mDungeonType = 0;
	private int mDungeonIndex = 0;

	public static UIBasePage Creator()
	{
		UIEnemyInfoPage page = UIManager.Instance.gameObject.AddComponent<UIEnemyInfoPage>();
		page.PageID = UIPageIDs.PAGE_ID_ENEMYINFO;
		page.IsLoadFromResource = false;
		page.IsTop = true;
		page.PageAnimInType = (int)UIPageAnimation.PageAnimIn.ScaleFromBig1;
		page.PageAnimOutType = (int)UIBasePage.ANIM_FADEOUT;
		page.StrAssetBundle = new string[] { "ui/commprefab:PopupEnemyInfo" };
		return page;
	}

	public override void InitOpenParam()
	{
		base.InitOpenParam();
		if (OpenPara != null)
		{
			if (OpenPara.HasField("DungeonIndex"))
			{
				// The JSON number is cast to int. A missing field leaves the value at 0.
				mDungeonIndex = (int)OpenPara["DungeonIndex"].n;
			}
			if (OpenPara.HasField("DungeonType"))
			{
				mDungeonType = (int)OpenPara["DungeonType"].n;
			}
		}
	}

	public override void InitializePage()
	{
		base.InitializePage();
		Button btnClose = FindElement<Button>("PopupEnemyInfo/BtnClose");
		AddButtonEventListener(btnClose, OnClickBtnClose);
		Button btnGo = FindElement<Button>("PopupEnemyInfo/BtnGo");
		AddButtonEventListener(btnGo, OnClickBtnGo);
		var ActorList = new System.Collections.Generic.List<PlayerActor>();

		GameObject current = null;
		GameObject source = FindElementGo("PopupEnemyInfo/GrpLineUp/Hero0");
		int i;
		// This hides every child of the template's parent, Hero0 included, so only the slots the
		// next loop re-activates stay visible.
		for (i = 0; i < source.transform.parent.childCount; i++)
		{
			source.transform.parent.GetChild(i).gameObject.SetActive(false);
		}

		RectTransform curtf;
		int totalWidth = 0;
		for (i = 0; i < ActorList.Count; i++)
		{
			// Slots are reused by the name GrpFellow{i}. A missing slot is cloned from Hero0 into
			// the same parent, placed at the parent's origin and given the template's scale.
			current = FindElementGo(source.transform.parent.gameObject, string.Format("GrpFellow{0}", i));
			if (current == null)
			{
				current = Instantiate(source);
				current.transform.SetParent(source.transform.parent);
				current.transform.localPosition = Vector3.zero;
				current.transform.localScale = source.transform.localScale;
				current.name = string.Format("GrpFellow{0}", i);
			}
			current.SetActive(true);
			
			curtf = current.GetComponent<RectTransform>();
			totalWidth = totalWidth + (int)curtf.sizeDelta.x;
			FillFellowItem(current, ActorList[i]);
		}
	}

	private void FillFellowItem(GameObject go, PlayerActor item)
	{
		///FillIcon
		Image ImgHero = FindElement<Image>(go, "ImgHero");
		UIUtility.FillIcon(item, ImgHero);

		Image ImgFrame = FindElement<Image>(go, "ImgFrame");
		UIUtility.FillFrame(item, ImgFrame);

		Text LblLevel = FindElement<Text>(go, "ImgLevelBg/LblNumberLevel"); ;
		FillText(LblLevel, item.Level.ToString());
		// There are five star images, ImgFellowStar0 to ImgFellowStar4, and star i shows when Star
		// >= i + 1. For example, Star 3 shows stars 0 to 2 and hides 3 and 4.
		for (int i = 0; i < 5; i++)
		{
			GameObject star = FindElementGo(go, "GrpFellowStar/ImgFellowStar" + i);
			if (item.Star >= i + 1)
			{
				star.gameObject.SetActive(true);
			}
			else
			{
				star.gameObject.SetActive(false);
			}
		}
		Image ImgFellowKind = FindElement<Image>(go, "LblKind"); ;
		UIUtility.FillFellowMainAttributeIcon(item, ImgFellowKind);
	}

	public override int Open(JSONObject parameter)
	{
		return base.Open(parameter);
	}

	public override void FillContent()
	{
		base.FillContent();
		// Show runs only after the base class has filled the content.
		Show();
	}

	private void OnClickBtnGo()
	{
	}

	private void OnClickBtnClose()
	{
		Close();
	}

    public void MessageEnemyInfo(int dungeonType, int dungeonIndex)
    {
        JSONObject json = new JSONObject();
        json.AddField("DungeonIndex", dungeonIndex);
        json.AddField("overlap", true);
    }
}
