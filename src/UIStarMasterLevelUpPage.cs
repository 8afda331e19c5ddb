/*
 * Shows the star master level-up popup: the old and new level, the condition tip for the new
 * level, and each attribute's old value with its increase. InitOpenParam reads level_before and
 * level_after. FillContent looks up the star master table row for the new level and lists the
 * attributes of the new level, taking the old level's value as 0 where absent. It then hides
 * unused rows up to five, places the first row, wires the close button and shows the page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 星座升级页面
/// </summary>
public class UIStarMasterLevelUpPage : UIBasePage
{
    private const string element_path_txt_old_level = "StarMasterUpUIPage/ImgFrame/Before/Level";
    private const string element_path_txt_new_level = "StarMasterUpUIPage/ImgFrame/After/Level";

    /// <summary>
    /// Templates whose {0} is the attribute row index, Item0 to Item4.
    /// </summary>
    private const string element_path_attr_i = "StarMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}";
    private const string element_path_txt_attr_i_name = "StarMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblName";
    private const string element_path_txt_attr_i = "StarMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblValue";
    private const string element_path_txt_attr_i_add = "StarMasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblValue/LblAdd";
    private const string element_path_txt_tip = "StarMasterUpUIPage/ImgFrame/GrpAttribute/Tip";

    private const string element_path_btn_close = "StarMasterUpUIPage/BtnClose";
    private const string keyword_name_master_tip = "MSG_ADJUTANT_STAR_MASTER_NEED_LEVEL";

    public UIStarMasterLevelUpPage()
    {
    }

    /// <summary>
    /// Levels come from the open parameters and stay 0 when a field is missing.
    /// </summary>
    private int mOldLevel;
    private int mNewLevel;

    new public static UIBasePage Creator()
    {
        UIStarMasterLevelUpPage page = UIManager.Instance.gameObject.AddComponent<UIStarMasterLevelUpPage>();
        page.PageID = UIPageIDs.PAGE_ID_STAR_MASTER_LEVEL_UP;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = 1;
        page.PageAnimOutType = 2;
        page.StrAssetBundle = new string[]{
            "ui/adjutant:StarMasterUpUIPage"
        };

        return page;
    }

    /// <summary>
    /// 获得打开参数
    /// </summary>

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (this.OpenPara != null && this.OpenPara.HasField("level_before") == true)
        {
            // The integer member of the JSON field is read here, whereas the other page reads the
            // float member n.
            mOldLevel = (int)this.OpenPara["level_before"].i;
        }

        if (this.OpenPara != null && this.OpenPara.HasField("level_after") == true)
        {
            mNewLevel = (int)this.OpenPara["level_after"].i;
        }
    }

    /// <summary>
    /// 页面内容初始化（资源加载完成之后）
    /// </summary>
    public override void FillContent()
    {
        base.FillContent();

        Transform rootTran = this.PageBody.transform;

        UIUtility.FillText(rootTran, element_path_txt_old_level, mOldLevel.ToString(), true);
        UIUtility.FillText(rootTran, element_path_txt_new_level, mNewLevel.ToString(), true);

        // The table is keyed by level; the tip and attribute rows are filled only when the new
        // level has a row.
        AdjutantCabinMasterTable table = DataTableMgr.Instance.GetAdjutantCabinMasterTable((int)AdjutantCabinType.Master_Star);
        AdjutantCabinMasterTable.stAdjutantCabinMasterParam param;

        if (table != null && table.data.TryGetValue(mNewLevel, out param) == true)
        {
            UIUtility.FillText(rootTran, element_path_txt_tip, string.Format(KeywordsMgr.T(keyword_name_master_tip), param.Conditions), true);

            Dictionary<int, AttributeStruct> newAtts;
            Dictionary<int, AttributeStruct> oldAtts;

            if (FellowAdjutant.GetStarMasterAtt(mNewLevel, out newAtts) == true)
            {
                if (FellowAdjutant.GetStarMasterAtt(mOldLevel, out oldAtts) == false)
                {
                    oldAtts = null;
                }

                var enumerator = newAtts.GetEnumerator();

                int i = 0;
                while (enumerator.MoveNext())
                {
                    UIUtility.SetVisible(rootTran, string.Format(element_path_attr_i, i), true);
                    UIUtility.FillText(rootTran, string.Format(element_path_txt_attr_i_name, i), EquipAttributeDate.GetAttrName(enumerator.Current.Key), true);

                    // An attribute missing at the old level counts as 0, so its whole new value
                    // appears as the increase.
                    int OldCount = (oldAtts != null && oldAtts.ContainsKey(enumerator.Current.Key) == true) ? oldAtts[enumerator.Current.Key].AttributeValue : 0;
                    int newCount = enumerator.Current.Value.AttributeValue;

                    // Model 0 is shown as a plain number; any other model is shown as a percentage
                    // stored in hundredths, with integer division. For example, old 250 and new
                    // 500 show "2%" and "+2%".
                    switch (enumerator.Current.Value.AttributeModel)
                    {
                        case 0:
                            {
                                UIUtility.FillText(rootTran, string.Format(element_path_txt_attr_i, i), OldCount.ToString(), true);
                                UIUtility.FillText(rootTran, string.Format(element_path_txt_attr_i_add, i), "+" + (newCount - OldCount), true);
                            }
                            break;
                        default:
                            {
                                UIUtility.FillText(rootTran, string.Format(element_path_txt_attr_i, i), (OldCount / 100) + "%", true);
                                UIUtility.FillText(rootTran, string.Format(element_path_txt_attr_i_add, i), "+" + ((newCount - OldCount) / 100) + "%", true);
                            }
                            break;
                    }
                    i++;
                }

                // Rows from the next index through Item4 are hidden, so at most five attributes
                // can be shown.
                for (; i < 5; i++)
                {
                    UIUtility.SetVisible(rootTran, string.Format(element_path_attr_i, i), false);
                }
            }

            RectTransform race = this.FindElement<RectTransform>(string.Format(element_path_attr_i, 0));

            if (race != null)
            {
                // The first row is anchored at x -5.1 when there is a single attribute and at x
                // -209.5 otherwise; y stays 16.9 in both cases.
                if (newAtts.Count == 1)
                {
                    race.anchoredPosition = new Vector2(-5.1F, 16.9F);
                }
                else
                {
                    race.anchoredPosition = new Vector2(-209.5F, 16.9F);
                }
            }
        }

        Button btn_close = UIUtility.GetComponentByPath<Button>(rootTran, element_path_btn_close, false);

        // Close is the only button wired; the listener is added once, when the content is filled.
        AddButtonEventListener(btn_close, OnClickClose);

        this.Show();
    }

    /// <summary>
    /// 资源释放
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }

    void OnClickClose()
    {
        this.Close();
    }
}
