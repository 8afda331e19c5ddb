/*
 * Shows another user's profile summary in the fight-rank page layout, with the rank label and the
 * chat and kick buttons hidden. InitOpenParam parses the "data" open parameter into mSummaryData,
 * and InitializePage then reads it to fill name, level, guild, might and portrait, plus up to five
 * team fellow slots, before wiring the close button and calling Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIUserSummaryPage : UIBasePage
{
  private ProtoUserSummary mSummaryData;

  public UIUserSummaryPage()
  {

  }

  new public static UIBasePage Creator()
  {
    UIUserSummaryPage page = UIManager.Instance.UIRoot.AddComponent<UIUserSummaryPage>();

    page.PageID = UIPageIDs.PAGE_ID_USER_SUMMARY;
    page.PageAnimInType = 1;
    page.PageAnimOutType = 0;
    page.IsLoadFromResource = false;
    page.IsTop = true;
    page.StrAssetBundle = new string[] { "ui/rank:FightRankUIPage" };

    return page;
  }

  public override void InitOpenParam()
  {
    base.InitOpenParam();
    // InitializePage reads the parsed summary, so it depends on this having run first with "data"
    // supplied.
    if (OpenPara.HasField("data"))
    {
      mSummaryData = new ProtoUserSummary();
      mSummaryData.ParseFromJSON(OpenPara["data"]);
    }
  }

  /* 页面初始化赋值，页面中部分静态对象赋值，动态对象在此函数创建或直接initUI代码实现 */
  public override void InitializePage()
  {
    base.InitializePage();

    UIUtility.FillText(this.PageBody.transform, "FightRankUIPage/GrpFrame/GrpUp/Name", mSummaryData.nick_name);
    // Numbers are turned into text by appending an empty string.
    UIUtility.FillText(this.PageBody.transform, "FightRankUIPage/GrpFrame/GrpUp/LblLevel/Level", mSummaryData.level + "");
    UIUtility.FillText(this.PageBody.transform, "FightRankUIPage/GrpFrame/GrpUp/LblGuild/Guild", mSummaryData.alli_name);
    UIUtility.FillText(this.PageBody.transform, "FightRankUIPage/GrpFrame/GrpUp/Fight", mSummaryData.might + "");
    UIUtility.FillImage(this.PageBody.transform, "FightRankUIPage/GrpFrame/GrpUp/Head", PortraitData.Instance.LoadIcon(mSummaryData.head_id));

    UIUtility.SetVisible(this.PageBody.transform, "FightRankUIPage/GrpFrame/GrpUp/LblRank", false);
    UIUtility.SetVisible(this.PageBody.transform, "FightRankUIPage/GrpFrame/BtnChat", false);
    UIUtility.SetVisible(this.PageBody.transform, "FightRankUIPage/GrpFrame/BtnKick", false);

    // Slots BtnFellow0 to BtnFellow4 map to team_fellow_info_li by index, and a missing slot
    // transform is skipped. With a three-entry list, slots 3 and 4 show ImgNo, as does any slot
    // whose fellow_id is 0.
    for (int i = 0; i < 5; i++)
    {
      Transform trans = this.PageBody.transform.Find("FightRankUIPage/GrpFrame/GrpDown/GridContent/BtnFellow" + i);
      if (trans == null)
      {
        continue;
      }

      if (mSummaryData.team_fellow_info_li.Length <= i || mSummaryData.team_fellow_info_li[i].fellow_id == 0)
      {
        UIUtility.SetVisible(trans, "ImgNo", true);
        UIUtility.SetVisible(trans, "Hero0", false);
      }
      else
      {
        UserSummaryFellowInfo fellowInfo = mSummaryData.team_fellow_info_li[i];
        UIUtility.SetVisible(trans, "ImgNo", false);
        // The Transform returned for Hero0 is used to hide its captain marker.
        Transform heroTrans = UIUtility.SetVisible(trans, "Hero0", true);
        UIUtility.SetVisible(heroTrans, "ImgCaptain", false);

        Transform skinTrans = trans.Find("Hero0");
        if (skinTrans != null && skinTrans.childCount > 0)
        {
          // A PlayerActor is built from the fellow's id and level, then given its quality and
          // star; only the first child whose name starts with SkinFellow is filled from it.
          PlayerActor player = PlayerActor.CreatePlayerActor(fellowInfo.fellow_id, fellowInfo.fellow_level);
          player.Quality = fellowInfo.quality;
          player.Star = fellowInfo.star;

          for (int j = 0; j < skinTrans.childCount; j++)
          {
            if (skinTrans.GetChild(j).name.StartsWith("SkinFellow"))
            {
              UIUtility.FillFellowSkin(player, skinTrans.GetChild(j).gameObject);
              break;
            }
          }
        }
      }
    }

    SetButtonEventListener(FindElement<Button>("FightRankUIPage/GrpFrame/BtnClose"), () =>
    {
      Close();
    });

    Show();
  }

  public override void Dispose()
  {
    // Repeated Dispose calls return early, so base.Dispose runs once.
    if (IsDisposed)
    {
      return;
    }

    base.Dispose();
  }
};
