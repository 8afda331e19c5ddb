/*
 * Keeps a lazily created singleton that, after a battle, opens whichever follow-up page the local
 * player info has queued in EndBattlePopPage. A request starts a coroutine on GameMgr that waits
 * the given delay. It then clears the queued ID and opens the draw-card, fellow or dungeon
 * team-select page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏通用lua工具类，用于绕过c#的类库无法加载
/// </summary>
public class UICommonUtils
{
    private static UICommonUtils _instance;

    [NoToLua]
    public void ShowBattleFailedToOtherPage(float delayTime = 0)
    {
        // A value of zero or below means no page is queued, and no coroutine is started.
        if (GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage > 0)
        {
            mCoroutine = GameMgr.Instance.StartCoroutine(OpenOtherPage(delayTime));
        }
    }

    /// <summary>协程的引用</summary>
    private static Coroutine mCoroutine;
    private static IEnumerator OpenOtherPage(float delayTime = 0)
    {
        yield return new WaitForSeconds(delayTime);

        // The ID is read again after the delay, so a change made while waiting decides which page
        // opens. An ID that matches none of the three cases stays queued, and nothing opens.
        switch (GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage)
        {
            case UIPageIDs.PAGE_ID_DRAW_CARD:
                {
                    GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DRAW_CARD, null);
                }
                break;
            case UIPageIDs.PAGE_ID_FELLOW:
                {
                    GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;
                    List<PlayerActor> list = GameMgr.Instance.LocalPlayerInfo.FellowInventory.GetAllFellow();
                    // The queued ID is already cleared at this point, so with no fellows the
                    // request is dropped rather than retried.
                    if (list != null && list.Count > 0)
                    {
                        JSONObject param = new JSONObject();
                        param.AddField("starLevelUp", list[0].ID);
                        param.AddField("skipCloseAnimation", true);
                        UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_FELLOW, param);
                    }
                }
                break;
            case UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM:
                {
                    GameMgr.Instance.LocalPlayerInfo.EndBattlePopPage = 0;

                    JSONObject param = new JSONObject();
                    param.AddField("skipCloseAnimation", true);
                    UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM, param);
                }
                break;
        }

        //执行完成，清除引用
        mCoroutine = null;
    }

    public static UICommonUtils Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UICommonUtils();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Clears the coroutine reference along with the instance; the next Instance access builds a
    /// new object.
    /// </summary>
    public static void Dispose()
    {
        if (_instance != null)
        {
            //清除协程引用
            mCoroutine = null;
            _instance = null;
        }
    }
}
