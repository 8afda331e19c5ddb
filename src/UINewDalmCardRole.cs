/*
 * A two-tab activity page. Creator attaches it to the UIManager object and sets its display and
 * asset-bundle options. InitializePage finds the layout, wires the close button and the two tab
 * toggles, fills the activity time text, and builds one reward row per table entry by cloning
 * template objects. Toggle changes swap the active tab group under GrpDown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UINewDalmCardRole : UIBasePage
{
    #region UI define
    private GameObject mRoot;
    private GameObject GrpDown;
    #endregion

    private Toggle[] mToggList;
    private int mToggleIndex;

    public static UIBasePage Creator()
    {
        // The page is a component added to the UIManager's GameObject. It loads the
        // NewDalmaCardRole asset from the ui/activity bundle, not from Resources, and is disposed
        // automatically.
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UINewDalmCardRole>();
        page.PageID = UIPageIDs.PAGE_ID_DALMCARDROLE;
        page.IsTop = true;
        page.PageAnimInType = UIAnimType.OpenUI01;
        page.PageAnimOutType = UIAnimType.CloseUI00;
        page.IsAutoDispose = true;
        page.IsShow3DBackground = false;
        page.IsLoadFromResource = false;
        page.StrAssetBundle = new[] { @"ui/activity:NewDalmaCardRole" };
        return page;
    }

    public override void InitializePage()
    {
        base.InitializePage();
        mRoot = FindElementGo("NewDalmaCardRole");
        GrpDown = FindElementGo(mRoot, "GrpDown");
        mToggList = new Toggle[2];
        Button btnClose = FindElement<Button>(mRoot, "BtnClose");
        AddButtonEventListener(btnClose, OnClose);

        // Toggles GrpTap/Tab0 and GrpTap/Tab1 are wired with their index as the listener argument,
        // and only the first starts on. That matches mToggleIndex = 0, so the first switch to tab
        // 0 is ignored as a reselect.
        for (int i = 0; i < 2; i++)
        {
            Toggle toggle = FindElement<Toggle>(mRoot, "GrpTap/Tab" + i);
            mToggList[i] = toggle;
            toggle.isOn = i == 0;
            AddToggleEventListener(toggle, OnToggleChanged, i);
        }
        mToggleIndex = 0;
        FillTime();
        FillReward();
    }

    private void FillTime ()
    {
        // Shows start and end as one string, e.g. "start - end".
        FillText(FindElement<Text>(@"NewDalmaCardRole/GrpDown/Tab0/Content (1)/image_2/text2_2"), NewDalmCard.Instance.StartTimeString + " - " + NewDalmCard.Instance.EndTimeString);
    }

    private void FillReward ()
    {
        GameObject rootGo = FindElementGo(mRoot, "GrpDown/Tab1/Content");
        GameObject itemGo = FindElementGo(mRoot, "GrpDown/Tab1/Content/Item");
        Dictionary<int, TableBase> rewardTableData =  DataTableMgr.Instance.GetTableByName("new_dalmcard_reward");
        Debug.LogError(rewardTableData.Count);
        // Rows are read by key 0 to Count-1, so the table must be keyed contiguously from 0. For
        // example, 3 rows must use keys 0, 1 and 2. The as cast yields null for a row of another
        // type.
        for (int i = 0; i < rewardTableData.Count; i++)
        {
            NewDalmcardRewardTable data = rewardTableData[i] as NewDalmcardRewardTable;
            var rowGo = Instantiate(itemGo);
            // SetParent keeps world position, so the scale is reset to one afterwards to undo any
            // scaling from the parent change.
            rowGo.transform.SetParent(rootGo.transform);
            rowGo.transform.localScale = Vector3.one;
            ActiveGo(rowGo);
            FillItem(rowGo, data);
        }
        // The template stays in the hierarchy only to be cloned, so it is hidden after all rows
        // are built.
        DisActiveGo(itemGo);
    }

    private void FillItem (GameObject go, NewDalmcardRewardTable content)
    {
        // The header is the draw level followed by a fixed suffix.
        FillText(FindElement<Text>(go, "Image/Text"), content.DrawLevl + "等奖");
          GameObject rootGo = FindElementGo(go, "Conent");
          GameObject itemGo = FindElementGo(go, "Conent/Item");
          // Each reward clones the Conent/Item template and fills in the icon, a clickable button,
          // the frame chosen by reward Type, and the count. The template is hidden afterwards.
          for (int i = 0; i < content.RewardInfo.Length; i ++)
          {
              var rewardGo = Instantiate(itemGo);
              rewardGo.transform.SetParent(rootGo.transform);
              rewardGo.transform.localScale = Vector3.one;
              UIUtility.FillIcon(content.RewardInfo[i].ID, FindElement<Image>(rewardGo, @"ImgItem"));
              if (FindElement<Image>(rewardGo, @"ImgItem") != null)
              {
                  FindElement<Image>(rewardGo, @"ImgItem").raycastTarget = true;
                  Button btn = FindElement<Image>(rewardGo, @"ImgItem").GetComponent<Button>();
                  if (btn == null)
                  {
                      btn = FindElement<Image>(rewardGo, @"ImgItem").gameObject.AddComponent<Button>();
                  }
                  else
                  {
                      // A button already on the clone has its listeners removed, so the click only
                      // runs this reward's handler.
                      RemoveAllButtonListeners(btn);
                  }

                  // A fresh local per iteration makes each lambda capture its own item rather than
                  // the loop's last one.
                  ItemData itemData = content.RewardInfo[i];
                  AddButtonEventListener(btn, (b) => { OnCilckShowItemInfo(b, itemData.ID); });
              }
              UIUtility.FillFrameByID(content.RewardInfo[i].Type, FindElement<Image>(rewardGo, @"ImgItem/ImgFrame"));
              FillText(FindElement<Text>(rewardGo, @"ImgItem/Level"), content.RewardInfo[i].Count);
          } 
        DisActiveGo(itemGo);

    }

    private void OnToggleChanged(bool IsOn, object index)
    {
        int changeIndex = (int)index;
        // Only the toggle turning on acts; the matching off event from the other toggle is
        // ignored. For example, tapping Tab1 sets index 1, shows Tab1 and hides Tab0.
        if (IsOn)
        {
            if (changeIndex == mToggleIndex)
            {
                return;
            }

            mToggleIndex = changeIndex;
            switch (changeIndex)
            {
                case 0:
                    ActiveGo(FindElementGo(GrpDown, "Tab0"));
                    DisActiveGo(FindElementGo(GrpDown, "Tab1"));
                    break;
                case 1:
                    DisActiveGo(FindElementGo(GrpDown, "Tab0"));
                    ActiveGo(FindElementGo(GrpDown, "Tab1"));
                    break;
            }
        }
    }

    public override void FillContent()
    {
        base.FillContent();
        Show();
    }

    void OnClose()
    {
        Close(null);
    }
  
    public override void Dispose()
    {
        base.Dispose();
    }
}
