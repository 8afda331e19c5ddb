/*
 * Exposes the static UIUtility helpers to Lua scripts. Register hands the name-to-function table
 * regs and the field table fields to LuaScriptMgr.RegisterLib under the Lua name "UIUtility".
 * After that, each Lua call lands in one of the static wrappers below. Every wrapper reads its
 * arguments from the Lua stack by position, converts them to the C# types the helper expects,
 * calls the matching UIUtility method and returns the number of values it pushed back. Wrappers
 * for overloaded helpers count the stack with lua_gettop, and some also test argument types with
 * CheckTypes; they raise a Lua error when no shape matches. Listener wrappers turn a Lua function
 * into a C# delegate that calls back into the same Lua state on each UI event.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Holds no instance state. The only shared data are the three static tables, which Register and
/// GetClassType read and nothing here writes after initialization.
/// </summary>
public class UIUtilityWrap
{
	/// <summary>
	/// Maps each Lua-visible name to its wrapper. Scripts call the string key, so renaming a string
	/// changes the script API even if the C# method keeps its name. "New" maps to a wrapper that
	/// only raises an error, so scripts cannot construct UIUtility through this table.
	/// </summary>
	private static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("SetTextColorWithShadow", SetTextColorWithShadow),
		new LuaMethod("SetNoTransition", SetNoTransition),
		new LuaMethod("FillGuildFlagWithAchievementLevel", FillGuildFlagWithAchievementLevel),
		new LuaMethod("FillGuildFlag", FillGuildFlag),
		new LuaMethod("FillCurrencyText", FillCurrencyText),
		new LuaMethod("FillSpesialIcon", FillSpesialIcon),
		new LuaMethod("FillIcon", FillIcon),
		new LuaMethod("SetSpineAnimationName", SetSpineAnimationName),
		new LuaMethod("FillEmptyFrame", FillEmptyFrame),
		new LuaMethod("FillFrameByID", FillFrameByID),
		new LuaMethod("FillNpcHeroFrameByID", FillNpcHeroFrameByID),
		new LuaMethod("FillFrame", FillFrame),
		new LuaMethod("FillFrameByQuality", FillFrameByQuality),
		new LuaMethod("FillPlayerFrame", FillPlayerFrame),
		new LuaMethod("FillPlayerIcon", FillPlayerIcon),
		new LuaMethod("FillPlayerSpecialIcon", FillPlayerSpecialIcon),
		new LuaMethod("GetQualityName", GetQualityName),
		new LuaMethod("FillFellowMark", FillFellowMark),
		new LuaMethod("FillFellowMainAttributeIcon", FillFellowMainAttributeIcon),
		new LuaMethod("FillFellowStar", FillFellowStar),
		new LuaMethod("FillNewBookStar", FillNewBookStar),
		new LuaMethod("FillFellow", FillFellow),
		new LuaMethod("FillSkill", FillSkill),
		new LuaMethod("InstantiateGameObject", InstantiateGameObject),
		new LuaMethod("FillCurrency", FillCurrency),
		new LuaMethod("IsCurrency", IsCurrency),
		new LuaMethod("ReceiveRewardWithRawData", ReceiveRewardWithRawData),
		new LuaMethod("ReceiveReward", ReceiveReward),
		new LuaMethod("ReceiveEquip", ReceiveEquip),
		new LuaMethod("ReceiveRewardFromServer", ReceiveRewardFromServer),
		new LuaMethod("ReveiveGemFromServer", ReveiveGemFromServer),
		new LuaMethod("LoadSprite", LoadSprite),
		new LuaMethod("FillGreyMaterial", FillGreyMaterial),
		new LuaMethod("FillWorldMapDefaultMaterial", FillWorldMapDefaultMaterial),
		new LuaMethod("FillGreyMaterialWithMask", FillGreyMaterialWithMask),
		new LuaMethod("LuaFillGreyMaterialWithMask", LuaFillGreyMaterialWithMask),
		new LuaMethod("FillDefaultMaterial", FillDefaultMaterial),
		new LuaMethod("GetDayofWeek", GetDayofWeek),
		new LuaMethod("RemoveButtonAllListsners", RemoveButtonAllListsners),
		new LuaMethod("InitPage", InitPage),
		new LuaMethod("DestroyObject", DestroyObject),
		new LuaMethod("DestroyComponent", DestroyComponent),
		new LuaMethod("AddButtonListener", AddButtonListener),
		new LuaMethod("AddToggleListener", AddToggleListener),
		new LuaMethod("ChangeAnimationSpeed", ChangeAnimationSpeed),
		new LuaMethod("SetGameObjectLayer", SetGameObjectLayer),
		new LuaMethod("DelaySetGameObjectLayer", DelaySetGameObjectLayer),
		new LuaMethod("PrepareBossRenderTexture", PrepareBossRenderTexture),
		new LuaMethod("ReleaseBossRenderTexture", ReleaseBossRenderTexture),
		new LuaMethod("RandomRole", RandomRole),
		new LuaMethod("GetShader", GetShader),
		new LuaMethod("IsAnimatorPlaying", IsAnimatorPlaying),
		new LuaMethod("ChangeFaceLookType", ChangeFaceLookType),
		new LuaMethod("ChangeFaceLook", ChangeFaceLook),
		new LuaMethod("StartTweenAlpha", StartTweenAlpha),
		new LuaMethod("SetSceneSettingShader", SetSceneSettingShader),
		new LuaMethod("IsValid", IsValid),
		new LuaMethod("AddScrollRectValueChangeEvent", AddScrollRectValueChangeEvent),
		new LuaMethod("SetLoopScrollRectValueChangeEvent", SetLoopScrollRectValueChangeEvent),
		new LuaMethod("AddLoopScrollRectValueChangeEvent", AddLoopScrollRectValueChangeEvent),
		new LuaMethod("LoginPlatform", LoginPlatform),
		new LuaMethod("SetParticleSortingOrder", SetParticleSortingOrder),
		new LuaMethod("ToggleEventInvoke", ToggleEventInvoke),
		new LuaMethod("SetGameGraphicQuality", SetGameGraphicQuality),
		new LuaMethod("GetGameGraphicQuality", GetGameGraphicQuality),
		new LuaMethod("SetOceanEnabled", SetOceanEnabled),
		new LuaMethod("FillText", FillText),
		new LuaMethod("FillTextColor", FillTextColor),
		new LuaMethod("FillTextGo", FillTextGo),
		new LuaMethod("FillImage", FillImage),
		new LuaMethod("SetVisible", SetVisible),
		new LuaMethod("SetChildActive", SetChildActive),
		new LuaMethod("ReactiveChild", ReactiveChild),
		new LuaMethod("SetCanvasSortingOrder", SetCanvasSortingOrder),
		new LuaMethod("GreyButton", GreyButton),
		new LuaMethod("RestoreButton", RestoreButton),
		new LuaMethod("DisableButton", DisableButton),
		new LuaMethod("DisableButtonWithDisableColor", DisableButtonWithDisableColor),
		new LuaMethod("EnableButton", EnableButton),
		new LuaMethod("SetButtonState", SetButtonState),
		new LuaMethod("SetHorizontalLayoutState", SetHorizontalLayoutState),
		new LuaMethod("SetGameObjectActive", SetGameObjectActive),
		new LuaMethod("IsValidObject", IsValidObject),
		new LuaMethod("ShowItemCount", ShowItemCount),
		new LuaMethod("FillPlayerSkillInfo", FillPlayerSkillInfo),
		new LuaMethod("FillBaseBossSkillInfo", FillBaseBossSkillInfo),
		new LuaMethod("SetFighterTransform", SetFighterTransform),
		new LuaMethod("FillFellowSkin", FillFellowSkin),
		new LuaMethod("SetButtonColorAndEnable", SetButtonColorAndEnable),
		new LuaMethod("SetChildVisible", SetChildVisible),
		new LuaMethod("FighterRunOffset", FighterRunOffset),
		new LuaMethod("GetAllianceFlagIcon", GetAllianceFlagIcon),
		new LuaMethod("GetAllianceFlagColor", GetAllianceFlagColor),
		new LuaMethod("GetAllianceAchieveIcon", GetAllianceAchieveIcon),
		new LuaMethod("GetAllianceAchieveBgIcon", GetAllianceAchieveBgIcon),
		new LuaMethod("LoadItemIconByIdType", LoadItemIconByIdType),
		new LuaMethod("LoadItemFrameByIdType", LoadItemFrameByIdType),
		new LuaMethod("ChangeCityFloorRefPart", ChangeCityFloorRefPart),
		new LuaMethod("SetSceneMoveNpcVis", SetSceneMoveNpcVis),
		new LuaMethod("SetSpineSlot", SetSpineSlot),
		new LuaMethod("FadoutSpine", FadoutSpine),
		new LuaMethod("GetAllButtonsOnCurrentPage", GetAllButtonsOnCurrentPage),
		new LuaMethod("GetAllTogglesOnCurrentPage", GetAllTogglesOnCurrentPage),
		new LuaMethod("GetAllTutorialBtnsOnCurrentPage", GetAllTutorialBtnsOnCurrentPage),
		new LuaMethod("GetAllButtonsOnCurrentScene", GetAllButtonsOnCurrentScene),
		new LuaMethod("GetAllTogglesOnCurrentScene", GetAllTogglesOnCurrentScene),
		new LuaMethod("GetAllTutorialBtnsOnCurrentScene", GetAllTutorialBtnsOnCurrentScene),
		new LuaMethod("GetAllTutorials", GetAllTutorials),
		new LuaMethod("IsPageAnimationOnCurrentPage", IsPageAnimationOnCurrentPage),
		new LuaMethod("HideCurrentScreen", HideCurrentScreen),
		new LuaMethod("SetUIFollowTarget", SetUIFollowTarget),
		new LuaMethod("SetShadownLightByQuality", SetShadownLightByQuality),
		new LuaMethod("SetFormatTextFieldValues", SetFormatTextFieldValues),
		new LuaMethod("RunTimeMoveUIElement", RunTimeMoveUIElement),
		new LuaMethod("StopRunTimeMoveUIElement", StopRunTimeMoveUIElement),
		new LuaMethod("FormatString", FormatString),
		new LuaMethod("GetItemName", GetItemName),
		new LuaMethod("GetItemQuality", GetItemQuality),
		new LuaMethod("CreateDungeonItem", CreateDungeonItem),
		new LuaMethod("SetSpineSortOrder", SetSpineSortOrder),
		new LuaMethod("ConvertColorString", ConvertColorString),
		new LuaMethod("LoadStarSprite", LoadStarSprite),
		new LuaMethod("FillStarLevel", FillStarLevel),
		new LuaMethod("FillComplexItem", FillComplexItem),
		new LuaMethod("SetMLImage", SetMLImage),
		new LuaMethod("FillMLImage", FillMLImage),
		new LuaMethod("GetChatHeadIdOfPlayer", GetChatHeadIdOfPlayer),
		new LuaMethod("SyncUIPosition", SyncUIPosition),
		new LuaMethod("New", _CreateUIUtility),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// AttrUpData is the only exposed field. Its getter slot is null, so only assignment from Lua
	/// reaches C#, through set_AttrUpData.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("AttrUpData", null, set_AttrUpData),
	};

	/// <summary>
	/// Evaluated once by the static initializer and pushed back to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(UIUtility);

	/// <summary>
	/// Must run on a Lua state before any script touches the UIUtility table, because the wrappers
	/// become reachable only through this registration. It passes both tables and null as the last
	/// argument.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UIUtility", typeof(UIUtility), regs, fields, null);
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks each wrapper as a static callback that native Lua
	/// code can invoke, which ahead-of-time compiled platforms need. Each wrapper follows the Lua C
	/// function contract: arguments start at stack slot 1, and the int return value is the count of
	/// results left for the caller.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUIUtility(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return normally, so the following return 0 is
		// not reached once the error is raised. The same applies to every "invalid arguments"
		// error in this class.
		LuaDLL.luaL_error(L, "UIUtility class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of UIUtility as one result, so scripts can hand the type to APIs that
	/// take one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Handles Lua assignments of the form UIUtility.AttrUpData = t. The assigned value is read
	/// from slot 3; slots 1 and 2 are not read here. The value is converted with GetNetObject to a
	/// Dictionary&lt;int, float&gt; and stored in the static field, and nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AttrUpData(IntPtr L)
	{
		UIUtility.AttrUpData = (System.Collections.Generic.Dictionary<int, float>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, float>));
		return 0;
	}

	/// <summary>
	/// Expects exactly two arguments, a Text and then a color. GetColor reads slot 2 as a Lua color
	/// value rather than as a Unity object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextColorWithShadow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		Text text = (Text)LuaScriptMgr.GetUnityObject(L, 1, typeof(Text));
		Color color = LuaScriptMgr.GetColor(L, 2);
		UIUtility.SetTextColorWithShadow(text, color);
		return 0;
	}

	/// <summary>
	/// Takes a single Button and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNoTransition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
		UIUtility.SetNoTransition(button);
		return 0;
	}

	/// <summary>
	/// Takes six positional arguments: three Images followed by three numbers. Each number is cast
	/// to int, which truncates toward zero, so a Lua value of 2.9 reaches the helper as 2 and -1.5
	/// as -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillGuildFlagWithAchievementLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		Image iconImg = (Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(Image));
		Image bgImg = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		Image achievementIcon = (Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(Image));
		int iconID = (int)LuaScriptMgr.GetNumber(L, 4);
		int colorID = (int)LuaScriptMgr.GetNumber(L, 5);
		int achievementLevel = (int)LuaScriptMgr.GetNumber(L, 6);
		UIUtility.FillGuildFlagWithAchievementLevel(iconImg, bgImg, achievementIcon, iconID, colorID, achievementLevel);
		return 0;
	}

	/// <summary>
	/// Has the same layout as FillGuildFlagWithAchievementLevel without the achievement image and
	/// level: two Images, then the icon id and the color id.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillGuildFlag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		Image iconImg = (Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(Image));
		Image colorImg = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		int iconID = (int)LuaScriptMgr.GetNumber(L, 3);
		int colorID = (int)LuaScriptMgr.GetNumber(L, 4);
		UIUtility.FillGuildFlag(iconImg, colorImg, iconID, colorID);
		return 0;
	}

	/// <summary>
	/// The Text comes first, then the text id and the amount. Both numbers are cast to int, so an
	/// amount of 150.75 is forwarded as 150.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillCurrencyText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		Text text = (Text)LuaScriptMgr.GetUnityObject(L, 1, typeof(Text));
		int textId = (int)LuaScriptMgr.GetNumber(L, 2);
		int amount = (int)LuaScriptMgr.GetNumber(L, 3);
		UIUtility.FillCurrencyText(text, textId, amount);
		return 0;
	}

	/// <summary>
	/// Unlike most Fill wrappers in this class, the numeric id comes first and the Image second.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillSpesialIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillSpesialIcon(itemId, image);
		return 0;
	}

	/// <summary>
	/// Dispatches on types with exactly two arguments. A numeric first argument selects the id
	/// overload; otherwise a VirtualItem first argument selects the item overload. The int test
	/// runs first, so a number never reaches the VirtualItem branch. Any other count or type
	/// combination falls through to the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillIcon(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(Image)))
		{
			// Once CheckTypes has matched, the values are read with the unchecked accessors
			// lua_tonumber and GetLuaObject rather than GetNumber and GetUnityObject.
			int itemID = (int)LuaDLL.lua_tonumber(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillIcon(itemID, image);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(VirtualItem), typeof(Image)))
		{
			VirtualItem item = (VirtualItem)LuaScriptMgr.GetLuaObject(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillIcon(item, image);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillIcon");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpineAnimationName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Reads the GameObject from slot 1 and the animation name string from slot 2.
		GameObject gameObject = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string name = LuaScriptMgr.GetLuaString(L, 2);
		UIUtility.SetSpineAnimationName(gameObject, name);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillEmptyFrame(IntPtr L)
	{
		// Takes a single Image and pushes nothing back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(Image));
		UIUtility.FillEmptyFrame(image);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFrameByID(IntPtr L)
	{
		// Takes an id and then an Image; the id is truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillFrameByID(id, image);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillNpcHeroFrameByID(IntPtr L)
	{
		// Has the same argument shape as FillFrameByID but forwards to the NPC hero variant.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillNpcHeroFrameByID(id, image);
		return 0;
	}

	/// <summary>
	/// VirtualItem is a plain .NET object, so it is read with GetNetObject, while the Image is a
	/// Unity object and is read with GetUnityObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFrame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		VirtualItem virtualItem = (VirtualItem)LuaScriptMgr.GetNetObject(L, 1, typeof(VirtualItem));
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillFrame(virtualItem, image);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFrameByQuality(IntPtr L)
	{
		// Takes the quality number first, truncated to int, then the target Image.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int quality = (int)LuaScriptMgr.GetNumber(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillFrameByQuality(quality, image);
		return 0;
	}

	/// <summary>
	/// Follows the same two-way dispatch as FillIcon. A numeric first argument picks the id
	/// overload, an EnemyData picks the enemy overload, and anything else raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillPlayerFrame(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(Image)))
		{
			int id = (int)LuaDLL.lua_tonumber(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillPlayerFrame(id, image);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EnemyData), typeof(Image)))
		{
			EnemyData enemyData = (EnemyData)LuaScriptMgr.GetLuaObject(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillPlayerFrame(enemyData, image);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillPlayerFrame");
		return 0;
	}

	/// <summary>
	/// Mirrors FillPlayerFrame's two overloads, forwarding to the icon helper instead of the frame
	/// helper. The number test again runs before the EnemyData test.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillPlayerIcon(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(Image)))
		{
			int id = (int)LuaDLL.lua_tonumber(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillPlayerIcon(id, image);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(EnemyData), typeof(Image)))
		{
			EnemyData enemyData = (EnemyData)LuaScriptMgr.GetLuaObject(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillPlayerIcon(enemyData, image);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillPlayerIcon");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillPlayerSpecialIcon(IntPtr L)
	{
		// Takes an id and then an Image, with no overloads.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillPlayerSpecialIcon(itemId, image);
		return 0;
	}

	/// <summary>
	/// Returns a value to Lua: the string from GetQualityName is pushed, and returning 1 tells Lua
	/// that one result is available. The name comes first and the quality number second.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string name = LuaScriptMgr.GetLuaString(L, 1);
		int quality = (int)LuaScriptMgr.GetNumber(L, 2);
		string result = UIUtility.GetQualityName(name, quality);
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFellowMark(IntPtr L)
	{
		// Takes the path string first and the Image second.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillFellowMark(path, image);
		return 0;
	}

	/// <summary>
	/// A numeric first argument selects the id overload and a PlayerActor selects the actor
	/// overload, tested in that order. Both overloads require exactly two arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFellowMainAttributeIcon(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(Image)))
		{
			int id = (int)LuaDLL.lua_tonumber(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillFellowMainAttributeIcon(id, image);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(PlayerActor), typeof(Image)))
		{
			PlayerActor playerActor = (PlayerActor)LuaScriptMgr.GetLuaObject(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			UIUtility.FillFellowMainAttributeIcon(playerActor, image);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillFellowMainAttributeIcon");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFellowStar(IntPtr L)
	{
		// Reads the second argument as a GameObject array with GetArrayObject, so scripts pass a
		// collection of star objects rather than a parent. The star number is truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int star = (int)LuaScriptMgr.GetNumber(L, 1);
		GameObject[] stars = LuaScriptMgr.GetArrayObject<GameObject>(L, 2);
		UIUtility.FillFellowStar(star, stars);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillNewBookStar(IntPtr L)
	{
		// Takes the star GameObject, then the quality and the star count, both truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject star = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		int quality = (int)LuaScriptMgr.GetNumber(L, 2);
		int starNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		UIUtility.FillNewBookStar(star, quality, starNumber);
		return 0;
	}

	/// <summary>
	/// Picks the overload by argument count only; argument types are not compared before a branch
	/// runs. Five arguments take the PlayerActor form and eight take the form built from raw
	/// numbers. Any other count, such as 6 or 7, raises an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFellow(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 5)
		{
			PlayerActor playerActor = (PlayerActor)LuaScriptMgr.GetNetObject(L, 1, typeof(PlayerActor));
			Image headIcon = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
			Image mark = (Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(Image));
			GameObject[] stars = LuaScriptMgr.GetArrayObject<GameObject>(L, 4);
			Text nameText = (Text)LuaScriptMgr.GetUnityObject(L, 5, typeof(Text));
			UIUtility.FillFellow(playerActor, headIcon, mark, stars, nameText);
			return 0;
		}
		else if (count == 8)
		{
			// In the eight-argument form, the four numbers come first and each is truncated to
			// int. The Image, Image, GameObject array and Text sequence follows in slots 5 to 8,
			// three slots later than in the five-argument form.
			int type = (int)LuaScriptMgr.GetNumber(L, 1);
			int id = (int)LuaScriptMgr.GetNumber(L, 2);
			int mainAttribut = (int)LuaScriptMgr.GetNumber(L, 3);
			int star = (int)LuaScriptMgr.GetNumber(L, 4);
			Image headIcon = (Image)LuaScriptMgr.GetUnityObject(L, 5, typeof(Image));
			Image mark = (Image)LuaScriptMgr.GetUnityObject(L, 6, typeof(Image));
			GameObject[] stars = LuaScriptMgr.GetArrayObject<GameObject>(L, 7);
			Text nameText = (Text)LuaScriptMgr.GetUnityObject(L, 8, typeof(Text));
			UIUtility.FillFellow(type, id, mainAttribut, star, headIcon, mark, stars, nameText);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillFellow");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillSkill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// BaseSkill is fetched as a .NET object with GetNetObject, and the target Image comes
		// second.
		BaseSkill baseSkill = (BaseSkill)LuaScriptMgr.GetNetObject(L, 1, typeof(BaseSkill));
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 2, typeof(Image));
		UIUtility.FillSkill(baseSkill, image);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstantiateGameObject(IntPtr L)
	{
		// Takes the template GameObject, a copy count truncated to int, and a changeParent flag
		// read as a Lua boolean.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		int count = (int)LuaScriptMgr.GetNumber(L, 2);
		bool changeParent = LuaScriptMgr.GetBoolean(L, 3);
		GameObject[] o = UIUtility.InstantiateGameObject(go, count, changeParent);
		// PushArray converts the C# array of instances for Lua, and returning 1 reports that
		// single array result.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillCurrency(IntPtr L)
	{
		// Both overloads take exactly three arguments: item, Image and Text. An ItemData first
		// argument is tried before a VirtualItem one, and a mismatch in any of the three slots
		// falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ItemData), typeof(Image), typeof(Text)))
		{
			ItemData item = (ItemData)LuaScriptMgr.GetLuaObject(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			Text amount = (Text)LuaScriptMgr.GetLuaObject(L, 3);
			UIUtility.FillCurrency(item, image, amount);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(VirtualItem), typeof(Image), typeof(Text)))
		{
			VirtualItem item = (VirtualItem)LuaScriptMgr.GetLuaObject(L, 1);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 2);
			Text amount = (Text)LuaScriptMgr.GetLuaObject(L, 3);
			UIUtility.FillCurrency(item, image, amount);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillCurrency");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsCurrency(IntPtr L)
	{
		// Returns a boolean for either an int id or a VirtualItem. Exactly one argument is
		// required in both branches, and the number test comes first.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int itemID = (int)LuaDLL.lua_tonumber(L, 1);
			bool o = UIUtility.IsCurrency(itemID);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(VirtualItem)))
		{
			VirtualItem virtualItem = (VirtualItem)LuaScriptMgr.GetLuaObject(L, 1);
			bool o = UIUtility.IsCurrency(virtualItem);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.IsCurrency");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReceiveRewardWithRawData(IntPtr L)
	{
		// The JSONObject is read as a .NET object and passed straight through; nothing is
		// returned.
		LuaScriptMgr.CheckArgsCount(L, 1);
		JSONObject json = (JSONObject)LuaScriptMgr.GetNetObject(L, 1, typeof(JSONObject));
		UIUtility.ReceiveRewardWithRawData(json);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReceiveReward(IntPtr L)
	{
		// Takes a single VirtualItem read with GetNetObject.
		LuaScriptMgr.CheckArgsCount(L, 1);
		VirtualItem rawItem = (VirtualItem)LuaScriptMgr.GetNetObject(L, 1, typeof(VirtualItem));
		UIUtility.ReceiveReward(rawItem);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReceiveEquip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The guid is cast to long rather than int, so values outside the 32-bit range are not cut
		// down to int. Any fractional part is still dropped.
		long guid = (long)LuaScriptMgr.GetNumber(L, 1);
		int itemCfgId = (int)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.ReceiveEquip(guid, itemCfgId);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReceiveRewardFromServer(IntPtr L)
	{
		// Takes three numbers in the order id, count, type, each truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		int count = (int)LuaScriptMgr.GetNumber(L, 2);
		int type = (int)LuaScriptMgr.GetNumber(L, 3);
		UIUtility.ReceiveRewardFromServer(id, count, type);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReveiveGemFromServer(IntPtr L)
	{
		// Has the same guid and config-id shape as ReceiveEquip, with the guid cast to long.
		LuaScriptMgr.CheckArgsCount(L, 2);
		long guid = (long)LuaScriptMgr.GetNumber(L, 1);
		int itemCfgId = (int)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.ReveiveGemFromServer(guid, itemCfgId);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSprite(IntPtr L)
	{
		// Reads the bundle name and the resource name as strings and pushes the Sprite the helper
		// returns as one result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string bundleName = LuaScriptMgr.GetLuaString(L, 1);
		string resName = LuaScriptMgr.GetLuaString(L, 2);
		Sprite o = UIUtility.LoadSprite(bundleName, resName);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillGreyMaterial(IntPtr L)
	{
		// Dispatches on the runtime type of the single argument. An Image is tried first, then a
		// SpriteRenderer; any other type or count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Image)))
		{
			Image graphic = (Image)LuaScriptMgr.GetLuaObject(L, 1);
			UIUtility.FillGreyMaterial(graphic);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(SpriteRenderer)))
		{
			SpriteRenderer renderer = (SpriteRenderer)LuaScriptMgr.GetLuaObject(L, 1);
			UIUtility.FillGreyMaterial(renderer);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillGreyMaterial");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillWorldMapDefaultMaterial(IntPtr L)
	{
		// Accepts only a SpriteRenderer; there is no Image overload under this name.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpriteRenderer renderer = (SpriteRenderer)LuaScriptMgr.GetUnityObject(L, 1, typeof(SpriteRenderer));
		UIUtility.FillWorldMapDefaultMaterial(renderer);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillGreyMaterialWithMask(IntPtr L)
	{
		// Accepts only a SpriteRenderer. The Image version is exposed separately as
		// LuaFillGreyMaterialWithMask.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SpriteRenderer renderer = (SpriteRenderer)LuaScriptMgr.GetUnityObject(L, 1, typeof(SpriteRenderer));
		UIUtility.FillGreyMaterialWithMask(renderer);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaFillGreyMaterialWithMask(IntPtr L)
	{
		// The Image counterpart of FillGreyMaterialWithMask, registered under its own Lua name
		// because this class dispatches that name to the SpriteRenderer version only.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(Image));
		UIUtility.LuaFillGreyMaterialWithMask(image);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillDefaultMaterial(IntPtr L)
	{
		// Uses the same Image-then-SpriteRenderer dispatch as FillGreyMaterial, but forwards to
		// the default-material helpers.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(Image)))
		{
			Image graphic = (Image)LuaScriptMgr.GetLuaObject(L, 1);
			UIUtility.FillDefaultMaterial(graphic);
			return 0;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(SpriteRenderer)))
		{
			SpriteRenderer renderer = (SpriteRenderer)LuaScriptMgr.GetLuaObject(L, 1);
			UIUtility.FillDefaultMaterial(renderer);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillDefaultMaterial");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDayofWeek(IntPtr L)
	{
		// Checks for zero arguments and pushes the int from GetDayofWeek as one result.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = UIUtility.GetDayofWeek();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveButtonAllListsners(IntPtr L)
	{
		// Takes a single Button.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Button btn = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
		UIUtility.RemoveButtonAllListsners(btn);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPage(IntPtr L)
	{
		// Takes the page GameObject as its only argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject pageObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		UIUtility.InitPage(pageObj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetVarObject accepts any Lua value, not only Unity objects, so the helper receives the
		// argument typed as System.Object.
		System.Object obj = LuaScriptMgr.GetVarObject(L, 1);
		UIUtility.DestroyObject(obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestroyComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument is typed as Component, so any component subclass is accepted.
		Component component = (Component)LuaScriptMgr.GetUnityObject(L, 1, typeof(Component));
		UIUtility.DestroyComponent(component);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddButtonListener(IntPtr L)
	{
		// The argument order is table, Button, handler. The handler can be an existing
		// LuaButtonListener object or a bare Lua function. Only a value whose Lua type is function
		// takes the wrapping branch.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaTable table = LuaScriptMgr.GetLuaTable(L, 1);
		Button btn = (Button)LuaScriptMgr.GetUnityObject(L, 2, typeof(Button));
		LuaButtonListener listener = null;

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A handler that is not a Lua function is converted with GetNetObject as a
			// LuaButtonListener instance.
			listener = (LuaButtonListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaButtonListener));
		}
		else
		{
			// The Lua function is captured together with L, so every click calls back into the Lua
			// state that made this registration.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			listener = new LuaButtonListener((arg0) =>
			{
				var _func = func;
				// BeginPCall runs before the push, and the top it returns is handed to both PCall
				// and EndPCall. The 1 passed to PCall matches the single value pushed for the
				// callback.
				int top = _func.BeginPCall();
				LuaScriptMgr.Push(L, arg0);
				_func.PCall(top, 1);
				_func.EndPCall(top);
			});
		}

		// The table and the listener are both forwarded. This wrapper keeps no reference to either
		// beyond the delegate's captured function.
		UIUtility.AddButtonListener(table, btn, listener);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToggleListener(IntPtr L)
	{
		// Follows the same pattern as AddButtonListener for a Toggle, with the table first and the
		// handler in slot 3. The Lua callback receives two values.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaTable table = LuaScriptMgr.GetLuaTable(L, 1);
		Toggle btn = (Toggle)LuaScriptMgr.GetUnityObject(L, 2, typeof(Toggle));
		LuaToggleListener listener = null;

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			listener = (LuaToggleListener)LuaScriptMgr.GetNetObject(L, 3, typeof(LuaToggleListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			listener = new LuaToggleListener((arg0, arg1) =>
			{
				var _func = func;
				int top = _func.BeginPCall();
				LuaScriptMgr.Push(L, arg0);
				LuaScriptMgr.Push(L, arg1);
				// The argument count 2 matches the two values pushed just above it.
				_func.PCall(top, 2);
				_func.EndPCall(top);
			});
		}

		UIUtility.AddToggleListener(table, btn, listener);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeAnimationSpeed(IntPtr L)
	{
		// Takes the Animation, the clip name and the speed. The speed is narrowed from the Lua
		// number to float, so 1.5 stays 1.5 rather than being truncated.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Animation animation = (Animation)LuaScriptMgr.GetUnityObject(L, 1, typeof(Animation));
		string name = LuaScriptMgr.GetLuaString(L, 2);
		float speed = (float)LuaScriptMgr.GetNumber(L, 3);
		UIUtility.ChangeAnimationSpeed(animation, name, speed);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectLayer(IntPtr L)
	{
		// The layer is given by name, not by index.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject gameObject = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string layerName = LuaScriptMgr.GetLuaString(L, 2);
		UIUtility.SetGameObjectLayer(gameObject, layerName);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DelaySetGameObjectLayer(IntPtr L)
	{
		// Takes the same arguments as SetGameObjectLayer and forwards them to the delayed variant.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject gameObject = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string layerName = LuaScriptMgr.GetLuaString(L, 2);
		UIUtility.DelaySetGameObjectLayer(gameObject, layerName);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrepareBossRenderTexture(IntPtr L)
	{
		// Takes two GameObjects: the skinned object first, then the reference camera object.
		// ReleaseBossRenderTexture is the registered no-argument counterpart.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject skinnedGo = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		GameObject refCamObj = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		UIUtility.PrepareBossRenderTexture(skinnedGo, refCamObj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseBossRenderTexture(IntPtr L)
	{
		// Takes no arguments and returns no result.
		LuaScriptMgr.CheckArgsCount(L, 0);
		UIUtility.ReleaseBossRenderTexture();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RandomRole(IntPtr L)
	{
		// Takes no arguments and pushes the int from RandomRole.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = UIUtility.RandomRole();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShader(IntPtr L)
	{
		// Forwards the GameObject and pushes nothing, so this call gives Lua no return value.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		UIUtility.GetShader(go);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAnimatorPlaying(IntPtr L)
	{
		// Takes an Animator and pushes the helper's boolean as one result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Animator animator = (Animator)LuaScriptMgr.GetUnityObject(L, 1, typeof(Animator));
		bool o = UIUtility.IsAnimatorPlaying(animator);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeFaceLookType(IntPtr L)
	{
		// Takes a Transform, then two numbers, type and face, both truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Transform is_helper_pa_01_03_02 = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		int face = (int)LuaScriptMgr.GetNumber(L, 3);
		UIUtility.ChangeFaceLookType(is_helper_pa_01_03_02, type, face);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeFaceLook(IntPtr L)
	{
		// Takes the Transform and the face only, with no type argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Transform is_helper_pa_01_03_02 = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		int face = (int)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.ChangeFaceLook(is_helper_pa_01_03_02, face);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartTweenAlpha(IntPtr L)
	{
		// Takes five arguments: the renderer followed by four numbers, each narrowed to float, in
		// the order start, end, time, uiFade.
		LuaScriptMgr.CheckArgsCount(L, 5);
		SpriteRenderer renderer = (SpriteRenderer)LuaScriptMgr.GetUnityObject(L, 1, typeof(SpriteRenderer));
		float start = (float)LuaScriptMgr.GetNumber(L, 2);
		float end = (float)LuaScriptMgr.GetNumber(L, 3);
		float time = (float)LuaScriptMgr.GetNumber(L, 4);
		float uiFade = (float)LuaScriptMgr.GetNumber(L, 5);
		UIUtility.StartTweenAlpha(renderer, start, end, time, uiFade);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSceneSettingShader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 must be a Transform, whatever the local name suggests.
		Transform gameObject = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		UIUtility.SetSceneSettingShader(gameObject);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsValid(IntPtr L)
	{
		// Accepts any Lua value through GetVarObject and pushes the helper's boolean as one
		// result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object o = LuaScriptMgr.GetVarObject(L, 1);
		bool result = UIUtility.IsValid(o);
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddScrollRectValueChangeEvent(IntPtr L)
	{
		// The argument order here is ScrollRect, handler, table, so the table comes last and the
		// handler sits in slot 2. AddButtonListener and AddToggleListener take the table first.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ScrollRect scrollRect = (ScrollRect)LuaScriptMgr.GetUnityObject(L, 1, typeof(ScrollRect));
		LuaScrollValueChangeListener listener = null;

		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			listener = (LuaScrollValueChangeListener)LuaScriptMgr.GetNetObject(L, 2, typeof(LuaScrollValueChangeListener));
		}
		else
		{
			// The wrapped Lua function receives two values per scroll event, so PCall is given the
			// count 2.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			listener = new LuaScrollValueChangeListener((arg0, arg1) =>
			{
				var _func = func;
				int top = _func.BeginPCall();
				LuaScriptMgr.Push(L, arg0);
				LuaScriptMgr.Push(L, arg1);
				_func.PCall(top, 2);
				_func.EndPCall(top);
			});
		}

		// The table is read from slot 3 only after the listener has been built.
		LuaTable table = LuaScriptMgr.GetLuaTable(L, 3);
		UIUtility.AddScrollRectValueChangeEvent(scrollRect, listener, table);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLoopScrollRectValueChangeEvent(IntPtr L)
	{
		// Reads the same argument layout and wraps the callback the same way as
		// AddScrollRectValueChangeEvent, but for a LoopScrollRect, and forwards to the Set
		// variant.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoopScrollRect scrollRect = (LoopScrollRect)LuaScriptMgr.GetUnityObject(L, 1, typeof(LoopScrollRect));
		LuaScrollValueChangeListener listener = null;

		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			listener = (LuaScrollValueChangeListener)LuaScriptMgr.GetNetObject(L, 2, typeof(LuaScrollValueChangeListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			listener = new LuaScrollValueChangeListener((arg0, arg1) =>
			{
				var _func = func;
				int top = _func.BeginPCall();
				LuaScriptMgr.Push(L, arg0);
				LuaScriptMgr.Push(L, arg1);
				_func.PCall(top, 2);
				_func.EndPCall(top);
			});
		}

		LuaTable table = LuaScriptMgr.GetLuaTable(L, 3);
		UIUtility.SetLoopScrollRectValueChangeEvent(scrollRect, listener, table);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddLoopScrollRectValueChangeEvent(IntPtr L)
	{
		// Reads exactly as SetLoopScrollRectValueChangeEvent does; only the UIUtility method
		// called at the end differs.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LoopScrollRect scrollRect = (LoopScrollRect)LuaScriptMgr.GetUnityObject(L, 1, typeof(LoopScrollRect));
		LuaScrollValueChangeListener listener = null;

		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			listener = (LuaScrollValueChangeListener)LuaScriptMgr.GetNetObject(L, 2, typeof(LuaScrollValueChangeListener));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			listener = new LuaScrollValueChangeListener((arg0, arg1) =>
			{
				var _func = func;
				int top = _func.BeginPCall();
				LuaScriptMgr.Push(L, arg0);
				LuaScriptMgr.Push(L, arg1);
				_func.PCall(top, 2);
				_func.EndPCall(top);
			});
		}

		LuaTable table = LuaScriptMgr.GetLuaTable(L, 3);
		UIUtility.AddLoopScrollRectValueChangeEvent(scrollRect, listener, table);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoginPlatform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The platform number is truncated to int.
		int platform = (int)LuaScriptMgr.GetNumber(L, 1);
		UIUtility.LoginPlatform(platform);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetParticleSortingOrder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes a Transform, then the sorting order truncated to int.
		Transform particleGo = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		int sortingOrder = (int)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.SetParticleSortingOrder(particleGo, sortingOrder);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToggleEventInvoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes the Toggle and the requested on state as a Lua boolean.
		Toggle toggle = (Toggle)LuaScriptMgr.GetUnityObject(L, 1, typeof(Toggle));
		bool isOn = LuaScriptMgr.GetBoolean(L, 2);
		UIUtility.ToggleEventInvoke(toggle, isOn);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameGraphicQuality(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The level is truncated to int; GetGameGraphicQuality is the registered getter.
		int level = (int)LuaScriptMgr.GetNumber(L, 1);
		UIUtility.SetGameGraphicQuality(level);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameGraphicQuality(IntPtr L)
	{
		// Takes no arguments and pushes the current level as an int.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = UIUtility.GetGameGraphicQuality();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOceanEnabled(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes a single numeric id, truncated to int.
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		UIUtility.SetOceanEnabled(id);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillText(IntPtr L)
	{
		// Takes a Transform, a key, the text and a canNull flag. The Text the helper returns is
		// pushed back, so scripts can keep a handle to it.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Transform go = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		string key = LuaScriptMgr.GetLuaString(L, 2);
		string text = LuaScriptMgr.GetLuaString(L, 3);
		bool canNull = LuaScriptMgr.GetBoolean(L, 4);
		Text o = UIUtility.FillText(go, key, text, canNull);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillTextColor(IntPtr L)
	{
		// Takes exactly four arguments; the fourth selects the overload. A string color picks the
		// string overload, and a Lua table is converted to a Color with GetColor. The string test
		// runs first.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(string), typeof(string), typeof(string)))
		{
			Transform go = (Transform)LuaScriptMgr.GetLuaObject(L, 1);
			string key = LuaScriptMgr.GetString(L, 2);
			string text = LuaScriptMgr.GetString(L, 3);
			string color = LuaScriptMgr.GetString(L, 4);
			UIUtility.FillTextColor(go, key, text, color);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Transform), typeof(string), typeof(string), typeof(LuaTable)))
		{
			Transform go = (Transform)LuaScriptMgr.GetLuaObject(L, 1);
			string key = LuaScriptMgr.GetString(L, 2);
			string text = LuaScriptMgr.GetString(L, 3);
			Color color = LuaScriptMgr.GetColor(L, 4);
			UIUtility.FillTextColor(go, key, text, color);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillTextColor");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillTextGo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		// The GameObject form of FillText, with the same key, text and canNull arguments. It
		// pushes the returned Text.
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string key = LuaScriptMgr.GetLuaString(L, 2);
		string text = LuaScriptMgr.GetLuaString(L, 3);
		bool canNull = LuaScriptMgr.GetBoolean(L, 4);
		Text o = UIUtility.FillTextGo(go, key, text, canNull);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillImage(IntPtr L)
	{
		// The third argument is a Sprite object, not a path. The Image the helper returns is
		// pushed back.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Transform go = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		string key = LuaScriptMgr.GetLuaString(L, 2);
		Sprite image = (Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(Sprite));
		bool canNull = LuaScriptMgr.GetBoolean(L, 4);
		Image o = UIUtility.FillImage(go, key, image, canNull);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVisible(IntPtr L)
	{
		// Takes a Transform, a key and a visibility flag, and pushes the Transform the helper
		// returns.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Transform go = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		string key = LuaScriptMgr.GetLuaString(L, 2);
		bool isVisible = LuaScriptMgr.GetBoolean(L, 3);
		Transform o = UIUtility.SetVisible(go, key, isVisible);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChildActive(IntPtr L)
	{
		// Takes the parent, the child name and an active flag, and pushes the GameObject the
		// helper returns.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject parentGo = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string childName = LuaScriptMgr.GetLuaString(L, 2);
		bool isActive = LuaScriptMgr.GetBoolean(L, 3);
		GameObject o = UIUtility.SetChildActive(parentGo, childName, isActive);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReactiveChild(IntPtr L)
	{
		// Takes the parent GameObject and the child as a string, and pushes the returned
		// GameObject.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject parent = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string childTrans = LuaScriptMgr.GetLuaString(L, 2);
		GameObject o = UIUtility.ReactiveChild(parent, childTrans);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCanvasSortingOrder(IntPtr L)
	{
		// Takes the canvas GameObject, then the sorting order truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject canvasGo = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		int sortingOrder = (int)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.SetCanvasSortingOrder(canvasGo, sortingOrder);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GreyButton(IntPtr L)
	{
		// Takes a single Button; RestoreButton takes the same argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
		UIUtility.GreyButton(button);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RestoreButton(IntPtr L)
	{
		// Takes a single Button and returns nothing.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
		UIUtility.RestoreButton(button);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableButton(IntPtr L)
	{
		// Chooses the overload by count only. Two arguments take a Button and an image string.
		// Four take a Button, a bool, a Sprite and an Image. Any other count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
			string buttonImage = LuaScriptMgr.GetLuaString(L, 2);
			UIUtility.DisableButton(button, buttonImage);
			return 0;
		}
		else if (count == 4)
		{
			Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
			bool hideColor = LuaScriptMgr.GetBoolean(L, 2);
			Sprite disableSprite = (Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(Sprite));
			Image image = (Image)LuaScriptMgr.GetUnityObject(L, 4, typeof(Image));
			UIUtility.DisableButton(button, hideColor, disableSprite, image);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.DisableButton");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DisableButtonWithDisableColor(IntPtr L)
	{
		// Like DisableButton's four-argument form, except that the fourth argument is a color read
		// with GetColor instead of an Image.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
		bool hideColor = LuaScriptMgr.GetBoolean(L, 2);
		Sprite disableSprite = (Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(Sprite));
		Color disableColor = LuaScriptMgr.GetColor(L, 4);
		UIUtility.DisableButtonWithDisableColor(button, hideColor, disableSprite, disableColor);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableButton(IntPtr L)
	{
		// Mirrors DisableButton's two shapes. Two arguments pass an image path, and four pass a
		// show flag, the original Sprite and an Image.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
			string imagePath = LuaScriptMgr.GetLuaString(L, 2);
			UIUtility.EnableButton(button, imagePath);
			return 0;
		}
		else if (count == 4)
		{
			Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
			bool showColor = LuaScriptMgr.GetBoolean(L, 2);
			Sprite originSprite = (Sprite)LuaScriptMgr.GetUnityObject(L, 3, typeof(Sprite));
			Image image = (Image)LuaScriptMgr.GetUnityObject(L, 4, typeof(Image));
			UIUtility.EnableButton(button, showColor, originSprite, image);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.EnableButton");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonState(IntPtr L)
	{
		// Two arguments skip the type tests entirely. With four or five arguments, the branches
		// are tried in order and separated by the type of slot 3: a Sprite, a Lua table converted
		// to a Color, or a string path. For example, (btn, true, "path", img) fails the Sprite and
		// table tests and matches the string branch. The first match wins, and anything else
		// raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Button button = (Button)LuaScriptMgr.GetUnityObject(L, 1, typeof(Button));
			bool state = LuaScriptMgr.GetBoolean(L, 2);
			UIUtility.SetButtonState(button, state);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Button), typeof(bool), typeof(Sprite), typeof(Image)))
		{
			Button button = (Button)LuaScriptMgr.GetLuaObject(L, 1);
			// lua_toboolean reads Lua truthiness, so any value other than false and nil becomes
			// true.
			bool state = LuaDLL.lua_toboolean(L, 2);
			Sprite originSprite = (Sprite)LuaScriptMgr.GetLuaObject(L, 3);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 4);
			UIUtility.SetButtonState(button, state, originSprite, image);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Button), typeof(bool), typeof(LuaTable), typeof(Image)))
		{
			Button button = (Button)LuaScriptMgr.GetLuaObject(L, 1);
			bool state = LuaDLL.lua_toboolean(L, 2);
			// The color is converted from the Lua table by GetColor; only the resulting Color is
			// kept.
			Color colorTable = LuaScriptMgr.GetColor(L, 3);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 4);
			UIUtility.SetButtonState(button, state, colorTable, image);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Button), typeof(bool), typeof(string), typeof(Image)))
		{
			Button button = (Button)LuaScriptMgr.GetLuaObject(L, 1);
			bool state = LuaDLL.lua_toboolean(L, 2);
			string spritePath = LuaScriptMgr.GetString(L, 3);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 4);
			UIUtility.SetButtonState(button, state, spritePath, image);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Button), typeof(bool), typeof(Sprite), typeof(LuaTable), typeof(Image)))
		{
			// In the five-argument forms, slot 3 is still the Sprite or path, slot 4 is the color
			// table, and slot 5 is the Image.
			Button button = (Button)LuaScriptMgr.GetLuaObject(L, 1);
			bool state = LuaDLL.lua_toboolean(L, 2);
			Sprite originSprite = (Sprite)LuaScriptMgr.GetLuaObject(L, 3);
			Color colorTable = LuaScriptMgr.GetColor(L, 4);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 5);
			UIUtility.SetButtonState(button, state, originSprite, colorTable, image);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(Button), typeof(bool), typeof(string), typeof(LuaTable), typeof(Image)))
		{
			Button button = (Button)LuaScriptMgr.GetLuaObject(L, 1);
			bool state = LuaDLL.lua_toboolean(L, 2);
			string spritePath = LuaScriptMgr.GetString(L, 3);
			Color color = LuaScriptMgr.GetColor(L, 4);
			Image image = (Image)LuaScriptMgr.GetLuaObject(L, 5);
			UIUtility.SetButtonState(button, state, spritePath, color, image);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.SetButtonState");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHorizontalLayoutState(IntPtr L)
	{
		// Takes the layout group and a bool.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HorizontalLayoutGroup layout = (HorizontalLayoutGroup)LuaScriptMgr.GetUnityObject(L, 1, typeof(HorizontalLayoutGroup));
		bool active = LuaScriptMgr.GetBoolean(L, 2);
		UIUtility.SetHorizontalLayoutState(layout, active);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGameObjectActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Accepts any Lua value as the object through GetVarObject.
		System.Object obj = LuaScriptMgr.GetVarObject(L, 1);
		bool active = LuaScriptMgr.GetBoolean(L, 2);
		UIUtility.SetGameObjectActive(obj, active);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsValidObject(IntPtr L)
	{
		// The result is an int, not a boolean, so Lua receives a number.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Object obj = LuaScriptMgr.GetVarObject(L, 1);
		int o = UIUtility.IsValidObject(obj);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowItemCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The count is truncated to int, and the formatted string is pushed as one result.
		int count = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = UIUtility.ShowItemCount(count);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillPlayerSkillInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Takes the actor, the skill position truncated to int, and the target GameObject.
		PlayerActor playerActor = (PlayerActor)LuaScriptMgr.GetNetObject(L, 1, typeof(PlayerActor));
		int skillPos = (int)LuaScriptMgr.GetNumber(L, 2);
		GameObject skillGo = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		UIUtility.FillPlayerSkillInfo(playerActor, skillPos, skillGo);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillBaseBossSkillInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Has the same shape as FillPlayerSkillInfo; the first argument is still read as a
		// PlayerActor.
		PlayerActor bossActor = (PlayerActor)LuaScriptMgr.GetNetObject(L, 1, typeof(PlayerActor));
		int skillPos = (int)LuaScriptMgr.GetNumber(L, 2);
		GameObject skillGo = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		UIUtility.FillBaseBossSkillInfo(bossActor, skillPos, skillGo);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFighterTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The Fighter is read as a .NET object, and the offset and rotation are read as Vector3
		// values with GetVector3.
		Fighter fighter = (Fighter)LuaScriptMgr.GetNetObject(L, 1, typeof(Fighter));
		Vector3 offset = LuaScriptMgr.GetVector3(L, 2);
		Vector3 rotation = LuaScriptMgr.GetVector3(L, 3);
		UIUtility.SetFighterTransform(fighter, offset, rotation);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillFellowSkin(IntPtr L)
	{
		// Takes the actor, the character GameObject, two flags and the fashion number, in that
		// order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		PlayerActor playerActor = (PlayerActor)LuaScriptMgr.GetNetObject(L, 1, typeof(PlayerActor));
		GameObject character = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		bool isLobby = LuaScriptMgr.GetBoolean(L, 3);
		bool changeRot = LuaScriptMgr.GetBoolean(L, 4);
		int curFashion = (int)LuaScriptMgr.GetNumber(L, 5);
		UIUtility.FillFellowSkin(playerActor, character, isLobby, changeRot, curFashion);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonColorAndEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes a GameObject and an active flag.
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		bool isActive = LuaScriptMgr.GetBoolean(L, 2);
		UIUtility.SetButtonColorAndEnable(go, isActive);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetChildVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes a Transform and a visibility flag.
		Transform go = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		bool isVisible = LuaScriptMgr.GetBoolean(L, 2);
		UIUtility.SetChildVisible(go, isVisible);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FighterRunOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes the Fighter and a Vector3 offset.
		Fighter fighter = (Fighter)LuaScriptMgr.GetNetObject(L, 1, typeof(Fighter));
		Vector3 offset = LuaScriptMgr.GetVector3(L, 2);
		UIUtility.FighterRunOffset(fighter, offset);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllianceFlagIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The index is truncated to int, and the icon string is pushed as one result.
		int index = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = UIUtility.GetAllianceFlagIcon(index);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllianceFlagColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Pushes the Color for the given index.
		int index = (int)LuaScriptMgr.GetNumber(L, 1);
		Color o = UIUtility.GetAllianceFlagColor(index);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllianceAchieveIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes an index and returns a string, like GetAllianceFlagIcon.
		int index = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = UIUtility.GetAllianceAchieveIcon(index);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllianceAchieveBgIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Has the same index-to-string shape as GetAllianceAchieveIcon.
		int index = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = UIUtility.GetAllianceAchieveBgIcon(index);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadItemIconByIdType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes two numbers, item id then type, and pushes the Sprite.
		int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		Sprite o = UIUtility.LoadItemIconByIdType(itemId, type);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadItemFrameByIdType(IntPtr L)
	{
		// Has the same shape as LoadItemIconByIdType but returns the frame Sprite.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		Sprite o = UIUtility.LoadItemFrameByIdType(itemId, type);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeCityFloorRefPart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		// The level is narrowed to float rather than truncated to int, so 2.5 reaches the helper
		// unchanged.
		float level = (float)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.ChangeCityFloorRefPart(go, level);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSceneMoveNpcVis(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Takes a GameObject and a visibility flag.
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		bool active = LuaScriptMgr.GetBoolean(L, 2);
		UIUtility.SetSceneMoveNpcVis(go, active);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpineSlot(IntPtr L)
	{
		// Slots 2 and 3 are both read as string arrays. The local o holds the second array as an
		// input, not a result, and nothing is pushed.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		string[] slot = LuaScriptMgr.GetArrayString(L, 2);
		string[] o = LuaScriptMgr.GetArrayString(L, 3);
		UIUtility.SetSpineSlot(go, slot, o);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FadoutSpine(IntPtr L)
	{
		// The speed is narrowed to float.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		float speed = (float)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.FadoutSpine(go, speed);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllButtonsOnCurrentPage(IntPtr L)
	{
		// The include_top_screen flag is forwarded, and the returned Button array is pushed as one
		// result. The following Toggle, TutorialButton and Scene wrappers share this shape.
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool include_top_screen = LuaScriptMgr.GetBoolean(L, 1);
		Button[] button = UIUtility.GetAllButtonsOnCurrentPage(include_top_screen);
		LuaScriptMgr.PushArray(L, button);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllTogglesOnCurrentPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool include_top_screen = LuaScriptMgr.GetBoolean(L, 1);
		Toggle[] toggle = UIUtility.GetAllTogglesOnCurrentPage(include_top_screen);
		LuaScriptMgr.PushArray(L, toggle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllTutorialBtnsOnCurrentPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool include_top_screen = LuaScriptMgr.GetBoolean(L, 1);
		TutorialButton[] tutorial = UIUtility.GetAllTutorialBtnsOnCurrentPage(include_top_screen);
		LuaScriptMgr.PushArray(L, tutorial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllButtonsOnCurrentScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool include_top_screen = LuaScriptMgr.GetBoolean(L, 1);
		Button[] button = UIUtility.GetAllButtonsOnCurrentScene(include_top_screen);
		LuaScriptMgr.PushArray(L, button);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllTogglesOnCurrentScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool include_top_screen = LuaScriptMgr.GetBoolean(L, 1);
		Toggle[] toggle = UIUtility.GetAllTogglesOnCurrentScene(include_top_screen);
		LuaScriptMgr.PushArray(L, toggle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllTutorialBtnsOnCurrentScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool include_top_screen = LuaScriptMgr.GetBoolean(L, 1);
		TutorialButton[] tutorial = UIUtility.GetAllTutorialBtnsOnCurrentScene(include_top_screen);
		LuaScriptMgr.PushArray(L, tutorial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllTutorials(IntPtr L)
	{
		// Takes the same flag and pushes a TutorialButton array.
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool include_top_screen = LuaScriptMgr.GetBoolean(L, 1);
		TutorialButton[] button = UIUtility.GetAllTutorials(include_top_screen);
		LuaScriptMgr.PushArray(L, button);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsPageAnimationOnCurrentPage(IntPtr L)
	{
		// Takes no arguments and pushes a boolean.
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = UIUtility.IsPageAnimationOnCurrentPage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideCurrentScreen(IntPtr L)
	{
		// Takes no arguments and returns no result.
		LuaScriptMgr.CheckArgsCount(L, 0);
		UIUtility.HideCurrentScreen();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUIFollowTarget(IntPtr L)
	{
		// Takes four arguments: the UI root, the followed object, the camera and an offset read as
		// a Vector2.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameObject uiRoot = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		GameObject followGo = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
		Camera mainCamera = (Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(Camera));
		Vector2 offset = LuaScriptMgr.GetVector2(L, 4);
		UIUtility.SetUIFollowTarget(uiRoot, followGo, mainCamera, offset);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShadownLightByQuality(IntPtr L)
	{
		// Takes a single path string.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string fullPath = LuaScriptMgr.GetLuaString(L, 1);
		UIUtility.SetShadownLightByQuality(fullPath);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFormatTextFieldValues(IntPtr L)
	{
		// Takes a Transform, a key and a Lua table of values, which is forwarded as a LuaTable.
		LuaScriptMgr.CheckArgsCount(L, 3);
		Transform go = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		string key = LuaScriptMgr.GetLuaString(L, 2);
		LuaTable values = LuaScriptMgr.GetLuaTable(L, 3);
		UIUtility.SetFormatTextFieldValues(go, key, values);
		return 0;
	}

	/// <summary>
	/// The move time and the start delay are forwarded separately, and StopRunTimeMoveUIElement
	/// on the same object ends the movement.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RunTimeMoveUIElement(IntPtr L)
	{
		// Start and end are read with GetVector3, while the duration and the delay are narrowed to
		// float.
		LuaScriptMgr.CheckArgsCount(L, 5);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		Vector3 start = LuaScriptMgr.GetVector3(L, 2);
		Vector3 end = LuaScriptMgr.GetVector3(L, 3);
		float time = (float)LuaScriptMgr.GetNumber(L, 4);
		float delayStartTime = (float)LuaScriptMgr.GetNumber(L, 5);
		UIUtility.RunTimeMoveUIElement(go, start, end, time, delayStartTime);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopRunTimeMoveUIElement(IntPtr L)
	{
		// Takes only the GameObject whose movement should end.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		UIUtility.StopRunTimeMoveUIElement(go);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatString(IntPtr L)
	{
		// Takes the source string and a Lua table of values, and pushes the formatted string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string original = LuaScriptMgr.GetLuaString(L, 1);
		LuaTable values = LuaScriptMgr.GetLuaTable(L, 2);
		string o = UIUtility.FormatString(original, values);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemName(IntPtr L)
	{
		// The id is truncated to int, and the name string is pushed.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = UIUtility.GetItemName(id);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemQuality(IntPtr L)
	{
		// The id is truncated to int, and the quality is pushed as an int.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		int o = UIUtility.GetItemQuality(id);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateDungeonItem(IntPtr L)
	{
		// The DungeonItem is returned with PushObject as a general object rather than through the
		// typed Push overloads.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int itemId = (int)LuaScriptMgr.GetNumber(L, 1);
		int count = (int)LuaScriptMgr.GetNumber(L, 2);
		DungeonItem o = UIUtility.CreateDungeonItem(itemId, count);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpineSortOrder(IntPtr L)
	{
		// Takes a GameObject and the sorting order truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		int sortingOrder = (int)LuaScriptMgr.GetNumber(L, 2);
		UIUtility.SetSpineSortOrder(go, sortingOrder);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertColorString(IntPtr L)
	{
		// Takes a color string and pushes the Color the helper produces.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string color = LuaScriptMgr.GetLuaString(L, 1);
		Color o = UIUtility.ConvertColorString(color);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadStarSprite(IntPtr L)
	{
		// The id is truncated to int, and the Sprite is pushed.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int id = (int)LuaScriptMgr.GetNumber(L, 1);
		Sprite o = UIUtility.LoadStarSprite(id);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillStarLevel(IntPtr L)
	{
		// Takes the item GameObject, then the current and max values, both truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameObject item = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
		int current = (int)LuaScriptMgr.GetNumber(L, 2);
		int max = (int)LuaScriptMgr.GetNumber(L, 3);
		UIUtility.FillStarLevel(item, current, max);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FillComplexItem(IntPtr L)
	{
		// Chooses the overload by count only. Seven arguments pass Image and Text components
		// directly. Eight pass a parent GameObject and four string keys. Both forms end with the
		// enableJump flag.
		int count = LuaDLL.lua_gettop(L);

		if (count == 7)
		{
			int type = (int)LuaScriptMgr.GetNumber(L, 1);
			int cfgId = (int)LuaScriptMgr.GetNumber(L, 2);
			Image icon = (Image)LuaScriptMgr.GetUnityObject(L, 3, typeof(Image));
			Image frame = (Image)LuaScriptMgr.GetUnityObject(L, 4, typeof(Image));
			Text quantityText = (Text)LuaScriptMgr.GetUnityObject(L, 5, typeof(Text));
			Text nameText = (Text)LuaScriptMgr.GetUnityObject(L, 6, typeof(Text));
			bool enableJump = LuaScriptMgr.GetBoolean(L, 7);
			UIUtility.FillComplexItem(type, cfgId, icon, frame, quantityText, nameText, enableJump);
			return 0;
		}
		else if (count == 8)
		{
			int type = (int)LuaScriptMgr.GetNumber(L, 1);
			int cfgId = (int)LuaScriptMgr.GetNumber(L, 2);
			// In the eight-argument form, slot 3 is the parent, slots 4 to 7 are strings for the
			// icon, frame, quantity and name, and slot 8 is the flag.
			GameObject parent = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
			string iconPath = LuaScriptMgr.GetLuaString(L, 4);
			string framePath = LuaScriptMgr.GetLuaString(L, 5);
			string quantityTextKey = LuaScriptMgr.GetLuaString(L, 6);
			string nameTextKey = LuaScriptMgr.GetLuaString(L, 7);
			bool enableJump = LuaScriptMgr.GetBoolean(L, 8);
			UIUtility.FillComplexItem(type, cfgId, parent, iconPath, framePath, quantityTextKey, nameTextKey, enableJump);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UIUtility.FillComplexItem");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMLImage(IntPtr L)
	{
		// Takes the Image and then the icon name string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Image image = (Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(Image));
		string iconName = LuaScriptMgr.GetLuaString(L, 2);
		UIUtility.SetMLImage(image, iconName);
		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FillMLImage(IntPtr L)
    {
        // Takes a Transform, a key and an icon name.
        LuaScriptMgr.CheckArgsCount(L, 3);
        Transform go = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
        string key = LuaScriptMgr.GetLuaString(L, 2);
        string iconName = LuaScriptMgr.GetLuaString(L, 3);
        UIUtility.FillMLImage(go, key, iconName);
        return 0;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChatHeadIdOfPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The player level is truncated to int, and the resulting id is pushed as an int.
		int playerLevel = (int)LuaScriptMgr.GetNumber(L, 1);
		int o = UIUtility.GetChatHeadIdOfPlayer(playerLevel);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SyncUIPosition(IntPtr L)
	{
		// The destination RectTransform comes first, the reference second, and the offset is read
		// as a Vector2.
		LuaScriptMgr.CheckArgsCount(L, 3);
		RectTransform destObj = (RectTransform)LuaScriptMgr.GetUnityObject(L, 1, typeof(RectTransform));
		RectTransform refObj = (RectTransform)LuaScriptMgr.GetUnityObject(L, 2, typeof(RectTransform));
		Vector2 offset = LuaScriptMgr.GetVector2(L, 3);
		UIUtility.SyncUIPosition(destObj, refObj, offset);
		return 0;
	}
}
