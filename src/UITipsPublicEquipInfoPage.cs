/*
 * Shows a scrollable popup for one equipment item. It covers the item's name and large image, a
 * progress bar when the opened item has the pack equip item type, its summed attributes, bonuses
 * tied to an exclusive fellow, its group with member icons and group bonuses, and its description.
 * InitOpenParam reads the item ID and its type, and FillContent runs FillEquipInfo and then Show.
 * Clicking another group member changes mItemId and runs FillEquipInfo again on the same page,
 * which is why every list reuses rows by name and hides leftovers. Update keeps the scroll at the
 * top until the open animation ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITipsPublicEquipInfoPage : UIBasePage
{
	/// <summary>
	/// Table item type of mItemId. It stays at its earlier value (initially -1) when no item table
	/// row exists, and it decides whether the ID goes through the combine table.
	/// </summary>
	private int mItemType = -1;
	private int mItemId = -1;
	/// <summary>
	/// Equipment ID actually displayed: mItemId itself, or the combine target for items of the pack
	/// equip type.
	/// </summary>
	private int mEquipId = -1;
	private LocalPlayerInfoData mLocalPlayerData = null;
    private EquipItemNew mEquipItem = null;
    private Button mBtnClose = null;
    private ScrollRect mScroll = null;
    /// <summary>
    /// False while the open animation plays. Update pins the scroll only during that time.
    /// </summary>
    private bool mIsAnimEnd = false;


    public static UIBasePage Creator()
	{ 
        UITipsPublicEquipInfoPage pageNewAddScript = UIManager.Instance.gameObject.AddComponent<UITipsPublicEquipInfoPage>();
        pageNewAddScript.PageID = UIPageIDs.PAGE_ID_PUBLIC_EQUIP_INFO;
        pageNewAddScript.IsLoadFromResource = false;
        pageNewAddScript.IsAutoDispose = true;
        pageNewAddScript.IsTop = true;
        pageNewAddScript.PageAnimInType = 1;
        pageNewAddScript.PageAnimOutType = 2;
        pageNewAddScript.StrAssetBundle = new string[]
        {
			"ui/commprefab:PublicEquipInfoUIPage"
		};
		return pageNewAddScript;
	}

    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
    }

	public override void InitOpenParam()
	{
		base.InitOpenParam();

		if(OpenPara.HasField("itemId"))
		{
			// The JSON numeric value is cast to int. Without the key, the previous mItemId
			// (initially -1) is kept.
			mItemId = (int)OpenPara["itemId"].n;
		}

		ItemTable itemTable = DataTableMgr.Instance.GetItemTable(mItemId);
		if(itemTable != null)
		{
			mItemType = itemTable.ItemType;
		}

        mLocalPlayerData = GameMgr.Instance.LocalPlayerInfo;

        // Reset on every open so that Update pins the scroll again until NotifyAnimEnd.
        mIsAnimEnd = false;
    }

    public override void InitializePage()
	{
		base.InitializePage();

        mBtnClose = FindElement<Button>("PublicEquipInfoUIPage/ImgFrame/BtnClose");
        // The close button routes through OnBtnCloseClick, which also clears the message-showing
        // flag.
        AddButtonEventListener(mBtnClose, OnBtnCloseClick);

        // This ScrollRect holds the attribute, group and story lists, and Update pins it.
        mScroll = FindElement<ScrollRect>("PublicEquipInfoUIPage/ImgFrame/ImgDetailBG/Mask");
	}

	public override void FillContent()
	{
		base.FillContent();
        FillEquipInfo();

		Show();
	}

    public override void Show()
    {
        base.Show();
    }

    public override void Dispose()
    {
        // This guard lets Dispose be called more than once without running the base disposal
        // twice.
        if(IsDisposed)
        {
            return;
        }
        mEquipItem = null;
        mBtnClose = null;
        mScroll = null;
        mLocalPlayerData = null;

        base.Dispose();
    }

    /// <summary>
    /// Marks the open animation as finished, which releases the scroll pin in Update.
    /// </summary>
    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
        mIsAnimEnd = true;
    }

    private void Update()
    {
        // mScroll在动画过程中设置，动画效果就会乱掉，动画完成后再设置是正常的
        if(!mIsAnimEnd && mScroll != null)
        {
            // 1 is the top of a vertical ScrollRect. Once mIsAnimEnd turns true, the player's
            // scrolling is no longer overridden.
            mScroll.verticalNormalizedPosition = 1;
        }
    }

    private void FillEquipInfo()
    {
        // Starts from the opened ID. For the pack equip type it is replaced by the combine row's
        // target, so the page shows the combined equipment.
        mEquipId = mItemId;
        if(mItemType == (int)EnumDef.UIPackerPageId.Pack_Equip_ItemId)
        {
            EquipCombineNewTable equipCombineTable = DataTableMgr.Instance.GetEquipCombineNewTable(mItemId);
            if(equipCombineTable != null)
            {
                mEquipId = equipCombineTable.CombineTargetID;
            }
        }
        
        mEquipItem = new EquipItemNew(mEquipId, 1);
        if(mEquipItem == null)
        {
            return;
        }

        // 基本信息
        Transform element = FindElement<Transform>("PublicEquipInfoUIPage/ImgFrame/GrpEquip");
        // elementSecond and elementThird are reused for each section's sub-objects in turn.
        Transform elementSecond = null;
        if(element != null)
        {
            // The big image loads asynchronously. OnEquipTextureLoaded assigns it when the texture
            // arrives.
            ResMgr.Instance.LoadTextureAsset("res/bigequips", mEquipItem.ImageName, OnEquipTextureLoaded);
            // ColorQualitiy is indexed from 0 while Quality starts at 1, so quality 1 takes the
            // first color.
            UIUtility.FillText(element, "Name", string.Format("<color={0}>{1}</color>", (EnumInfo.FontColorInfo.ColorQualitiy[mEquipItem.Quality - 1]), mEquipItem.Name));
            elementSecond = element.Find("SliderFellowStone");
            if(mItemType == (int)EnumDef.UIPackerPageId.Pack_Equip_ItemId)
            {
                // Progress compares the held quantity of the opened item with the combine row's
                // Cnt, which defaults to 1 without a row. The 1f forces float division, so holding
                // 3 of 10 gives a slider value of 0.3 and the text "3/10".
                int curCnt = mLocalPlayerData.Inventory.GetItemQuantity(mItemId);
                int unlockCnt = 1;
                EquipCombineNewTable equipCombineTable = DataTableMgr.Instance.GetEquipCombineNewTable(mItemId);
                if (equipCombineTable != null)
                {
                    unlockCnt = equipCombineTable.Cnt;
                }

                if (elementSecond != null)
                {
                    elementSecond.gameObject.SetActive(true);
                    elementSecond.GetComponent<Slider>().value = 1f * curCnt / unlockCnt;
                    UIUtility.FillText(elementSecond, "Amount", string.Format("{0}/{1}", curCnt, unlockCnt));
                }
            }
            else
            {
                if(elementSecond != null)
                {
                    elementSecond.gameObject.SetActive(false);
                }
            }
        }

        // 属性加成
        element = FindElement<Transform>("PublicEquipInfoUIPage/ImgFrame/ImgDetailBG/Mask/List");
        Transform elementThird = null;
        if(element != null)
        {
            elementSecond = element.Find("Attribute/GrpAttribute");
            // Hides every row, including the template Item, so rows left over from an earlier fill
            // with more attributes stay hidden.
            UIUtility.SetChildVisible(elementSecond, false);
            elementThird = elementSecond.Find("Item");
            // Visible and hidden attributes share one run of rows. Indexes below AttrCount read
            // AttrHave, and the rest read HideAttrHave shifted down. With AttrCount 3 and
            // HideAttrCount 2, row 3 reads HideAttrHave[0].
            int attrCount = mEquipItem.AttrCount + mEquipItem.HideAttrCount;
            GameObject rowGo = null;
            if(elementSecond != null)
            {
                for(int i = 0; i < attrCount; i++)
                {
                    if(elementThird == null)
                    {
                        break;
                    }

                    // Rows named Item0, Item1 and so on are reused when present. Otherwise they
                    // are cloned from the template under the same parent, keeping its scale.
                    Transform itemTransform = elementSecond.Find("Item" + i);
                    if(itemTransform == null)
                    {
                        rowGo = UnityEngine.Object.Instantiate(elementThird.gameObject) as GameObject;
                        rowGo.name = "Item" + i;
                        rowGo.transform.SetParent(elementThird.parent);
                        rowGo.transform.localScale = elementThird.localScale;
                    }
                    else
                    {
                        rowGo = itemTransform.gameObject;
                    }

                    string kind = string.Empty;
                    string valueSuffix = string.Empty;
                    float value = 0;
                    int attrId_i = 0;
                    if (i < mEquipItem.AttrCount)
                    {
                        attrId_i = mEquipItem.AttrHave[i];
                    }
                    else
                    {
                        attrId_i = mEquipItem.HideAttrHave[i - mEquipItem.AttrCount];
                    }
                    mEquipItem.GetTotalAttr(attrId_i, out value, out kind, out valueSuffix);
                    string propertyValue = string.Empty;
                    // Without a suffix the value prints as it is. With one it prints with two
                    // decimals, so 0.5 with "%" gives "+0.50%".
                    if(valueSuffix == string.Empty)
                    {
                        propertyValue = string.Format("+{0}{1}", value, valueSuffix);
                    }
                    else
                    {
                        propertyValue = string.Format("+{0:F2}{1}", value, valueSuffix);
                    }
                    UIUtility.FillText(rowGo.transform, "Kind", kind);
                    UIUtility.FillText(rowGo.transform, "LblProperty", propertyValue);
                    // Rows whose total is not positive stay hidden.
                    if(value > 0)
                    {
                        rowGo.SetActive(true);
                    }
                    else
                    {
                        rowGo.SetActive(false);
                    }
                }
            }

            // 专属伙伴加成
            elementSecond = element.Find("Attribute/GrpOnly");
            Dictionary<int, float> exclusiveAddValue = mEquipItem.ExclusiveAddValue;
            Dictionary<int, int> exclusiveAddScale = mEquipItem.ExclusiveAddScale;
            // Flat values and scale values both count toward showing the exclusive block.
            int exclusiveAddCount = exclusiveAddValue.Count + exclusiveAddScale.Count;
            GameObject itemTemp = null;
            // Hides the clones GrpOnly0, GrpOnly1 and so on from an earlier fill. The scan stops
            // at the first missing index.
            for(int i = 0; element.Find("Attribute/GrpOnly" + i) != null; i++)
            {
                element.Find("Attribute/GrpOnly" + i).gameObject.SetActive(false);
            }
            if(elementSecond != null)
            {
                if(exclusiveAddCount > 0)
                {
                    // Rows are written only when the exclusive fellow ID yields a non-empty role
                    // name.
                    string roleName = PlayerActorUtil.GetRoleName(mEquipItem.ExclusiveFellowID);
                    if(!string.IsNullOrEmpty(roleName))
                    {
                        // The GrpOnly template itself stays hidden, and its clones carry the rows.
                        elementSecond.gameObject.SetActive(false);

                        // onlyIndex is shared by both loops, so flat values come first and scale
                        // values follow. The fellow name on the Left part appears on row 0 only.
                        int onlyIndex = 0;
                        elementThird = elementSecond;
                        foreach(int key in exclusiveAddValue.Keys)
                        {
                            if(elementThird == null)
                            {
                                return;
                            }
                            Transform itemTransform = element.Find("Attribute/GrpOnly" + onlyIndex);
                            if (itemTransform == null)
                            {
                                itemTemp = UnityEngine.Object.Instantiate(elementThird.gameObject) as GameObject;
                                itemTemp.name = "GrpOnly" + onlyIndex;
                                itemTemp.transform.SetParent(elementThird.parent);
                                itemTemp.transform.localScale = elementThird.localScale;
                            }
                            else
                            {
                                itemTemp = itemTransform.gameObject;
                            }
                            string kind = string.Empty;
                            mEquipItem.GetAttrDes(key, out kind);
                            string value = string.Empty;
                            // Percent attribute IDs are shown multiplied by 100, so 0.05 becomes
                            // "+5.00%". Other IDs print with two decimals.
                            if(key >= (int)EnumDef.EQUIP_ATTR_PROPERTY.STR_PERCENT_ADD
                                && key <= (int)EnumDef.EQUIP_ATTR_PROPERTY.MAX_PERCENT_ADD
                                ||
                                key == (int)EnumDef.EQUIP_ATTR_PROPERTY.FATE_PERCENT_ADD
                                || key == (int)EnumDef.EQUIP_ATTR_PROPERTY.COURAGE_PERCENT_ADD)
                            {
                                value = string.Format("+{0:F2}%", exclusiveAddValue[key] * 100f);
                            }
                            else
                            {
                                value = string.Format("+{0:F2}", exclusiveAddValue[key]);
                            }

                            UIUtility.FillText(itemTemp.transform, "Right/Kind", kind);
                            UIUtility.FillText(itemTemp.transform, "Right/LblProperty", value);
                            itemTemp.SetActive(true);

                            // 重置Left
                            Transform itemTransformChild = itemTemp.transform.Find("Left");
                            if(itemTransformChild != null)
                            {
                                if(onlyIndex == 0)
                                {
                                    itemTransformChild.gameObject.SetActive(true);
                                    UIUtility.FillText(itemTransformChild, "Name", string.Format(
                                        KeywordsMgr.T("MSG_EQUIP_EXCLUSIVE_FELLOW"),
                                        "#e4ab3e",
                                        roleName)
                                    );
                                }
                                else
                                {
                                    itemTransformChild.gameObject.SetActive(false);
                                }
                            }

                            onlyIndex++;
                        }
                        
                        foreach (int key in exclusiveAddScale.Keys)
                        {
                            if (elementThird == null)
                            {
                                return;
                            }
                            Transform itemTransform = element.Find("Attribute/GrpOnly" + onlyIndex);
                            if (itemTransform == null)
                            {
                                itemTemp = UnityEngine.Object.Instantiate(elementThird.gameObject) as GameObject;
                                itemTemp.name = "GrpOnly" + onlyIndex;
                                itemTemp.transform.SetParent(elementThird.parent);
                                itemTemp.transform.localScale = elementThird.localScale;
                            }
                            else
                            {
                                itemTemp = itemTransform.gameObject;
                            }

                            string kind = string.Empty;
                            mEquipItem.GetAttrDes(key, out kind);
                            string value = string.Empty;
                            // Scale values are divided by 100, so 250 shows as "+2.50%".
                            value = string.Format("+{0:F2}%", exclusiveAddScale[key] / 100f);
                            UIUtility.FillText(itemTemp.transform, "Right/Kind", kind);
                            UIUtility.FillText(itemTemp.transform, "Right/LblProperty", value);
                            itemTemp.SetActive(true);

                            // 重置Left
                            Transform itemTransformChild = itemTemp.transform.Find("Left");
                            if (itemTransformChild != null)
                            {
                                if (onlyIndex == 0)
                                {
                                    itemTransformChild.gameObject.SetActive(true);
                                    UIUtility.FillText(itemTransformChild, "Name", string.Format(
                                        KeywordsMgr.T("MSG_EQUIP_EXCLUSIVE_FELLOW"),
                                        "#e4ab3e",
                                        roleName)
                                    );
                                }

                                else
                                {
                                    itemTransformChild.gameObject.SetActive(false);
                                }
                            }

                            onlyIndex++;
                        }
                    }
                }
                else
                {
                    elementSecond.gameObject.SetActive(false);
                }
            }


            // 兵团图谱
            elementSecond = element.Find("Suit");
            if(elementSecond != null)
            {
                // Group member IDs are copied from the group table. The list stays empty when
                // there is no row, which then hides all six slots below.
                List<int> grpContain = new List<int>();
                // The title uses the displayed equipment's quality color, not each member's.
                EquipGroupTable equipGroupTable = DataTableMgr.Instance.GetEquipGroupTable(mEquipItem.GroupID);
                if(equipGroupTable != null)
                {
                    UIUtility.FillText(elementSecond, "GrpTitle/Text", string.Format(
                        "<color={0}>{1}</color>",
                        EnumInfo.FontColorInfo.ColorQualitiy[mEquipItem.Quality - 1],
                        equipGroupTable.EquipGroupName)
                    );
                    List<int> equipIdList = equipGroupTable.EquipGroupContain;
                    for(int i = 0; i < equipIdList.Count; i++)
                    {
                        grpContain.Add(equipIdList[i]);
                    }
                }
                else
                {
                    elementSecond.gameObject.SetActive(false);
                }

                // There are six slots, Equipment0 to Equipment5. Members past the sixth are not
                // shown, and the scan stops at the first missing slot.
                for(int i = 0; i < 6; i++)
                {
                    elementThird = elementSecond.Find("Equipment/Equipment" + i);
                    if(elementThird == null)
                    {
                        break;
                    }

                    if(i < grpContain.Count)
                    {
                        EquipItemNew curEquipItem = new EquipItemNew(grpContain[i], 1);
                        UIUtility.FillIcon(elementThird, "ImgEquipment", curEquipItem);
                        UIUtility.FillEquipFrame(elementThird, "ImgFrame", curEquipItem);
                        Button button = elementThird.GetComponent<Button>();
                        if(button != null)
                        {
                            // Listeners are cleared first because refills reuse the same buttons.
                            // curEquipItem is declared inside the loop, so each lambda keeps its
                            // own item.
                            button.onClick.RemoveAllListeners();
                            button.onClick.AddListener(() =>
                            {
                                OnCilckEquipItemInfo(curEquipItem);
                            });
                        }
                        // Only the displayed equipment is in full color; the other members are
                        // greyed.
                        if(grpContain[i] == mEquipItem.ID)
                        {
                            UIUtility.FillGreyMaterial(elementThird, "ImgEquipment", false);
                            UIUtility.FillGreyMaterial(elementThird, "ImgFrame", false);
                        }
                        else
                        {
                            UIUtility.FillGreyMaterial(elementThird, "ImgEquipment", true);
                            UIUtility.FillGreyMaterial(elementThird, "ImgFrame", true);
                        }
                        elementThird.gameObject.SetActive(true);
                    }
                    else
                    {
                        elementThird.gameObject.SetActive(false);
                    }
                }

                // Group bonuses come from a separate table keyed by the same group ID.
                EquipGroupResultTable equipGroupResultTable = DataTableMgr.Instance.GetEquipGroupResultTable(mEquipItem.GroupID);
                if(equipGroupResultTable != null)
                {
                    elementThird = elementSecond.Find("GrpAttribute");
                    if(elementThird != null)
                    {
                        UIUtility.SetChildVisible(elementThird, false);
                        Transform itemTemplate = elementThird.Find("Item");
                        int index = 0;
                        rowGo = null;
                        // Each entry maps a required worn count to its bonuses. index runs across
                        // all entries, so rows Item0, Item1 and so on fill in order and are reused
                        // on refill.
                        foreach(KeyValuePair<int, List<EquipGroupResultTable.stEquipGroupResultParam>> pair in equipGroupResultTable.data)
                        {
                            int needCnt = pair.Key;
                            List<EquipGroupResultTable.stEquipGroupResultParam> equipGroupOnResultList = pair.Value;
                            for(int i = 0; i < equipGroupOnResultList.Count; i++)
                            {
                                Transform itemTransform = elementThird.Find("Item" + index);
                                if(itemTransform == null)
                                {
                                    if(itemTemplate == null)
                                    {
                                        // With neither an existing row nor a template, the rest of
                                        // this count's bonuses are skipped, but the next count
                                        // tries again.
                                        break;
                                    }
                                    rowGo = UnityEngine.Object.Instantiate(itemTemplate.gameObject) as GameObject;
                                    rowGo.name = itemTemplate.name + index;
                                    rowGo.transform.SetParent(itemTemplate.parent);
                                    rowGo.transform.localScale = itemTemplate.localScale;
                                }
                                else
                                {
                                    rowGo = itemTransform.gameObject;
                                }

                                // 4个计量里面只有一个生效，所以还是放一起提示，当把所有可能的都解析放上来
                                EquipGroupResultTable.stEquipGroupResultParam equipGroupResult = equipGroupOnResultList[i];
                                List<int> equipGroupOnResult = equipGroupResult.EquipGroupOnResult;
                                int campId = equipGroupResult.FellowCampID;
                                int fellowId = equipGroupResult.FellowID;
                                string valueKind = string.Empty;
                                // EquipGroupOnResult holds the attribute ID at index 0, a mode at
                                // index 1 and an amount at index 2.
                                mEquipItem.GetAttrDes(equipGroupOnResult[0], out valueKind);
                                string valueSuffix = string.Empty;
                                // In mode 0, a percent attribute divides the amount by 8 to one
                                // decimal (12 gives "+1.5%"), and other attributes print the
                                // amount. Any other mode divides by 100 in integer math, so 250
                                // gives "+2%".
                                if(equipGroupOnResult[1] == 0)
                                {
                                    if(equipGroupOnResult[0] >= (int)EnumDef.EQUIP_ATTR_PROPERTY.STR_PERCENT_ADD
                                        && equipGroupOnResult[0] <= (int)EnumDef.EQUIP_ATTR_PROPERTY.MAX_PERCENT_ADD
                                        ||
                                        equipGroupOnResult[0] == (int)EnumDef.EQUIP_ATTR_PROPERTY.FATE_PERCENT_ADD
                                        || equipGroupOnResult[0] == (int)EnumDef.EQUIP_ATTR_PROPERTY.COURAGE_PERCENT_ADD)
                                    {
                                        valueSuffix = string.Format("+{0:F1}%", equipGroupOnResult[2] / 8f);
                                    }
                                    else
                                    {
                                        valueSuffix = "+" + equipGroupOnResult[2];
                                    }
                                }
                                else
                                {
                                    valueSuffix = "+" + equipGroupOnResult[2] / 100 + "%";
                                }
                                // A camp restriction and a fellow restriction each append a
                                // bracketed label, and both can appear together.
                                switch (campId)
                                {
                                    case (int)EnumDef.MAIN_CAMP_ID.CARIBBEAN:
                                        valueSuffix += "(" + KeywordsMgr.T("MAIN_CAMP_CARIBBEAN") + ")";
                                        break;
                                    case (int)EnumDef.MAIN_CAMP_ID.NAVY:
                                        valueSuffix += "(" + KeywordsMgr.T("MAIN_CAMP_NAVY") + ")";
                                        break;
                                    case (int)EnumDef.MAIN_CAMP_ID.SEA_MONSTER:
                                        valueSuffix += "(" + KeywordsMgr.T("MAIN_CAMP_SEA_MONSTER") + ")";
                                        break;
                                    case (int)EnumDef.MAIN_CAMP_ID.OTHER:
                                        valueSuffix += "(" + KeywordsMgr.T("MAIN_CAMP_OTHER") + ")";
                                        break;
                                    default:
                                        break;
                                }
                                if(fellowId != 0)
                                {
                                    string fellowName = PlayerActorUtil.GetRoleName(fellowId);
                                    valueSuffix += "(" + fellowName + ")";
                                }

                                // The amount text is formatted with the required worn count.
                                UIUtility.FillText(rowGo.transform, "Amount", string.Format(KeywordsMgr.T("MSG_EQUIP_WEAR_GROUP_NUMBER"), needCnt));
                                UIUtility.FillText(rowGo.transform, "LblProperty", valueKind + valueSuffix);
                                rowGo.SetActive(true);

                                index++;
                            }
                        }
                    }
                }
            }

            // story
            elementSecond = element.Find("Story/GrpStory");
            // The story text is the equipment description.
            UIUtility.FillText(elementSecond, "Text", mEquipItem.Description);
        }
    }

    // 纯表示，无逻辑处理
    [NoToLua]
    private void OnEquipTextureLoaded(Texture tex)
    {
        // A null texture leaves the current image unchanged.
        if (tex != null)
        {
            RawImage image = FindElement<RawImage>("PublicEquipInfoUIPage/ImgFrame/GrpEquip/ImgEquip");
            if (image != null)
            {
                image.texture = tex;
            }
        }
    }

    [NoToLua]
    private void OnCilckEquipItemInfo(VirtualItem item)
    {
        int itemId = item.ID;
        // Clicking the ID already stored in mItemId does nothing.
        if (itemId == mItemId)
        {
            return;
        }

        // For the pack equip type, the clicked equipment is mapped back to the first combine row
        // whose target matches it. That row's id becomes mItemId, so FillEquipInfo resolves to the
        // same equipment and shows its progress. Without such a row, nothing changes.
        if(mItemType == (int)EnumDef.UIPackerPageId.Pack_Equip_ItemId)
        {
            Dictionary<int, TableBase> combineTables = DataTableMgr.Instance.GetTableByName("equip_combine_new");
            if(combineTables == null)
            {
                return;
            }
            EquipCombineNewTable tableRow = null;
            bool exist = false;
            foreach(TableBase row in combineTables.Values)
            {
                tableRow = (EquipCombineNewTable)row;
                if(tableRow.CombineTargetID == itemId)
                {
                    itemId = tableRow.id;
                    exist = true;
                    break;
                }
            }
            if(!exist)
            {
                return;
            }
        }

        // mItemType is not recomputed, so the refill keeps the type the page was opened with.
        mItemId = itemId;
        FillEquipInfo();
    }

    [NoToLua]
    private void OnBtnCloseClick()
    {
        // Closes first, then clears the shared message-showing flag.
        Close();
        UIMessage.Instance.BShowing = false;
    }

}
