/*
 * Draws an alliance flag and name onto this object's child UI from four stored values. Each public
 * Fill method copies the alliance name and the icon, frame and color ids from a protocol message
 * into the fields, then calls UpdateContent. UpdateContent resolves those ids through data tables
 * into sprite names and a color. It then pushes them to child Images, a star counter and the name
 * label. The fields can also be set directly before calling UpdateContent.
 */
using UnityEngine;
using UnityEngine.UI;



public class FillAlliance : MonoBehaviour
{
    public int iconId;
    public int colorId;
    public int frameId;
    public string alliName;
 

    public void UpdateContent()
    {
         string strBgIcon = string.Empty;
         string strIcon = string.Empty;
         string strLogo = string.Empty;
         string strColor = "#000000";
        // The star count cycles from 1 to 3 with the frame id: frame 1 gives 1, frame 3 gives 3,
        // frame 4 gives 1 again and frame 5 gives 2.
        int startNum = (frameId - 1) % 3 + 1;
         AllianceAchievementTable table = DataTableMgr.Instance.GetAllianceAchievementTable(frameId);
         if (table != null)
         {
            strBgIcon = table.BgIcon;
            strIcon = table.Icon;
         }
         // Icon and color ids are looked up in the same table. An entry counts as a logo only when
         // its EntryType is 1, and as a color only when it is 2; otherwise the logo stays empty
         // and the color stays black.
         AllianceIconAndColorTable iconTable = DataTableMgr.Instance.GetAllianceIconAndColorTable(iconId);
         if (iconTable != null)
         {
             if (iconTable.EntryType == 1)
             {
                 strLogo = iconTable.EntryValue;
             }
         }
         iconTable = DataTableMgr.Instance.GetAllianceIconAndColorTable(colorId);
         if (iconTable != null)
         {
             if (iconTable.EntryType == 2)
             {
                 strColor = iconTable.EntryValue;
             }
         }
         Image image = UIUtility.FindComponent<Image>(transform, "Flag/ImgBg");
         if (image != null)
         {
             // Only the background gets the alliance color as a tint; the decoration and logo
             // sprites below keep their own colors.
             image.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", strBgIcon);
             image.color = UIUtility.ConvertColorString(strColor);
         }

         image = UIUtility.FindComponent<Image>(transform, "Flag/ImgDec");
         if(image != null)
            image.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", strIcon);

         image = UIUtility.FindComponent<Image>(transform, "Flag/ImgLogo");
         if(image != null)
             image.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", strLogo);

         FillStarNum starNum = UIUtility.FindComponent<FillStarNum>(transform, "Flag/Stars");
         if(starNum != null)
             starNum.StarNum = startNum;

         Text name = UIUtility.FindComponent<Text>(transform, "Name/LblName");
         if (name != null)
         {
             name.text = alliName;
         }
    }

    public void FillAlli(ProtoJoinAllianceInfo alliInfo)
    {
        this.alliName = alliInfo.alliance_name;
        this.iconId = alliInfo.alliance_icon_id;
        this.frameId = alliInfo.alliance_frame_id;
        this.colorId = alliInfo.alliance_color_id;
        this.UpdateContent();
    }

	public void FillAlliInformation (ProtoMatchAllianceInfo alliInfo)
	{
		this.alliName = alliInfo.alliance_name;
        this.iconId = alliInfo.alliance_icon_id;
        this.frameId = alliInfo.alliance_frame_id;
        this.colorId = alliInfo.alliance_color_id;
        this.UpdateContent();
	}
    
	public void FillAllianceBaseInfo (ProtoAllianceBaseInfo alliInfo)
	{
		this.alliName = alliInfo.alliance_name;
        this.iconId = alliInfo.alliance_icon_id;
        this.frameId = alliInfo.alliance_frame_id;
        this.colorId = alliInfo.alliance_color_id;
        this.UpdateContent();
	}
}
