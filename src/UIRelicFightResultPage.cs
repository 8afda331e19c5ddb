/*
 * Shows the result page for an alliance war using the last result kept by RelicFightMgr. It picks
 * the win or fail header by comparing the local player's guild id with the winning alliance, plays
 * the matching sound, and fills the overall and own-alliance MVP names and portraits. Creator adds
 * the component to the UI root and sets its page id, animations and asset bundle path. Closing
 * dispatches three refresh events after the base close.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIRelicFightResultPage:UIBasePage
{
    public UIRelicFightResultPage()
    {

    }

    public static UIBasePage Creator()
    {
        UIRelicFightResultPage page = UIManager.Instance.UIRoot.AddComponent<UIRelicFightResultPage>();
        page.PageID = UIPageIDs.PAGE_ID_RELIC_FIGHT_RESULT;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new string[] { "ui/pages:UIRelicBattleResult" };
        return page;
    }
    public override void FillContent()
    {
        base.FillContent();
        ProtoSyncNewAllianceWarResultInfo result = RelicFightMgr.Instance.LastResultInfo;

        int myAllianceId = (int)GameMgr.Instance.LocalPlayerInfo.GuildID;
        // The two headers use opposite conditions, so exactly one is visible.
        UIUtility.SetVisible(PageBody.transform, "UIRelicBattleResult/TopWin", myAllianceId == result.winner_alliance);
        UIUtility.SetVisible(PageBody.transform, "UIRelicBattleResult/TopFail", myAllianceId != result.winner_alliance);
        Debug.LogError("我的工会：" + myAllianceId + "赢的工会:" + result.winner_alliance);
        if (myAllianceId== result.winner_alliance)
        {
            Debug.LogError(1);
            MusicMgr.Instance.PlaySound("audio/music_battle", "relicWin");
        }
        else
        {
            Debug.LogError(2);
            MusicMgr.Instance.PlaySound("audio/music_battle", "relicFail");
        }
        
        UIUtility.FillText(PageBody.transform, "UIRelicBattleResult/Center/TotalMvp/LblName", result.total_mvp.nick_name);
        UIUtility.FillImage(PageBody.transform, "UIRelicBattleResult/Center/TotalMvp/Head/Icon", PortraitData.Instance.LoadSpecialIcon(result.total_mvp.head_id));
        
        // Only the first MVP entry for the player's alliance is used. If the overall MVP has no
        // name, that alliance MVP also fills the overall slot.
        for (int i=0;i< result.alliance_mvp.Length;i++)
        {
            if(result.alliance_mvp[i].alliance_id== myAllianceId)
            {
                ProtoSyncNewAllianceWarResultInfo_alliance_mvp mvp = result.alliance_mvp[i];
                if (result.total_mvp.nick_name == null|| result.total_mvp.nick_name == string.Empty)
                {
                    UIUtility.FillText(PageBody.transform, "UIRelicBattleResult/Center/TotalMvp/LblName", mvp.nick_name);
                    UIUtility.FillImage(PageBody.transform, "UIRelicBattleResult/Center/TotalMvp/Head/Icon", PortraitData.Instance.LoadSpecialIcon(mvp.head_id));
                }
                UIUtility.FillText(PageBody.transform, "UIRelicBattleResult/Center/MyMvp/LblName", mvp.nick_name);
                UIUtility.FillImage(PageBody.transform, "UIRelicBattleResult/Center/MyMvp/Head/Icon", PortraitData.Instance.LoadSpecialIcon(mvp.head_id));
                break;
            }
        }
        // A click anywhere on the page root closes it.
        AddButtonEventListener(UIUtility.FindComponent<Button>(PageBody.transform, "UIRelicBattleResult"), delegate()
        {
            Close(null);
        });
        FindElement<RectTransform>("UIRelicBattleResult/TopWin/Center/DareSuccess").anchoredPosition3D = new Vector3(1, 0, 0);
        Show();
    }

    public override int Close(JSONObject parameter)
    {
        // The refresh events go out after the base close, and the base result is returned
        // unchanged.
        int value = base.Close(parameter);
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UNALLIANCEWAR_REFERSH_INFO, null));
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UITITLE_REFRESH_PERCENT, null));
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UITITLE_REFRESH_INFO, null));
        return value;
    }
}
