/*
 * Shows the five members of one fight team preset, with portrait, frame, main-attribute icon,
 * stars, level and six equipment slots each, and lets the player make that preset the active team.
 * InitOpenParam reads the optional "teamindex" before InitializePage resolves the preset from the
 * local player's FightTeamData. FillContent then draws the member grid and preset name and shows
 * the page. The change button calls SwitchActiveTeamPrefab. The ServerNotify_FteamSwitch listener,
 * added in InitializePage and removed in Dispose, clears the loading popup and then either closes
 * the page or hands the result code to the error handler.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//员工列表界面
public class UITeamPrefabPage : UIBasePage
{
    private GameObject GrpGrid;

    /// <summary>
    /// Index into FightTeamPrefabs; 0 means "use the active preset" and is replaced in
    /// InitializePage by that preset's TeamIndex.
    /// </summary>
    private int mTeamIndex;

    private FightTeamData mTeamData;

    private TeamMember mCurMember;
    private TeamMember[] mMembers;

    /// <summary>
    /// Handle returned by PopupAnimLoading; it stays -1 when no popup was opened, so OnFteamSwitch
    /// only cleans handles above 0.
    /// </summary>
    private int mIndex1 = -1;


    private FightTeamPrefab mTeamPrefab;

    public UITeamPrefabPage()
    {
    }
    
    public static UIBasePage Creator()
    {
        UIBasePage page = UIManager.Instance.gameObject.AddComponent<UITeamPrefabPage>();
        page.PageID = UIPageIDs.PAGE_ID_FELLOW_PREFAB;
        page.IsLoadFromResource = false;
        page.IsAutoDispose = true;
        page.IsTop = true;
                                        
        page.PageAnimInType = (int)UIPageAnimType.BackFade;
        page.PageAnimOutType = (int)UIBasePage.ANIM_FADEOUT;

        // Every FindElement path in this page starts under this EquipmentListUIPage root.
        page.StrAssetBundle = new string[] { "ui/equipment:EquipmentListUIPage", };
        return page;
    }
    
    public override void InitOpenParam()
    {
        base.InitOpenParam();
        if (this.OpenPara.HasField("teamindex"))
        {
            // The numeric field is truncated to int; without the parameter mTeamIndex keeps its
            // default 0.
            mTeamIndex = (int)this.OpenPara.GetField("teamindex").n;
        }
    }

    public override void InitializePage()
    {
        base.InitializePage();

        GrpGrid = FindElementGo("EquipmentListUIPage/GrpDetail/ScrollRectContent/GridContent");

        Button btn = FindElement<Button>("EquipmentListUIPage/GrpDetail/BtnBack");
        AddButtonEventListener(btn, new ButtonListenerNoParam(OnClickClose));

        btn = FindElement<Button>("EquipmentListUIPage/GrpDetail/BtnChange");
        AddButtonEventListener(btn, new ButtonListenerNoParam(OnClickChangeTeam));

        // 订阅 
        EventMgr.Instance.AddEventListener(EventID.ServerNotify_FteamSwitch, OnFteamSwitch);
        
        mTeamData = GameMgr.Instance.LocalPlayerInfo.FightTeamData;

        // For example, teamindex 2 shows FightTeamPrefabs[2], while a missing or 0 index shows the
        // active preset and stores its real index for the switch check.
        if (mTeamIndex != 0)
        {
             mTeamPrefab = mTeamData.FightTeamPrefabs[mTeamIndex];
        }
        else
        {
            mTeamPrefab = mTeamData.CurrentActiveTeamPrefab;
            mTeamIndex = mTeamPrefab.TeamIndex;
        }

        mMembers = mTeamPrefab.TeamActors;
        // Reads slot 0 directly, so TeamActors needs at least one element.
        if(mMembers[0] != null)
        {
            mCurMember = mMembers[0];
        }

    }

    public override void FillContent()
    {
        base.FillContent();

        FillFellowList();
        FillBaseInfo();
        this.Show();
    }

    private void FillBaseInfo()
    {
        Text LbaName = FindElement<Text>("EquipmentListUIPage/GrpDetail/ImgNameBG/LbaName");
        FillText(LbaName, mTeamPrefab.Name);
    }

    private void FillFellowList()
    {
        GameObject Fellow;
        GameObject equipment;

        GameObject ImgFellow;
        GameObject Kind;
        GameObject ImgNo;
        GameObject StarList;
        GameObject LvNumber;
        EquipItemNew[] equipments;

        Image image;
        Text levelText;

        // Grid children GrpFellow0 to GrpFellow4 map to mMembers[0..4], so for each child found
        // TeamActors needs an entry at that index.
        for (int i = 0; i < 5; i++)
        {
            //加载成员实例
            Fellow = FindElementGo(GrpGrid, "GrpFellow" + i);

            if (Fellow == null)
                continue;

            ImgFellow = FindElementGo(Fellow, "ImgFellow");
            Kind = FindElementGo(Fellow, "LblKind");
            ImgNo = FindElementGo(Fellow, "ImgNo");
            StarList = FindElementGo(Fellow, "GrpFellowStar");
            LvNumber = FindElementGo(Fellow, "LblNumberLevel");

            // An empty slot shows only the ImgNo marker, and a six-element null array makes the
            // equipment loop below mark all six slots empty too.
            if (mMembers[i] == null || mMembers[i].Actor == null)
            {
                DisActiveGo(ImgFellow);
                DisActiveGo(Kind);
                DisActiveGo(StarList);
                DisActiveGo(LvNumber);
                ActiveGo(ImgNo);
                equipments = new EquipItemNew[6];

            }
            else
            {
                ActiveGo(ImgFellow);
                ActiveGo(Kind);
                ActiveGo(StarList);
                ActiveGo(LvNumber);
                DisActiveGo(ImgNo);

                equipments = mMembers[i].Equipments;

                //头像
                image = FindElement<Image>(Fellow, "ImgFellow");
                UIUtility.FillIcon(mMembers[i].Actor, image);

                //头像品质框
                image = FindElement<Image>(Fellow, "ImgFellow/ImgFrame");
                UIUtility.FillFrame(mMembers[i].Actor, image);

                //类型
                image = FindElement<Image>(Fellow, "LblKind");
                UIUtility.FillFellowMainAttributeIcon(mMembers[i].Actor, image);

                //头像星级
                int star = mMembers[i].Actor.MaxStar;
                // One star object per possible star: MaxStar 5 looks up ImgFellowStar0 to
                // ImgFellowStar4, and FillFellowStar receives the current Star, e.g. 3, with those
                // five objects.
                GameObject[] starImgs = new GameObject[star];
                for (int m = 0; m < starImgs.Length; m++)
                {
                    starImgs[m] = FindElementGo(Fellow, "GrpFellowStar/ImgFellowStar" + m);
                }
                UIUtility.FillFellowStar(mMembers[i].Actor.Star, starImgs);

                //等级
                levelText = FindElement<Text>(Fellow, "LblNumberLevel");
                FillText(levelText, "LV:" + mMembers[i].Actor.Level.ToString());

            }

            // Six slots per member, so a member's Equipments array needs at least six entries; the
            // child names must match the prefab exactly or the slot is skipped.
            for (int j = 0; j < 6; j++)
            {
                equipment = FindElementGo(Fellow, "GrpEquipment/Eqiuipment" + j);

                if (equipment == null)
                    continue;

                GameObject ImgEquipment = FindElementGo(equipment, "ImgEquipment");
                // ImgNo is reused here for the equipment placeholder inside this slot, not the
                // member one.
                ImgNo = FindElementGo(equipment, "ImgNo");

                if (equipments[j] != null)
                {
                    DisActiveGo(ImgNo);
                    ActiveGo(ImgEquipment);

                    image = FindElement<Image>(equipment, "ImgEquipment");
                    UIUtility.FillIcon(equipments[j], image);

                    image = FindElement<Image>(equipment, "ImgEquipment/ImgFrame");
                    UIUtility.FillFrame(equipments[j], image);
                }
                else
                {
                    ActiveGo(ImgNo);
                    DisActiveGo(ImgEquipment);
                }
            }
        }

    }

   

    void OnClickChangeTeam()
    {

        // Clicking while viewing the already active preset does nothing.
        if (mTeamData.CurrentActiveTeamPrefab.TeamIndex != mTeamIndex)
        {
            // The loading popup opens only when no request is pending, but the switch call is
            // still made either way.
            if (!mTeamData.Requesting)
            {
                mIndex1 = UIManager.Instance.PopupAnimLoading();
            }
            mTeamData.SwitchActiveTeamPrefab(mTeamIndex);
        }
    }


    void OnFteamSwitch(CoreEvent evt)
    {
        if (mIndex1 > 0)
        {
            UIManager.Instance.CleanAnimLoading(mIndex1);
        }
        // The event carries a boxed int result code where 0 means success.
        int result = (int)evt.Data;


        if (result == 0)
        {
            Close();
        }
        else
        {
            UIManager.Instance.DealServerErrorMessage(result);
        }
    }

    void OnClickClose()
    {
        Close();
    }

    public override void Dispose()
    {
        // Makes repeated Dispose calls harmless, so the listener is not removed twice.
        if (IsDisposed)
            return;

        GrpGrid = null;
        mTeamData = null;
        mCurMember = null;
        mMembers = null;
        mTeamPrefab = null;


        // Unsubscribes before the base teardown so a late switch notification does not reach this
        // disposed page.
        EventMgr.Instance.RemoveEventListener(EventID.ServerNotify_FteamSwitch, OnFteamSwitch);
        base.Dispose();
    }
}
