/*
 * Shows a popup for a training master level-up: the level before and after, a tip naming the cabin
 * level the new master level requires, and up to five attribute rows with their current values and
 * increases. Creator builds the page as a component and sets its display flags and asset bundle.
 * InitOpenParam reads the two levels from the open parameters. FillContent uses them for table
 * lookups and text filling, so it needs InitOpenParam to run first, otherwise both levels stay at
 * their defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UITrainMasterLevelUpPage : UIBasePage
{
    private const string element_path_txt_old_level = "TrainMasterUpUIPage/ImgFrame/Before/Level";
    private const string element_path_txt_new_level = "TrainMasterUpUIPage/ImgFrame/After/Level";
    /// <summary>
    /// Templates for the attribute rows; the index fills {0}, and rows from 0 to 4 are shown or
    /// hidden in FillContent.
    /// </summary>
    private const string element_path_attr_i = "TrainMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}";
    private const string element_path_txt_attr_i_name = "TrainMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblName";
    private const string element_path_txt_attr_i = "TrainMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblValue";
    private const string element_path_txt_attr_i_add = "TrainMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblValue/LblAdd";
    private const string element_path_txt_tip = "TrainMasterUpUIPage/ImgFrame/GrpAttribute/Tip";
    private const string element_path_btn_close = "TrainMasterUpUIPage/BtnClose";


    private const string keyword_name_master_tip = "MSG_ADJUTANT_TRAIN_MASTER_NEED_LEVEL";

    private int mOldLevel;
    private int mNewLevel;

    public UITrainMasterLevelUpPage()
    {
    }

    public static UIBasePage Creator()
    {
        // The page lives as a component on the UIManager's game object, not on a new object of its
        // own.
        UITrainMasterLevelUpPage res = UIManager.Instance.gameObject.AddComponent<UITrainMasterLevelUpPage>();
        res.PageID = UIPageIDs.PAGE_ID_TRAIN_MASTER_LEVEL_UP;
        res.IsLoadFromResource = false;
        res.IsTop = true;
        res.IsShow3DBackground = false;
        res.IsAutoDispose = true;
        res.PageAnimInType = 1;
        res.PageAnimOutType = 2;

        res.StrAssetBundle = new string[] { "ui/adjutant:TrainMasterUpUIPage" };
        return res;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // A missing field leaves that level unchanged, which is 0 on a fresh page.
        if (OpenPara != null)
        {
            if (OpenPara.HasField("level_before"))
            {
                mOldLevel = OpenPara["level_before"].i;
            }

            if (OpenPara.HasField("level_after"))
            {
                mNewLevel = OpenPara["level_after"].i;
            }
        }
    }

    public override void FillContent()
    {
        base.FillContent();

        Transform tsfPageBody = PageBody.transform;

        UIUtility.FillText(tsfPageBody, element_path_txt_old_level, mOldLevel.ToString());
        UIUtility.FillText(tsfPageBody, element_path_txt_new_level, mNewLevel.ToString());

        // The master table row is keyed by the new level; its Conditions value is then the key
        // into the cabin table, whose LevelName fills the tip. Any failed lookup leaves the name
        // empty.
        AdjutantCabinMasterTable masterTb = DataTableMgr.Instance.GetAdjutantCabinMasterTable(1);
        AdjutantCabinMasterTable.stAdjutantCabinMasterParam masterParam;
        if (masterTb != null &&  masterTb.data.TryGetValue(mNewLevel, out masterParam))
        {
            string level = string.Empty;
            AdjutantCabinTable cabinTb = DataTableMgr.Instance.GetAdjutantCabinTable(1);
            if (cabinTb != null)
            {
                AdjutantCabinTable.stAdjutantCabinParam cabinParam;
                if (cabinTb.data.TryGetValue(masterParam.Conditions, out cabinParam))
                {
                    level = cabinParam.LevelName;
                }
            }

            UIUtility.FillText(tsfPageBody, element_path_txt_tip, string.Format(KeywordsMgr.T(keyword_name_master_tip), level));


            Dictionary<int, AttributeStruct> addattr;
            Dictionary<int, AttributeStruct> lastattr;
            // lastattr holds the new level's attributes and addattr the old level's; if the old
            // lookup fails, addattr is null and every old value counts as 0, so the whole new
            // value appears as the increase.
            if (FellowAdjutant.GetTrainMasterAtt(mNewLevel, out lastattr))
            {
                if (!FellowAdjutant.GetTrainMasterAtt(mOldLevel, out addattr))
                {
                    addattr = null;
                }

                var enumerator = lastattr.GetEnumerator();
                int index = 0;
                while (enumerator.MoveNext())
                {
                    UIUtility.SetVisible(tsfPageBody, string.Format(element_path_attr_i, index), true);

                    UIUtility.FillText(tsfPageBody, string.Format(element_path_txt_attr_i_name, index), EquipAttributeDate.GetAttrName(enumerator.Current.Key));
                    // Example: old 300, new 500 shows "300" and "+200". For a nonzero
                    // AttributeModel the values are divided by 100 with integer division, so old
                    // 350 and new 600 show "3%" and "+2%".
                    int mainB = (addattr != null && addattr.ContainsKey(enumerator.Current.Key)) ? addattr[enumerator.Current.Key].AttributeValue : 0;
                    int lastB = enumerator.Current.Value.AttributeValue;
                    int add = lastB - mainB;
                    int Type = enumerator.Current.Value.AttributeModel;

                    if ( Type == 0)
                    {
                        UIUtility.FillText(tsfPageBody, string.Format(element_path_txt_attr_i, index), mainB.ToString());
                        UIUtility.FillText(tsfPageBody, string.Format(element_path_txt_attr_i_add, index), "+" + add.ToString());
                    }
                    else
                    {
                        UIUtility.FillText(tsfPageBody, string.Format(element_path_txt_attr_i, index), (mainB / 100) + "%");
                        UIUtility.FillText(tsfPageBody, string.Format(element_path_txt_attr_i_add, index), "+" + (add / 100) + "%");
                    }

                    index++;
                }

                // Hides the leftover rows from index up to 4, so a three-attribute level shows
                // rows 0 to 2 only.
                for (int i = index; i < 5; i++)
                {
                    UIUtility.SetVisible(tsfPageBody, string.Format(element_path_attr_i, i), false);
                }
            }

            // A single attribute row is shifted toward the centre; with more rows, row 0 moves
            // left so the others fit beside it.
            RectTransform Item1 = FindElement<RectTransform>(string.Format(element_path_attr_i, 0));
            if (Item1 != null)
            {
                if (lastattr.Count == 1)
                {
                    Item1.anchoredPosition = new Vector2(-5.1f, 16.9f);
                }
                else
                {
                    Item1.anchoredPosition = new Vector2(-209.5f, 16.9f);
                }
            }
        }

        // The close button is wired here, once the page body exists.
        AddButtonEventListener(UIUtility.GetComponentByPath<Button>(tsfPageBody, element_path_btn_close), OnClickClose);

        // The page is shown only after all its text has been filled.
        Show();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void OnClickClose()
    {
        // Close is the only action; the IsAutoDispose flag set in Creator applies once the page
        // closes.
        Close();
    }
}
