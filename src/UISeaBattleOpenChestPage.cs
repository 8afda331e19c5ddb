/*
 * Runs the chest-opening page shown at the end of a sea battle activity. InitOpenParam reads the
 * activity id, the number of paid opens allowed and the quick-fight flag. InitializePage then
 * builds the reward preview from the activity table and wires the buy button. Each click checks
 * credits and disables the button before sending a request. The reply updates the opened count and
 * refreshes the button through UpdateOpenCount. Once every allowed open is used, the same button
 * becomes an exit that leaves the battle in one of two ways, chosen by the quick-fight flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISeaBattleOpenChestPage : UIBasePage
{
    /// <summary>
    /// Factory used by the UI manager: attaches the page to the UI root, marks it as a top page and
    /// points it at its prefab inside the sea battle asset bundle.
    /// </summary>
    public static UIBasePage Creator()
    {
        var p = UIManager.Instance.UIRoot.AddComponent<UISeaBattleOpenChestPage>();
        p.PageID = UIPageIDs.PAGE_ID_SEA_BATTLE_OPEN_CHEST;
        p.PageAnimInType = (int)E_PAGE_ANIM_TYPE.STYLE2;
        p.PageAnimOutType = (int)UIBasePage.ANIM_NO;
        p.IsLoadFromResource = false;
        p.IsTop = true;
        p.StrAssetBundle = new[]
            {
                "ui/seabattle:SeaBattleBoxUIPage",
             };

        return p;
    }

    /// <summary>
    /// Set from the open parameters and used to look up which gift items the preview row shows.
    /// </summary>
    private int activityId;

    /// <summary>
    /// Number of paid opens already made; the price of the next open is looked up for
    /// openedChestCount + 1.
    /// </summary>
    private int openedChestCount;

    /// <summary>
    /// Upper bound on opens. It stays 0 when no "open_count" is given, which puts the button
    /// straight into its exit state.
    /// </summary>
    private int maxChestCount;

    /// <summary>
    /// Chooses how OnClickClose leaves the battle.
    /// </summary>
    private bool quicklyFight;

    /// <summary>
    /// Unlike the other two values, activityId is not reset when "activity_id" is missing, so it
    /// keeps whatever it held before.
    /// </summary>
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (OpenPara != null && OpenPara.HasField("activity_id"))
        {
            activityId = (int)OpenPara["activity_id"].n;
        }

        if (OpenPara != null && OpenPara.HasField("open_count"))
        {
            maxChestCount = (int)OpenPara["open_count"].n;
        }
        else
        {
            maxChestCount = 0;
        }

        // Each time the page opens, the count restarts from zero; the server reply later corrects
        // it from the remaining count.
        openedChestCount = 0;
        if (OpenPara != null && OpenPara.HasField("quickly_fight"))
        {
            quicklyFight = OpenPara["quickly_fight"].b;
        }
        else
        {
            quicklyFight = false;
        }
    }

    /// <summary>
    /// The IsDisposed guard makes a second Dispose call do nothing.
    /// </summary>
    public override void Dispose()
    {
        if (IsDisposed)
        {
            return;
        }

        goldBox = null;
        base.Dispose();
    }

    /// <summary>
    /// Callback for the asynchronous chest effect load; a null result leaves goldBox unset, and the
    /// chest is then never positioned.
    /// </summary>
    private void OnGoldBoxLoad(GameObject go)
    {
        if (go != null)
        {
            goldBox = go.transform;
            InitBoxTransform(go.transform);
        }
    }

    private Transform goldBox;

    private Transform BoxTransform
    {
        get
        {
            return goldBox;
        }
    }

    /// <summary>
    /// Setup stops early if the page body lacks its root node, so nothing is wired in that case.
    /// </summary>
    public override void InitializePage()
    {
        base.InitializePage();
        Transform go = PageBody.transform.Find("SeaBattleBoxUIPage");
        if (go == null)
        {
            return;
        }

        // The chest effect is only requested while goldBox is still empty, which avoids loading a
        // second copy on re-initialisation.
        if (goldBox == null)
        {
            ResMgr.Instance.LoadGameObjectAsset("effect-ui", "EFX_ChestLight_jin_perfab", OnGoldBoxLoad);
        }

        Button closeBtn = UIUtility.GetComponentByPath<Button>(go.gameObject, "BtnBack", true);
        if (closeBtn != null)
        {
            closeBtn.onClick.RemoveAllListeners();
            closeBtn.onClick.AddListener(OnClickClose);
        }

        // Each child slot of the list maps by index to an entry in ShowChestGifts. Slots past the
        // end of that array are hidden, so a table with 3 gifts and a list of 5 slots shows slots
        // 0 to 2.
        Transform boxList = go.Find("GrpBox/List");
        ShipActivityTable active = DataTableMgr.Instance.GetShipActivityTable(activityId);
        for (int i = 0; i < boxList.childCount; i++)
        {
            if (i >= active.ShowChestGifts.Length)
            {
                boxList.GetChild(i).gameObject.SetActive(false);
                continue;
            }

            int itemId = active.ShowChestGifts[i];
            Transform itemTransform = boxList.GetChild(i);
            itemTransform.gameObject.SetActive(true);

            ItemTable requireItemTable = DataTableMgr.Instance.GetItemTable(itemId);
            if (requireItemTable != null)
            {
                Image img = UIUtility.GetComponentByPath<Image>(itemTransform.gameObject, "ImgItem", false);
                UIUtility.FillIcon(requireItemTable.id, img);
                VirtualItem vi = VirtualItem.Creator(requireItemTable.id);
                UIUtility.FillFrame(vi, UIUtility.GetComponentByPath<Image>(itemTransform.gameObject, "ImgFrame", false));
                if (img != null)
                {
                    img.raycastTarget = true;
                }

                Button button = img.GetComponent<Button>();
                if (button == null && img != null)
                {
                    button = img.gameObject.AddComponent<Button>();
                }
                else
                {
                    // Existing listeners are stripped before adding one, so repeated
                    // initialisation does not stack duplicate handlers.
                    UIBasePage.RemoveAllButtonListeners(button);
                }

                // Copied into a local so each lambda captures its own item id rather than a shared
                // variable.
                int id = requireItemTable.id;
                AddButtonEventListener(button, (a) => { OnCilckShowItemInfo(a, id); });
            }

            UIUtility.SetVisible(itemTransform, "Amount", false);
        }

        closeBtn = UIUtility.GetComponentByPath<Button>(go.gameObject, "GrpBox/btn/BtnBuyTen", false);
        if (closeBtn != null)
        {
            closeBtn.interactable = true;
            closeBtn.onClick.RemoveAllListeners();
            // A click first checks credits; if they are short, the pay dialog opens and no request
            // is sent.
            closeBtn.onClick.AddListener(() =>
            {
                if (!CheckCreditsEnough())
                {
                    UITipsMgr.Instance.ShowPayDlg(1, -1, 1);
                    return;
                }

                // Disabled until the reply arrives; UpdateOpenCount turns it back on, which blocks
                // duplicate requests while one is pending.
                closeBtn.interactable = false;
                RequestOpenChest();
            });
        }

        UpdateOpenCount();
        Show();
    }

    private void RequestOpenChest()
    {
        SeaBattleManager.Instance.RequestActivityOver(new int[] { 1, 1, 1, 1, 1 }, (ProtoShipActivityOver response) =>
        {
            OnProtoOpenChest(response);
        });                        
    }

    /// <summary>
    /// Applies granted items and consumed costs, then recomputes opened opens from the remaining
    /// count. Example: maxChestCount 5 and response.num 3 give openedChestCount 2, so the next
    /// price is looked up for open 3.
    /// </summary>
    public void OnProtoOpenChest(ProtoShipActivityOver response)
    {
        RewardProcess.ProcessReward(RewardFrom.Unknown, response.item_list);
        RewardProcess.ProcessReward(RewardFrom.Unknown, response.consume_list, false);
        openedChestCount = maxChestCount - response.num;
        UpdateOpenCount();
    }

    /// <summary>
    /// Compares the price of the next open, not the current one, with the local player's credits.
    /// </summary>
    private bool CheckCreditsEnough()
    {
        int resultCount = SeaBattleManager.Instance.GetOpenChestPrice(openedChestCount + 1);
        return resultCount <= GameMgr.Instance.LocalPlayerInfo.Credit;
    }

    /// <summary>
    /// Refreshes the buy button label, price and click behaviour from openedChestCount and
    /// maxChestCount; it is called after setup and after every reply.
    /// </summary>
    private void UpdateOpenCount()
    {
        Transform go = PageBody.transform.Find("SeaBattleBoxUIPage");
        if (go == null)
        {
            return;
        }

        // Always re-enables the button here, undoing the disable done by the click handler.
        Button closeBtn = UIUtility.GetComponentByPath<Button>(go.gameObject, "GrpBox/btn/BtnBuyTen", false);
        if (closeBtn != null)
        {
            closeBtn.interactable = true;
        }

        if (openedChestCount < maxChestCount)
        {
            UIUtility.SetVisible(go, "GrpBox/btn/BtnBuyTen/LblTimes_1st", false);
            UIUtility.SetVisible(go, "GrpBox/btn/BtnBuyTen/LblTimes", true);
            // Example: with 0 opened and a maximum of 3, the label reads the MSG_UNLOCK text plus
            // "(1/3)". After one open it uses MSG_UNLOCK_AGAIN with "(2/3)".
            UIUtility.FillText(go, "GrpBox/btn/BtnBuyTen/LblTimes", (openedChestCount != 0 ? KeywordsMgr.T("MSG_UNLOCK_AGAIN") : KeywordsMgr.T("MSG_UNLOCK")) + "(" + (openedChestCount + 1).ToString() + "/" + maxChestCount.ToString() + ")", true);
           
            UIUtility.SetVisible(go, "GrpBox/btn/ImgBGPrice", true);
            int priceCount = SeaBattleManager.Instance.GetOpenChestPrice(openedChestCount + 1);
            UIUtility.FillText(go, "GrpBox/btn/ImgBGPrice/LblPrice", priceCount.ToString(), true);
            Text checkPrice = UIUtility.GetComponentByPath<Text>(go.gameObject, "GrpBox/btn/ImgBGPrice/LblPrice", false);
            if (checkPrice != null)
            {
                // The price turns red when it exceeds the player's credits, matching the check
                // done on click.
                checkPrice.color = priceCount > GameMgr.Instance.LocalPlayerInfo.Credit ? Color.red : Color.white;
            }
        }
        else
        {
            // Out of opens: the price is hidden and the button is relabelled as an exit.
            UIUtility.SetVisible(go, "GrpBox/btn/BtnBuyTen/LblTimes_1st", false);
            UIUtility.SetVisible(go, "GrpBox/btn/BtnBuyTen/LblTimes", true);
            UIUtility.FillText(go, "GrpBox/btn/BtnBuyTen/LblTimes", "Exit", true);
            UIUtility.SetVisible(go, "GrpBox/btn/ImgBGPrice", false);
            if (closeBtn != null)
            {
                // The purchase handler is swapped for OnClickClose, so further clicks leave the
                // page instead of requesting.
                closeBtn.onClick.RemoveAllListeners();
                closeBtn.onClick.AddListener(OnClickClose);
            }
        }
    }

    private IEnumerator DoShowOpenChest(List<ProtoItemInfo> awards)
    {
        Transform chest = BoxTransform;
        if (chest == null)
        {
            yield break;
        }

        OpenBox(chest);
        yield return new WaitForSeconds(1.5f);
        if (awards.Count > 0)
        {
            List<VirtualItem> items = awards.ConvertAll<VirtualItem>(a => VirtualItem.Creator(a.item_id, a.item_type, a.item_num));
            UIManager.Instance.MessagePopupGet(items);
            items.Clear();
            items = null;
        }

        UpdateOpenCount();
        if (openedChestCount < maxChestCount)
        {
            yield return new WaitForSeconds(1f);
            CloseBox(chest);
        }
    }

    /// <summary>
    /// Parents the loaded chest under the page body and zeroes its offsets, so its rect matches its
    /// anchor area.
    /// </summary>
    private void InitBoxTransform(Transform box)
    {
        box.SetParent(PageBody.transform);
        box.localScale = Vector3.one;
        RectTransform rtf = box.GetComponent<RectTransform>();
        if (rtf == null)
        {
            rtf = box.gameObject.AddComponent<RectTransform>();
        }

        rtf.offsetMin = Vector2.zero;
        rtf.offsetMax = Vector2.zero;

        // The RawImage is made non-clickable so it does not block the buttons underneath. It is
        // then moved under the page's own root so it sits inside that hierarchy.
        RawImage image = UIUtility.GetComponentByPath<RawImage>(box.gameObject, "RawImage", false);
        if (image != null)
        {
            image.raycastTarget = false;
            image.gameObject.layer = LayerMask.NameToLayer("UI");
            Transform sameparent = PageBody.transform.Find("SeaBattleBoxUIPage");
            if (sameparent != null)
            {
                image.transform.SetParent(sameparent);
            }
        }

        // Leaves the chest in its closed pose with the effect hidden.
        CloseBox(box);
    }

    private void OpenBox(Transform box)
    {
        UIUtility.SetVisible(box, "effect", true);
        for (int i = 0; i < box.childCount; i++)
        {
            PocHelper.ReplayResetAnimation(box.GetChild(i).GetComponent<Animation>());
        }
    }

    /// <summary>
    /// Hides the "effect" child and rewinds the Animation on every direct child to its first frame.
    /// </summary>
    private void CloseBox(Transform box)
    {
        UIUtility.SetVisible(box, "effect", false);
        for (int i = 0; i < box.childCount; i++)
        {
            PocHelper.ResetAnimationToStart(box.GetChild(i).GetComponent<Animation>());
        }
    }

    /// <summary>
    /// In quick-fight mode, closing raises the battle-end event and closes the page. Otherwise it
    /// quits through the battle system, or returns to the main city or world map if only the sea
    /// battle controller exists. With neither present, nothing happens.
    /// </summary>
    private void OnClickClose()
    {
        if (quicklyFight)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent(GameEventIDs.EID_BATTLE_END, 0));
            Close();
        }
        else
        {
            if (BattleSystemNew.Instance != null)
            {
                BattleShareData.QuitBattle(0);
            }
            else if (SeaBattleCtrl.Instance != null)
            {
                TranscriptTool.Instance.ReturnToMainCityOrWorldMap((int)TranType.TRAN_COMMON_PVE);
            }
        }
    }

    /// <summary>
    /// The device back button behaves exactly like the close button.
    /// </summary>
    public override void NotifyDeviceBackClicked()
    {
        OnClickClose();
    }
}
