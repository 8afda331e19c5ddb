/*
 * Shows the popup after the equipment master level rises: old and new level, the equipment level
 * needed for the new level, and up to five attribute rows each with the old value and the gain.
 * InitOpenParam reads both levels; FillContent does all filling through paths relative to
 * PageBody, wires the close button and calls Show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIMasterLevelUpPage : UIBasePage
{
    /// <summary>
    /// Element paths under PageBody; the Item{0} forms are formatted with a row index.
    /// </summary>
    const string element_path_txt_old_level = "MasterUpUIPage/ImgFrame/Before/Level";
    const string element_path_txt_new_level = "MasterUpUIPage/ImgFrame/After/Level";
    const string element_path_attr_i = "MasterUpUIPage/ImgFrame/GrpAttribute/Item{0}";
    const string element_path_txt_attr_i_name = "MasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblName";
    const string element_path_txt_attr_i = "MasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblValue";
    const string element_path_txt_attr_i_add = "MasterUpUIPage/ImgFrame/GrpAttribute/Item{0}/LblValue/LblAdd";
    const string element_path_txt_tip = "MasterUpUIPage/ImgFrame/GrpAttribute/Tip";
    const string element_path_btn_close = "MasterUpUIPage/BtnClose";
    const string keyword_name_master_tip = "MSG_EQUIP_MASTER_NEED_LEVEL";

    private int mOldLevel;
    private int mNewLevel;

    public static UIBasePage Creator()
    {
        var page = UIManager.Instance.gameObject.AddComponent<UIMasterLevelUpPage>();
        page.PageID = UIPageIDs.PAGE_ID_MASTER_LEVEL_UP;
        page.IsLoadFromResource = false;
        page.IsTop = true;
        page.IsShow3DBackground = false;
        page.IsAutoDispose = true;
        page.PageAnimInType = (int)UIBasePage.ANIM_SCALEIN;
        page.PageAnimOutType = (int)UIPageAnimType.Flip3Dh;
        page.StrAssetBundle = new string[] { "ui/equipment:MasterUpUIPage" };

        return page;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();

        if (OpenPara != null && OpenPara.HasField("level_before"))
        {
            // Levels are read as JSON integers; a missing field leaves the level 0.
            mOldLevel = OpenPara["level_before"].i;
        }

        if (OpenPara != null && OpenPara.HasField("level_after"))
        {
            mNewLevel = OpenPara["level_after"].i;
        }
    }

    public override void FillContent()
    {
        base.FillContent();

        Transform root_tf = PageBody.transform;

        UIUtility.FillText(root_tf, element_path_txt_old_level, mOldLevel.ToString(), true);
        UIUtility.FillText(root_tf, element_path_txt_new_level, mNewLevel.ToString(), true);

        EquipLevelupMasterTable curLvCfg = DataTableMgr.Instance.GetEquipLevelupMasterTable(mOldLevel);
		EquipLevelupMasterTable nextLvCfg = DataTableMgr.Instance.GetEquipLevelupMasterTable(mNewLevel);
		// The tip and attribute rows are filled only when the new level has a table row; otherwise
		// they keep the prefab content.
		if (nextLvCfg != null)
		{
			UIUtility.FillText(root_tf, element_path_txt_tip, string.Format(KeywordsMgr.T(keyword_name_master_tip), nextLvCfg.EquipAllLevel), true);

			Dictionary<int, int> lastAttDic;
			Dictionary<int, int> curAttDic;
			if ( EquipDataNew.GetEquipMasterAtt( mNewLevel, out curAttDic ))
			{
				// An old level without attributes counts as all zero.
				if( !EquipDataNew.GetEquipMasterAtt( mOldLevel, out lastAttDic ))
					lastAttDic = null;

				Dictionary<int, int>.Enumerator iter = curAttDic.GetEnumerator();
				int dataIndex = 0;
				while( iter.MoveNext() )
				{
					{
						UIUtility.SetVisible( root_tf, string.Format( element_path_attr_i, dataIndex ), true );

						Transform tf = root_tf;
						string element_path = string.Format( element_path_txt_attr_i_name, dataIndex );
						KeyValuePair<int, int> att = iter.Current;
						UIUtility.FillText( tf, element_path, EquipAttributeDate.GetAttrName( att.Key ), true );

						// The old value is 0 for an attribute the old level lacked. With old 200
						// and new 300 a row reads "200" and "+100"; a newly added attribute worth
						// 300 reads "0" and "+300".
						int curValue = lastAttDic != null && lastAttDic.ContainsKey( iter.Current.Key ) ? lastAttDic[iter.Current.Key] : 0;

						int nextValue = att.Value;

						UIUtility.FillText( root_tf, string.Format( element_path_txt_attr_i, dataIndex ), curValue.ToString(), true );
						UIUtility.FillText( root_tf, string.Format( element_path_txt_attr_i_add, dataIndex ), "+" + (nextValue - curValue).ToString(), true );

						dataIndex++;
					}
				}
				// Rows from the last filled index up to Item4 are hidden, so three attributes hide
				// Item3 and Item4.
				for( int i = dataIndex; i < 5;i++ )
				{
					UIUtility.SetVisible( root_tf, string.Format( element_path_attr_i, i ), false );
				}
			}
		}

        // The close button is wired last, after the content is filled and just before Show.
        var closeButton = UIUtility.GetComponentByPath<Button>( root_tf, element_path_btn_close, false );
        AddButtonEventListener( closeButton, OnClickClose );

        Show();
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    private void OnClickClose()
    {
        Close(null);
    }
}
