/*
 * Shows a popup with one ship's details: its icon and a name colored by quality, its attribute
 * rows by star level, its skill, its parts and its background story. When the player is viewing
 * their own ship, the popup also shows buttons to swap, star up or promote it. InitOpenParam
 * stores the ship and the other-player flag, InitializePage wires the buttons from that flag, and
 * FillContent builds the rows by reusing rows found by name or cloning an "Item0" template. Once
 * the open animation ends, the next Update scrolls the detail list back to the top. A singleton
 * also records a GameObject's parent and its children's layer names by object name, so they can be
 * restored later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShipInfoPage : UIBasePage
{
    #region members
    /// <summary>
    /// Comes from the "ship" open parameter. While null, FillShipInfo fills nothing and the action
    /// buttons close the page without opening another one.
    /// </summary>
    private ShipItem mCurrentShip;
    private ShipData mShipData;
    private GameObject mRoot;
    private ScrollRect mScroll;

    /// <summary>
    /// One-shot flag: NotifyAnimEnd sets it and Update clears it after resetting the scroll.
    /// </summary>
    private bool mIsAnimEnd;
    /// <summary>
    /// Stays false unless the open parameters say otherwise, so the action buttons show by default.
    /// </summary>
    private bool mIsOtherPlayer; //是否是查看其他玩家的船舶信息
    #endregion
    #region static creator method
    /// <summary>
    /// The page is added as a component on the UIManager's GameObject, and its layout comes from
    /// the asset bundle entry rather than from Resources.
    /// </summary>
    public static UIBasePage Creator()
    {
        UIShipInfoPage uipage = UIManager.Instance.gameObject.AddComponent<UIShipInfoPage>();
        uipage.PageID = UIPageIDs.PID_SHIP_INFO;
        uipage.IsLoadFromResource = false;
        uipage.IsTop = true;
        uipage.IsAutoDispose = true;
        uipage.PageAnimInType = 1;
        uipage.PageAnimOutType = 2;

        uipage.StrAssetBundle = new string[1] { "ui/Dungeon:TeamShipUIPage" };
        return uipage;
    }
    #endregion

    #region override UIBasePage method
    public override void ConnectionLost(int type)
    {
        base.ConnectionLost(type);
        // Clears the fight-team request flag so it is not left set after the connection drops.
        GameMgr.Instance.LocalPlayerInfo.FightTeamData.Requesting = false;
    }

    public override void InitOpenParam()
    {
        base.InitOpenParam();
        // Each key is optional; a missing key leaves the field at its current value.
        if (OpenPara != null && OpenPara.HasField("ship"))
        {
            mCurrentShip = (ShipItem)OpenPara["ship"].obj;
        }
        if(OpenPara != null && OpenPara.HasField("isOtherPlayer"))
        {
            mIsOtherPlayer = OpenPara["isOtherPlayer"].b;
        }
    }

    public override void Dispose()
    {
        // Repeated Dispose calls return here, so the base Dispose runs only once.
        if (IsDisposed)
        {
            return;
        }
        mCurrentShip = null;
        mShipData = null;
        mRoot = null;
        mScroll = null;

        base.Dispose();
    }

    public override void InitializePage()
    {
        base.InitializePage();

        mRoot = FindElementGo("TeamShipUIPage");

        mShipData = GameMgr.Instance.LocalPlayerInfo.Ship;


        GameObject swapGo = FindElementGo(mRoot, "ImgFrame/GrpButton1");
        GameObject starUpGo = FindElementGo(mRoot, "ImgFrame/GrpButton2");
        GameObject promoteGo = FindElementGo(mRoot, "ImgFrame/GrpButton3");

        // InitializePage reads this flag, so InitOpenParam must already have set it. When another
        // player's ship is shown, all three action groups are hidden and no listeners are
        // attached.
        if (mIsOtherPlayer)
        {
            DisActiveGo(swapGo);
            DisActiveGo(starUpGo);
            DisActiveGo(promoteGo);
        }
        else
        {
            ActiveGo(swapGo);
            ActiveGo(starUpGo);
            ActiveGo(promoteGo);
            Button swapButton = FindElement<Button>(swapGo, "BtnWay");
            AddButtonEventListener(swapButton, OnClickChangeShip);

            Button starUpButton = FindElement<Button>(starUpGo, "BtnWay");
            AddButtonEventListener(starUpButton, OnClickShipStarUp);

            Button promoteButton = FindElement<Button>(promoteGo, "BtnWay");
            AddButtonEventListener(promoteButton, OnClickShipLevelUp);
        }

        Button btn = FindElement<Button>(mRoot, "ImgFrame/BtnClose");
        AddButtonEventListener(btn, OnClickClose);

        // Kept so that Update can scroll the detail list back to the top after the open animation.
        mScroll = FindElement<ScrollRect>(mRoot, "ImgFrame/ImgDetailBG/Mask");
    }

    public override void FillContent()
    {
        base.FillContent();

        FillShipInfo();

        // Show is called only after the content is filled, so the page appears already populated.
        Show();
    }

    public override void NotifyAnimEnd()
    {
        base.NotifyAnimEnd();
        mIsAnimEnd = true;
    }
    #endregion

    #region mothods
    private void FillShipInfo()
    {
        // A null ship returns before any content or red points are set up.
        if (mCurrentShip == null) return;

        LocalPlayerInfoData playerInfo = GameMgr.Instance.LocalPlayerInfo;

        { //基本信息
            Transform trans = FindElement<Transform>(mRoot, "ImgFrame");
            Transform sliderTransform = null;

            if (trans != null)
            {
                UIUtility.FillPublicShipInfoIcon(trans, "GrpShip/ImgShip", mCurrentShip);
                // Quality is used as a 1-based index into the color table; for example, quality 3
                // picks ColorQualitiy[2].
                UIUtility.FillText(trans, "GrpShip/Name", string.Format("<color={0}>{1}</color>", EnumInfo.FontColorInfo.ColorQualitiy[mCurrentShip.Quality - 1], mCurrentShip.Name));

                sliderTransform = trans.Find("GrpShip/SliderFellowStone"); 
                if (sliderTransform != null)
                {
                    sliderTransform.gameObject.SetActive(false);
                }
            }
        }


        {
            //属性
            Transform detailList = FindElement<Transform>(mRoot, "ImgFrame/ImgDetailBG/Mask/List");
            Transform tsTmp = null;
            if (detailList != null)
            {
                tsTmp = detailList.Find("Attribute/GrpAttribute");
                // Hides every existing row first, so rows left over from a longer earlier list
                // stay hidden; only the rows for the current list are turned back on.
                UIUtility.SetChildVisible(tsTmp, false);
                if (tsTmp != null)
                {
                    Transform tempItem = tsTmp.Find("Item0");
                    List<ShipAttributeData> attrList = mCurrentShip.GetMergedShipAttList();
                    // Sorts by ascending ShipLevel, so the last element is the highest level in
                    // the merged list; the preview check below relies on that.
                    attrList.Sort((ShipAttributeData a, ShipAttributeData b) =>
                    {
                        return a.ShipLevel - b.ShipLevel;
                    });

                    GameObject[] gos = new GameObject[attrList.Count];
                    for (int i = 0; i < attrList.Count; i++)
                    {
                        if (tempItem == null)
                        {
                            break;
                        }
                        // Reuses a row named "Item{i}" from an earlier fill, otherwise clones
                        // Item0. Item0 itself serves as row 0.
                        Transform existingRow = tsTmp.Find("Item" + i);
                        if (existingRow == null)
                        {
                            gos[i] = GameObject.Instantiate<GameObject>(tempItem.gameObject);
                            gos[i].name = "Item" + i;
                            gos[i].transform.SetParent(tempItem.parent);
                            gos[i].transform.localScale = tempItem.localScale;
                        }
                        else
                        {
                            gos[i] = existingRow.gameObject;
                        }
                        gos[i].SetActive(true);

                        UIUtility.FillText(gos[i].transform, "Level", string.Format(KeywordsMgr.T("MSG_STAR"), attrList[i].ShipLevel));
                        UIUtility.FillText(gos[i].transform, "LblProperty", attrList[i].Des);
                    }
                    // Adds a greyed preview row only while the highest listed level is below 30
                    // and is a valid index into ShipAttList. For example, a highest level of 3
                    // with 5 entries in ShipAttList shows ShipAttList[3]; a highest level of 5
                    // with 5 entries shows no preview.
                    if (attrList.Count > 0 && attrList[attrList.Count - 1].ShipLevel < 30 && attrList[attrList.Count - 1].ShipLevel < mCurrentShip.ShipAttList.Count)
                    {
                        GameObject nextRow = null;
                        Transform existingNext = tsTmp.Find("Item_Next");
                        if (existingNext == null)
                        {
                            // Instantiating straight under the template's parent appends the row
                            // as the last sibling. The row is created once and then reused, and
                            // the earlier hide pass keeps it hidden whenever no preview applies.
                            nextRow = GameObject.Instantiate(tempItem.gameObject, tempItem.parent) as GameObject;
                            nextRow.name = "Item_Next";
                        }
                        else
                        {
                            nextRow = existingNext.gameObject;
                        }
                        nextRow.SetActive(true);
                        ShipAttributeData attr = mCurrentShip.ShipAttList[attrList[attrList.Count - 1].ShipLevel];
                        UIUtility.FillTextColor(nextRow.transform, "Level", string.Format(KeywordsMgr.T("MSG_STAR"), attr.ShipLevel), "#9C9C9CFF");
                        UIUtility.FillTextColor(nextRow.transform, "LblProperty", attr.Des, "#9C9C9CFF");
                    }
                }

                //船技能
                tsTmp = detailList.Find("Skill");
                // Only the first skill in the list is displayed.
                if (tsTmp != null && mCurrentShip.ShipSkillList.Count > 0)
                {
                    ShipSkillData skillData = mCurrentShip.ShipSkillList[0]; //船舶技能就有一个
                    Transform tSkillIcon = tsTmp.Find("GrpSkill/Skill/Mask/ImgSkill");
                    if (tSkillIcon != null && tSkillIcon.GetComponent<Image>() != null)
                    {
                        tSkillIcon.GetComponent<Image>().sprite = UIUtility.LoadSkillSprite(skillData.IconName);
                    }
                    UIUtility.FillText(tsTmp, "GrpSkill/Name", skillData.Name);
                    UIUtility.FillText(tsTmp, "GrpSkill/LblProperty", skillData.Description);
                }

                //部件
                tsTmp = detailList.Find("Part");
                if (tsTmp != null)
                {
                    // Same approach as the attributes: hide every part row, then reactivate or
                    // clone one row per part.
                    UIUtility.SetChildVisible(tsTmp.Find("GrpPart"), false);

                    if (mCurrentShip.ShipParts.Count > 0)
                    {
                        Transform partTemplate = tsTmp.Find("GrpPart/Item0");
                        GameObject partGo = null;
                        for (int i = 0; i < mCurrentShip.ShipParts.Count; i++)
                        {
                            if (partTemplate == null)
                            {
                                break;
                            }
                            Transform existingPart = tsTmp.Find("GrpPart/Item" + i);
                            if (existingPart == null)
                            {
                                partGo = GameObject.Instantiate<GameObject>(partTemplate.gameObject);
                                partGo.name = "Item" + i;
                                partGo.transform.SetParent(partTemplate.parent);
                                partGo.transform.localScale = partTemplate.localScale;
                            }
                            else
                            {
                                partGo = existingPart.gameObject;
                            }

                            // Each row shows the part name and description joined by a full-width
                            // colon.
                            UIUtility.FillText(partGo.transform, "LblProperty", string.Format("{0}：{1}", mCurrentShip.ShipParts[i].Name, mCurrentShip.ShipParts[i].Des));
                            partGo.SetActive(true);

                        }
                    }
                }

                //故事
                tsTmp = detailList.Find("Story/GrpStory");
                UIUtility.FillText(tsTmp, "Text", mCurrentShip.BackGroundDes);
            }
        }

        // Red points apply only to the local player's own ship, and the buttons they attach to are
        // hidden for other players.
        if (mIsOtherPlayer) return;


        GameObject go = FindElementGo(mRoot, "ImgFrame/GrpButton2");
        // The red point on the star-up button is tied to this ship's ID and the two given
        // red-point IDs; the promote button below follows the same pattern with its own IDs.
        RedPointMgr.Instance.AddRedPoint(go, FindElement<RectTransform>(go, "BtnWay"), ERedPointIDs.ERD_SHIP_LEVEL_UP, ERedPointIDs.ERD_TEAM_SHIP_STAR_UP, mCurrentShip.ShipID);
        go = FindElementGo(mRoot, "ImgFrame/GrpButton3");
        RedPointMgr.Instance.AddRedPoint(go, FindElement<RectTransform>(go, "BtnWay"), ERedPointIDs.ERD_SHIP_PART_STRENGTH, ERedPointIDs.ERD_TEAM_SHIP_LEVEL_UP, mCurrentShip.ShipID);

    }
    #endregion

    #region event
    private void OnClickClose()
    {
        Close(null);
    }

    /// <summary>
    /// 船舶升星
    /// </summary>
    private void OnClickShipStarUp()
    {
        if (mCurrentShip != null)
        {
            // Hides the hero showcase display before the ship detail page opens.
            if (UIGameObjectPool.HeroShow != null)
                UIGameObjectPool.VisibleHeroShow = false;

            JSONObject json = new JSONObject();
            json.AddField("shipItemID", mCurrentShip.ID);
            json.AddField("opentype", 0);
            // The ship detail page gets the ship item ID, and opentype 0 for star-up; the promote
            // handler passes 1.
            UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_DETAIL, json);
        }
        // Closes this popup whether or not another page was opened.
        Close(null);
    }

    /// <summary>
    /// 船舶进阶
    /// </summary>
    private void OnClickShipLevelUp()
    {
        if (mCurrentShip != null)
        {
            if (UIGameObjectPool.HeroShow != null)
                UIGameObjectPool.VisibleHeroShow = false;

            JSONObject json = new JSONObject();
            json.AddField("shipItemID", mCurrentShip.ID);
            json.AddField("opentype", 1);
            UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_DETAIL, json);
        }
        Close(null);
    }

    private void OnClickChangeShip()
    {
        if(mCurrentShip != null)
        {
            JSONObject json = new JSONObject();
            // The change list is opened with no parameters.
            UIManager.Instance.OpenPage(UIPageIDs.PID_SHIP_CHANGE_LIST, null);
        }
        Close(null);
    }

    /// <summary>
    /// Runs every frame but acts only once per animation end: it sets the scroll to 1, which is the
    /// top of the vertical range, then clears the flag.
    /// </summary>
    private void Update()
    {
        if(mIsAnimEnd)
        {
            if(mScroll != null)
            {
                mScroll.verticalNormalizedPosition = 1;
            }
            mIsAnimEnd = false;
        }
    }
    #endregion 


}

/// <summary>
/// Holds a snapshot of a GameObject's parent and a map from each direct child's name to that
/// child's layer name.
/// </summary>
struct AvatarInfo
{
    Transform parent;
    Dictionary<string, string> layers;

    public AvatarInfo(Transform t, Dictionary<string, string> la)
    {
        parent = t;
        layers = la;
    }

    public Transform getParent()
    {
        return parent;
    }

    /// <summary>
    /// Returns null when the child name was not recorded.
    /// </summary>
    public string getLayer(string s)
    {
        string layer = null;
        layers.TryGetValue(s, out layer);
        return layer;
    }
}

/// <summary>
/// Lazily created singleton that stores avatar snapshots keyed by GameObject name.
/// </summary>
class AvatarInfoManager
{
    private static AvatarInfoManager ins;
    private Dictionary<string, AvatarInfo> AvatarInfoMap = new Dictionary<string, AvatarInfo>();

    private AvatarInfoManager()
    {
    }

    public static AvatarInfoManager instance()
    {
        if (ins == null)
        {
            ins = new AvatarInfoManager();
        }
        return ins;
    }

    /// <summary>
    /// Records a snapshot only the first time a name is seen. A later call with the same name, even
    /// for a different object, keeps the original parent and layers. Only direct children are
    /// captured.
    /// </summary>
    public void maintainGameObjcet(GameObject go)
    {
        if (go != null)
        {
            string key = go.name;
            if (AvatarInfoMap.ContainsKey(key) == false)
            {
                Transform parent = go.transform.parent;
                Dictionary<string, string> layer = new Dictionary<string, string>();
                foreach (Transform t in go.transform)
                {
                    layer.Add(t.gameObject.name, LayerMask.LayerToName(t.gameObject.layer));
                }
                AvatarInfoMap.Add(key, new AvatarInfo(parent, layer));
            }
        }
    }

    /// <summary>
    /// Restores the recorded parent and each direct child's layer by name, and logs the message of
    /// any exception that occurs. The entry is not removed, so the same snapshot can be applied
    /// again.
    /// </summary>
    public void revertGameObject(GameObject go)
    {
        if (go != null)
        {
            string key = go.name;
            if (AvatarInfoMap.ContainsKey(key) == true)
            {
                try
                {
                    AvatarInfo avatarInfo;
                    AvatarInfoMap.TryGetValue(key, out avatarInfo);
                    // Uses the default SetParent overload, which keeps the object's world position
                    // rather than its local offsets.
                    go.transform.SetParent(avatarInfo.getParent());
                    foreach (Transform r in go.transform)
                    {
                        string layer = avatarInfo.getLayer(r.gameObject.name);
                        r.gameObject.layer = LayerMask.NameToLayer(layer);
                    }
                }
                catch(System.Exception ex)
                {
                    Log.e("{0}", ex.Message);
                }
            }
        }
    }
}
