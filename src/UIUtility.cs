/*
 * Static helpers that UI pages and Lua scripts call to fill Unity UI widgets from game data. Item,
 * hero, guild and currency icons and frames are picked by id, type and quality, then loaded by
 * package and asset name through ResMgr, with fallback sprites when a table row or sprite is
 * missing. Other helpers write incoming rewards and currency totals into the local player's data,
 * swap materials and button states, find children by path, and run short coroutines on GameMgr or
 * UIManager. Static fields hold state shared between calls: queues that match asynchronous
 * material loads to their targets, cached materials and sprites, one boss render texture, and a
 * queue of attribute messages. Members marked NoToLua are left out of the Lua binding; the rest
 * can also be called from Lua.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using LuaInterface;
using System.Collections.Generic;
using Spine.Unity;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// The class is static and non-generic, which C# requires for the extension methods declared
/// further down (GetComponentByPath, FindGo, FindComponent and GetComponent).
/// </summary>
public static class UIUtility
{
    /// <summary>
    /// Found once by Shader.Find when the class is first initialised, then reused by GetShader for
    /// every skinned mesh it recolours; if the shader is not included in the build, Find returns
    /// null.
    /// </summary>
    [NoToLua]
    public static Shader shaderProjector
        = Shader.Find("Custom/DoubleRimLight");

    /// <summary>
    /// Renderers waiting for the world-map alpha material. FillWorldMapDefaultMaterial adds to the
    /// back of the queue and OnWorldMapMatLoad takes from the front, so each finished load goes to
    /// the oldest waiting renderer. The queue is created on first use.
    /// </summary>
    static Queue<SpriteRenderer> WorldMapRender = null;
    /// <summary>
    /// Images waiting for an alpha material requested through FillDefaultAlphaMat, matched in the
    /// same first-in, first-out way by OnAlphaMatLoad.
    /// </summary>
    static Queue<Image> AlphaImage = null;
    /// <summary>
    /// Grey material for FillGreyMaterialInMask2D, loaded from Resources on first use and then
    /// shared by every image that receives it.
    /// </summary>
    static Material GreyM = null;
    /// <summary>
    /// The only boss render texture. PrepareBossRenderTexture creates it and
    /// ReleaseBossRenderTexture frees it; null means none exists yet.
    /// </summary>
    static RenderTexture mBossRenderTexture = null;

    /// <summary>
    /// Reads the local player's data from GameMgr on every access instead of keeping a copy, so the
    /// reward methods below always write to the current player object.
    /// </summary>
    private static LocalPlayerInfoData playerInfo
    {
        get
        {
            return GameMgr.Instance.LocalPlayerInfo;
        }
    }

    /// <summary>
    /// The plain colour goes on the label, and a GradientWithShadow on the same object, if there is
    /// one, gets that colour for both top and bottom so the gradient matches. The label must not be
    /// null.
    /// </summary>
    public static void SetTextColorWithShadow(Text lbl, Color clr)
    {
        lbl.color = clr;
        GradientWithShadow gws = lbl.gameObject.GetComponent<GradientWithShadow>();
        if (gws != null)
        {
            gws.SetTopAndBottomColor(clr);
        }
    }

    /// <summary>
    /// Setting Transition.None stops tint, sprite swap and animation feedback, so pressing or
    /// disabling the button no longer changes its graphic. A null button is ignored.
    /// </summary>
    public static void SetNoTransition(Button btn)
    {
        if (btn == null)
        {
            return;
        }

        btn.transition = Selectable.Transition.None;
    }

    /// <summary>
    /// The sprite name is "ship_text" plus the flag number, so flag 2 loads ship_text2 from
    /// ui/comm/ship. A null image is ignored.
    /// </summary>
    [NoToLua]
    public static void FillShipRobFlag(int flag, Image imgIcon)
    {
        if (imgIcon == null)
        {
            return;
        }

        imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/comm/ship", "ship_text" + flag);
    }

    /// <summary>
    /// Base-type items show the player's own currency value: gold and diamond use preformatted
    /// strings, and other base ids use GetBaseMoney. Every other type shows the inventory quantity
    /// for that id. A null item or label leaves the label unchanged.
    /// </summary>
    [NoToLua]
    public static void FillItemCount(VirtualItem item, Text lbl)
    {
        if (item == null || lbl == null)
        {
            return;
        }

        if (item.Type == (int)EItemType.BASE)
        {
            if (item.ID == (int)EItemID.GOLD)
            {
                lbl.text = GameMgr.Instance.LocalPlayerInfo.ShowGold;
            }
            else if (item.ID == (int)EItemID.DIAMOND)
            {
                lbl.text = GameMgr.Instance.LocalPlayerInfo.ShowCredit;
            }
            else
            {
                lbl.text = GameMgr.Instance.LocalPlayerInfo.GetBaseMoney(item.ID).ToString();
            }
        }
        else
        {
            lbl.text = GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(item.ID).ToString();
        }
    }

    /// <summary>
    /// The portrait sprite for the id comes from PortraitData; a null image is skipped.
    /// </summary>
    [NoToLua]
    public static void FillPortrait(int id, Image img)
    {
        if (img != null)
        {
            img.sprite = PortraitData.Instance.LoadIcon(id);
        }
    }

    /// <summary>
    /// Same as FillPortrait, but loads the portrait frame for the id.
    /// </summary>
    [NoToLua]
    public static void FillPortraitFrame(int id, Image img)
    {
        if (img != null)
        {
            img.sprite = PortraitData.Instance.LoadFrame(id);
        }
    }

    /// <summary>
    /// The guild icon entry is looked up first; an unknown IconId leaves the current sprite in
    /// place rather than clearing it.
    /// </summary>
    [NoToLua]
    public static void FillGuildIcon(int IconId, Image icon)
    {
        if (icon == null)
        {
            return;
        }

        GuildIconItem iconItem = PortraitData.Instance.GetGuildIconItem(IconId);
        if (iconItem != null)
        {
            icon.sprite = PortraitData.Instance.LoadGuildIcon(iconItem);
        }
    }

    /// <summary>
    /// Overload for a caller that already has the icon entry, so no table lookup is needed.
    /// </summary>
    [NoToLua]
    public static void FillGuildIcon(GuildIconItem mGuild, Image icon)
    {
        if (mGuild == null || icon == null)
        {
            return;
        }
        icon.sprite = PortraitData.Instance.LoadGuildIcon(mGuild);
    }

    /// <summary>
    /// The flag's Color string is read as "#RRGGBB…". Characters 1–2, 3–4 and 5–6 are parsed as
    /// hexadecimal red, green and blue; any further characters, such as an alpha pair, are ignored
    /// and alpha stays 1. For example, "#FF8000FF" gives (1, 0.502, 0).
    /// </summary>
    [NoToLua]
    public static void FillGuildFlag(Image iconImg, Image colorImg, GuildFlagItem flag)
    {
        if (iconImg != null)
        {
            iconImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", flag.IconName);
        }

        if (colorImg != null)
        {
            // All three Substring calls need at least seven characters, and each pair must be
            // valid hexadecimal, or Convert.ToInt32 throws.
            string hexPair = flag.Color.Substring(1, 2);
            int r = Convert.ToInt32(hexPair, 16);
            hexPair = flag.Color.Substring(3, 2);
            int g = Convert.ToInt32(hexPair, 16);
            hexPair = flag.Color.Substring(5, 2);
            int b = Convert.ToInt32(hexPair, 16);

            colorImg.color = new Color(r / 255f, g / 255f, b / 255f);
        }
    }

    /// <summary>
    /// Does the same work as FillGuildFlag(int, int) and then also sets the achievement-level
    /// sprites. When a row is missing, the flag icon falls back to Flaglogo08 and the colour to a
    /// fixed colour string. The same bgImg first gets the flag colour as a tint and then gets the
    /// achievement background sprite, so that background is drawn in the flag colour.
    /// </summary>
    public static void FillGuildFlagWithAchievementLevel(Image iconImg, Image bgImg, Image achievementIcon, int iconID, int colorID, int achievementLevel)
    {
        string iconName = string.Empty;
        string colorName = string.Empty;
        AllianceIconAndColorTable allianceTable = DataTableMgr.Instance.GetAllianceIconAndColorTable(iconID);
        if (allianceTable != null)
        {
            iconName = allianceTable.EntryValue;
        }
        else
        {
            // Icon used when iconID has no row in the alliance icon and colour table.
            iconName = "Flaglogo08";
        }

        allianceTable = DataTableMgr.Instance.GetAllianceIconAndColorTable(colorID);
        if (allianceTable != null)
        {
            colorName = allianceTable.EntryValue;
        }
        else
        {
            // Colour string used when colorID has no row; it is parsed below exactly like a table
            // value.
            colorName = "#F74737FF";
        }

        if (iconImg != null)
        {
            iconImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", iconName);
        }

        if (bgImg != null)
        {
            // Only the RGB pairs after the leading character are read; alpha stays at 1.
            string hexPair = colorName.Substring(1, 2);
            int r = Convert.ToInt32(hexPair, 16);
            hexPair = colorName.Substring(3, 2);
            int g = Convert.ToInt32(hexPair, 16);
            hexPair = colorName.Substring(5, 2);
            int b = Convert.ToInt32(hexPair, 16);

            bgImg.color = new Color(r / 255f, g / 255f, b / 255f);
        }

        //Achievement
        string achievementIconName = string.Empty;
        string achievementBgIconName = string.Empty;
        // An unknown achievement level leaves both names empty, and those names are still passed
        // to LoadSprite below.
        AllianceAchievementTable table = DataTableMgr.Instance.GetAllianceAchievementTable(achievementLevel);
        if (table != null)
        {
            achievementIconName = table.Icon;
            achievementBgIconName = table.BgIcon;
        }

        if (achievementIcon != null)
        {
            achievementIcon.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", achievementIconName);
        }

        // Only the sprite changes here. The tint set on bgImg above stays, so the achievement
        // background shows in the flag colour.
        if (bgImg != null)
        {
            bgImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", achievementBgIconName);
        }
    }

    /// <summary>
    /// Icon and colour ids are looked up in the same alliance table. Missing rows fall back to
    /// Flaglogo08 and a fixed colour string, and the colour is parsed as in the other FillGuildFlag
    /// overload.
    /// </summary>
    public static void FillGuildFlag(Image iconImg, Image colorImg, int iconID, int colorID)
    {
        string iconName=string.Empty;
        string colorName=string.Empty;
        // One table holds both icon entries and colour entries, so the same lookup is used with
        // iconID and then with colorID.
        AllianceIconAndColorTable table = DataTableMgr.Instance.GetAllianceIconAndColorTable(iconID);
        if (table != null)
        {
            iconName = table.EntryValue;
        }
        else
        {
            iconName = "Flaglogo08";
        }

        table = DataTableMgr.Instance.GetAllianceIconAndColorTable(colorID);
        if (table != null)
        {
            colorName = table.EntryValue;
        }
        else
        {
            colorName = "#F74737FF";
        }
        
        if (iconImg != null)
        {
            iconImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", iconName);
        }

        if (colorImg != null)
        {
            string hexPair = colorName.Substring(1, 2);
            int r = Convert.ToInt32(hexPair, 16);
            hexPair = colorName.Substring(3, 2);
            int g = Convert.ToInt32(hexPair, 16);
            hexPair = colorName.Substring(5, 2);
            int b = Convert.ToInt32(hexPair, 16);

            colorImg.color = new Color(r / 255f, g / 255f, b / 255f);
        }
    }

    /// <summary>
    /// Loads both sprites by name from the guild flag atlas; each image is optional.
    /// </summary>
    [NoToLua]
    public static void FillGuildAchievementIcon(Image img, string iconName, Image bgImg, string bgName)
    {
        if (img != null)
        {
            img.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", iconName);
        }

        if (bgImg != null)
        {
            bgImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", bgName);
        }
    }

    /// <summary>
    /// Resolves the icon and background names from the achievement table; an unknown level passes
    /// empty names on to LoadSprite.
    /// </summary>
    [NoToLua]
    public static void FillGuildAchievementIcon(Image img, Image bgImg, int achievementLevel)
    {
        string iconName = string.Empty;
        string bgIconName = string.Empty;
        AllianceAchievementTable table = DataTableMgr.Instance.GetAllianceAchievementTable(achievementLevel);
        if (table != null)
        {
            iconName = table.Icon;
            bgIconName = table.BgIcon;
        }

        if (img != null)
        {
            img.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", iconName);
        }

        if (bgImg != null)
        {
            bgImg.sprite = ResMgr.Instance.LoadSprite("res/atlas_guildflag", bgIconName);
        }
    }

    /// <summary>
    /// The sprite choice is left to MLManager.SetImage; this method only filters out a null image.
    /// </summary>
    [NoToLua]
    public static void FillGuildHonourNameIcon(Image img, string iconName)
    {
        if (img == null)
        {
            return;
        }

        MLManager.SetImage(img, iconName);
    }

    /// <summary>
    /// The price is wrapped in a "#f43e35" colour tag when it is greater than what the player holds
    /// of currencyID. Equal amounts count as affordable. For example, price 500 with 300 held shows
    /// in that colour, and price 300 with 300 held shows plain.
    /// </summary>
    public static void FillCurrencyText(Text lblPrice, int currencyID, int price)
    {
        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;
        if (price > player.GetItemCount(currencyID))
        {
            //红色
            UIBasePage.FillText(lblPrice, string.Format("<color={0}>{1}</color>", "#f43e35", price));
        }
        else
        {
            UIBasePage.FillText(lblPrice, price);
        }
    }

    /// <summary>
    /// A fixed sprite from res/atlas_common is chosen for special and currency ids. After the
    /// switch, any id still without a sprite falls back to the item table icon.
    /// </summary>
    public static void FillSpesialIcon(int item, Image imgIcon)
    {
        if (imgIcon == null)
        {
            return;
        }

        switch (item)
        {
            case (int)EItemID.DRAWCARDREPLACECOIN: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_zhaomuling2"); break;
            case (int)EItemID.MYSTERYPUBREPLACECOIN: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_zhaomuling"); break;
            case (int)EItemID.ShipMaterial: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_ship"); break;
            case (int)EItemID.ShipMaterial1: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_ship02"); break;
            case (int)EItemID.ShipMaterial2: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_ship03"); break;
            case (int)EItemID.ShopRefreshItem: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_refreshshop"); break;
            case (int)EItemID.AdventureMap: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_adventure"); break;
            case (int)EItemID.GemLowCoin: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange"); break;
            case (int)EItemID.GemHighCoin: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange2"); break;
            case (int)EItemID.HeroCoin: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_herocoin"); break;
            case (int)EItemID.GuildFight: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_GuildFight"); break;
            case (int)EItemID.CrossServiceArenaLowCoin: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver01"); break;
            case (int)EItemID.CrossServiceArenaHighCoin: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver02"); break;
            case (int)EItemID.ExpeditionLowCoin: imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_pt"); break;
            case (int)EItemID.ExpeditionHighCoin: imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_gj"); break;
            // Although it sits among the cases, default runs only for ids that no case matches. It
            // clears the sprite so the check after the switch falls back to FillIcon.
            default: imgIcon.sprite = null; break;

            // 货币类型
            case (int)EItemID.DIAMOND: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_diamond"); break;
            case (int)EItemID.GOLD: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_gold"); break;
            case (int)EItemID.STAMINA: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_psycial"); break;
            case (int)EItemID.LEAGUE_EXP: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_exp"); break;
            case (int)EItemID.MEDAL_OF_HONOUR: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_pvp"); break;
            case (int)EItemID.ENEGY: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_energy"); break;
            case (int)EItemID.PRESTIGE: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_guild"); break;
            case (int)EItemID.EquipStrengthPointId: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_strength"); break;
            case (int)EItemID.EquipRefinePotionIdMin: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_Stone0"); break;
            case (int)EItemID.EquipRefinePotionIdMid: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_Stone1"); break;
            case (int)EItemID.EquipRefinePotionIdMax: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_Stone2"); break;
            case (int)EItemID.SEA_HEART: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_potential_point"); break;
            case (int)EItemID.SkillPotionIdMin: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_aoyi_page"); break;
            case (int)EItemID.SkillPotionIdMax: imgIcon.sprite = LoadSprite("res/atlas_common", "icon_aoyi_book"); break;

			// The three equipment box ids share one sprite through stacked case labels.
			case (int)EItemID.EquipmentBox1:
			case (int)EItemID.EquipmentBox2:
			case (int)EItemID.EquipmentBox3:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-4314_a");break;
			case (int)EItemID.CrystalBox1:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-80001_a");break;
			case (int)EItemID.CrystalBox2:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-80002_a");break;
			case (int)EItemID.CrystalBox3:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-80003_a");break;
			case (int)EItemID.CrystalReel1:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-334-a");break;
			case (int)EItemID.CrystalReel2:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-335-a");break;
			case (int)EItemID.CrystalReel3:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-336-a");break;
			// This case is matched by its raw value 80 rather than by an EItemID name.
			case 80:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-0080-a");break;
			case (int)EItemID.GemUpPotion:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_bless");break;
			case (int)EItemID.ExpPotionIdMiddle:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-0202_a");break;
			case (int)EItemID.BaoXiang:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-520004_a");break;
			case (int)EItemID.FellowBox:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-4313_a");break;
			// The two rank box ids share one sprite.
			case (int)EItemID.YuanhangRankBox:
			case (int)EItemID.CrossRankBox:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-4315a");break;
			case (int)EItemID.BreakthroughMaterial:
				imgIcon.sprite = LoadSprite("res/atlas_common", "icon-301a");break;
        }

        // Reached both for ids no case matched and for matched ids whose sprite failed to load.
        // FillIcon then looks the id up in the item table and leaves the sprite null if no row
        // exists.
        if (imgIcon.sprite == null)
        {
            FillIcon(item, imgIcon);
        }
    }

    /// <summary>
    /// The package comes from the item's id and type through GetIconPackageName, and the asset name
    /// from the item's IconName. A null item or image does nothing.
    /// </summary>
    public static void FillIcon(VirtualItem item, Image imgIcon)
    {
        if (imgIcon != null && item != null)
        {
            imgIcon.sprite = ResMgr.Instance.LoadSprite(GetIconPackageName(item.ID, item.Type), item.IconName);
        }
    }

    /// <summary>
    /// Uses the item table row for the id. A missing row leaves the current sprite unchanged.
    /// </summary>
    public static void FillIcon(int itemId, Image imgIcon)
    {
        if (imgIcon == null)
        {
            return;
        }

        ItemTable table = DataTableMgr.Instance.GetItemTable(itemId);
        if (table == null)
        {
            return;
        }

        imgIcon.sprite = ResMgr.Instance.LoadSprite(GetIconPackageName(table.id, table.ItemType), table.Icon);
    }

    /// <summary>
    /// The object must have a SkeletonAnimation to have any effect. Only an empty string is
    /// filtered out; a null name is still assigned.
    /// </summary>
    public static void SetSpineAnimationName(GameObject go,string animationName)
    {
        SkeletonAnimation skeletonAnimation = go.GetComponent<SkeletonAnimation>();
        if (skeletonAnimation != null && animationName!=string.Empty)
        {
            skeletonAnimation.AnimationName = animationName;
        }
    }


    /// <summary>
    /// The checks run in order and the first match wins. The fellow type, or any id from 19001 to
    /// 19999, uses the hero package. That id range also holds the hero stones that ReceiveReward
    /// creates as 10000 plus a fellow id: fellow 9003 gives stone 19003, which loads from
    /// ui/comm/herolib. Every other type falls back to ui/comm/itemlib.
    /// </summary>
    [NoToLua]
    public static string GetIconPackageName(int itemId, int itemType)
    {
        if (itemType == (int)EItemType.FELLOW || (itemId > 19000 && itemId < 20000))
        {
            return "ui/comm/herolib";
        }
        else if (itemType == (int)EItemType.EQUIP || itemType == (int)EItemType.EQUIP_CONBINE_SCROLL)
        {
            return "ui/comm/equiplib";
        }
        else if (itemType == (int)EItemType.SHIP_UP_FRAGMENT || itemType == (int)EItemType.SHIP)
        {
            return "ui/icon/ship";
        }
        else if (itemType == (int)EItemType.GEM_FRAGMENT)
        {
            return "ui/icon/treasure";
        }
        else if (itemType == (int)EItemType.PORTRAIT_ITEM)
        {
            return "ui/comm/playerlib";
        }

        return "ui/comm/itemlib";
    }

    /// <summary>
    /// Ids 9001–9999 and 19001–19999 use the quality rank minus one. Gems use FrameCircle02 at
    /// quality 5 or above and FrameCircle01 below that. Everything else uses quality minus one, so
    /// quality 3 gives BorderFrame_Circle2.
    /// </summary>
    [NoToLua]
    public static void FillCircleFrame(VirtualItem item, Image imgFrame)
    {
        if (item == null || imgFrame == null)
        {
            return;
        }

        if ((item.ID > 9000 && item.ID < 10000) || (item.ID > 19000 && item.ID < 20000))
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "BorderFrame_Circle" + (PlayerActorUtil.GetQualityRank(item.Quality) - 1));
        }
        else if (item.Type == (int)EItemType.GEM)
        {
            int picidx = 1;
            if (item.Quality >= 5)
            {
                picidx = 2;
            }
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "FrameCircle0" + picidx);
        }
        else
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "BorderFrame_Circle" + (item.Quality - 1));
        }
    }

    /// <summary>
    /// Shows the Mark_Nothing placeholder. If that sprite fails to load, the current sprite is
    /// kept.
    /// </summary>
    public static void FillEmptyFrame(Image frame)
    {
        if (frame != null)
        {
            Sprite sp = ResMgr.Instance.LoadSprite("ui/comm/skin", "Mark_Nothing");
            if (sp != null) frame.sprite = sp;
        }
    }

    /// <summary>
    /// Only maxTargetNumber exactly 1 gets the single-target text. Every other value, including 0,
    /// gets the multi-target text. A null label or skill is logged and skipped.
    /// </summary>
    [NoToLua]
    public static void FillTarget(Text lbl, SkillData skill)
    {
        if (lbl == null)
        {
            Log.e("null text");
            return;
        }

        if (skill == null)
        {
            Log.e("null skill");
            return;
        }

        if (skill.maxTargetNumber == 1)
        {
            lbl.text = KeywordsMgr.T("MSG_PLAYERACTOR_TARGET_SINGLE");
        }
        else
        {
            lbl.text = KeywordsMgr.T("MSG_PLAYERACTOR_TARGET_SOME");
        }
    }

    /// <summary>
    /// The checks run in order. A missing item row shows the placeholder, then portrait items, then
    /// fragments, and only then the item type. Checking fragments first means a fragment of any
    /// type gets the border_piece_ frame for its quality.
    /// </summary>
    public static void FillFrameByID(int id, Image imgFrame)
    {
        if (imgFrame == null)
        {
            return;
        }

        ItemTable tableItem = DataTableMgr.Instance.GetItemTable(id);
        if (tableItem == null)
        {
            Sprite sp = ResMgr.Instance.LoadSprite("ui/comm/skin", "Mark_Nothing");
            if (sp != null) imgFrame.sprite = sp;
            return;
        }

        if (tableItem.ItemType == (int)EItemType.PORTRAIT_ITEM)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "icon_txjb");
            return;
        }

        if (tableItem.IsFragment)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_piece_" + tableItem.Quality);
            return;
        }

        EItemType equipType = (EItemType)tableItem.ItemType;
        if (equipType == EItemType.SHIP)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_ship");
        }
        else if (equipType == EItemType.EQUIP)
        {
            // Equipment is handled by the equip-table overload, which picks between exclusive and
            // normal borders.
            FillFrame(id, imgFrame, true);
        }
        else if (equipType == EItemType.GEM)
        {
            // Gems at level 5 or above use a border_treasure_ frame with the table quality. Lower
            // levels use border_item_ plus the level, so level 3 gives border_item_3.
            int level = GemItem.GetGemQuality(id);
            if (level >= 5)
            {
                int gemQuality = 1;
                // The same item row is read again; if it were missing, gemQuality would stay at
                // its default of 1.
                ItemTable tableItemExtended = DataTableMgr.Instance.GetItemTable(id);
                if (tableItemExtended != null)
                {
                    gemQuality = tableItemExtended.Quality;
                }

                imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_treasure_" + gemQuality);
            }
            else
            {
                imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + level);
            }
        }
        else
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + tableItem.Quality);
        }
    }

    /// <summary>
    /// Uses the raw table quality in the sprite name, unlike FillNpcHeroFrameByID, which converts
    /// quality to a rank first.
    /// </summary>
    [NoToLua]
    public static void FillHeroFrameByID(int id, Image imgFrame)
    {
        if (imgFrame == null)
        {
            return;
        }

        ItemTable tableItem = DataTableMgr.Instance.GetItemTable(id);
        if (tableItem != null)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_hero_" + tableItem.Quality);
        }
    }

    /// <summary>
    /// The NPC table quality goes through PlayerActorUtil.GetQualityRank before it becomes part of
    /// border_hero_. A missing NPC row leaves the sprite unchanged.
    /// </summary>
    public static void FillNpcHeroFrameByID(int npcID, Image imgFrame)
    {
        if (imgFrame == null)
        {
            return;
        }

        NpcTable npcTable = DataTableMgr.Instance.GetNpcTable(npcID);
        if (npcTable != null)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_hero_" + PlayerActorUtil.GetQualityRank(npcTable.Quality));
        }
    }

    /// <summary>
    /// Mirrors FillFrameByID but works from a live item. The branches are checked in order: null,
    /// portrait, fragment, ship, equip, gem, fellow, then the default border_item_ plus quality.
    /// </summary>
    public static void FillFrame(VirtualItem item, Image imgFrame)
    {
        if (imgFrame == null)
        {
            return;
        }

        if (item == null)
        {
            Sprite sp = ResMgr.Instance.LoadSprite("ui/comm/skin", "Mark_Nothing");
            if (sp != null) imgFrame.sprite = sp;
        }
        else if (item.Type == (int)EItemType.PORTRAIT_ITEM)
        {
            // Portrait frames are set through MLManager by sprite name instead of a direct package
            // load.
            MLManager.SetImage(imgFrame, "icon_txjb");
        }
        else if (item.IsFragment)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_piece_" + item.Quality);
        }
        else if (item.Type == (int)EItemType.SHIP)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_ship");
        }
        else if (item.Type == (int)EItemType.EQUIP)
        {
            // A new EquipItemNew is built from the item id, so the breakthrough and exclusive
            // rules of that overload decide the frame.
            FillFrame(new EquipItemNew(item.ID, 1), imgFrame, true);
        }
        else if (item.Type == (int)EItemType.GEM)
        {
            GemItem gem = new GemItem(item.ID);
            // GemQuality decides the split at 5. Above it, the gem's general Quality picks the
            // treasure frame; below it, GemQuality itself picks the item frame.
            if (gem.GemQuality >= 5)
            {
                imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_treasure_" + gem.Quality);
            }
            else
            {
                imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + gem.GemQuality);
            }
        }
        else if (item.Type == (int)EItemType.FELLOW)   //伙伴
        {
            if (item.IsPlayerActor)
            {
                // The cast relies on IsPlayerActor being true only for PlayerActor instances.
                PlayerActor playerActor = (PlayerActor)item;
                // Up to 18 stars uses the border_hero_ frames. From 19 stars the Fellow_item
                // frames are used instead, the same threshold at which FillFellowStar switches to
                // moon icons.
                if (playerActor.Star <= 18)
                {
                    imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_hero_" + PlayerActorUtil.GetQualityRank(playerActor.Quality));
                }
                else
                {
                    imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "Fellow_item" + PlayerActorUtil.GetQualityRank(playerActor.Quality));
                }
            }
            else
            {
                imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + item.Quality);
            }
        }
        else
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + item.Quality);
        }
    }

    /// <summary>
    /// The frame comes from the equip and item tables. A non-zero ExclusiveId selects
    /// border_zhuanshu_ plus the item quality, otherwise border_item_ plus quality. A missing equip
    /// row shows the placeholder; a missing item row leaves the sprite unchanged.
    /// </summary>
    [NoToLua]
    public static void FillFrame(int equipId, Image imgFrame, bool isJudgeExclusive)
    {
        if (imgFrame == null)
        {
            return;
        }

        EquipTable tableEquip = DataTableMgr.Instance.GetEquipTable(equipId);
        if (tableEquip == null)
        {
            Sprite sp = ResMgr.Instance.LoadSprite("ui/comm/skin", "Mark_Nothing");
            if (sp != null) imgFrame.sprite = sp;
            return;
        }

        ItemTable tableItem = DataTableMgr.Instance.GetItemTable(equipId);
        if (tableItem == null)
        {
            return;
        }

        if (tableEquip.ExclusiveId != 0)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_zhuanshu_" + tableItem.Quality);
        }
        else
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + tableItem.Quality);
        }
    }

    /// <summary>
    /// Any breakthrough level above 0 raises the displayed quality by exactly one, whatever the
    /// level. For example, quality 4 with breakthrough 2 loads border_item_5, or border_zhuanshu_5
    /// when the item is bound to a fellow.
    /// </summary>
    [NoToLua]
    public static void FillFrame(EquipItemNew item, Image imgFrame, bool isJudgeExclusive)
    {
        if (imgFrame == null)
        {
            return;
        }

        if (item == null)
        {
            Sprite sp = ResMgr.Instance.LoadSprite("ui/comm/skin", "Mark_Nothing");
            if (sp != null) imgFrame.sprite = sp;
            return;
        }

        int quality = item.Quality;
        if (item.BreakthroughLevel > 0)
        {
            quality++;
        }

        if (item.ExclusiveFellowID != 0)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_zhuanshu_" + quality);
        }
        else
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + quality);
        }
    }

    /// <summary>
    /// Always uses the plain item border for the quality, e.g. quality 2 gives border_item_2.
    /// </summary>
    public static void FillFrameByQuality(int quality, UnityEngine.UI.Image img)
    {
        if (img == null)
        {
            return;
        }

        img.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + quality);
    }

    /// <summary>
    /// The quality is converted to a rank first. The 18-star threshold chooses between hero borders
    /// and Fellow_item frames, as in FillFrame.
    /// </summary>
    [NoToLua]
    public static void FillHeroFrame(int quality, Image img, int starNum)
    {
        if (img == null)
        {
            return;
        }

        if (starNum <= 18)
        {
            img.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_hero_" + PlayerActorUtil.GetQualityRank(quality));
        }
        else
        {
            img.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "Fellow_item" + PlayerActorUtil.GetQualityRank(quality));
        }
    }

    /// <summary>
    /// Loads the enemy's portrait frame by its Frame id; a null enemy or image is skipped.
    /// </summary>
    public static void FillPlayerFrame(EnemyData enemy, Image frame)
    {
        if (frame != null && enemy != null)
        {
            frame.sprite = PortraitData.Instance.LoadFrame(enemy.Frame);
        }
    }

    public static void FillPlayerFrame(int frameId, Image frame)
    {
        if (frame != null)
        {
            frame.sprite = PortraitData.Instance.LoadFrame(frameId);
        }
    }

    /// <summary>
    /// Loads the enemy's portrait icon by its Icon id.
    /// </summary>
    public static void FillPlayerIcon(EnemyData enemy, Image icon)
    {
        if (icon != null && enemy != null)
        {
            icon.sprite = PortraitData.Instance.LoadIcon(enemy.Icon);
        }
    }

    public static void FillPlayerIcon(int id, Image icon)
    {
        if (icon != null)
        {
            icon.sprite = PortraitData.Instance.LoadIcon(id);
        }
    }

    /// <summary>
    /// Uses PortraitData's special icon set instead of the normal portrait icons.
    /// </summary>
    public static void FillPlayerSpecialIcon(int id, Image icon)
    {
        if (icon != null)
        {
            icon.sprite = PortraitData.Instance.LoadSpecialIcon(id);
        }
    }

    /// <summary>
    /// Tries border_piece_ plus the item quality first. If no sprite comes back, the generic
    /// BorderFrame_Chip0 is used.
    /// </summary>
    [NoToLua]
    public static void FillFragmentFrame(VirtualItem item, Image imgFrame)
    {
        if (item == null || imgFrame == null)
        {
            return;
        }

        imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_piece_" + item.Quality);
        if (imgFrame.sprite == null)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "BorderFrame_Chip0");
        }
    }

    /// <summary>
    /// Same fallback as the item overload, driven by a quality number.
    /// </summary>
    [NoToLua]
    public static void FillFragmentFrame(int quality, Image imgFrame)
    {
        if (imgFrame == null)
        {
            return;
        }

        imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_piece_" + quality);
        if (imgFrame.sprite == null)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "BorderFrame_Chip0");
        }
    }

    /// <summary>
    /// Builds a VirtualItem from the id so the item overload can read IsFragment.
    /// </summary>
    [NoToLua]
    public static void FillMask(int itemID, Mask mask)
    {
        VirtualItem item = VirtualItem.Creator(itemID);
        FillMask(item, mask);
    }

    /// <summary>
    /// A fragment turns on both the Mask and the Image on the same object, because a Mask clips to
    /// its graphic. A non-fragment turns both off so the child icon draws unclipped.
    /// </summary>
    [NoToLua]
    public static void FillMask(VirtualItem item, Mask mask)
    {
        if (item == null || mask == null)
        {
            return;
        }

        if (item.IsFragment)
        {
            mask.enabled = true;
            Image img = mask.gameObject.GetComponent<Image>();
            if (img != null)
            {
                img.enabled = true;
            }
        }
        else
        {
            mask.enabled = false;
            Image img = mask.gameObject.GetComponent<Image>();
            if (img != null)
            {
                img.enabled = false;
            }
        }
    }

    /// <summary>
    /// goMask must not be null. If it has no Mask component, the overload receives null and
    /// returns.
    /// </summary>
    [NoToLua]
    public static void FillMask(VirtualItem item, GameObject goMask)
    {
        Mask mask = goMask.GetComponent<Mask>();
        FillMask(item, mask);
    }

    /// <summary>
    /// imgIcon is required, while the frame and level label are optional. A missing portrait falls
    /// back to icon-9001 and a missing frame to pframe-101. For example, PortraitIconID 9005 loads
    /// icon-9005 from ui/comm/herolib.
    /// </summary>
    [NoToLua]
    public static void FillPlayerInfo(LocalPlayerInfoData player, Image imgIcon, Image imgFrame = null, Text lblLv = null)
    {
        imgIcon.sprite = LoadSprite("ui/comm/herolib", "icon-" + player.PortraitIconID);
        if (imgIcon.sprite == null)
        {
            imgIcon.sprite = LoadSprite("ui/comm/herolib", "icon-9001");
        }

        if (imgFrame != null)
        {
            imgFrame.sprite = LoadSprite("ui/comm/framelib", "pframe-" + player.PortraitFrameIconID);
        }

        // Runs after the frame load attempt, so it catches both a failed load and a frame id with
        // no sprite.
        if (imgFrame != null && imgFrame.sprite == null)
        {
            imgFrame.sprite = LoadSprite("ui/comm/framelib", "pframe-" + 101);
        }

        if (lblLv != null)
        {
            // Adding the level to string.Empty turns the int into its decimal text.
            lblLv.text = string.Empty + player.Level;
        }
    }

    /// <summary>
    /// Same behaviour as the player overload, with the icon, frame and level passed in as numbers.
    /// </summary>
    [NoToLua]
    public static void FillPlayerInfo(int iconID, int frameID, int level, Image imgIcon, Image imgFrame = null, Text lblLv = null)
    {
        imgIcon.sprite = LoadSprite("ui/comm/herolib", "icon-" + iconID);
        if (imgIcon.sprite == null)
        {
            imgIcon.sprite = LoadSprite("ui/comm/herolib", "icon-9001");
        }

        if (imgFrame != null)
        {
            imgFrame.sprite = LoadSprite("ui/comm/framelib", "pframe-" + frameID);
        }

        if (imgFrame != null && imgFrame.sprite == null)
        {
            imgFrame.sprite = LoadSprite("ui/comm/framelib", "pframe-" + 101);
        }

        if (lblLv != null)
        {
            lblLv.text = string.Empty + level;
        }
    }

    /// <summary>
    /// Quailty is used as a 1-based index into the quality colour table, so quality 1 takes the
    /// first colour. The quality must be at least 1 and within the table. The shown text is the
    /// cabin name followed by its level name.
    /// </summary>
    [NoToLua]
    public static void FillCabinName(AdjutantCabinItem cabin, Text lblName)
    {
        if (lblName != null && cabin != null)
        {
            lblName.text = string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[cabin.Quailty - 1], cabin.Name + cabin.LevelName);
        }
    }

    /// <summary>
    /// The frame sprite name comes straight from the cabin's FrameName in the adjutant atlas.
    /// </summary>
    [NoToLua]
    public static void FillCabinFrame(AdjutantCabinItem cabin, Image imgFrame)
    {
        if (imgFrame != null && cabin != null)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("res/atlas_adjutant", cabin.FrameName);
        }
    }

    /// <summary>
    /// The sprite name combines cabin id and quality, e.g. cabin 2 at quality 3 gives
    /// Cabin_border_jns_2_3.
    /// </summary>
    [NoToLua]
    public static void FillCabinItem(AdjutantCabinItem cabin, Image imgFrame)
    {
        if (imgFrame != null && cabin != null)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("res/atlas_adjutant", "Cabin_border_jns_" + cabin.CabinID + "_" + cabin.Quailty);
        }
    }

    /// <summary>
    /// The background depends only on the cabin id, not on its quality.
    /// </summary>
    [NoToLua]
    public static void FillCabinBg(AdjutantCabinItem cabin, Image imgFrame)
    {
        if (imgFrame != null && cabin != null)
        {
            imgFrame.sprite = ResMgr.Instance.LoadSprite("res/atlas_adjutant", "Cabin_border_item_0_" + cabin.CabinID);
        }
    }

    /// <summary>
    /// The colour comes from the quality rank, and GetQualityNameTail appends a suffix to the name
    /// inside the same colour tag.
    /// </summary>
    [NoToLua]
    public static void FillFellowName(PlayerActor fellow, Text lblName)
    {
        if (lblName != null && fellow != null)
        {
            lblName.text = string.Format("<color={0}>{1}{2}</color>",
                EnumInfo.FontColorInfo.ColorQualitiy[PlayerActorUtil.GetQualityRank(fellow.Quality) - 1], fellow.Name, PlayerActorUtil.GetQualityNameTail(fellow.Quality));
        }
    }

    /// <summary>
    /// Returns the same coloured string FillFellowName builds, for callers that only have a name
    /// and a raw quality.
    /// </summary>
    public static string GetQualityName(string name, int quality)
    {
        return string.Format("<color={0}>{1}{2}</color>",
            EnumInfo.FontColorInfo.ColorQualitiy[PlayerActorUtil.GetQualityRank(quality) - 1], name, PlayerActorUtil.GetQualityNameTail(quality));
    }

    /// <summary>
    /// Colours the gem name by gem.Quality minus one; explainStr is empty, so only the name is
    /// shown.
    /// </summary>
    [NoToLua]
    public static void FillGemName(GemItem gem, Text lblName)
    {
        if (lblName == null || gem == null)
        {
            return;
        }

        string explainStr = string.Empty;
        lblName.text = string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[gem.Quality - 1], gem.Name + explainStr);
    }

    /// <summary>
    /// The mark sprite name is "Fellow_" plus the fellow's RoleMarkStr; the string overload does
    /// the loading.
    /// </summary>
    [NoToLua]
    public static void FillFellowMark(PlayerActor fellow, Image imgIcon)
    {
        if (fellow == null || imgIcon == null)
        {
            Log.e("error data");
            return;
        }
        string spriteName = "Fellow_" + fellow.RoleMarkStr;
        FillFellowMark(spriteName, imgIcon);
    }

    /// <summary>
    /// An empty name is ignored. A name with no sprite falls back to Fellow_A. imgIcon must not be
    /// null.
    /// </summary>
    public static void FillFellowMark(string spriteName, Image imgIcon)
    {
        if (string.IsNullOrEmpty(spriteName))
        {
            return;
        }

        imgIcon.sprite = ResMgr.Instance.LoadSprite("res/atlas_common", spriteName);
        if (imgIcon.sprite == null)
        {
            imgIcon.sprite = ResMgr.Instance.LoadSprite("res/atlas_common", "Fellow_A");
        }
    }

    /// <summary>
    /// Same as the string FillFellowMark, but builds the name from a ship mark. imgIcon must not be
    /// null.
    /// </summary>
    [NoToLua]
    public static void FillShipMark(string shipMark,Image imgIcon)
    {
        string spriteName = "Fellow_" + shipMark;
        imgIcon.sprite = ResMgr.Instance.LoadSprite("res/atlas_common", spriteName);
        if (imgIcon.sprite == null)
        {
            imgIcon.sprite = ResMgr.Instance.LoadSprite("res/atlas_common", "Fellow_A");
        }
    }

    /// <summary>
    /// Formats "held/cost". Held amounts below 10000 are shown in full. From 10000 to 99999 the
    /// amount is shown in units of 10000 with one truncated decimal; from 100000 up it is shown in
    /// whole units of 10000. The MSG_WAN keyword follows both.
    /// </summary>
    [NoToLua]
    public static void FillItemCostTextFormat(Text textGo, int costNum, int localNum)
    {
        if (textGo != null)
        {
            string strValue = string.Empty;
            string localShowStr = string.Empty;

            if (localNum < 10000)
            {
                localShowStr = localNum.ToString();
            }
            else if (localNum < 100000)
            {
                // tempNum is the thousands digit. For example, 23456 gives 3456/1000 = 3 and shows
                // "2.3" plus MSG_WAN, while 20500 gives 0 and shows "2" with no decimal. Digits
                // are cut off, never rounded.
                int tempNum = localNum % 10000 / 1000;
                if (tempNum == 0)
                {
                    int tenThousands = localNum / 10000;
                    localShowStr = tenThousands.ToString() + KeywordsMgr.T("MSG_WAN");
                }
                else
                {
                    int tenThousands = localNum / 10000;
                    localShowStr = tenThousands.ToString() + "." + tempNum.ToString() + KeywordsMgr.T("MSG_WAN");
                }
            }
            else
            {
                // No decimal from 100000 up, e.g. 156789 becomes 15 plus MSG_WAN.
                localShowStr = (localNum / 10000).ToString() + KeywordsMgr.T("MSG_WAN");
            }

            // Only the held part is coloured, and only when it is strictly less than the cost. The
            // cost is always shown as the full number.
            if (localNum < costNum)
            {
                strValue = string.Format("<color={0}>{1}</color>", "#f43e35", localShowStr) + "/" + costNum.ToString();
            }
            else
            {
                strValue = localShowStr + "/" + costNum.ToString();
            }

            textGo.text = strValue;
        }
    }

    /// <summary>
    /// Reads the role's FellowABS from the role table and turns it into a mark with
    /// PlayerActorUtil.GetMark. A missing role row or sprite keeps the current sprite.
    /// </summary>
    [NoToLua]
    public static void FillFellowMark(int fellowID, Image imgIcon)
    {
        if (imgIcon == null)
        {
            return;
        }

        RoleTable table = DataTableMgr.Instance.GetRoleTable(fellowID);
        if (table != null)
        {
            string iconName = "Fellow_" + PlayerActorUtil.GetMark(table.FellowABS);
            Sprite sprite = ResMgr.Instance.LoadSprite("res/atlas_common", iconName);
            if (sprite != null)
            {
                imgIcon.sprite = sprite;
            }
        }
    }

    /// <summary>
    /// Same as above but uses the local GetMark, so values outside 1–4 produce the bare name
    /// "Fellow_".
    /// </summary>
    [NoToLua]
    public static void FillFellowMarkWithFellowABS(int fellowABS, Image imgIcon)
    {
        if (imgIcon == null)
        {
            return;
        }

        string iconName = "Fellow_" + GetMark(fellowABS);
        Sprite sprite = ResMgr.Instance.LoadSprite("res/atlas_common", iconName);
        if (sprite != null)
        {
            imgIcon.sprite = sprite;
        }
    }

    /// <summary>
    /// Maps 1–4 to A, S, S+ and SS; any other value returns an empty string.
    /// </summary>
    private static string GetMark(int type)
    {
        string mark = string.Empty;
        switch (type)
        {
            case 1:
                mark = "A";
                break;
            case 2:
                mark = "S";
                break;
            case 3:
                mark = "S+";
                break;
            case 4:
                mark = "SS";
                break;
        }
        return mark;
    }

    /// <summary>
    /// A null fellow or image is logged and skipped; otherwise the fellow's MainAttributeType picks
    /// the icon.
    /// </summary>
    public static void FillFellowMainAttributeIcon(PlayerActor fellow, Image imgIcon)
    {
        if (fellow == null || imgIcon == null)
        {
            Log.e("error data");
            return;
        }
        FillFellowMainAttributeIcon(fellow.MainAttributeType, imgIcon);
    }

    /// <summary>
    /// 1, 2 and 3 map to power, agility and brains icons. Any other value also shows the brains
    /// icon.
    /// </summary>
    public static void FillFellowMainAttributeIcon(int type, Image imgIcon)
    {
        if (imgIcon == null)
        {
            return;
        }

        Sprite spirte;
        switch (type)
        {
            case 1: spirte = LoadSprite("res/atlas_common", "Kind_Power"); break;
            case 2: spirte = LoadSprite("res/atlas_common", "Kind_Agility"); break;
            case 3: spirte = LoadSprite("res/atlas_common", "Kind_Brains"); break;
            default: spirte = LoadSprite("res/atlas_common", "Kind_Brains"); break;
        }
        imgIcon.sprite = spirte;
    }

    /// <summary>
    /// Unknown attribute types fall back to the power description, unlike the icon, which falls
    /// back to brains.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainAttributeText(PlayerActor fellow, Text lbl)
    {
        if (fellow == null || lbl == null)
        {
            return;
        }

        switch (fellow.MainAttributeType)
        {
            case 1: lbl.text = KeywordsMgr.T("MAIN_ATTR_POWER_DES"); break;
            case 2: lbl.text = KeywordsMgr.T("MAIN_ATTR_AGILITY_DES"); break;
            case 3: lbl.text = KeywordsMgr.T("MAIN_ATTR_INTELLIGENCE_DES"); break;
            default: lbl.text = KeywordsMgr.T("MAIN_ATTR_POWER_DES"); break;
        }
    }

    /// <summary>
    /// Delegates to the int overload with the actor's CharacterType.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainType(PlayerActor actor, Image icon)
    {
        if (actor == null || icon == null)
        {
            return;
        }

        FillFellowMainType(actor.CharacterType, icon);
    }

    /// <summary>
    /// Each Hero_CharacterType maps to one role icon. Unknown types show the assist icon.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainType(int CharacterType, Image icon)
    {
        if (icon == null)
        {
            return;
        }

        Sprite sp;
        switch (CharacterType)
        {
            case (int)Hero_CharacterType.Character_Tanker: sp = LoadSprite("res/atlas_common", "icon_hero_def"); break;
            case (int)Hero_CharacterType.Character_Melee: sp = LoadSprite("res/atlas_common", "icon_hero_atk"); break;
            case (int)Hero_CharacterType.Character_Heal: sp = LoadSprite("res/atlas_common", "icon_hero_heal"); break;
            case (int)Hero_CharacterType.Character_Assist: sp = LoadSprite("res/atlas_common", "icon_hero_assist"); break;
            case (int)Hero_CharacterType.Character_MagicDamager: sp = LoadSprite("res/atlas_common", "icon_hero_mag"); break;
            default: sp = LoadSprite("res/atlas_common", "icon_hero_assist"); break;
        }
        icon.sprite = sp;
    }
    
    /// <summary>
    /// Delegates to the int overload with the actor's CharacterType.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainTypeText(PlayerActor actor, Text lbl)
    {
        if (actor == null || lbl == null)
        {
            return;
        }

        FillFellowMainTypeText(actor.CharacterType, lbl);
    }


    /// <summary>
    /// Text counterpart of FillFellowMainType; unknown types show the assist text.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainTypeText(int characterType, Text lbl)
    {

        if (lbl == null)
        {
            return;
        }

        switch (characterType)
        {
            case (int)Hero_CharacterType.Character_Tanker: lbl.text = KeywordsMgr.T("MAIN_TYPE_DEFENCE"); break;
            case (int)Hero_CharacterType.Character_Melee: lbl.text = KeywordsMgr.T("MAIN_TYPE_DAMAGE"); break;
            case (int)Hero_CharacterType.Character_Heal: lbl.text = KeywordsMgr.T("MAIN_TYPE_TREATMENT"); break;
            case (int)Hero_CharacterType.Character_Assist: lbl.text = KeywordsMgr.T("MAIN_TYPE_ASSIST"); break;
            case (int)Hero_CharacterType.Character_MagicDamager: lbl.text = KeywordsMgr.T("MAIN_TYPE_MAGIC_DAMAGE"); break;
            default: lbl.text = KeywordsMgr.T("MAIN_TYPE_ASSIST"); break;
        }
    }

    /// <summary>
    /// The level string is appended to icon_hero_. If the sprite is missing, the current one is
    /// kept.
    /// </summary>
    [NoToLua]
    public static void FillFellowAbilityLevelIcon(string level, Image img)
    {
        if (img == null)
        {
            return;
        }

        Sprite sp = ResMgr.Instance.LoadSprite("res/atlas_common", "icon_hero_" + level);
        if (sp != null)
        {
            img.sprite = sp;
        }
    }

    /// <summary>
    /// Camp ids 1–4 map to Fellow_HeroKind0, 2, 1 and 3, so camps 2 and 3 do not use their own
    /// digit. Any other id shows the camp 1 icon.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainCamp(PlayerActor actor, Image icon)
    {
        if (actor == null || icon == null)
        {
            return;
        }

        Sprite sp;
        switch (actor.FellowCampID)
        {
            case 1: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind0"); break;
            case 2: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind2"); break;
            case 3: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind1"); break;
            case 4: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind3"); break;
            default: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind0"); break;
        }
        icon.sprite = sp;
    }



    /// <summary>
    /// Unknown camp ids show the camp 1 name.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainCampText(PlayerActor actor, Text text)
    {
        if (actor == null || text == null)
        {
            return;
        }

        switch (actor.FellowCampID)
        {
            case 1: text.text = KeywordsMgr.T("MAIN_CAMP_CARIBBEAN"); break;
            case 2: text.text = KeywordsMgr.T("MAIN_CAMP_NAVY"); break;
            case 3: text.text = KeywordsMgr.T("MAIN_CAMP_SEA_MONSTER"); break;
            case 4: text.text = KeywordsMgr.T("MAIN_CAMP_OTHER"); break;
            default: text.text = KeywordsMgr.T("MAIN_CAMP_CARIBBEAN"); break;
        }
    }


    /// <summary>
    /// Same keys as FillFellowMainCampText, except that unknown camps, such as 0, show
    /// MAIN_CAMP_ALL.
    /// </summary>
    [NoToLua]
    public static void FillMainCampShortText(int camp, Text text)
    {
        if (text == null)
        {
            return;
        }

        switch (camp)
        {
            case 1: text.text = KeywordsMgr.T("MAIN_CAMP_CARIBBEAN"); break;
            case 2: text.text = KeywordsMgr.T("MAIN_CAMP_NAVY"); break;
            case 3: text.text = KeywordsMgr.T("MAIN_CAMP_SEA_MONSTER"); break;
            case 4: text.text = KeywordsMgr.T("MAIN_CAMP_OTHER"); break;
            default: text.text = KeywordsMgr.T("MAIN_CAMP_ALL"); break;
        }
    }

    /// <summary>
    /// Each camp name is wrapped in its ColorInfo colour; unknown camps use camp 1's text and
    /// colour.
    /// </summary>
    [NoToLua]
    public static void FillFellowMainCampTextWithColor(PlayerActor actor, Text text)
    {
        if (actor == null || text == null)
        {
            return;
        }
        switch (actor.FellowCampID)
        {
            case 1: text.text =string.Format("<color={0}>{1}</color>", ColorInfo.trainingPirate, KeywordsMgr.T("MAIN_CAMP_CARIBBEAN")); break;
            case 2: text.text = string.Format("<color={0}>{1}</color>", ColorInfo.trainingNavy, KeywordsMgr.T("MAIN_CAMP_NAVY")); break;
            case 3: text.text = string.Format("<color={0}>{1}</color>", ColorInfo.trainingSeaMonster, KeywordsMgr.T("MAIN_CAMP_SEA_MONSTER")); break;
            case 4: text.text = string.Format("<color={0}>{1}</color>", ColorInfo.trainingSavage, KeywordsMgr.T("MAIN_CAMP_OTHER")); break;
            default: text.text = string.Format("<color={0}>{1}</color>", ColorInfo.trainingPirate, KeywordsMgr.T("MAIN_CAMP_CARIBBEAN")); break;
        }
    }

    /// <summary>
    /// Same id-to-sprite mapping as FillFellowMainCamp, taking a camp number instead of an actor.
    /// </summary>
    [NoToLua]
    public static void FillMainCampImg(int campKind, Image icon)
    {
        if (icon == null)
        {
            return;
        }

        Sprite sp;
        switch (campKind)
        {
            case 1: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind0"); break;
            case 2: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind2"); break;
            case 3: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind1"); break;
            case 4: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind3"); break;
            default: sp = LoadSprite("res/atlas_common", "Fellow_HeroKind0"); break;
        }
        icon.sprite = sp;
    }

    /// <summary>
    /// Uses the expedition camp keys; unknown camps show the camp 1 text.
    /// </summary>
    [NoToLua]
    public static void FillMainCampText(int campKind, Text text)
    {
        if (text == null)
        {
            return;
        }
        switch (campKind)
        {
            case 1: text.text = KeywordsMgr.T("EXPEDITION_SHIP_CAMP_CARIBBEAN"); break;
            case 2: text.text = KeywordsMgr.T("EXPEDITION_SHIP_CAMP_NAVY"); break;
            case 3: text.text = KeywordsMgr.T("EXPEDITION_SHIP_CAMP_SEA_MONSTER"); break;
            case 4: text.text = KeywordsMgr.T("EXPEDITION_SHIP_CAMP_OTHER"); break;
            default: text.text = KeywordsMgr.T("EXPEDITION_SHIP_CAMP_CARIBBEAN"); break;
        }
    }

    /// <summary>
    /// The sprite index is the PositionRule value minus one, so a value of 1 gives
    /// Fellow_Position0. The name goes to MLManager.
    /// </summary>
    [NoToLua]
    public static void FillFellowPosition(PlayerActor actor, Image img)
    {
        if (actor == null || img == null)
        {
            Log.e("null actor or image");
            return;
        }

        MLManager.SetImage(img, "Fellow_Position" + ((int)actor.PositionRule - 1));
    }

    /// <summary>
    /// Has no default, so a position outside front, middle and back leaves the label text
    /// unchanged.
    /// </summary>
    [NoToLua]
    public static void FillFellowPositionText(PlayerActor actor, Text lbl)
    {
        if (actor == null || lbl == null)
        {
            Log.e("null actor or text");
            return;
        }

        switch (actor.PositionRule)
        {
            case Position_Type.Position_Front: lbl.text = KeywordsMgr.T("MSG_PLAYERACTOR_POSITION_FRONT"); break;
            case Position_Type.Position_Middle: lbl.text = KeywordsMgr.T("MSG_PLAYERACTOR_POSITION_MIDDLE"); break;
            case Position_Type.Position_Back: lbl.text = KeywordsMgr.T("MSG_PLAYERACTOR_POSITION_BACK"); break;
        }
    }

    /// <summary>
    /// actor must not be null; the text comes from MainAttr2Text.
    /// </summary>
    [NoToLua]
    public static string GetMainAttrText(PlayerActor actor)
    {
        return MainAttr2Text(actor.MainAttributeType);
    }

    /// <summary>
    /// Looks up the role's main attribute type by id and then uses the same mapping.
    /// </summary>
    [NoToLua]
    public static string GetMainAttrText(int id)
    {
        return MainAttr2Text(PlayerActorUtil.GetRoleMainAttrType(id));
    }

    /// <summary>
    /// Types 1–3 map to localised attribute names; any other value returns an empty string.
    /// </summary>
    static string MainAttr2Text(int mainAttrType)
    {
        string mainAttrStr = string.Empty;
        switch (mainAttrType)
        {
            case 1: mainAttrStr = KeywordsMgr.T("MAIN_ATTR_POWER"); break;
            case 2: mainAttrStr = KeywordsMgr.T("MAIN_ATTR_AGILITY"); break;
            case 3: mainAttrStr = KeywordsMgr.T("MAIN_ATTR_INTELLIGENCE"); break;
        }
        return mainAttrStr;
    }

    /// <summary>
    /// Slot i is shown only while i &lt; starNum. Each shown slot gets a tier from (starNum − i −
    /// 1)/6 + 1, so earlier slots reach higher tiers as stars add up in groups of six. Up to 18
    /// stars uses icon_star1–3; above 18, slots use moon icons, and slots whose moon tier works out
    /// to 0 are hidden. Null entries in the array are skipped.
    /// </summary>
    public static void FillFellowStar(int starNum, GameObject[] star)
    {
        for (int i = 0; i < star.Length; i++)
        {
            if (star[i] != null)
            {
                if (i < starNum)
                {
                    star[i].SetActive(true);
                    Image imgIcon = star[i].GetComponent<Image>();
                    if (imgIcon != null)
                    {
                        // With starNum 8, slots 0 and 1 get tier (7/6)+1 = 2 and (6/6)+1 = 2, and
                        // slot 2 gets (5/6)+1 = 1. So icon_star2 covers the first two slots and
                        // icon_star1 the rest. At 18 stars, slot 0 reaches tier 3.
                        int tier = (starNum - i - 1) / 6 + 1;
                        // moonTier is the tier minus 3 and is only used above 18 stars. With starNum
                        // 20, slot 0 gives 19/6+1-3 = 1 (moon 1), while slot 2 gives 17/6+1-3 = 0,
                        // so that slot is hidden.
                        int moonTier = (starNum - i - 1) / 6 + 1 - 3;
                        
                        if (starNum <= 18)
                        {
                            imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "icon_star" + tier);
                        }
                        else
                        {
                            if (moonTier == 0)
                            {
                                star[i].SetActive(false);
                            }
                            else
                            {
                                imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "icon_moon0" + moonTier);
                            }
                        }
                    }
                }
                else
                {
                    star[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Places one star that stands for star number index + 1 − from, so a row can begin counting at
    /// an offset. With from 2 and index 3, the slot is star 2 and shows when starNum ≥ 2. Tiers and
    /// moons follow the FillFellowStar rules, using the ui/fellowstar sprites.
    /// </summary>
    [NoToLua]
    public static void FillNewStar(GameObject starGo, int starNum, int index, int from = 0)
    {
        if (starGo != null)
        {
            if (starNum >= index + 1 - from)
            {
                starGo.SetActive(true);
                Image imgIcon = starGo.GetComponent<Image>();
                if (imgIcon != null)
                {
                    int tier = (starNum - (index + 1 - from)) / 6 + 1;
                    int moonTier = (starNum - (index + 1 - from)) / 6 + 1 - 3;
                    if (starNum <= 18)
                    {
                        imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", "Fellow_star0" + tier);
                    }
                    else
                    {
                        if (moonTier == 0)
                        {
                            starGo.SetActive(false);
                        }
                        else
                        {
                            imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", "Fellow_moon0" + moonTier);
                        }
                    }
                }
            }
            else
            {
                starGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Works like FillNewStar without an offset, but never deactivates the slot. Where FillNewStar
    /// would hide a slot, it shows Dungeon_starbg2 above 18 stars, and unreached slots show
    /// Dungeon_starbg.
    /// </summary>
    public static void FillNewBookStar(GameObject starGo, int starNum, int index)
    {
        if (starGo != null)
        {
            if (starNum >= index + 1)
            {
                Image imgIcon = starGo.GetComponent<Image>();
                if (imgIcon != null)
                {
                    int tier = (starNum - (index + 1)) / 6 + 1;
                    int moonTier = (starNum - (index + 1)) / 6 + 1 - 3;
                    if (starNum <= 18)
                    {
                        imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", "Fellow_star0" + tier);
                    }
                    else
                    {
                        if (moonTier == 0)
                        {
                            imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", "Dungeon_starbg2");
                        }
                        else
                        {
                            imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", "Fellow_moon0" + moonTier);
                        }
                    }
                }
            }
            else
            {
                Image imgIcon = starGo.GetComponent<Image>();
                if (imgIcon != null)
                {
                    imgIcon.sprite = ResMgr.Instance.LoadSprite("ui/fellowstar", "Dungeon_starbg");
                }
            }
        }
    }

    /// <summary>
    /// With no fellow, the frame shows frame-item, all stars are hidden and the level label's
    /// parent is deactivated; the icon is left as it was. With a fellow, each optional part is
    /// filled from it. The level label's parent is shown again, so lblLv must have a parent
    /// transform.
    /// </summary>
    public static void FillFellow(PlayerActor fellow, Image imgIcon, Image imgFrame = null, GameObject[] star = null, Text lblLv = null)
    {
        if (fellow == null)
        {
            if (imgFrame != null)
            {
                imgFrame.sprite = LoadSprite("ui/comm/framelib", "frame-item");
            }

            if (star != null)
            {
                FillFellowStar(0, star);
            }

            if (lblLv != null)
            {
                lblLv.transform.parent.gameObject.SetActive(false);
            }

            return;
        }

        if (imgIcon != null)
        {
            FillIcon(fellow, imgIcon);
        }

        if (imgFrame != null)
        {
            FillFrame(fellow, imgFrame);
        }

        if (star != null)
        {
            FillFellowStar(fellow.Star, star);
        }

        if (lblLv != null)
        {
            lblLv.text = string.Empty + fellow.Level;
            lblLv.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The icon comes from the item table by fellow id. The frame uses FillFrameByQuality, so it is
    /// the plain border_item_ frame, not a hero border.
    /// </summary>
    public static void FillFellow(int fellowID, int quality, int starNum, int level, Image imgIcon, Image imgFrame = null, GameObject[] star = null, Text lblLv = null)
    {
        FillIcon(fellowID, imgIcon);

        if (imgFrame != null)
        {
            FillFrameByQuality(quality, imgFrame);
        }

        if (star != null)
        {
            FillFellowStar(starNum, star);
        }

        if (lblLv != null)
        {
            lblLv.text = string.Empty + level;
            lblLv.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Resets an image to the empty frame-item sprite.
    /// </summary>
    [NoToLua]
    public static void FillEmpty(Image img)
    {
        if (img == null)
        {
            return;
        }

        img.sprite = ResMgr.Instance.LoadSprite("ui/comm/framelib", "frame-item");
    }

    /// <summary>
    /// Battle frames use the same rules as FillFrame.
    /// </summary>
    [NoToLua]
    public static void FillBattleFrame(VirtualItem item, Image imgFrame)
    {
        FillFrame(item, imgFrame);
    }

    /// <summary>
    /// fellow must not be null when stars are requested, because its Star is read directly.
    /// </summary>
    [NoToLua]
    public static void FillBattleFellow(PlayerActor fellow, int status, Image imgIcon, Image imgFrame = null, GameObject[] star = null)
    {
        if (imgFrame != null)
        {
            FillBattleFrame(fellow, imgFrame);
        }

        if (imgIcon != null)
        {
            FillIcon(fellow, imgIcon);
        }

        if (star != null)
        {
            FillFellowStar(fellow.Star, star);
        }
    }

    /// <summary>
    /// The skill icon is loaded by name from the skill library package.
    /// </summary>
    public static void FillSkill(BaseSkill skill, Image imgIcon)
    {
        if (skill == null || imgIcon == null)
        {
            return;
        }

        imgIcon.sprite = LoadSkillSprite(skill.SkillDataInfo.skillIcon);
    }


    #region 装备
    /// <summary>
    /// Builds the attribute text, adding a green "#a8ee39" bonus only when greenNum is non-zero.
    /// ("ATK", 100, 20, "%") gives "ATK+100 &lt;color=#a8ee39&gt;+20&lt;/color&gt;%", and ("ATK",
    /// 100, 0, "%") gives "ATK+100%".
    /// </summary>
    [NoToLua]
    private static string FormatEquipAttribute(string attributeName, int whiteNum, int greenNum, string suffix = "")
    {
        string returnStr = string.Empty;
        if (greenNum == 0)
        {
            returnStr = string.Format("{0}+{1}{2}", attributeName, whiteNum, suffix);
        }
        else
        {
            returnStr = string.Format("{0}+{1} <color={4}>+{2}</color>{3}", attributeName, whiteNum, greenNum, suffix, "#a8ee39");
        }
        return returnStr;
    }
    #endregion

    /// <summary>
    /// Splits a role description into body text and a quotation marked with angle brackets. "Brave
    /// sailor&lt;Never give up&gt;" gives the description "Brave sailor" and the quotation "Never
    /// give up". Both labels must not be null.
    /// </summary>
    [NoToLua]
    public static void FillFellowDescription(string desc, Text lblDescription, Text lblQuotation)
    {
        int beginIndex = desc.IndexOf('<');
        int endIndex = desc.LastIndexOf('>');
        string tempDescription = string.Empty;
        string tempQuotation = string.Empty;
        if (beginIndex != -1 && endIndex != -1)
        {
            // Takes everything between the first '<' and the last '>', so several bracketed parts
            // merge into one quotation.
            tempQuotation = desc.Substring(beginIndex + 1, endIndex - beginIndex - 1);
            string signStr = '<' + tempQuotation + '>';
            // Removes every occurrence of the exact bracketed text from the description.
            tempDescription = desc.Replace(signStr, string.Empty);
        }
        else if (beginIndex == -1 && endIndex == -1)
        {
            tempQuotation = string.Empty;
            tempDescription = desc;
        }
        else
        {
            // Only one of the two brackets is present, so both outputs are left empty.
            tempQuotation = string.Empty;
            tempDescription = string.Empty;
        }

        lblDescription.text = tempDescription;
        lblQuotation.text = tempQuotation;
    }

    /// <summary>
    /// Loads the role description by id and splits it the same way.
    /// </summary>
    [NoToLua]
    public static void FillFellowDescription(int id, Text lblDescription, Text lblQuotation)
    {
        string desc = PlayerActorUtil.GetRoleDescription(id);
        FillFellowDescription(desc, lblDescription, lblQuotation);
    }
    /// <summary>
    /// itemLocation is a comma-separated list of "scene:id:type" entries. Only entries whose first
    /// number is below 100 become DungeonItem(id, type). For example, "1:101:2,150:3:1" gives a
    /// single item built from 101 and 2. Null or empty input returns false and sets dungeonInfo to
    /// null.
    /// </summary>
    [NoToLua]
    public static bool PathfindingParse(string itemLocation, out DungeonItem[] dungeonInfo)
    {
        if (itemLocation == null || itemLocation == string.Empty)
        {
            dungeonInfo = null;
            return false;
        }

        string[] items = itemLocation.Split(',');
        List<DungeonItem> itemList = new List<DungeonItem>();

        for (int i = 0; i < items.Length; i++)
        {
            string[] scididName = items[i].Split(new char[] { ':' });
            // Every entry's first field must be a number, and kept entries need three numeric
            // fields, or int.Parse or the index access throws.
            if (int.Parse(scididName[0]) < 100)
            {
                int sceneID = int.Parse(scididName[0]);
                int id = int.Parse(scididName[1]);
                int type = int.Parse(scididName[2]);

                DungeonItem item = new DungeonItem(id, type);
                if (item != null)
                {
                    itemList.Add(item);
                }
            }
        }

        // Returns true even when no entry passed the filter; dungeonInfo is then an empty array.
        dungeonInfo = itemList.ToArray();

        return true;
    }

    /// <summary>
    /// Returns count objects placed as siblings of original. With originalActive, original becomes
    /// slot 0 and only count − 1 clones are made, so count must be at least 1. Otherwise all count
    /// slots are new clones and original is left untouched.
    /// </summary>
    public static GameObject[] InstantiateGameObject(GameObject original, int count = 1, bool originalActive = false)
    {
        GameObject[] outArray = new GameObject[count];
        if (originalActive)
        {
            outArray[0] = original;
            for (int i = 1; i < count; i++)
            {
                // Each clone is parented beside the original, reset to unit scale and activated.
                GameObject go = UnityEngine.GameObject.Instantiate(original) as GameObject;
                go.name = original.name + i;
                go.transform.SetParent(original.transform.parent);
                go.transform.localScale = Vector3.one;
                outArray[i] = go;
                go.SetActive(true);
            }
            // The original is renamed after the loop, so clones of "Cell" are named "Cell1",
            // "Cell2"… and the original becomes "Cell0".
            original.name = original.name + 0;
            original.SetActive(true);
        }
        else
        {
            for (int i = 0; i < count; i++)
            {
                GameObject go = UnityEngine.GameObject.Instantiate(original) as GameObject;
                go.name = original.name + i;
                go.transform.SetParent(original.transform.parent);
                go.transform.localScale = Vector3.one;
                outArray[i] = go;
                go.SetActive(true);
            }
        }
        return outArray;
    }

    /// <summary>
    /// Only base-type items pass, and item must not be null because IsCurrency reads its Type.
    /// imgIcon must not be null. An unrecognised currency id is logged and leaves the sprite
    /// unchanged. The list differs from FillSpesialIcon: it adds TREASURE, WAKE_DUST and SHIPFAME
    /// and leaves out several others.
    /// </summary>
    public static void FillCurrency(VirtualItem item, Image imgIcon, Text lblNum)
    {
        if (!IsCurrency(item))
        {
            return;
        }

        if (lblNum != null)
        {
            lblNum.text = item.Count.ToString();
        }

        switch ((EItemID)item.ID)
        {
            case EItemID.AdventureMap:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_adventure");
                break;
            case EItemID.CrossServiceArenaLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver01");
                break;
            case EItemID.CrossServiceArenaHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver02");
                break;
            case EItemID.ExpeditionLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_pt");
                break;
            case EItemID.ExpeditionHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_gj");
                break;
            case EItemID.GemLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange");
                break;
            case EItemID.GemHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange2");
                break;
            case EItemID.HeroCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_herocoin");
                break;
            case EItemID.DIAMOND:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_diamond");
                break;
            case EItemID.GOLD:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_gold");
                break;
            case EItemID.STAMINA:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_psycial");
                break;
            case EItemID.LEAGUE_EXP:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_exp");
                break;
            case EItemID.MEDAL_OF_HONOUR:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_pvp");
                break;
            case EItemID.TREASURE:
                imgIcon.sprite = LoadSprite("res/atlas_common", "Token_Treasure");
                break;
            case EItemID.WAKE_DUST:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange");
                break;
            case EItemID.SHIPFAME:
                imgIcon.sprite = LoadSprite("res/atlas_common", "Token_Tower");
                break;
            default:
                Log.e("未识别的货币类型！ ID：" + item.ID);
                break;
        }
    }

    /// <summary>
    /// Same id-to-sprite table as the VirtualItem overload, but with no base-type check; item and
    /// imgIcon must not be null.
    /// </summary>
    public static void FillCurrency(ItemData item, Image imgIcon, Text lblNum)
    {
        if (lblNum != null)
        {
            lblNum.text = item.Count.ToString();
        }

        switch ((EItemID)item.ID)
        {
            case EItemID.AdventureMap:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_adventure");
                break;
            case EItemID.CrossServiceArenaLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver01");
                break;
            case EItemID.CrossServiceArenaHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver02");
                break;
            case EItemID.ExpeditionLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_pt");
                break;
            case EItemID.ExpeditionHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_gj");
                break;
            case EItemID.GemLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange");
                break;
            case EItemID.GemHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange2");
                break;
            case EItemID.HeroCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_herocoin");
                break;
            case EItemID.DIAMOND:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_diamond");
                break;
            case EItemID.GOLD:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_gold");
                break;
            case EItemID.STAMINA:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_psycial");
                break;
            case EItemID.LEAGUE_EXP:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_exp");
                break;
            case EItemID.MEDAL_OF_HONOUR:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_pvp");
                break;
            case EItemID.TREASURE:
                imgIcon.sprite = LoadSprite("res/atlas_common", "Token_Treasure");
                break;
            case EItemID.WAKE_DUST:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange");
                break;
            case EItemID.SHIPFAME:
                imgIcon.sprite = LoadSprite("res/atlas_common", "Token_Tower");
                break;
            default:
                Log.e("未识别的货币类型！ ID：" + item.ID);
                break;
        }
    }

    /// <summary>
    /// Same table driven by a bare id; imgIcon must not be null.
    /// </summary>
    [NoToLua]
    public static void FillCurrency(int id, Image imgIcon, Text lblNum = null)
    {
        switch ((EItemID)id)
        {
            case EItemID.AdventureMap:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_adventure");
                break;
            case EItemID.CrossServiceArenaLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver01");
                break;
            case EItemID.CrossServiceArenaHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_crossserver02");
                break;
            case EItemID.ExpeditionLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_pt");
                break;
            case EItemID.ExpeditionHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "voyage_icon_gj");
                break;
            case EItemID.GemLowCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange");
                break;
            case EItemID.GemHighCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange2");
                break;
            case EItemID.HeroCoin:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_herocoin");
                break;
            case EItemID.DIAMOND:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_diamond");
                break;
            case EItemID.GOLD:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_gold");
                break;
            case EItemID.STAMINA:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_psycial");
                break;
            case EItemID.LEAGUE_EXP:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_exp");
                break;
            case EItemID.MEDAL_OF_HONOUR:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_pvp");
                break;
            case EItemID.TREASURE:
                imgIcon.sprite = LoadSprite("res/atlas_common", "Token_Treasure");
                break;
            case EItemID.WAKE_DUST:
                imgIcon.sprite = LoadSprite("res/atlas_common", "icon_treasure_exchange");
                break;
            case EItemID.SHIPFAME:
                imgIcon.sprite = LoadSprite("res/atlas_common", "Token_Tower");
                break;
            default:
                Log.e("未识别的货币类型！ ID：" + id);
                break;
        }
    }

    /// <summary>
    /// An item counts as a currency exactly when its type is BASE. item must not be null.
    /// </summary>
    public static bool IsCurrency(VirtualItem item)
    {
        if (item.Type != (int)EItemType.BASE)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Builds a VirtualItem from the id and applies the same BASE-type test; Creator must return an
    /// item for the id.
    /// </summary>
    public static bool IsCurrency(int itemID)
    {
        VirtualItem item = VirtualItem.Creator(itemID);
        if (item.Type != (int)EItemType.BASE)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Parses the raw JSON into a ProtoItemInfo and hands it to RewardProcess, which applies it.
    /// </summary>
    public static void ReceiveRewardWithRawData(JSONObject data)
    {
        ProtoItemInfo itemInfo = new ProtoItemInfo();
        itemInfo.ParseFromJson(data);

        RewardProcess.ProcessItemInfo(itemInfo);
    }

    /// <summary>
    /// Sends a reward to the right store by type: currencies to ReceiveCurrency, fellows to the
    /// fellow inventory, everything else to the item inventory.
    /// </summary>
    public static void ReceiveReward(VirtualItem item)
    {
        switch ((EItemType)item.Type)
        {
            case EItemType.BASE:
                ReceiveCurrency(item);
                break;
            case EItemType.FELLOW:  //伙伴
                // A fellow the player already owns is turned into hero stones. The stone id is
                // 10000 plus the fellow id, and the count comes from the combine table. For
                // example, a duplicate of fellow 9003 adds that table's count of item 19003.
                if (GameMgr.Instance.LocalPlayerInfo.FellowInventory.ContainsID(item.ID))
                {
                    int stoneCount = DataTableMgr.Instance.GetHeroCombineStoneNum(item.ID);
                    VirtualItem heroStone = VirtualItem.Creator(10000 + item.ID);
                    heroStone.Count = stoneCount;
                    GameMgr.Instance.LocalPlayerInfo.Inventory.AddItem(heroStone);
                    // The duplicate fellow id is also recorded in AllFellowToPeaceID.
                    playerInfo.FellowInventory.AllFellowToPeaceID.Add(item.ID);
                }
                else
                {
                    playerInfo.FellowInventory.AddFellow(item.ID);
                }
                break;
            default:
                playerInfo.Inventory.SetItem(item);
                break;
        }
    }

    /// <summary>
    /// Sets each currency to item.Count rather than adding to it, so the count is taken as the new
    /// total. Holding 100 gold and receiving Count 150 leaves Gold at 150. Non-base items are
    /// ignored, and unknown ids are logged.
    /// </summary>
    [NoToLua]
    public static void ReceiveCurrency(VirtualItem item)
    {
        if (item.Type != (int)EItemType.BASE)
        {
            return;
        }

        switch ((EItemID)item.ID)
        {
            case EItemID.DIAMOND:
                playerInfo.Credit = item.Count;
                break;
            case EItemID.GOLD:
                playerInfo.Gold = item.Count;
                break;
            case EItemID.STAMINA:
                playerInfo.CurrentStamina = item.Count;
                break;
            case EItemID.LEAGUE_EXP:
                playerInfo.CurrentExp = item.Count;
                break;
            case EItemID.PRESTIGE:
                playerInfo.AlliCoin = item.Count;
                break;
            // 竞技场
            case EItemID.MEDAL_OF_HONOUR:
                playerInfo.ArenaCoin = item.Count;
                break;
            case EItemID.GemLowCoin:
                playerInfo.TreasureLowCoin = item.Count;
                break;
            case EItemID.GemHighCoin:
                playerInfo.TreasureHighCoin = item.Count;
                break;
            case EItemID.SHIPFAME:
                playerInfo.ShipFame = item.Count;
                break;
            case EItemID.VIP_EXP:
                playerInfo.TotalVipExp = item.Count;
                break;
            default:
                Log.e("未识别的货币类型！ ID：" + item.ID);
                break;
        }
    }

    /// <summary>
    /// Registers the equipment instance under its unique id together with its table id.
    /// </summary>
    public static void ReceiveEquip(long equipID, int equipItemID)
    {
        GameMgr.Instance.LocalPlayerInfo.Equip.AddEquipItem(equipID, equipItemID);
    }

    /// <summary>
    /// Server counterpart of ReceiveReward. Base items go to ReceiveCurrencydFromServer, fellows
    /// are added directly with no duplicate conversion, and everything else sets the inventory
    /// count.
    /// </summary>
    public static void ReceiveRewardFromServer(int id, int type, int count)
    {
        switch (type)
        {
            case (int)EItemType.BASE:
                ReceiveCurrencydFromServer(id, count);
                break;
            case (int)EItemType.FELLOW:
                GameMgr.Instance.LocalPlayerInfo.FellowInventory.AddFellow(id);
                break;
            default:
                GameMgr.Instance.LocalPlayerInfo.Inventory.SetItem(id, type, count);
                break;
        }
    }


    /// <summary>
    /// Wraps the server's gem instance in a GemItem and adds it to the player's gem manager.
    /// </summary>
    public static void ReveiveGemFromServer(long instanceId, int itemId)
    {
        GemItem gem = new GemItem(itemId, 0, instanceId);
        GameMgr.Instance.LocalPlayerInfo.GemMgr.AddGem(gem, false);
    }

    /// <summary>
    /// Like ReceiveCurrency, it overwrites totals, but it handles a smaller set of ids that
    /// includes energy. Unknown ids are ignored without logging.
    /// </summary>
    [NoToLua]
    public static void ReceiveCurrencydFromServer(int id, int count)
    {
        LocalPlayerInfoData player = GameMgr.Instance.LocalPlayerInfo;

        switch (id)
        {
            case (int)EItemID.DIAMOND:
                player.Credit = count;
                break;
            case (int)EItemID.GOLD:
                player.Gold = count;
                break;
            case (int)EItemID.STAMINA:
                player.CurrentStamina = count;
                break;
            case (int)EItemID.ENEGY:
                player.Energy = count;
                break;
            //竞技场
            case (int)EItemID.MEDAL_OF_HONOUR:
                player.ArenaCoin = count;
                break;
            case (int)EItemID.VIP_EXP:
                player.TotalVipExp = count;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Thin wrapper so callers, including Lua, load sprites by package and asset name without
    /// touching ResMgr.
    /// </summary>
    public static Sprite LoadSprite(string packageName, string assetName)
    {
        return ResMgr.Instance.LoadSprite(packageName, assetName);
    }

    /// <summary>
    /// Skill icons always come from the ui/comm/skilllib package.
    /// </summary>
    [NoToLua]
    public static Sprite LoadSkillSprite(string assetName)
    {
        return ResMgr.Instance.LoadSprite("ui/comm/skilllib", assetName);
    }

    /// <summary>
    /// Loads the masked grey sprite material from Resources on each call and assigns it; a null
    /// renderer is ignored.
    /// </summary>
    public static void FillGreyMaterial(SpriteRenderer spriteRenderer)
    {
        if (spriteRenderer != null)
        {
            Material spriteGreyMat = Resources.Load<Material>("Res/UI/Material/SpriteGreyWithMAsk");
            spriteRenderer.material = spriteGreyMat;
        }
    }

    /// <summary>
    /// The renderer is queued before the load is requested, so when the material arrives
    /// OnWorldMapMatLoad can take the oldest waiting renderer.
    /// </summary>
    public static void FillWorldMapDefaultMaterial(SpriteRenderer spriteRenderer)
    {
        if (spriteRenderer != null)
        {
            if (WorldMapRender == null)
            {
                WorldMapRender = new Queue<SpriteRenderer>();
            }
            WorldMapRender.Enqueue(spriteRenderer);

            ResMgr.Instance.LoadMaterialAsset("res/atlas_worldmap", "MainMapAtlas_Alpha_Mat", OnWorldMapMatLoad);
        }
    }

    /// <summary>
    /// Queues the image and requests MatName from res/alpha_mats. Each load result is matched to
    /// the oldest queued image, not necessarily to the image that requested that name.
    /// </summary>
    [NoToLua]
    public static void FillDefaultAlphaMat(Image img, string MatName)
    {
        if (img != null)
        {
            if (AlphaImage == null)
            {
                AlphaImage = new Queue<UnityEngine.UI.Image>();
            }

            AlphaImage.Enqueue(img);

            ResMgr.Instance.LoadMaterialAsset("res/alpha_mats", MatName, OnAlphaMatLoad);
        }
    }

    /// <summary>
    /// A null material leaves the queue untouched, so the waiting image receives the next non-null
    /// material that arrives. A destroyed image that is dequeued is skipped.
    /// </summary>
    private static void OnAlphaMatLoad(Material m)
    {
        if (m != null)
        {
            UnityEngine.UI.Image img = AlphaImage.Dequeue();
            if (img != null)
            {
                img.material = m;
            }
        }
    }

    /// <summary>
    /// Same matching rule as OnAlphaMatLoad, for world-map sprite renderers.
    /// </summary>
    private static void OnWorldMapMatLoad(Material m)
    {
        if (m != null)
        {
            SpriteRenderer r = WorldMapRender.Dequeue();
            if (r != null)
            {
                r.material = m;
            }
        }
    }

    /// <summary>
    /// Same material path as FillGreyMaterial(SpriteRenderer).
    /// </summary>
    public static void FillGreyMaterialWithMask(SpriteRenderer spriteRenderer)
    {
        if (spriteRenderer != null)
        {
            Material spriteGreyMask = Resources.Load<Material>("Res/UI/Material/SpriteGreyWithMAsk");
            spriteRenderer.material = spriteGreyMask;
        }
    }


    /// <summary>
    /// Lua-reachable twin of FillGreyMaterialWithMask(Image), which is marked NoToLua; img must not
    /// be null.
    /// </summary>
    public static void LuaFillGreyMaterialWithMask(Image img)
    {
        Material spriteGreyMask = Resources.Load<Material>("Res/UI/Material/SpriteGreyWithMAsk");
        img.material = spriteGreyMask;
    }

    /// <summary>
    /// img must not be null.
    /// </summary>
    [NoToLua]
    public static void FillGreyMaterialWithMask(Image img)
    {
        Material spriteGreyMask = Resources.Load<Material>("Res/UI/Material/SpriteGreyWithMAsk");
        img.material = spriteGreyMask;
    }

    /// <summary>
    /// Unlike the other grey helpers, it loads its material only once and caches it in GreyM.
    /// </summary>
    [NoToLua]
    public static void FillGreyMaterialInMask2D(Image img)
    {
        if (img == null)
        {
            return;
        }

        if (GreyM == null)
        {
            GreyM = Resources.Load<Material>("Res/UI/Material/GreyWithMask2D");
        }
        img.material = GreyM;
    }

    /// <summary>
    /// Restores the default sprite material; spriteRenderer must not be null.
    /// </summary>
    public static void FillDefaultMaterial(SpriteRenderer spriteRenderer)
    {
        Material spriteGreyMat = Resources.Load<Material>("Res/UI/Material/SpritesDefaultMaterial");
        spriteRenderer.material = spriteGreyMat;
    }

    /// <summary>
    /// Restores the default UI sprite material; img must not be null.
    /// </summary>
    public static void FillDefaultMaterial(Image img)
    {
        Material defaultMaterial = Resources.Load<Material>("Res/UI/Material/SpritesDefault");
        img.material = defaultMaterial;
    }

    /// <summary>
    /// img must not be null.
    /// </summary>
    [NoToLua]
    public static void FillDefaultMaterialWithMask(Image img)
    {
        Material defaultMasked = Resources.Load<Material>("Res/UI/Material/SpriteDefaultWithMAsk");
        img.material = defaultMasked;
    }

    /// <summary>
    /// materialName is a path under Res/UI/Material in Resources. A missing asset loads null, and a
    /// UI image with a null material falls back to Unity's default UI material.
    /// </summary>
    [NoToLua]
    public static void FillMaterial(Image img,string materialName)
    {
        Material defaultMaterial = Resources.Load<Material>("Res/UI/Material/" + materialName);
        img.material = defaultMaterial;
    }

    /// <summary>
    /// Each call creates a new material from Custom/MaskGrey, named after the image, and adds
    /// another MaskGrey component, using a radius of 0.045. If the shader is not found, nothing
    /// changes.
    /// </summary>
    [NoToLua]
    public static void FillIconGreyMaterial(Image img, RectTransform trans)
    {
        if (img == null)
        {
            return;
        }

        Shader spriteGreyMask = Shader.Find("Custom/MaskGrey");
        if (spriteGreyMask == null)
        {
            return;
        }

        Material material = new Material(spriteGreyMask);
        material.name = img.name;
        img.material = material;
        MaskGrey maskGrey = img.gameObject.AddComponent<MaskGrey>();

        maskGrey.Radius = 0.045f;
        maskGrey.Relocation();
        // cPos is the world origin expressed in trans's local space. The two bounds measure half
        // the rect height from there. With height 100 and cPos.y = −20, maxY is −30 and minY is
        // 70.
        Vector3 cPos = trans.InverseTransformPoint(Vector3.zero);
        float maxY = -trans.rect.height / 2 - cPos.y;
        float minY = trans.rect.height / 2 - cPos.y;
        maskGrey.ResetRect(0, 0, maxY, minY);
    }


    /// <summary>
    /// Same as the overload above, with the radius passed in.
    /// </summary>
    [NoToLua]
    public static void FillIconGreyMaterial(Image img, RectTransform trans, float radius)
    {
        if (img == null)
        {
            return;
        }

        Shader spriteGreyMask = Shader.Find("Custom/MaskGrey");
        if (spriteGreyMask == null)
        {
            return;
        }

        Material material = new Material(spriteGreyMask);
        material.name = img.name;
        img.material = material;
        MaskGrey maskGrey = img.gameObject.AddComponent<MaskGrey>();

        maskGrey.Radius = radius;
        maskGrey.Relocation();
        Vector3 cPos = trans.InverseTransformPoint(Vector3.zero);
        float maxY = -trans.rect.height / 2 - cPos.y;
        float minY = trans.rect.height / 2 - cPos.y;
        maskGrey.ResetRect(0, 0, maxY, minY);
    }

    /// <summary>
    /// Converts the synchronised local date's weekday to a 1–7 scale starting on Monday, so Sunday
    /// is 7 instead of the DayOfWeek value 0.
    /// </summary>
    public static int GetDayofWeek()
    {
        int result = 0;
        DateTime serverTime = TimeSync.LocalDateTime;
        switch (serverTime.DayOfWeek)
        {
            case DayOfWeek.Monday:
                result = 1;
                break;
            case DayOfWeek.Tuesday:
                result = 2;
                break;
            case DayOfWeek.Wednesday:
                result = 3;
                break;
            case DayOfWeek.Thursday:
                result = 4;
                break;
            case DayOfWeek.Friday:
                result = 5;
                break;
            case DayOfWeek.Saturday:
                result = 6;
                break;
            case DayOfWeek.Sunday:
                result = 7;
                break;
            default:
                result = 0;
                break;
        }
        return result;
    }
    /// <summary>
    /// Clears every persistent-at-runtime listener added through onClick; a null button only logs.
    /// </summary>
    public static void RemoveButtonAllListsners(Button btn)
    {
        if (btn != null)
        {
            btn.onClick.RemoveAllListeners();
        }
        else
        {
            Log.ow("Button is null ");
        }
    }

    /// <summary>
    /// 传入一个UI页面并设置好初始属性
    /// </summary>
    /// <param name="page"></param>
    public static void InitPage(GameObject page)
    {
        // Wraps the page in a new root named "UI" plus the page name, under UIManager's UI root
        // and on the UI layer.
        GameObject pageRoot = new GameObject("UI" + page.name);
        pageRoot.transform.SetParent(UIManager.Instance.UIRoot.transform);
        pageRoot.layer = LayerMask.NameToLayer("UI");//UI指定层；
        // Adding a Canvas also adds a RectTransform, which the Canvas requires. That is why the
        // GetComponent<RectTransform> below finds one on a freshly created GameObject.
        pageRoot.AddComponent<Canvas>();
        pageRoot.AddComponent<GraphicRaycaster>();
        pageRoot.AddComponent<CanvasGroup>();//为了方便对页面中按钮交互事件禁用
        RectTransform rectTransformRoot = pageRoot.GetComponent<RectTransform>();
        if (rectTransformRoot != null)
        {
            // The wrapper is centred and given the same sizeDelta as the UI root, so it covers the
            // same area.
            RectTransform rectTransformPanel = UIManager.Instance.UIRoot.GetComponent<RectTransform>();
            rectTransformRoot.localPosition = Vector3.zero;
            rectTransformRoot.localScale = Vector3.one;
            rectTransformRoot.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransformRoot.anchorMax = new Vector2(0.5f, 0.5f);
            rectTransformRoot.pivot = new Vector2(0.5f, 0.5f);
            rectTransformRoot.anchoredPosition = Vector2.zero;
            rectTransformRoot.sizeDelta = rectTransformPanel.sizeDelta;
        }
        rectTransformRoot = null;
        rectTransformRoot = page.GetComponent<RectTransform>();
        rectTransformRoot.SetParent(pageRoot.transform);
        rectTransformRoot.localScale = Vector3.one;
        // A page that stretches to its parent (anchors 0,0 to 1,1) is reset to zero offsets so it
        // exactly fills the new wrapper.
        if (rectTransformRoot.anchorMin == Vector2.zero && rectTransformRoot.anchorMax == Vector2.one)
        {
            rectTransformRoot.anchoredPosition = Vector2.zero;
            rectTransformRoot.sizeDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// Accepts any object, including ones coming from Lua. Non-Unity objects, null and already
    /// destroyed objects fail the implicit bool test and are ignored.
    /// </summary>
    public static void DestroyObject(object go)
    {
        UnityEngine.Object obj = go as UnityEngine.Object;
        if (obj)
        {
            // A Transform cannot be destroyed on its own, so its whole GameObject is destroyed.
            // Any other component is destroyed alone, leaving its GameObject.
            if (obj is UnityEngine.Transform)
            {
                Transform t = (obj as UnityEngine.Transform);
                if (t && t.gameObject)
                {
                    UnityEngine.Object.Destroy(t.gameObject);
                }
            }
            else if (obj is UnityEngine.GameObject)
            {
                UnityEngine.Object.Destroy(obj);
            }
            else if (obj is UnityEngine.Component)
            {
                UnityEngine.Object.Destroy(obj);
            }
            else
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
    }

    /// <summary>
    /// Destroys only the component; the implicit bool test skips null and destroyed components.
    /// </summary>
    public static void DestroyComponent(Component comp)
    {
        if (comp)
        {
            UnityEngine.Object.Destroy(comp);
        }
    }

    /// <summary>
    /// Replaces any earlier listeners, so repeated calls do not stack. The Lua table is passed back
    /// as self on every click.
    /// </summary>
    public static void AddButtonListener(LuaTable self, Button btn, LuaButtonListener callback)
    {
        if (btn)
        {
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => { callback(self); });
        }
    }

    /// <summary>
    /// Replaces earlier listeners and forwards the new value together with the Lua table.
    /// </summary>
    public static void AddToggleListener(LuaTable self, Toggle tog, LuaToggleListener callback)
    {
        if (tog)
        {
            tog.onValueChanged.RemoveAllListeners();
            tog.onValueChanged.AddListener((b) => { callback(self, b); });
        }
    }


    /// <summary>
    /// Finds the component by type name and casts it to MonoBehaviour. A component with that name
    /// that is not a MonoBehaviour makes the cast throw; a missing one is ignored.
    /// </summary>
    [NoToLua]
    public static void EnableComponent(Transform host, string name, bool isEnabled)
    {
        if (host == null || string.IsNullOrEmpty(name))
        {
            return;
        }
        MonoBehaviour mono = (MonoBehaviour)host.GetComponent(name);
        if (mono != null)
        {
            mono.enabled = isEnabled;
        }
    }

    /// <summary>
    /// anim[name] is the AnimationState of that clip; its speed multiplies playback rate and stays
    /// set until changed.
    /// </summary>
    public static void ChangeAnimationSpeed(Animation anim, string name, float speed)
    {
        if (anim != null && anim[name] != null)
        {
            anim[name].speed = speed;
        }
    }

    /// <summary>
    /// camera must carry a CameraMotionBlur whose velocityScale is set to blur.
    /// </summary>
    [NoToLua]
    public static void UpdateCameraBlur(GameObject camera, float blur)
    {
        if (camera != null)
        {
            CameraMotionBlur cmb = camera.GetComponent<CameraMotionBlur>();
            cmb.velocityScale = blur;
        }
    }

    /// <summary>
    /// Delegates to Common.SetGameObjectLayer.
    /// </summary>
    public static void SetGameObjectLayer(GameObject go, string layerName)
    {
        Common.SetGameObjectLayer(go, layerName);
    }

    /// <summary>
    /// Runs on GameMgr's coroutine runner and changes the layer after 0.8 seconds.
    /// </summary>
    public static void DelaySetGameObjectLayer(GameObject go, string layerName)
    {
        GameMgr.Instance.StartCoroutine(DoDelaySetGameObjectLayer(go, layerName));
    }

    [NoToLua]
    static IEnumerator DoDelaySetGameObjectLayer(GameObject go, string layerName)
    {
        yield return new WaitForSeconds(0.8f);
        // Checked after the wait because the object may have been destroyed in the meantime.
        if (go != null)
        {
            SetGameObjectLayer(go, layerName);
        }
    }

    /// <summary>
    /// Sets both the 3D and the 2D box collider, whichever exist.
    /// </summary>
    [NoToLua]
    public static void ColliderEnabled(GameObject go, bool enabled)
    {
        if (go != null)
        {
            BoxCollider bc = go.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bc.enabled = enabled;
            }
            BoxCollider2D bc2 = go.GetComponent<BoxCollider2D>();
            if (bc2 != null)
            {
                bc2.enabled = enabled;
            }
        }
    }
    /// <summary>
    /// Places the camera at cameraPos given in the monster's own space, rotated by cameraAngle
    /// relative to the monster's local rotation.
    /// </summary>
    [NoToLua]
    public static void LookAtGameObject(GameObject camera,
        GameObject monster,
        Vector3 cameraPos,
        Vector3 cameraAngle)
    {
        if (camera == null || monster == null)
        {
            return;
        }

        // Scale is set to one while the matrix is taken, so the camera offset is not stretched by
        // the monster's size, and it is restored afterwards.
        Vector3 oldScale = monster.transform.localScale;
        monster.transform.localScale = Vector3.one;
        Matrix4x4 rr = monster.transform.localToWorldMatrix;
        Vector3 pos = rr.MultiplyPoint3x4(cameraPos);
        Quaternion rot = Quaternion.Euler(cameraAngle) * monster.transform.localRotation;
        camera.transform.position = pos;
        camera.transform.rotation = rot;
        monster.transform.localScale = oldScale;

        Log.d("Hello rotation: {0} / {1}", pos, camera.transform.localEulerAngles);
    }

    /// <summary>
    /// Creates one render texture 720 pixels tall with a width from the screen's aspect ratio, then
    /// points the camera and the page's "RawImage" child at it. A 1920×1080 screen gives
    /// round(1.778 × 720) = 1280 by 720.
    /// </summary>
    public static void PrepareBossRenderTexture(GameObject viewPage, GameObject cameraGo)
    {
        int screenHeight = 1280;
        int screenWidth = 720;

        screenHeight = Mathf.RoundToInt(1.0f * Screen.width / Screen.height * screenWidth);

        // Only the first call creates and sizes the texture. Later calls reuse it at its old size
        // until ReleaseBossRenderTexture clears it.
        if (mBossRenderTexture == null)
        {
            mBossRenderTexture = new RenderTexture(screenHeight, screenWidth, 24);
            mBossRenderTexture.antiAliasing = 4;
            mBossRenderTexture.hideFlags = HideFlags.DontSaveInEditor;
            mBossRenderTexture.name = "ModelViewRenderTexture";
        }

        UnityEngine.Camera render = cameraGo.GetComponent<UnityEngine.Camera>();
        render.targetTexture = mBossRenderTexture;

        // viewPage must have a direct child named RawImage with a RawImage component, and cameraGo
        // must have a Camera.
        Transform rt = viewPage.transform.Find("RawImage");
        RawImage ri = rt.GetComponent<RawImage>();
        ri.texture = mBossRenderTexture;
        RectTransform rri = rt.GetComponent<RectTransform>();
        rri.sizeDelta = new Vector2(screenHeight, screenWidth);
    }

    /// <summary>
    /// Releases the GPU memory, destroys the texture object and clears the field so the next
    /// Prepare creates a new one.
    /// </summary>
    public static void ReleaseBossRenderTexture()
    {
        if (mBossRenderTexture != null)
        {
            mBossRenderTexture.Release();
            UnityEngine.UnityEngineExtends.Destroy(mBossRenderTexture);
            mBossRenderTexture = null;
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so i falls in 0–10 and covers all
    /// 11 entries.
    /// </summary>
    public static int RandomRole()
    {
        int[] roles = new int[]
        {
            9001,9008,9003,9004,9007,9009,9016,9017,9015,9010,9033
        };
        int i = UnityEngine.Random.Range(0, 11);
        return roles[i];
    }

    /// <summary>
    /// Searches the controller's clips by exact name and returns the first match, or null.
    /// </summary>
    [NoToLua]
    public static AnimationClip GetAnimationClip(Animator anim, string name)
    {
        RuntimeAnimatorController rac = anim.runtimeAnimatorController;
        for (int i = 0; i < rac.animationClips.Length; i++)
        {
            if (rac.animationClips[i].name == name)
            {
                return rac.animationClips[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Turns on the camera culling bit for the named layer.
    /// </summary>
    [NoToLua]
    public static void CameraAddMask(UnityEngine.Camera cam, string maskName)
    {
        if (cam != null)
            cam.cullingMask |= 1 << LayerMask.NameToLayer(maskName);
    }

    /// <summary>
    /// Clears the named layer's bit from the camera's culling mask, leaving the other bits
    /// unchanged.
    /// </summary>
    [NoToLua]
    public static void CameraRemoveMask(UnityEngine.Camera cam, string maskName)
    {
        if (cam != null)
            cam.cullingMask &= ~(1 << LayerMask.NameToLayer(maskName));
    }

    /// <summary>
    /// Reading .material gives each renderer its own material instance. Each instance gets
    /// shaderProjector and a 0.47 grey _Color.
    /// </summary>
    public static void GetShader(GameObject go)
    {
        SkinnedMeshRenderer[] render = go.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer item in render)
        {
            item.material.shader = shaderProjector;
            Color color = new Color(0.47f, 0.47f, 0.47f, 1);
            item.material.SetColor("_Color", color);
        }
    }

    /// <summary>
    /// Checks layer 0 only. It reports playing while normalizedTime is strictly between 0 and 1, so
    /// a state that is finished, or that is looping past its first cycle, reads as not playing.
    /// </summary>
    public static bool IsAnimatorPlaying(UnityEngine.Animator anim)
    {
        if (anim != null)
        {
            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);
            return (info.normalizedTime > 0 && info.normalizedTime < 1);
        }
        return false;
    }

    /// <summary>
    /// Walks from trans up through depth levels, with trans itself counting as the first, and
    /// disables LayoutElement and LayoutGroup at each level. Depth 1 touches only trans.
    /// </summary>
    [NoToLua]
    public static void CleanLayoutComponent(Transform trans, int depth)
    {
        if (trans != null)
        {
            while (depth > 0)
            {
                UnityEngine.UI.LayoutElement l = trans.GetComponent<UnityEngine.UI.LayoutElement>();
                if (l != null)
                {
                    l.enabled = false;
                }

                UnityEngine.UI.LayoutGroup lg = trans.GetComponent<UnityEngine.UI.LayoutGroup>();
                if (lg != null)
                {
                    lg.enabled = false;
                }

                depth--;
                trans = trans.parent;
            }
        }
    }

    /// <summary>
    /// Re-enables the same components over the same depth.
    /// </summary>
    [NoToLua]
    public static void ResetLayoutComponent(Transform trans, int depth)
    {
        if (trans != null)
        {
            while (depth > 0)
            {
                UnityEngine.UI.LayoutElement l = trans.GetComponent<UnityEngine.UI.LayoutElement>();
                if (l != null)
                {
                    l.enabled = true;
                }

                UnityEngine.UI.LayoutGroup lg = trans.GetComponent<UnityEngine.UI.LayoutGroup>();
                if (lg != null)
                {
                    lg.enabled = true;
                }

                depth--;
                trans = trans.parent;
            }
        }
    }

    /// <summary>
    /// Moves the "face" child's texture offset to the cell FaceLookConfig returns for this type and
    /// expression index. Reading .material makes a per-renderer copy.
    /// </summary>
    public static void ChangeFaceLookType(Transform host, int index, int type)
    {
        if (host != null)
        {
            Transform faceTrans = host.Find("face");
            if (faceTrans != null)
            {
                SkinnedMeshRenderer face = faceTrans.GetComponent<SkinnedMeshRenderer>();
                if (face != null && face.material != null)
                {
                    face.material.mainTextureOffset = FaceLookConfig.Instance.GetFaceTexOffsetOfType(type, (AvatarFaceLook)index);
                }
            }
        }
    }

    /// <summary>
    /// Same as ChangeFaceLookType with type fixed at 2.
    /// </summary>
    public static void ChangeFaceLook(Transform host, int index)
    {
        if (host != null)
        {
            Transform faceTrans = host.Find("face");
            if (faceTrans != null)
            {
                SkinnedMeshRenderer face = faceTrans.GetComponent<SkinnedMeshRenderer>();
                if (face != null && face.material != null)
                {
                    face.material.mainTextureOffset = FaceLookConfig.Instance.GetFaceTexOffsetOfType(2, (AvatarFaceLook)index);
                }
            }
        }
    }


    /// <summary>
    /// Same as ChangeFaceLookType with type fixed at 0.
    /// </summary>
    [NoToLua]
    public static void ChangeOldFaceLook(Transform host, int index)
    {
        if (host != null)
        {
            Transform faceTrans = host.Find("face");
            if (faceTrans != null)
            {
                SkinnedMeshRenderer face = faceTrans.GetComponent<SkinnedMeshRenderer>();
                if (face != null && face.material != null)
                {
                    face.material.mainTextureOffset = FaceLookConfig.Instance.GetFaceTexOffsetOfType(0, (AvatarFaceLook)index);
                }
            }
        }
    }

    /// <summary>
    /// The running effect coroutine, shared by every ShowUIEffect call, so only one effect runs at
    /// a time.
    /// </summary>
    static Coroutine mEffect = null;
    /// <summary>
    /// Duration read when the coroutine reaches its wait; each call overwrites it.
    /// </summary>
    static float mTimeNeed = 1f;

    /// <summary>
    /// Stops any effect already running before starting a new one that shows go for time seconds
    /// and then hides it.
    /// </summary>
    [NoToLua]
    public static void ShowUIEffect(GameObject go, float time = 1f)
    {
        if (go == null)
        {
            return;
        }

        mTimeNeed = time;
        if (mEffect != null)
        {
            GameMgr.Instance.StopCoroutine(mEffect);
            go.SetActive(false);
            mEffect = null;
        }
        mEffect = GameMgr.Instance.StartCoroutine(ShowUIEffectAnim(go));
    }

    /// <summary>
    /// Clears mEffect when done so the next call does not try to stop a finished coroutine.
    /// </summary>
    static System.Collections.IEnumerator ShowUIEffectAnim(GameObject go)
    {
        go.SetActive(true);
        yield return new WaitForSeconds(mTimeNeed);
        go.SetActive(false);
        mEffect = null;
    }

    /// <summary>
    /// 开启渐变动画
    /// </summary>
    /// <param name="img">渐变的图片</param>
    /// <param name="time">渐变的时间</param>
    /// <param name="from">起始透明度</param>
    /// <param name="to">要变化到的透明度</param>
    public static void StartTweenAlpha(SpriteRenderer img, float time, float from = 1, float to = 0, float delay = 0)
    {
        if (img == null)
        {
            return;
        }
        // Runs on GameMgr, so the fade keeps going after the caller is gone.
        GameMgr.Instance.StartCoroutine(DoAlphaChange(img, time, from, to, delay));
    }

    /// <summary>
    /// Sets alpha to from, then changes it in length equal steps, one per physics step. With time
    /// 1, from 1 and to 0: length = 25 and step = −0.04, ending at 0.
    /// </summary>
    static System.Collections.IEnumerator DoAlphaChange(SpriteRenderer img, float time, float from = 1, float to = 0, float delay = 0)
    {
        img.color = img.color.SetAlpha(from);
        int length = (int)(time * 24 + 1);
        float step = (to - from) / length;

        for (int i = 0; i < length; i++)
        {
            img.color = img.color.SetAlpha(img.color.a + step);
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Uses the item row's Resource name inside the hero library package; a missing row or sprite
    /// keeps the current sprite.
    /// </summary>
    [NoToLua]
    public static void FillDungeonIcon(int id, UnityEngine.UI.Image icon)
    {
        if (icon == null)
        {
            return;
        }

        ItemTable table = DataTableMgr.Instance.GetItemTable(id);
        if (table == null)
        {
            return;
        }

        Sprite sp = ResMgr.Instance.LoadSprite("ui/comm/herolib", table.Resource);
        if (sp != null)
        {
            icon.sprite = sp;
        }
    }

    /// <summary>
    /// The chapter is the last two digits of the dungeon id, so 1203 gives Chapter_3.
    /// </summary>
    [NoToLua]
    public static void FillSceneTitle(int dungeonID, Image img)
    {
        if (img == null)
        {
            return;
        }

        int chapterID = dungeonID % 100;
        img.sprite = ResMgr.Instance.LoadSprite("res/atlas_arenaatlas", "Chapter_" + chapterID);
    }

    /// <summary>
    /// Loads a named sprite from the arena atlas; null inputs are ignored.
    /// </summary>
    [NoToLua]
    public static void FilleGuildRankImg(Image img, string assetName)
    {
        if (img == null || assetName == null)
        {
            return;
        }
        img.sprite = ResMgr.Instance.LoadSprite("res/atlas_arenaatlas", assetName);
    }

    /// <summary>
    /// Applies the scene's shader configuration to t, then BattleConfig's shadow setup. The second
    /// step reads t.gameObject, so t must not be null when BattleConfig exists.
    /// </summary>
    public static void SetSceneSettingShader(Transform t)
    {
        if (SceneSetting.Instance != null && t != null)
        {
            SceneSetting.Instance.SetConfigShader(t, false);
        }

        if (BattleConfig.Instance != null)
        {
            BattleConfig.Instance.SetObjectShadow(t.gameObject);
        }
    }

    /// <summary>
    /// Last attribute gain dictionary, keyed by attribute id.
    /// </summary>
    static Dictionary<int, float> mAttrUpData = new Dictionary<int, float>();

    /// <summary>
    /// Setting it turns each entry into "name+value" text, with the value truncated to an int, adds
    /// it to Message and starts the pop-up coroutine.
    /// </summary>
    public static Dictionary<int, float> AttrUpData
    {
        set
        {
            mAttrUpData = value;
            foreach (KeyValuePair<int, float> p in mAttrUpData)
            {
                string message = string.Empty;
                message += PlayerActorUtil.GetAttrName(p.Key);
                message += "+";
                message += (int)p.Value;
                Message.Enqueue(message);
            }
            ShowAttrUpData();
        }
    }

    /// <summary>
    /// Pending pop-up texts, shown one by one.
    /// </summary>
    static Queue<string> Message = new Queue<string>();
    /// <summary>
    /// Starts the pop-up coroutine on UIManager when mShowAttr is null.
    /// </summary>
    static void ShowAttrUpData()
    {
        if (mShowAttr == null)
        {
            UIManager.Instance.StartCoroutine(ShowAttrUpDataCor());
        }
    }

    static Coroutine mShowAttr = null;
    /// <summary>
    /// Shows one queued text every 0.2 seconds until the queue is empty.
    /// </summary>
    static IEnumerator ShowAttrUpDataCor()
    {
        while (Message.Count > 0)
        {
            string data = Message.Dequeue();
            UIManager.Instance.MessagePopUp(data);
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Uses Unity's object test, so null, non-Unity objects and destroyed objects all give false.
    /// </summary>
    public static bool IsValid(object obj)
    {
        UnityEngine.Object unityObject = obj as UnityEngine.Object;
        if (unityObject)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gives every image under a MaskRect2D that uses the Sprites/RectMask shader its own copy of
    /// that material, so changes made for one mask do not affect images under another. Inactive
    /// children are included.
    /// </summary>
    [NoToLua]
    public static void RecreateMaskMaterial(GameObject go)
    {
        MaskRect2D[] ms = go.GetComponentsInChildren<MaskRect2D>(true);
        foreach (MaskRect2D m in ms)
        {
            Image[] imgs = m.GetComponentsInChildren<Image>(true);
            for (int i = 0; i < imgs.Length; i++)
            {
                if (imgs[i].material != null && imgs[i].material.shader.name == "Sprites/RectMask")
                {
                    imgs[i].material = new Material(imgs[i].material);
                }
            }
        }
    }

    /// <summary>
    /// Adds a listener without removing the earlier ones; the Lua table and scroll position are
    /// passed on.
    /// </summary>
    public static void AddScrollRectValueChangeEvent(ScrollRect scroll, LuaScrollValueChangeListener func, LuaTable table)
    {
        if (scroll != null)
        {
            scroll.onValueChanged.AddListener((Vector2 v) => { func(table, v); });
        }
    }

    /// <summary>
    /// Replaces all listeners before adding, unlike AddLoopScrollRectValueChangeEvent.
    /// </summary>
    public static void SetLoopScrollRectValueChangeEvent(LoopScrollRect scroll, LuaScrollValueChangeListener func, LuaTable table)
    {
        if (scroll != null)
        {
            scroll.onValueChanged.RemoveAllListeners();
            scroll.onValueChanged.AddListener((Vector2 v) => { func(table, v); });
        }
    }

    /// <summary>
    /// Adds to the existing listeners without clearing them.
    /// </summary>
    public static void AddLoopScrollRectValueChangeEvent(LoopScrollRect scroll, LuaScrollValueChangeListener func, LuaTable table)
    {
        if (scroll != null)
        {
            scroll.onValueChanged.AddListener((Vector2 v) => { func(table, v); });
        }
    }

    /// <summary>
    /// Stores the login endpoint type cast from the int.
    /// </summary>
    public static void LoginPlatform(int platform)
    {
        LoginParams.PLATFORM = (LOGIN_ENDPOINT_TYPE)platform;
    }

    /// <summary>
    /// Sets the sorting order on every particle renderer under particle, including inactive ones.
    /// </summary>
    public static void SetParticleSortingOrder(Transform particle, int order)
    {
        if (particle)
        {
            ParticleSystem[] ps = particle.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem p in ps)
            {
                ParticleSystemRenderer right = p.GetComponent<ParticleSystemRenderer>();
                right.sortingOrder = order;
            }
        }
    }

    /// <summary>
    /// Invoke the ToggleEvent for UnityEvent may be not be invoked by Toggle.isOn while invoked by click from camera .
    /// </summary>
    /// <param name="tog">Tog.</param> 
    /// <param name="vp">If set to <c>true</c> vp.</param> 
    public static void ToggleEventInvoke(Toggle tog, bool vp)
    {
        // Calls the toggle's listeners directly with vp, without changing isOn.
        if (tog)
        {
            tog.onValueChanged.Invoke(vp);
        }
    }

    /// <summary>
    /// Values outside the LOW–HIGH range are ignored.
    /// </summary>
    public static void SetGameGraphicQuality(int level)
    {
        if (level >= (int)EnumDefine.GameGraphicLevel.LOW && level <= (int)EnumDefine.GameGraphicLevel.HIGH)
            GameSettings.Instance.GraphicLevel = level;
    }

    public static int GetGameGraphicQuality()
    {
        return GameSettings.Instance.GraphicLevel;
    }

    /// <summary>
    /// Only 1 means enabled. The ocean changes only when the requested state differs and the ocean
    /// object is on the Water layer.
    /// </summary>
    public static void SetOceanEnabled(int enabled)
    {
        if (Ocean.Singleton)
        {
            bool wantEnabled = (enabled == 1);
            if (wantEnabled != Ocean.Singleton.enabled)
            {
                if (Ocean.Singleton.gameObject.layer == LayerMask.NameToLayer("Water"))
                {
                    Ocean.Singleton.enabled = wantEnabled;
                }
            }
        }
    }


    /// <summary>
    /// An empty path targets top itself, and a missing target returns null. A TextShowController on
    /// the target takes the text instead of the Text component. With autoActive, the target is
    /// switched on so the new text is visible.
    /// </summary>
    public static Text FillText(UnityEngine.Transform top, string path, string text, bool autoActive = true)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.Find(path) : top) : null);
        if (t == null)
        {
            return null;
        }

        TextShowController tsc = t.GetComponent<TextShowController>();
        if (tsc != null)
        {
            tsc.content = text;
            if (autoActive && !(t.gameObject.activeSelf))
            {
                t.gameObject.SetActive(true);
            }
            return t.GetComponent<Text>();
        }
        Text lblInput = t.GetComponent<Text>();
        if (lblInput != null)
        {
            lblInput.text = text;
            if (autoActive && !(lblInput.gameObject.activeInHierarchy))
            {
                lblInput.gameObject.SetActive(true);
            }
        }
        return lblInput;
    }

    /// <summary>
    /// Sets the text first, then the label's colour; nothing happens if no Text is found.
    /// </summary>
    public static void FillTextColor(UnityEngine.Transform top, string path, string text, Color color)
    {
        Text lbl = FillText(top, path, text);
        if (lbl != null)
        {
            lbl.color = color;
        }
    }

    /// <summary>
    /// An empty colour string writes plain text; otherwise the text is wrapped in a rich-text
    /// colour tag.
    /// </summary>
    public static void FillTextColor(UnityEngine.Transform top, string path, string text, string colorString = "")
    {
        if (string.IsNullOrEmpty(colorString))
        {
            FillText(top, path, text);
        }
        else
        {
            FillText(top, path, string.Format("<color={0}>{1}</color>", colorString, text));
        }
    }

    /// <summary>
    /// GameObject form of FillText.
    /// </summary>
    public static Text FillTextGo(UnityEngine.GameObject top, string path, string text, bool autoActive = true)
    {
        if (top != null)
        {
            return FillText(top.transform, path, text, autoActive);
        }
        return null;
    }

    /// <summary>
    /// Sets the sprite on the Image at path (top itself when path is empty) and activates it if
    /// autoActive; returns the Image or null.
    /// </summary>
    public static Image FillImage(UnityEngine.Transform top, string path, Sprite sprite, bool autoActive = true)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.Find(path) : top) : null);
        if (t == null)
        {
            return null;
        }

        Image img = t.GetComponent<Image>();
        if (img != null)
        {
            img.sprite = sprite;
            if (autoActive && !(img.gameObject.activeInHierarchy))
            {
                img.gameObject.SetActive(true);
            }

        }
        return img;
    }

    /// <summary>
    /// Tints the Image at the path; missing objects or images are ignored.
    /// </summary>
    [NoToLua]
    public static void SetImageColor(Transform top, string path, Color color)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.Find(path) : top) : null);
        if (t == null)
        {
            return;
        }

        Image img = t.GetComponent<Image>();
        if (img != null)
        {
            img.color = color;
        }
    }

    /// <summary>
    /// Sets the active state and returns the transform, or null if path finds nothing.
    /// </summary>
    public static Transform SetVisible(UnityEngine.Transform top, string path, bool visible)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.Find(path) : top) : null);
        if (t == null)
        {
            return null;
        }
        t.gameObject.SetActive(visible);
        return t;
    }

    /// <summary>
    /// SetActive is called only when activeInHierarchy differs from visible. So under an inactive
    /// parent, hiding makes no call at all.
    /// </summary>
    public static GameObject SetChildActive(GameObject top, string path, bool visible)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.transform.Find(path) : top.transform) : null);
        if (t == null)
        {
            return null;
        }
        if (t.gameObject.activeInHierarchy != visible)
        {
            t.gameObject.SetActive(visible);
        }
        return t.gameObject;
    }

    /// <summary>
    /// Switching off and then on makes the child's components run their disable and enable
    /// callbacks again.
    /// </summary>
    public static GameObject ReactiveChild(GameObject top, string path)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.transform.Find(path) : top.transform) : null);
        if (t == null)
        {
            return null;
        }
        t.gameObject.SetActive(false);
        t.gameObject.SetActive(true);
        return t.gameObject;
    }

    /// <summary>
    /// With reset, earlier click listeners are removed first. After adding, a UI_BUTTON_ON_ADD
    /// event carrying the button's name is dispatched. Returns null if the path or the Button is
    /// missing.
    /// </summary>
    [NoToLua]
    public static Button AddButtonListenerByPath(Transform top, string path, UnityEngine.Events.UnityAction call, bool reset = true)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.Find(path) : top) : null);
        if (t == null)
        {
            return null;
        }

        Button btn = t.GetComponent<Button>();
        if (btn == null)
        {
            return null;
        }

        if (reset)
        {
            btn.onClick.RemoveAllListeners();
        }
        btn.onClick.AddListener(call);
        EventMgr.Instance.DispatchEvent(new CoreEvent(EventID.UI_BUTTON_ON_ADD, btn.name));
        return btn;
    }

    /// <summary>
    /// GameObject form of the Transform overload.
    /// </summary>
    [NoToLua]
    public static Button AddButtonListenerByPath(GameObject top, string path, UnityEngine.Events.UnityAction call, bool reset = true)
    {
        if (top != null)
        {
            return AddButtonListenerByPath(top.transform, path, call, reset);
        }
        return null;
    }

    /// <summary>
    /// Same pattern for a LongPressButton's onLongPress event, with no event dispatch.
    /// </summary>
    [NoToLua]
    public static LongPressButton AddButtonLongPressListenerByPath(Transform top, string path, UnityEngine.Events.UnityAction call, bool reset = true)
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.Find(path) : top) : null);
        if (t == null)
        {
            return null;
        }

        LongPressButton btn = t.GetComponent<LongPressButton>();
        if (btn == null)
        {
            return null;
        }

        if (reset)
        {
            btn.onLongPress.RemoveAllListeners();
        }
        btn.onLongPress.AddListener(call);
        return btn;
    }

    /// <summary>
    /// Extension that finds a component at a child path, or on top itself when path is empty. With
    /// create, a missing component is added.
    /// </summary>
    [NoToLua]
    public static T GetComponentByPath<T>(this GameObject top, string path, bool create = false) where T : Component
    {
        Transform t = (top != null ? ((!string.IsNullOrEmpty(path)) ? top.transform.Find(path) : top.transform) : null);
        if (t != null)
        {
            T comp = t.GetComponent<T>();
            if (comp == null)
            {
                if (create) comp = t.gameObject.AddComponent<T>();
            }
            return comp;
        }
        return null;
    }

    /// <summary>
    /// Transform form, delegating to the GameObject overload.
    /// </summary>
    [NoToLua]
    public static T GetComponentByPath<T>(this Transform top, string path, bool create = false) where T : Component
    {
        if (top != null)
        {
            return GetComponentByPath<T>(top.gameObject, path, create);
        }
        return null;
    }

    /// <summary>
    /// Returns the GameObject at path under top, or null.
    /// </summary>
    [NoToLua]
    public static GameObject FindGo(this Transform top, string path)
    {
        if (top != null)
        {
            Transform t = top.Find(path);
            if (t != null)
            {
                return t.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Skips the work when the Canvas already overrides sorting with the same order. An inactive
    /// object is switched on briefly while the values are set, then switched off again.
    /// </summary>
    public static void SetCanvasSortingOrder(UnityEngine.GameObject go, int sortingOrder)
    {
        if (go == null)
        {
            return;
        }

        UnityEngine.Canvas cv = go.GetComponent<Canvas>();
        if (cv == null)
        {
            return;
        }
        if (cv.overrideSorting && cv.sortingOrder == sortingOrder)
        {
            return;
        }
        bool active = go.activeSelf;
        if (!active)
        {
            go.SetActive(true);
        }

        cv.overrideSorting = true;
        cv.sortingOrder = sortingOrder;

        if (!active)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Per-name copies of materials used by SetGreyMaterial, created on first request.
    /// </summary>
    static Dictionary<string, UnityEngine.Material> GreyMaterials = null;
    [NoToLua]
    public static void SetGreyMaterial(Image img, bool b)
    {
        if (img != null && img.material != null)
        {
            string matName = img.material.name;
            Material mat = null;
            if (GreyMaterials == null) GreyMaterials = new Dictionary<string, Material>();
            if (!GreyMaterials.TryGetValue(matName, out mat))
            {
                mat = Material.Instantiate(img.material) as Material;
                mat.name = matName;
                GreyMaterials.Add(matName, mat);
            }

            img.material = mat;
            if (b)
            {
                mat.SetFloat("_UseGreyScale", 0);
            }
            else
            {
                mat.SetFloat("_UseGreyScale", 1);
            }
        }
    }

    /// <summary>
    /// Disabled-button sprite, loaded once from res/atlas_newcommon.
    /// </summary>
    static Sprite defaultButtonDisableImage = null;
    [NoToLua]
    public static Sprite DefaultButtonDisableImage
    {
        get
        {
            if (defaultButtonDisableImage == null)
            {
                defaultButtonDisableImage = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_grey");
            }
            return defaultButtonDisableImage;
        }
    }

    /// <summary>
    /// Enabled-button sprite, loaded once like the disabled one.
    /// </summary>
    static Sprite defaultButtonEnableImage = null;

    [NoToLua]
    public static Sprite DefaultButtonEnableImage
    {
        get
        {
            if (defaultButtonEnableImage == null)
            {
                defaultButtonEnableImage = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_normal");
            }
            return defaultButtonEnableImage;
        }
    }

    /// <summary>
    /// Swaps the first child Image to the grey sprite without changing interactable.
    /// </summary>
    public static void GreyButton(UnityEngine.UI.Button btn)
    {
        if (btn == null)
        {
            return;
        }

        Image img = btn.GetComponentInChildren<Image>();
        if (img != null)
        {
            img.sprite = DefaultButtonDisableImage;
        }
    }

    /// <summary>
    /// Restores the normal sprite without changing interactable.
    /// </summary>
    public static void RestoreButton(UnityEngine.UI.Button btn)
    {
        if (btn == null)
        {
            return;
        }

        Image img = btn.GetComponentInChildren<Image>();
        if (img != null)
        {
            img.sprite = DefaultButtonEnableImage;
        }
    }

    /// <summary>
    /// Does nothing when the button is already non-interactable, so the sprite is set only on the
    /// change from enabled. With no sprite given, the default grey is used; if that is missing too,
    /// only interactable changes.
    /// </summary>
    public static void DisableButton(Button btn, bool changeImage = true, Sprite sprite = null, Image img = null)
    {
        if (btn == null || !btn.interactable)
        {
            return;
        }

        btn.interactable = false;
        if (changeImage)
        {
            if (sprite == null)
            {
                sprite = DefaultButtonDisableImage;
            }

            if (sprite == null)
            {
                return;
            }

            if (img == null)
            {
                img = btn.GetComponentInChildren<Image>();
            }

            if (img != null)
            {
                img.sprite = sprite;
            }
        }
    }

    /// <summary>
    /// Also writes color into the button's disabledColor, so the tint applies while the button
    /// stays disabled.
    /// </summary>
    public static void DisableButtonWithDisableColor(Button btn, bool changeImage, Sprite sprite, Color color)
    {
        if (btn == null || !btn.interactable)
        {
            return;
        }
        btn.interactable = false;
        ColorBlock clrBlock = btn.colors;
        clrBlock.disabledColor = color;
        btn.colors = clrBlock;

        if (changeImage)
        {
            if (sprite == null)
            {
                sprite = DefaultButtonDisableImage;
            }

            if (sprite == null)
            {
                return;
            }

            Image img = btn.GetComponentInChildren<Image>();
            if (img != null)
            {
                img.sprite = sprite;
            }
        }
    }

    /// <summary>
    /// Mirror of DisableButton: runs only on the change from non-interactable and falls back to the
    /// default normal sprite.
    /// </summary>
    public static void EnableButton(Button btn, bool changeImage = true, Sprite sprite = null, Image img = null)
    {
        if (btn == null || btn.interactable)
        {
            return;
        }

        btn.interactable = true;
        if (changeImage)
        {
            if (sprite == null)
            {
                sprite = DefaultButtonEnableImage;
            }

            if (sprite == null)
            {
                return;
            }

            if (img == null)
            {
                img = btn.GetComponentInChildren<Image>();
            }

            if (img != null)
            {
                img.sprite = sprite;
            }
        }
    }

    /// <summary>
    /// Always sets interactable, even if already true, and loads the named sprite; a missing sprite
    /// leaves the image as it was.
    /// </summary>
    public static void EnableButton(Button btn, string spriteAssetName)
    {
        if (btn == null)
        {
            return;
        }
        btn.interactable = true;
        Sprite sp = ResMgr.Instance.LoadSprite("res/atlas_newcommon", spriteAssetName);
        Image img = btn.GetComponentInChildren<Image>();
        if (img != null && sp != null)
        {
            img.sprite = sp;
        }
    }

    /// <summary>
    /// Counterpart of EnableButton(Button, string).
    /// </summary>
    public static void DisableButton(Button btn, string spriteAssetName)
    {
        if (btn == null)
        {
            return;
        }
        btn.interactable = false;
        Sprite sp = ResMgr.Instance.LoadSprite("res/atlas_newcommon", spriteAssetName);
        Image img = btn.GetComponentInChildren<Image>();
        if (img != null && sp != null)
        {
            img.sprite = sp;
        }
    }

    /// <summary>
    /// Changes only interactable.
    /// </summary>
    public static void SetButtonState(Button btn, bool interactable)
    {
        if (btn == null)
        {
            return;
        }
        btn.interactable = interactable;
    }

    /// <summary>
    /// Sets interactable and then loads the named sprite onto img, or onto the first child Image.
    /// </summary>
    public static void SetButtonState(Button btn, bool interactable, string spriteAssetName, Image img = null)
    {
        if (btn == null)
        {
            return;
        }

        btn.interactable = interactable;
        if (!img)
        {
            img = btn.GetComponentInChildren<Image>();
        }

        if (img)
        {
            Sprite sp = ResMgr.Instance.LoadSprite("res/atlas_newcommon", spriteAssetName);
            if (sp)
            {
                img.sprite = sp;
            }
        }
    }

    /// <summary>
    /// Sets interactable and tints img, or the first child Image.
    /// </summary>
    public static void SetButtonState(Button btn, bool interactable, Color color, Image img = null)
    {
        if (btn == null)
        {
            return;
        }

        btn.interactable = interactable;
        if (!img)
        {
            img = btn.GetComponentInChildren<Image>();
        }

        if (img)
        {
            img.color = color;
        }
    }

    /// <summary>
    /// Sets both colour and sprite; the colour is applied even if the sprite fails to load.
    /// </summary>
    public static void SetButtonState(Button btn, bool interactable, string spriteAssetName, Color color, Image img = null)
    {
        if (btn == null)
        {
            return;
        }

        btn.interactable = interactable;
        if (!img)
        {
            img = btn.GetComponentInChildren<Image>();
        }

        if (img)
        {
            img.color = color;
            Sprite sp = ResMgr.Instance.LoadSprite("res/atlas_newcommon", spriteAssetName);
            if (sp)
            {
                img.sprite = sp;
            }
        }
    }

    /// <summary>
    /// A null sprite ends the call after interactable has been set.
    /// </summary>
    public static void SetButtonState(Button btn, bool interactable, Sprite sprite, Image img = null)
    {
        if (btn == null)
        {
            return;
        }

        btn.interactable = interactable;
        if (!sprite)
        {
            return;
        }

        if (!img)
        {
            img = btn.GetComponentInChildren<Image>();
        }

        if (img)
        {
            img.sprite = sprite;
        }
    }

    /// <summary>
    /// A null sprite ends the call before the colour is applied too.
    /// </summary>
    public static void SetButtonState(Button btn, bool interactable, Sprite sprite, Color color, Image img = null)
    {
        if (btn == null)
        {
            return;
        }

        btn.interactable = interactable;
        if (!sprite)
        {
            return;
        }

        if (!img)
        {
            img = btn.GetComponentInChildren<Image>();
        }

        if (img)
        {
            img.sprite = sprite;
            img.color = color;
        }
    }

    /// <summary>
    /// Guarantees the parameters carry overlap = true, whether or not the field was present, and
    /// creates parameters when none are given.
    /// </summary>
    [NoToLua]
    public static void OpenOverlapPage(int pageId, JSONObject param = null)
    {
        if (param == null)
        {
            param = new JSONObject();
        }

        if (param.HasField("overlap"))
        {
            param.SetField("overlap", true);
        }
        else
        {
            param.AddField("overlap", true);
        }

        UIManager.Instance.OpenPage(pageId, param);
    }

    /// <summary>
    /// Shared corner buffer, reused by every call.
    /// </summary>
    static Vector3[] vector3Array4 = new Vector3[4];
    [NoToLua]
    public static Rect ConvertRectTransformRectToViewRect(Camera camera, RectTransform rt)
    {
        // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right in that order.
        // So corners 0 and 2 give the viewport rect's origin and opposite corner.
        rt.GetWorldCorners(vector3Array4);
        Vector3[] corners = vector3Array4;
        corners[0] = camera.WorldToViewportPoint(corners[0]);
        corners[2] = camera.WorldToViewportPoint(corners[2]);

        return new Rect(new Vector2(corners[0].x, corners[0].y), new Vector2(corners[2].x - corners[0].x, corners[2].y - corners[0].y));
    }

    /// <summary>
    /// Reads the int as packed RGBA from the highest byte down. 0xFF8000FF gives (1, 0.502, 0, 1).
    /// </summary>
    [NoToLua]
    public static Color IntToColor(uint intValue)
    {
        return new Vector4(intValue >> 24, ((intValue >> 16) & 0xFF), (intValue >> 8 & 0xFF), (intValue & 0xFF)) / 255;
    }

    /// <summary>
    /// Null-safe toggle for the layout group.
    /// </summary>
    public static void SetHorizontalLayoutState(HorizontalLayoutGroup hlg, bool b)
    {
        if (hlg != null)
        {
            hlg.enabled = b;
        }
    }

    /// <summary>
    /// Chat faces are loaded by name from ui/comm/skin; an empty name returns null.
    /// </summary>
    [NoToLua]
    public static Sprite LoadChatFace(string faceName)
    {
        if (string.IsNullOrEmpty(faceName))
        {
            return null;
        }

        Sprite sp = ResMgr.Instance.LoadSprite("ui/comm/skin", faceName);
        return sp;
    }

    /// <summary>
    /// Accepts a GameObject or a Transform, and changes state only when activeSelf differs.
    /// </summary>
    public static void SetGameObjectActive(object obj, bool bActive)
    {
        if(obj != null)
        {
            UnityEngine.GameObject o = (obj as UnityEngine.GameObject);
            if ((bool)o && o.activeSelf != bActive)
            {
                o.SetActive(bActive);
            }
            else
            {
                UnityEngine.Transform t = obj as UnityEngine.Transform;
                if ((bool)t && t.gameObject.activeSelf != bActive)
                {
                    t.gameObject.SetActive(bActive);
                }
            }
        }
    }

    /// <summary>
    /// Lua-friendly version of IsValid that returns 1 or 0.
    /// </summary>
    public static int IsValidObject(object obj)
    {
        UnityEngine.Object unityObject = obj as UnityEngine.Object;
        if (unityObject)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// If the package is already available, the sprite is set at once. Otherwise the package name
    /// is remapped and the sprite loads asynchronously, and the callback sets it only when the
    /// first sprite came back. preserveAspect is switched on in either path when asked.
    /// </summary>
    [NoToLua]
    public static void SyncSetImage(Image img, string package, string assetname, bool resetPreserveAspect = false)
    {
        if (ResMgr.Instance.HasSpritePackage(package))
        {
            img.sprite = ResMgr.Instance.LoadSprite(package, assetname);

            if (resetPreserveAspect)
            {
                img.preserveAspect = true;
            }
        }
        else
        {
            package = ResMgr.Instance.GetAssetRemappingPackage(package, assetname);
            var auto_preserveAspect = resetPreserveAspect;
            ResMgr.Instance.LoadMultiSpriteAsset(package, new string[] { assetname }, (Sprite[] sprites) =>
            {
                if (sprites != null && sprites.Length > 0 && sprites[0] != null)
                {
                    img.sprite = sprites[0];
                }

                if (auto_preserveAspect)
                {
                    img.preserveAspect = true;
                }
            });
        }
    }

    /// <summary>
    /// From 1000 up, the count is shown in thousands with one decimal, so 1500 gives "1.5K" and
    /// 1000 gives "1.0K". Lower counts are shown as they are.
    /// </summary>
    public static string ShowItemCount(int count)
    {
        if (count >= 1000)
        {
            return (count / 1000f).ToString("F1") + "K";
        }
        else
        {
            return count.ToString();
        }
    }

    /// <summary>
    /// Index 0–3 picks the ultra, advance, third and fourth auto skill. Any other index or missing
    /// skill hides itemGo. The name goes to the "Name" child and the icon to the "ImgSkill" child.
    /// </summary>
    public static void FillPlayerSkillInfo(PlayerActor actor, int index, GameObject itemGo)
    {
        if (actor == null || itemGo == null)
        {
            return;
        }

        BaseSkill skl = null;
        if (index == 0)
        {
            skl = actor.UltraSkill;
        }
        else if (index == 1)
        {
            skl = actor.AdvanceSkill;
        }
        else if (index == 2)
        {
            skl = actor.AutoSkill03;
        }
        else if (index == 3)
        {
            skl = actor.AutoSkill04;
        }

        Log.d("Hello FillPlayerSkillInfo {0}", index);
        if (skl == null)
        {
            itemGo.SetActive(false);
            return;
        }

        Log.d("hello skill name: {0}", skl.SkillName);
        if (!itemGo.activeSelf)
        {
            itemGo.SetActive(true);
        }

        Transform trans = itemGo.transform.Find("Name");
        Text lblName = null;
        if (trans)
        {
            lblName = trans.GetComponent<Text>();
            if (lblName)
            {
                lblName.text = skl.SkillName;
            }
        }

        trans = itemGo.transform.Find("ImgSkill");
        Image imgSkill = null;
        if (trans)
        {
            imgSkill = trans.GetComponent<Image>();
            if (imgSkill)
            {
                imgSkill.sprite = LoadSkillSprite(skl.SkillDataInfo.skillIcon);
            }
        }
    }

    /// <summary>
    /// Boss order differs: 0 and 1 are the third and fourth auto skills, 2 is the advance skill and
    /// 3 the first auto skill.
    /// </summary>
    public static void FillBaseBossSkillInfo(PlayerActor actor, int index, GameObject itemGo)
    {
        if (actor == null || itemGo == null)
        {
            return;
        }

        BaseSkill skl = null;
        if (index == 0)
        {
            skl = actor.AutoSkill03;
        }
        else if (index == 1)
        {
            skl = actor.AutoSkill04;
        }
        else if (index == 2)
        {
            skl = actor.AdvanceSkill;
        }
        else if (index == 3)
        {
            skl = actor.AutoSkill01;
        }


        Log.d("Hello FillBaseBossSkillInfo {0}", index);
        if (skl == null)
        {
            itemGo.SetActive(false);
            return;
        }

        Log.d("hello skill name: {0}", skl.SkillName);
        if (!itemGo.activeSelf)
        {
            itemGo.SetActive(true);
        }

        Transform trans = itemGo.transform.Find("Name");
        Text lblName = null;
        if (trans)
        {
            lblName = trans.GetComponent<Text>();
            if (lblName)
            {
                lblName.text = skl.SkillName;
            }
        }

        trans = itemGo.transform.Find("ImgSkill");
        Image imgSkill = null;
        if (trans)
        {
            imgSkill = trans.GetComponent<Image>();
            if (imgSkill)
            {
                Log.d("hello skill icon: {0}", skl.SkillDataInfo.skillIcon);
                imgSkill.sprite = LoadSkillSprite(skl.SkillDataInfo.skillIcon);
            }
        }
    }

    /// <summary>
    /// Loads "Icon_" plus the fellow's mark string from the get-hero atlas; a missing sprite keeps
    /// the current one.
    /// </summary>
    [NoToLua]
    public static void FillGetFellowSABByFellow(Image img, PlayerActor fellow)
    {
        if (img == null || fellow == null)
        {
            return;
        }

        Sprite sp = ResMgr.Instance.LoadSprite("res/atlas_gethero", "Icon_" + fellow.RoleMarkStr);
        if (sp != null)
        {
            img.sprite = sp;
        }
    }

    /// <summary>
    /// Half-body art is named "role-" plus the role's ActorType; an unknown role returns null.
    /// </summary>
    [NoToLua]
    public static Sprite LoadRoleHalfBody(int roleid)
    {
        RoleTable table = DataTableMgr.Instance.GetRoleTable(roleid);
        if (table == null)
        {
            return null;
        }
        return ResMgr.Instance.LoadSprite("res/heropaint", "role-" + table.ActorType);
    }

    /// <summary>
    /// Moves the fighter and turns it to face forward; a null fighter is ignored.
    /// </summary>
    public static void SetFighterTransform(Fighter fighter, Vector3 pos, Vector3 forward)
    {
        if (fighter != null)
        {
            fighter.SetPosition(pos);
            fighter.LookForward(forward);
        }
    }

    /// <summary>
    /// Loads the grey sprite material from Resources for the image.
    /// </summary>
    public static void FillGreyMaterial(Image img)
    {
        if (img == null)
        {
            return;
        }

        Material spriteGreyMat = Resources.Load<Material>("Res/UI/Material/SpritesGreyMaterial");
        img.material = spriteGreyMat;
    }

    /// <summary>
    /// Checks direct children first, then searches each child's subtree depth-first and returns the
    /// first match.
    /// </summary>
    [NoToLua]
    public static GameObject FindChildByName(GameObject go, string name)
    {
        if (go == null || string.IsNullOrEmpty(name))
        {
            return null;
        }

        Transform child = null;
        child = go.transform.Find(name);
        if (child != null)
        {
            return child.gameObject;
        }

        if (go.transform.childCount > 0)
        {
            GameObject result = null;
            for (int i = 0; i < go.transform.childCount; i++)
            {
                result = FindChildByName(go.transform.GetChild(i).gameObject, name);
                if (result != null)
                {
                    break;
                }
            }

            return result;
        }

        return null;
    }

    /// <summary>
    /// The NPC row's NpcId is used as the role id for icon, stars and type, while the frame uses
    /// the NPC id itself. Each part is looked for by child name: ImgFellow, ImgFrame, GrpStar,
    /// Level and Kind. The level is always blanked.
    /// </summary>
    [NoToLua]
    public static void FillFellowSkinForEnemy(int playerNpcId, GameObject fellowGo, bool isShowLevel = true)
    {
        if (fellowGo == null)
        {
            return;
        }

        NpcTable npcTable = DataTableMgr.Instance.GetNpcTable(playerNpcId);
        if (npcTable == null)
        {
            return;
        }

        int playerID = npcTable.NpcId;
        Transform trans = fellowGo.transform.Find("ImgFellow");
        Image imgHead;
        if (trans != null)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead != null)
            {
                FillIcon(playerID, imgHead);
                imgHead.material = null;
            }
        }

        trans = fellowGo.transform.Find("ImgFrame");
        if (trans != null)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead != null)
            {
                FillNpcHeroFrameByID(playerNpcId, imgHead);
                imgHead.material = null;
                imgHead.type = Image.Type.Simple;
            }
        }

        trans = fellowGo.transform.Find("GrpStar");
        if (trans != null)
        {
            // A slot array as long as the role's maximum star count is built from children Star0,
            // Star1…; missing children stay null and FillFellowStar skips them.
            int maxStar = PlayerActorUtil.GetRoleMaxStar(playerID);
            GameObject[] star = new GameObject[maxStar];
            for (int i = 0; i < star.Length; i++)
            {
                Transform t_star = trans.Find("Star" + i);
                star[i] = t_star == null ? null : t_star.gameObject;
            }
            FillFellowStar(PlayerActorUtil.GetRoleStar(playerID), star);
        }

        trans = fellowGo.transform.Find("Level");
        if (trans != null)
        {
            Text lblLevel = trans.GetComponent<Text>();
            if (lblLevel != null)
            {
                lblLevel.text = string.Empty;
            }
        }

        trans = fellowGo.transform.Find("Kind");
        if (trans != null)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead != null)
            {
                FillFellowMainType(PlayerActorUtil.GetRoleCharacterType(playerID), imgHead);
            }
        }
    }

    /// <summary>
    /// Same layout as the id overload, filled from a live PlayerActor. With isShowLevel, a level of
    /// 0 still shows blank.
    /// </summary>
    [NoToLua]
    public static void FillFellowSkinForEnemy(PlayerActor player, GameObject fellowGo, bool isShowLevel = true)
    {
        if (player == null || fellowGo == null)
        {
            return;
        }

        Transform trans = fellowGo.transform.Find("ImgFellow");
        Image imgHead;
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                FillIcon(player, imgHead);
                imgHead.material = null;
            }
        }

        trans = fellowGo.transform.Find("ImgFrame");
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                FillFrame(player, imgHead);
                imgHead.material = null;
                imgHead.type = Image.Type.Simple;
            }
        }

        trans = fellowGo.transform.Find("GrpStar");
        if (trans)
        {
            int maxStar = player.MaxStar;
            GameObject[] star = new GameObject[maxStar];
            for (int i = 0; i < star.Length; i++)
            {
                Transform t_star = trans.Find("Star" + i);
                star[i] = t_star == null ? null : t_star.gameObject;
            }
            FillFellowStar(player.Star, star);
        }

        trans = fellowGo.transform.Find("Level");
        if (trans)
        {
            Text lblLevel = trans.GetComponent<Text>();
            if (lblLevel)
            {
                if (isShowLevel)
                {
                    lblLevel.text = player.Level != 0 ? player.Level.ToString() : string.Empty;
                }
                else
                {
                    lblLevel.text = string.Empty;
                }
            }
        }

        trans = fellowGo.transform.Find("Kind");
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                FillFellowMainType(player, imgHead);
            }
        }
    }

    /// <summary>
    /// A null player only resets the icon to icon-000002. Otherwise isHave false greys the icon and
    /// frame and blanks the level. isShowFragment then chooses a Filled fragment frame or the
    /// normal frame. showFlag 1 or 2 picks a flag sprite; 0 hides the flag.
    /// </summary>
    public static void FillFellowSkin(PlayerActor player, GameObject fellowGo, bool isHave = true, bool isShowFragment = true, int showFlag = 0)
    {
        if (fellowGo == null)
        {
            return;
        }
        if (player == null)
        {
            Transform trans = fellowGo.transform.Find("ImgFellow");
            if (trans)
            {
                Image imgHead = trans.GetComponent<Image>();
                if (imgHead)
                {
                    imgHead.sprite = ResMgr.Instance.LoadSprite("ui/comm/herolib", "icon-000002");
                }
            }
        }
        else
        {
            Transform trans = fellowGo.transform.Find("ImgFellow");
            Image imgHead;
            if (trans)
            {
                imgHead = trans.GetComponent<Image>();
                if (imgHead)
                {
                    // A fellow with no IconName gets the placeholder icon, and the material is
                    // left unchanged.
                    if (player.IconName == null)
                    {
                        imgHead.sprite = ResMgr.Instance.LoadSprite("ui/comm/herolib", "icon-000002");
                    }
                    else
                    {
                        FillIcon(player, imgHead);
                        if (isHave)
                        {
                            imgHead.material = null;
                        }
                        else
                        {
                            FillGreyMaterial(imgHead);
                        }
                    }
                }
            }

            trans = fellowGo.transform.Find("ImgFrame");
            if (trans)
            {
                imgHead = trans.GetComponent<Image>();
                if (imgHead)
                {
                    if (isHave)
                    {
                        FillFrame(player, imgHead);
                        imgHead.material = null;
                        imgHead.type = Image.Type.Simple;
                    }
                    else
                    {
                        if (isShowFragment)
                        {
                            FillFragmentFrame(player, imgHead);
                            FillGreyMaterial(imgHead);
                            // Filled type lets the frame show only part of itself according to its
                            // fill amount.
                            imgHead.type = Image.Type.Filled;
                        }
                        else
                        {
                            FillFrame(player, imgHead);
                            FillGreyMaterial(imgHead);
                            imgHead.type = Image.Type.Simple;
                        }
                    }
                }
            }

            trans = fellowGo.transform.Find("GrpStar");
            if (trans)
            {
                int maxStar = player.MaxStar;
                GameObject[] star = new GameObject[maxStar];
                for (int i = 0; i < star.Length; i++)
                {
                    Transform t_star = trans.Find("Star" + i);
                    star[i] = t_star == null ? null : t_star.gameObject;
                }
                FillFellowStar(player.Star, star);
            }

            trans = fellowGo.transform.Find("Level");
            if (trans)
            {
                Text lblLevel = trans.GetComponent<Text>();
                if (lblLevel)
                {
                    if (isHave)
                    {
                        lblLevel.text = player.Level != 0 ? player.Level.ToString() : string.Empty;
                    }
                    else
                    {
                        lblLevel.text = string.Empty;
                    }
                }
            }

            trans = fellowGo.transform.Find("Kind");
            if (trans)
            {
                imgHead = trans.GetComponent<Image>();
                if (imgHead)
                {
                    FillFellowMainType(player, imgHead);
                }
            }

            trans = fellowGo.transform.Find("Flag");
            if (trans)
            {
                if (showFlag > 0)
                {
                    Image imgFlag = trans.GetComponent<Image>();
                    if (showFlag == 1)
                        MLManager.SetImage(imgFlag, "Adjutan_bar_yism");
                    else if (showFlag == 2)
                        MLManager.SetImage(imgFlag, "Adjutan_bar_yisz");
                    trans.gameObject.SetActive(true);
                }
                else
                {
                    trans.gameObject.SetActive(false);
                }

            }

            trans = fellowGo.transform.Find("Name");
            if (trans)
            {
                FillText(fellowGo.transform, "Name", player.Name);
            }
        }
    }

    /// <summary>
    /// Ranking version that works from ids and numbers. rankFellowInfo must not be null; the frame
    /// comes from quality and star count rather than a live fellow.
    /// </summary>
    [NoToLua]
    public static void FillFellowSkin(RankFellowInfo rankFellowInfo, GameObject fellowGo, bool isHave = true, bool isShowFragment = true)
    {
        if (fellowGo == null)
        {
            return;
        }
        Transform trans = fellowGo.transform.Find("ImgFellow");
        Image imgHead;
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                FillIcon(rankFellowInfo.id, imgHead);
                if (isHave)
                {
                    imgHead.material = null;
                }
                else
                {
                    FillGreyMaterial(imgHead);
                }
            }
        }

        trans = fellowGo.transform.Find("ImgFrame");
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                if (isHave)
                {
                    FillHeroFrame(rankFellowInfo.quality, imgHead, rankFellowInfo.star);
                    imgHead.material = null;
                    imgHead.type = Image.Type.Simple;
                }
                else
                {
                    if (isShowFragment)
                    {
                        FillFragmentFrame(rankFellowInfo.quality, imgHead);
                        FillGreyMaterial(imgHead);
                        imgHead.type = Image.Type.Filled;
                    }
                    else
                    {
                        FillHeroFrame(rankFellowInfo.quality, imgHead, rankFellowInfo.star);
                        FillGreyMaterial(imgHead);
                        imgHead.type = Image.Type.Simple;
                    }
                }
            }
        }

        trans = fellowGo.transform.Find("GrpStar");
        if (trans)
        {
            int maxStar = PlayerActorUtil.GetRoleMaxStar(rankFellowInfo.id);
            GameObject[] star = new GameObject[maxStar];
            for (int i = 0; i < star.Length; i++)
            {
                Transform t_star = trans.Find("Star" + i);
                star[i] = t_star == null ? null : t_star.gameObject;
            }
            FillFellowStar(rankFellowInfo.star, star);
        }

        trans = fellowGo.transform.Find("Level");
        if (trans)
        {
            Text lblLevel = trans.GetComponent<Text>();
            if (lblLevel)
            {
                if (isHave)
                {
                    lblLevel.text = rankFellowInfo.level != 0 ? rankFellowInfo.level.ToString() : string.Empty;
                }
                else
                {
                    lblLevel.text = string.Empty;
                }
            }
        }

        trans = fellowGo.transform.Find("Kind");
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(rankFellowInfo.id);
                if (roleTable != null)
                {
                    FillFellowMainType(roleTable.CharacterType, imgHead);
                }
            }
        }
    }

    /// <summary>
    /// Same as the ranking overload, filled from the player-page fellow record.
    /// </summary>
    [NoToLua]
    public static void FillFellowSkin(UIViewPlayerPage.stPlayerFellowInfo info, GameObject fellowGo, bool isHave = true, bool isShowFragment = true)
    {
        if (fellowGo == null)
        {
            return;
        }
        Transform trans = fellowGo.transform.Find("ImgFellow");
        Image imgHead;
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                FillIcon(info.fellowId, imgHead);
                if (isHave)
                {
                    imgHead.material = null;
                }
                else
                {
                    FillGreyMaterial(imgHead);
                }
            }
        }

        trans = fellowGo.transform.Find("ImgFrame");
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                if (isHave)
                {
                    FillHeroFrame(info.quality, imgHead, info.star);
                    imgHead.material = null;
                    imgHead.type = Image.Type.Simple;
                }
                else
                {
                    if (isShowFragment)
                    {
                        FillFragmentFrame(info.quality, imgHead);
                        FillGreyMaterial(imgHead);
                        imgHead.type = Image.Type.Filled;
                    }
                    else
                    {
                        FillHeroFrame(info.quality, imgHead, info.star);
                        FillGreyMaterial(imgHead);
                        imgHead.type = Image.Type.Simple;
                    }
                }
            }
        }

        trans = fellowGo.transform.Find("GrpStar");
        if (trans)
        {
            int maxStar = PlayerActorUtil.GetRoleMaxStar(info.fellowId);
            GameObject[] star = new GameObject[maxStar];
            for (int i = 0; i < star.Length; i++)
            {
                Transform t_star = trans.Find("Star" + i);
                star[i] = t_star == null ? null : t_star.gameObject;
            }
            FillFellowStar(info.star, star);
        }

        trans = fellowGo.transform.Find("Level");
        if (trans)
        {
            Text lblLevel = trans.GetComponent<Text>();
            if (lblLevel)
            {
                if (isHave)
                {
                    lblLevel.text = info.level != 0 ? info.level.ToString() : string.Empty;
                }
                else
                {
                    lblLevel.text = string.Empty;
                }
            }
        }

        trans = fellowGo.transform.Find("Kind");
        if (trans)
        {
            imgHead = trans.GetComponent<Image>();
            if (imgHead)
            {
                RoleTable roleTable = DataTableMgr.Instance.GetRoleTable(info.fellowId);
                if (roleTable != null)
                {
                    FillFellowMainType(roleTable.CharacterType, imgHead);
                }
            }
        }
    }

    /// <summary>
    /// A zero sortingOrder is taken as "leave unchanged". Otherwise a Canvas is added if needed and
    /// set to override sorting with the given order.
    /// </summary>
    [NoToLua]
    public static void SetGameObjectCanvasOrder(GameObject go, int sortingOrder)
    {
        if (go == null ||sortingOrder == 0)
        {
            return;
        }

        Canvas c = go.GetComponent<Canvas>();
        if (c == null)
        {
            c = go.AddComponent<Canvas>();
        }
        c.overrideSorting = true;
        c.sortingOrder = sortingOrder;
    }

    /// <summary>
    /// Adds a GraphicRaycaster when missing, so graphics under that object's own Canvas can receive
    /// pointer events.
    /// </summary>
    [NoToLua]
    public static void SetGameObjectGraphicRaycaster(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        GraphicRaycaster graphic = go.GetComponent<GraphicRaycaster>();
        if (graphic == null)
        {
            graphic = go.AddComponent<GraphicRaycaster>();
        }
    }

    /// <summary>
    /// Clears any existing click listeners, or adds a Button, then adds call as the only listener.
    /// </summary>
    [NoToLua]
    public static void SetGameObjectButton(GameObject go, UnityEngine.Events.UnityAction call)
    {
        if (go == null || call == null)
        {
            return;
        }

        Button btn = go.GetComponent<Button>();
        if (btn)
        {
            btn.onClick.RemoveAllListeners();
        }
        else
        {
            btn = go.AddComponent<Button>();
        }
        if (call != null)
        {
            btn.onClick.AddListener(call);
        }
    }

    /// <summary>
    /// Ensures a Button exists and has no click listeners.
    /// </summary>
    [NoToLua]
    public static void SetGameObjectButton(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        Button btn = go.GetComponent<Button>();
        if (btn)
        {
            btn.onClick.RemoveAllListeners();
        }
        else
        {
            btn = go.AddComponent<Button>();
        }
    }

    /// <summary>
    /// Loads "role-" plus the fellow's ID from the hero paint package; a missing sprite keeps the
    /// current one.
    /// </summary>
    [NoToLua]
    public static void FillGetFellowScrollPaintByFellow(Image img, PlayerActor fellow)
    {
        if (img == null || fellow == null)
        {
            return;
        }

        Sprite sp = ResMgr.Instance.LoadSprite("res/heropaint", "role-" + fellow.ID);
        if (sp != null)
        {
            img.sprite = sp;
        }
    }

    /// <summary>
    /// Disables the Button component itself instead of setting interactable, so clicks and
    /// transitions stop, and swaps between the normal and grey sprites.
    /// </summary>
    public static void SetButtonColorAndEnable(GameObject go, bool isEnable)
    {
        if (go == null)
        {
            return;
        }
        Image img = go.GetComponent<Image>();
        Button btn = go.GetComponent<Button>();
        if (isEnable)
        {
            if (img != null)
            {
                img.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_normal");
            }
            if (btn != null)
            {
                btn.enabled = true;
            }
        }
        else
        {
            if (img != null)
            {
                img.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_grey");
            }
            if (btn != null)
            {
                btn.enabled = false;
            }
        }
    }

    /// <summary>
    /// Enables or disables every active child Button component, changing only those whose state
    /// differs.
    /// </summary>
    [NoToLua]
    public static void SetGameObjectChildButtonStatus(GameObject go, bool isEnable)
    {
        if (go == null)
        { 
            return;
        }

        Button[] btnList = go.GetComponentsInChildren<Button>();
        if (btnList != null && btnList.Length > 0)
        {
            foreach (var btn in btnList)
            {
                if (btn != null && btn.enabled != isEnable)
                {
                    btn.enabled = isEnable;
                }
            }
        }
    }

    /// <summary>
    /// Single-object version: changes enabled only when it differs.
    /// </summary>
    [NoToLua]
    public static void SetGameObjectButtonStatus(GameObject go,bool isEnable)
    {
        if (go == null)
        {
            return;
        }

        Button btn = go.GetComponent<Button>();
        if (btn != null && btn.enabled != isEnable)
        {
            btn.enabled = isEnable;
        }
    }

    /// <summary>
    /// Swaps only the sprite; the Button component is untouched.
    /// </summary>
    [NoToLua]
    public static void SetButtonColor(GameObject go, bool isEnable)
    {
        if (go == null)
        {
            return;
        }
        Image img = go.GetComponent<Image>();
        if (isEnable)
        {
            if (img != null)
            {
                img.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_normal");
            }
        }
        else
        {
            if (img != null)
            {
                img.sprite = ResMgr.Instance.LoadSprite("res/atlas_newcommon", "btn_grey");
            }
        }
    }

    /// <summary>
    /// Finds the Image at path (parent itself when path is empty) and fills the item's icon into
    /// it.
    /// </summary>
    [NoToLua]
    public static void FillIcon(Transform parent, string path, VirtualItem vi)
    {
        Transform t = (parent != null ? ((!string.IsNullOrEmpty(path)) ? parent.Find(path) : parent) : null);

        if (t == null)
        {
            return;
        }

        Image img = t.GetComponent<Image>();
        if (img != null)
        {
            FillIcon(vi, img);
        }
    }

    /// <summary>
    /// Replaces every "icon" in the item's icon name with "ship" and loads the result from
    /// ui/icon/ship, so "icon_1001" becomes "ship_1001". vi must not be null.
    /// </summary>
    [NoToLua]
    public static void FillPublicShipInfoIcon(Transform parent,string path,VirtualItem vi)
    {
        Transform t = (parent != null ? ((!string.IsNullOrEmpty(path)) ? parent.Find(path) : parent) : null);

        if (t == null)
        {
            return;
        }

        Image img = t.GetComponent<Image>();
        if (img != null)
        {
            //修改船只Icon为ship开头的船只图片
            string tempStr = vi.IconName;
            tempStr = tempStr.Replace("icon", "ship");
            img.sprite = ResMgr.Instance.LoadSprite("ui/icon/ship", tempStr);
        }
    }

    /// <summary>
    /// Applies the breakthrough and exclusive frame rules to the Image at the path.
    /// </summary>
    [NoToLua]
    public static void FillEquipFrame(Transform parent, string path, EquipItemNew equip)
    {
        Transform t = (parent != null ? ((!string.IsNullOrEmpty(path)) ? parent.Find(path) : parent) : null);

        if (t == null)
        {
            return;
        }

        Image img = t.GetComponent<Image>();
        if (img != null)
        {
            FillFrame(equip, img, true);
        }
    }

    /// <summary>
    /// A breakthrough adds a formatted prefix and raises the colour quality by one, and refinement
    /// adds "+count". For quality 3, breakthrough 2 and refine 5, the prefix and name are followed
    /// by "+5" and coloured with ColorInfo.rank[3].
    /// </summary>
    [NoToLua]
    public static void FillEquipName(Text lbl, EquipItemNew equip)
    {
        if (lbl == null || equip == null)
        {
            return;
        }

        string nameStr = equip.Name;
        int quality = equip.Quality;

        if (equip.BreakthroughLevel > 0)
        {
            nameStr = string.Format(KeywordsMgr.T("MSG_EQUIP_BREAKTHROUTH_LEVEL"), equip.BreakthroughLevel) + equip.Name;
            quality++;
        }

        if (equip.EquipRefineCount > 0)
        {
            nameStr += "+" + equip.EquipRefineCount;
        }

        lbl.text = string.Format("<color={0}>{1}</color>", ColorInfo.rank[quality - 1], nameStr);
    }

    /// <summary>
    /// Switches the Image at the path between the grey material and null, which returns it to the
    /// default.
    /// </summary>
    [NoToLua]
    public static void FillGreyMaterial(Transform parent, string path,bool isGrey)
    {
        Transform t = (parent != null ? ((!string.IsNullOrEmpty(path)) ? parent.Find(path) : parent) : null);

        if (t == null)
        {
            return;
        }

        Image img = t.GetComponent<Image>();
        if (img != null)
        {
            if (isGrey)
            {
                FillGreyMaterial(img);
            }
            else
            {
                img.material = null;
            }
        }
    }


    /// <summary>
    /// Applies the same active state to every direct child; grandchildren keep their own state.
    /// </summary>
    public static void SetChildVisible(Transform parent, bool visible)
    {
        if (parent == null)
        {
            return;
        }

        for (int i = 0; i < parent.childCount; ++i)
        {
            parent.GetChild(i).gameObject.SetActive(visible);
        }

    }

    /// <summary>
    /// 将公告数据库中的<color>文本<color>转换为快照中的<color=#FFFFFFFF>文本</color>格式
    /// </summary>
    /// <returns></returns>
    /// <param name="text">库中文本信息.</param>
    /// <param name="quality">根据背包中对应物品品阶来返回相应的快照格式.18阶以下.</param>
    [NoToLua]
    public static string TransformTextColorTag(string text, int quality)
    {
        // quality must be at least 1, since it picks entry quality − 1 of the colour table. A null
        // or empty text is returned as it is.
        if (string.IsNullOrEmpty(text))
            return text;
        return text.Replace("<color>", string.Format("<color={0}>", EnumInfo.FontColorInfo.ColorQualitiy[quality - 1]));
    }

    /// <summary>
    /// Turns the fighter along the offset and sends it to its current position plus the offset.
    /// </summary>
    public static void FighterRunOffset(Fighter fighter, Vector3 offset)
    {
        if (fighter != null)
        {
            fighter.LookForward(offset.normalized);
            fighter.AutoMoveTo(fighter.Position + offset);
        }
    }

    /// <summary>
    /// Reads the global LuaPageIDs table. Lua numbers usually arrive as double, but float and int
    /// are also accepted. Missing table, missing key or any other type gives 0; a missing table
    /// makes ret a boxed 0 that takes the int branch.
    /// </summary>
    [NoToLua]
    public static int LuaPageId(string idName)
    {
        LuaTable table = LuaScriptMgr.Instance.GetLuaTable("LuaPageIDs");
        object ret = table == null ? 0 : table[idName];

        if (ret == null)
        {
            return 0;
        }

        System.Type t = ret.GetType();
        if (t == typeof(double))
        {
            return (int)(double)ret;
        }
        else if (t == typeof(float))
        {
            return (int)(float)ret;
        }
        else if (t == typeof(int))
        {
            return (int)ret;
        }

        return 0;
    }

    /// <summary>
    /// Parses "#RRGGBB" or "#RRGGBBAA". "#80FF00" gives (0.502, 1, 0, 1), and "#80FF0040" sets
    /// alpha to 64/255. Any parse failure, including null or a short string, returns white.
    /// </summary>
    [NoToLua]
    public static Color StringToColor(string colorStr)
    {
        try
        {
            int r = Convert.ToInt32(colorStr.Substring(1, 2), 16);
            int g = Convert.ToInt32(colorStr.Substring(3, 2), 16);
            int b = Convert.ToInt32(colorStr.Substring(5, 2), 16);
            int a = 255;
            if (colorStr.Length > 7)
            {
                a = Convert.ToInt32(colorStr.Substring(7, 2), 16);
            }
            return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
        }
        catch (Exception)
        {
        }
        return Color.white;
    }

    /// <summary>
    /// Returns the table's icon name, or Flaglogo08 for an unknown id, the same fallback
    /// FillGuildFlag uses.
    /// </summary>
    public static string GetAllianceFlagIcon(int flagId)
    {
        AllianceIconAndColorTable table = DataTableMgr.Instance.GetAllianceIconAndColorTable(flagId);
        if (table == null)
        {
            return "Flaglogo08";
        }
        return table.EntryValue;
    }

    /// <summary>
    /// Parses the table's colour string, or the fixed fallback, through StringToColor.
    /// </summary>
    public static Color GetAllianceFlagColor(int colorid)
    {
        AllianceIconAndColorTable table = DataTableMgr.Instance.GetAllianceIconAndColorTable(colorid);
        if (table == null)
        {
            return StringToColor("#F74737FF");
        }
        return StringToColor(table.EntryValue);
    }

    /// <summary>
    /// Returns the achievement icon name, or an empty string for an unknown level.
    /// </summary>
    public static string GetAllianceAchieveIcon(int achieve_level)
    {
        AllianceAchievementTable table = DataTableMgr.Instance.GetAllianceAchievementTable(achieve_level);
        if (table == null)
        {
            return string.Empty;
        }

        return table.Icon;
    }

    /// <summary>
    /// Background counterpart of GetAllianceAchieveIcon.
    /// </summary>
    public static string GetAllianceAchieveBgIcon(int achieve_level)
    {
        AllianceAchievementTable table = DataTableMgr.Instance.GetAllianceAchievementTable(achieve_level);
        if (table == null)
        {
            return string.Empty;
        }

        return table.BgIcon;
    }

    /// <summary>
    /// The item table supplies the icon name, and the id and type passed in choose the package. An
    /// unknown id returns null.
    /// </summary>
    public static Sprite LoadItemIconByIdType(int id, int type)
    {
        ItemTable table = DataTableMgr.Instance.GetItemTable(id);
        if (table == null)
        {
            return null;
        }

        return ResMgr.Instance.LoadSprite(GetIconPackageName(id, type), table.Icon);
    }

    /// <summary>
    /// Fragments are decided from the table, the other branches from the type argument. Equipment
    /// with ExclusiveId above 0 gets the exclusive border. Gems split at GemQuality 5, fellows use
    /// the hero border by quality rank, and everything else uses border_item_ plus the table
    /// quality.
    /// </summary>
    public static Sprite LoadItemFrameByIdType(int id, int type)
    {
        ItemTable tableItem = DataTableMgr.Instance.GetItemTable(id);
        if (tableItem == null)
        {
            return null;
        }

        if (tableItem.IsFragment)
        {
            return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_piece_" + tableItem.Quality);
        }

        EItemType equipType = (EItemType)type;
        if (equipType == EItemType.SHIP)
        {
            return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_ship");
        }
        else if (equipType == EItemType.EQUIP)
        {
            EquipTable tableEquip = DataTableMgr.Instance.GetEquipTable(id);
            if (tableEquip != null && tableEquip.ExclusiveId > 0)
            {
                return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_zhuanshu_" + tableItem.Quality);
            }
            return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + tableItem.Quality);
        }
        else if (equipType == EItemType.GEM)
        {
            GemItem gem = new GemItem(id);
            if (gem.GemQuality >= 5)
            {
                return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_treasure_" + gem.Quality);
            }
            else
            {
                return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + gem.GemQuality);
            }
        }
        else if (equipType == EItemType.FELLOW)
        {
            return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_hero_" + PlayerActorUtil.GetQualityRank(tableItem.Quality));
        }

        return ResMgr.Instance.LoadSprite("ui/comm/framelib", "border_item_" + tableItem.Quality);
    }

    /// <summary>
    /// Reading .material gives this renderer its own instance. The float is written only when the
    /// shader has the _refpartfrom1to0 property.
    /// </summary>
    public static void ChangeCityFloorRefPart(GameObject go, float val)
    {
        if (go == null)
        {
            return;
        }

        MeshRenderer mr = go.GetComponent<MeshRenderer>();

        if (mr == null)
        {
            return;
        }

        Material mat = mr.material;
        if (mat.HasProperty("_refpartfrom1to0"))
        {
            mat.SetFloat("_refpartfrom1to0", val);
        }
    }


    /// <summary>
    /// Shows or hides every object that carries an NpcMove, including inactive ones.
    /// </summary>
    public static void SetSceneMoveNpcVis(GameObject go, bool vis)
    {
        if (go == null)
        {
            return;
        }

        NpcMove[] moves = go.GetComponentsInChildren<NpcMove>(true);
        if (moves == null || moves.Length == 0)
        {
            return;
        }

        for (int i = 0; i < moves.Length; ++i)
        {
            moves[i].gameObject.SetActive(vis);
        }
    }

    /// <summary>
    /// A slot named in visibleSlotNames is set to white and is never checked against the invisible
    /// list, so visible wins. A slot in invisibleSlotNames becomes fully transparent, since white
    /// times 0 is all zero. Slots in neither list keep their colour.
    /// </summary>
    public static void SetSpineSlot(GameObject go, string[] visibleSlotNames, string[] invisibleSlotNames)
    {
        if (go == null)
        {
            return;
        }

        SkeletonAnimator skeleton = go.GetComponent<SkeletonAnimator>();
        if (skeleton == null)
        {
            return;
        }
        Spine.ExposedList<Spine.Slot> slots = skeleton.Skeleton.Slots;
        for (int i = 0; i < slots.Count; ++i)
        {
            Spine.Slot slot = slots.Items[i];
            string name = slot.Data.Name;
            bool visible = false;
            for (int n = 0; n < visibleSlotNames.Length; ++n)
            {
                if (visibleSlotNames[n] == name)
                {
                    visible = true;
                    break;
                }
            }

            if (visible)
            {
                slot.SetColor(Color.white);
                continue;
            }

            bool invisible = false;

            for (int n = 0; n < invisibleSlotNames.Length; ++n)
            {
                if (invisibleSlotNames[n] == name)
                {
                    invisible = true;
                    break;
                }
            }

            if (invisible)
            {
                slot.SetColor(Color.white * 0f);
            }
        }
    }

    /// <summary>
    /// Sets the fade time and disables and then re-enables the component, so its enable callback
    /// runs again and the fade restarts.
    /// </summary>
    public static void FadoutSpine(GameObject go, float fadeTime)
    {
        if (go == null)
        {
            return;
        }

        SpineFadeout fadeOut = go.GetComponent<SpineFadeout>(true);
        fadeOut.fadeoutTime = fadeTime;
        fadeOut.waitAnimation = false;
        fadeOut.enabled = false;
        fadeOut.enabled = true;
    }

    /// <summary>
    /// Returns null when no page is open; otherwise asks the page for its buttons.
    /// </summary>
    public static Button[] GetAllButtonsOnCurrentPage(bool includeInactive = false)
    {
        if (UIManager.Instance.CurrentPage == null)
        {
            return null;
        }

        return UIManager.Instance.CurrentPage.GetAllButtons(includeInactive);
    }

    public static Toggle[] GetAllTogglesOnCurrentPage(bool includeInactive = false)
    {
        if (UIManager.Instance.CurrentPage == null)
        {
            return null;
        }

        return UIManager.Instance.CurrentPage.GetAllToggles(includeInactive);
    }

    public static TutorialButton[] GetAllTutorialBtnsOnCurrentPage(bool includeInactive = false)
    {
        if (UIManager.Instance.CurrentPage == null)
        {
            return null;
        }

        return UIManager.Instance.CurrentPage.GetAllTutorialButtons(includeInactive);
    }

    public static Button[] GetAllButtonsOnCurrentScene(bool includeInactive = false)
    {
        if (UIManager.Instance.CurrentScreen == null)
        {
            return null;
        }

        return UIManager.Instance.CurrentScreen.GetAllButtons(includeInactive);
    }

    public static Toggle[] GetAllTogglesOnCurrentScene(bool includeInactive = false)
    {
        if (UIManager.Instance.CurrentScreen == null)
        {
            return null;
        }

        return UIManager.Instance.CurrentScreen.GetAllToggles(includeInactive);
    }

    public static TutorialButton[] GetAllTutorialBtnsOnCurrentScene(bool includeInactive = false)
    {
        if (UIManager.Instance.CurrentScreen == null)
        {
            return null;
        }

        return UIManager.Instance.CurrentScreen.GetAllTutorialButtons(includeInactive);
    }

    /// <summary>
    /// Asks the open page first and falls back to the current screen only when the page gave null.
    /// An empty array from the page is returned as it is.
    /// </summary>
    public static TutorialButton[] GetAllTutorials(bool includeInactive = false)
    {
        TutorialButton[] results = null;
        if (UIManager.Instance.CurrentPage != null)
        {
            results = UIManager.Instance.CurrentPage.GetAllTutorialButtons(includeInactive);
        }

        if (results == null && UIManager.Instance.CurrentScreen != null)
        {
            results = UIManager.Instance.CurrentScreen.GetAllTutorialButtons(includeInactive);
        }

        return results;
    }

    /// <summary>
    /// True only when a page is open and it reports a running page animation.
    /// </summary>
    public static bool IsPageAnimationOnCurrentPage()
    {
        return UIManager.Instance.CurrentPage != null && UIManager.Instance.CurrentPage.IsPageAnimation;
    }

    public static void HideCurrentScreen()
    {
        if (UIManager.Instance.CurrentScreen == null)
        {
            return;
        }

        UIManager.Instance.CurrentScreen.Hide();
    }

    /// <summary>
    /// Points the follow component at the target, camera and offset, then disables and re-enables
    /// it so its enable callback runs with the new values.
    /// </summary>
    public static void SetUIFollowTarget(GameObject uiElement, GameObject targetGo, Camera cam, Vector2 offset)
    {
        if (uiElement == null || targetGo == null)
        {
            return;
        }

        UIFollowTarget follow = uiElement.GetComponent<UIFollowTarget>(true);

        follow.camera3D = cam;
        follow.followTarget = targetGo.transform;
        follow.offset = offset;
        follow.enabled = false;
        follow.enabled = true;
    }

    /// <summary>
    /// For each loaded scene, or only the named one: the first root named RealTimeLight is
    /// disabled, roots starting with realtime_shadow are disabled, and shadow_collider is enabled.
    /// Because shadow_collider is a root, it is active in the hierarchy once enabled, so
    /// DisableShadow is set to false.
    /// </summary>
    public static void SetShadownLightByQuality(string sceneName = null)
    {
        if (string.IsNullOrEmpty(sceneName))
        {
            for (int i = 0; i < SceneManager.sceneCount; ++i)
            {
                var scene = SceneManager.GetSceneAt(i);
                if (scene.isLoaded && scene.IsValid())
                {
                    var roots = scene.GetRootGameObjects();
                    for (int j = 0; j < roots.Length; ++j)
                    {
                        if (roots[j].name.CompareTo("RealTimeLight") == 0)
                        {
                            roots[j].SetActive(false);
                            break;
                        }
                    }

                    for (int j = 0; j < roots.Length; ++j)
                    {
                        if (roots[j].name.StartsWith("realtime_shadow"))
                        {
                            roots[j].SetActive(false);
                        }
                        else if (roots[j].name == "shadow_collider")
                        {
                            roots[j].SetActive(true);
                            FS_ShadowManager.Manager().DisableShadow = !roots[j].activeInHierarchy;
                        }
                    }
                }
            }
        }
        else
        {
            var scene = UnityEngine.SceneManagement.SceneManager.GetSceneByName(sceneName);
            if (scene.isLoaded && scene.IsValid())
            {
                var roots = scene.GetRootGameObjects();
                for (int i = 0; i < roots.Length; ++i)
                {
                    if (roots[i].name.CompareTo("RealTimeLight") == 0)
                    {
                        roots[i].SetActive(false);
                        break;
                    }
                }

                for (int i = 0; i < roots.Length; ++i)
                {
                    if (roots[i].name.StartsWith("realtime_shadow"))
                    {
                        roots[i].SetActive(false);
                    }
                    else if (roots[i].name == "shadow_collider")
                    {
                        roots[i].SetActive(true);
                        FS_ShadowManager.Manager().DisableShadow = !roots[i].activeInHierarchy;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes the values to the FormatTextField at the path and asks it to validate them; a missing
    /// field is ignored.
    /// </summary>
    [NoToLua]
    public static void SetFormatTextFieldValues(Transform t, string path, string[] vals)
    {
        FormatTextField ftf = GetComponentByPath<FormatTextField>(t, path, false);
        if (ftf == null)
        {
            return;
        }
        ftf.args = vals;
        ftf.ValidateArgs();
    }

    /// <summary>
    /// Every value in the Lua table must be a string, because each one is cast directly.
    /// </summary>
    public static void SetFormatTextFieldValues(Transform t, string path, LuaTable valsTbl)
    {
        object[] vals = valsTbl.ToArrayDepth();
        string[] tmpVals = new string[vals.Length];
        for (int i = 0; i < tmpVals.Length; ++i)
        {
            tmpVals[i] = (string)vals[i];
        }

        SetFormatTextFieldValues(t, path, tmpVals);
    }

    /// <summary>
    /// Adds the mover if missing, sets start, end, duration and delay, resets it and places the
    /// element at start at once.
    /// </summary>
    public static void RunTimeMoveUIElement(GameObject go, Vector3 start, Vector3 end, float time, float delayStartTime)
    {
        RuntimeMoveUIElement run = go.GetComponent<RuntimeMoveUIElement>();
        if (run == null)
        {
            run = go.AddComponent<RuntimeMoveUIElement>();
        }

        run.start = start;
        run.end = end;
        run.time = time;
        run.delayStartTime = delayStartTime;
        run.Reset();
        if (!run.enabled)
        {
            run.enabled = true;
        }
        RectTransform rectTrans = go.transform as RectTransform;
        if (rectTrans != null)
        {
            rectTrans.anchoredPosition3D = start;
        }
    }

    /// <summary>
    /// Stops a mover only when one is present and enabled.
    /// </summary>
    public static void StopRunTimeMoveUIElement(GameObject go)
    {
        RuntimeMoveUIElement run = go.GetComponent<RuntimeMoveUIElement>();
        if (run != null && run.enabled)
        {
            run.Stop();
        }
    }

    /// <summary>
    /// Fills the format string with the Lua values. A format error returns the format string
    /// unchanged.
    /// </summary>
    public static string FormatString(string strFormat, LuaTable valsTbl)
    {
        try
        {
            object[] vals = valsTbl.ToArrayDepth();
            return string.Format(strFormat, vals);
        }
        catch (Exception)
        {
            return strFormat;
        }
    }

    /// <summary>
    /// Returns the table name, or an empty string for an unknown id.
    /// </summary>
    public static string GetItemName(int id)
    {
        ItemTable table = DataTableMgr.Instance.GetItemTable(id);

        if (table != null)
        {
            return table.Name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the table quality, or −1 for an unknown id.
    /// </summary>
    public static int GetItemQuality(int id)
    {
        ItemTable table = DataTableMgr.Instance.GetItemTable(id);
        if (table != null)
        {
            return table.Quality;
        }
        return -1;
    }

    /// <summary>
    /// Passes the scene id and dungeon id to the DungeonItem constructor in that order.
    /// </summary>
    public static DungeonItem CreateDungeonItem(int sceneId, int dungeonId)
    {
        DungeonItem dungeon = new DungeonItem(sceneId, dungeonId);
        return dungeon;
    }

    /// <summary>
    /// go must not be null; the sort order is set and logged only when a SkeletonAnimation is
    /// present.
    /// </summary>
    public static void SetSpineSortOrder(GameObject go, int order)
    {
        SkeletonAnimation anim = go.GetComponent<SkeletonAnimation>();
        if (anim != null)
        {
            anim.sortOrder = order;
            Log.W("SetSpineSortOrder;{0}", anim.sortOrder);
        }
    }

    /// <summary>
    /// t must not be null; a missing path returns null.
    /// </summary>
    public static T FindComponent<T>(this Transform t, string path) where T : Component
    {
        Transform tf = t.Find(path);
        if (tf == null)
        {
            return null;
        }
        else
        {
            return tf.gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// go must not be null.
    /// </summary>
    public static T FindComponent<T>(this GameObject go, string path) where T : Component
    {
        return FindComponent<T>(go.transform, path);
    }

    /// <summary>
    /// When written as c.GetComponent&lt;T&gt;(), C# picks Component's own instance method over an
    /// extension, so this body runs when called as UIUtility.GetComponent&lt;T&gt;(c).
    /// </summary>
    public static T GetComponent<T>(this Component c) where T : Component
    {
        return c.gameObject.GetComponent<T>();
    }

    /// <summary>
    /// Accepts an optional '#' and six or eight hex digits. Eight digits put alpha in the lowest
    /// byte. "#FF8000" gives (1, 0.502, 0, 1), and "FF800080" gives alpha 128/255.
    /// </summary>
    public static Color ConvertColorString(string strColor)
    {
        if (strColor.StartsWith("#"))
        {
            strColor = strColor.Substring(1);
        }
        bool hasAlpha = strColor.Length > 6;
        uint packed = Convert.ToUInt32(strColor, 16);
        float alpha = 1.0f;
        if (hasAlpha)
        {
            alpha = (packed % 256) / 255.0f;
            packed /= 256;
        }

        float b = (packed % 256) / 255.0f;
        packed /= 256;
        float g = (packed % 256) / 255.0f;
        packed /= 256;
        float r = (packed % 256) / 255.0f;

        return new Color(r, g, b, alpha);
    }

    /// <summary>
    /// Grades 1–3 use star sprites and higher grades use moon sprites counted from 1, so grade 4
    /// gives icon_moon01.
    /// </summary>
    public static Sprite LoadStarSprite(int starGrade)
    {
        if (starGrade <= 3)
        {
            return ResMgr.Instance.LoadSprite("ui/comm/framelib", "icon_star" + starGrade);
        }
        else
        {
            return ResMgr.Instance.LoadSprite("ui/comm/framelib", "icon_moon0" + (starGrade - 3));
        }
    }
    //填写武将星级
    public static void FillStarLevel(GameObject grpStar, int level, int maxStarCount)
    {
        if (grpStar == null)
        {
            return;
        }

        // Each full round of maxStarCount stars raises the grade by one, and the remainder slots
        // show one grade higher. maxStarCount must be above 0. With level 7 and max 5: slots 0–1
        // get grade 2 and slots 2–4 grade 1. With level 3 and max 5: slots 0–2 get grade 1 and
        // slots 3–4 grade 0, which hides them.
        int starGrade = level / maxStarCount;
        int localStarCount = level % maxStarCount;
        Sprite fullStarSprite = null;
        Sprite star = null;
        int starGradeLocal = 0;
        Sprite starGradeLocalSprite = null;

        for (int i = 0; i < maxStarCount; i++)
        {
            if (i < localStarCount)
            {
                if (star == null)
                {
                    star = LoadStarSprite(starGrade + 1);
                }
                starGradeLocal = starGrade + 1;
                starGradeLocalSprite = star;
            }
            else
            {
                if (starGrade > 0)
                {
                    if (fullStarSprite == null)
                    {
                        fullStarSprite = LoadStarSprite(starGrade);
                    }

                }
                starGradeLocal = starGrade;
                starGradeLocalSprite = fullStarSprite;
            }

            Transform starTrans = grpStar.transform.Find("Star" + i);
            // A slot that needs a star but has no "Star" + index child is cloned from Star0 under
            // the same parent. A missing Star0 logs and stops.
            if (starTrans == null && starGradeLocal > 0)
            {
                Transform starTrans0 = grpStar.transform.Find("Star0");
                if (starTrans0 == null)
                {
                    Log.E("error, can not found Star0!");
                    return;
                }
                starTrans = UnityEngine.Object.Instantiate(starTrans0.gameObject, starTrans0.parent).transform;
                starTrans.localScale = starTrans0.localScale;
                starTrans.name = "Star" + i;
            }
            if (starGradeLocal == 0)
            {
                if (starTrans != null)
                {
                    starTrans.gameObject.SetActive(false);
                }
                continue;
            }
            starTrans.gameObject.SetActive(true);
            Image img = starTrans.GetComponent<Image>();
            img.sprite = starGradeLocalSprite;
        }
    }

    /// <summary>
    /// Empty paths skip that part. itemGo must not be null when any path is given.
    /// </summary>
    public static void FillComplexItem(int itemId, int num, GameObject itemGo, string iconPath, string framePath, string numPath, string namePath, bool enableInfoHandler)
    {
        FillComplexItem(itemId, num,
          !string.IsNullOrEmpty(iconPath) ? itemGo.FindComponent<Image>(iconPath) : null,
          !string.IsNullOrEmpty(framePath) ? itemGo.FindComponent<Image>(framePath) : null,
          !string.IsNullOrEmpty(numPath) ? itemGo.FindComponent<Text>(numPath) : null,
          !string.IsNullOrEmpty(namePath) ? itemGo.FindComponent<Text>(namePath) : null,
          enableInfoHandler);
    }

    /// <summary>
    /// Fills icon, frame, count and name from a VirtualItem built from the id. With
    /// enableInfoHandler, the click button is looked for on the icon, then on its parents, and
    /// added to the icon if none exists. Its listeners are replaced by one that shows the item's
    /// details.
    /// </summary>
    public static void FillComplexItem(int itemId, int num, Image imgIcon, Image imgFrame, Text lblNum, Text lblName, bool enableInfoHandler)
    {
        VirtualItem item = VirtualItem.Creator(itemId);
        if (imgIcon != null)
        {
            FillIcon(item, imgIcon);
        }
        if (imgFrame != null)
        {
            FillFrame(item, imgFrame);
        }
        if (lblNum != null)
        {
            lblNum.text = num.ToString();
        }

        if (lblName != null)
        {
            lblName.text = item.Name;
        }

        if (enableInfoHandler)
        {
            Button btn = null;
            if (imgIcon != null)
            {
                btn = imgIcon.GetComponent<Button>();
            }
            if (btn == null && imgIcon != null)
            {
                btn = imgIcon.gameObject.GetComponentInParent<Button>();
            }
            if (btn == null && imgIcon != null)
            {
                btn = imgIcon.gameObject.AddComponent<Button>();
            }

            if (btn != null)
            {
                btn.onClick.RemoveAllListeners();
                int showItemId = itemId;
                btn.onClick.AddListener(() =>
                {
                    UIMessage.Instance.ShowDetailInfoByID(showItemId, btn.transform as RectTransform);
                });
            }

        }
    }

    /// <summary>
    /// Thin wrapper around MLManager.SetImage.
    /// </summary>
    public static void SetMLImage(Image img, string spriteName)
    {
        MLManager.SetImage(img, spriteName);
    }

    /// <summary>
    /// Sets the image only when the path resolves to an object with an Image.
    /// </summary>
    public static void FillMLImage(Transform top, string imgPath, string spriteName)
    {
        if (top != null && top.Find(imgPath) != null)
        {
            Image icon = top.Find(imgPath).gameObject.GetComponent<Image>();
            if (icon != null)
                SetMLImage(icon, spriteName);
        }
    }

    /// <summary>
    /// Gets both head and frame ids from chat data and returns only the head id.
    /// </summary>
    public static int GetChatHeadIdOfPlayer(int playerId)
    {
        int headId, frameId;
        ChatDataMgr.Instance.GetPlayerId(playerId, out headId, out frameId);
        return headId;
    }

    public static void SyncUIPosition(RectTransform setRt, RectTransform targetRt, Vector2 offset)
    {
        if (setRt == null || targetRt == null)
        {
            return;
        }


        // Converts the target's pivot to screen space, then adds size × (0.5 − pivot) to move it
        // to the rect centre. With size 200×100 and pivot (0, 1) that adds (100, −50). The result
        // and offset are mapped into setRt's parent space and used as its anchored position.
        Vector2 screenPoint = UIManager.Instance.UICamera.WorldToScreenPoint(targetRt.position);
        Vector2 pivotOffset = Vector2.Scale(targetRt.rect.size, 0.5f * Vector2.one - targetRt.pivot);
        screenPoint += pivotOffset;
        screenPoint += offset;

        Vector2 res;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(setRt.parent as RectTransform, screenPoint,
            UIManager.Instance.UICamera, out res);

        setRt.anchoredPosition = res;
    }

}
