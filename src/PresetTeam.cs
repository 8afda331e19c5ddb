/*
 * Shows one saved preset team as a row of hero cards and wires its buttons to edit, delete or
 * select actions. SetTeam writes the name label and fills one hero slot per team entry. Start
 * picks the buttons from selectMode, so selectMode must be set before Start runs. While enabled,
 * the row listens for PrefabTeamChanged and redraws itself from the team store when the event
 * names its own team.
 */
using UnityEngine;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine.UI;

public class PresetTeam : MonoBehaviour
{
    /// <summary>
    /// Set by the creating page. True uses the choose button and the GrpFellow slots; false uses
    /// the adjust and delete buttons and the GrpPreTeam slots.
    /// </summary>
    public bool selectMode;

    private Button btnAdjust;
    private Button btnDelete;

    private Button btnSelect;

    private BattleTeamData teamMgr;

    private string teamName;

	// Use this for initialization
	void Start ()
	{
	    teamMgr = GameMgr.Instance.LocalPlayerInfo.TeamMgr;
	   

        if (selectMode)
        {
            btnSelect = transform.Find("BtnChoose").GetComponent<Button>();
            btnSelect.onClick.AddListener(()=>OnClickSelect());
            
        }
        else
        {
            btnAdjust = transform.Find("BtnAdjust").GetComponent<Button>();
            btnDelete = transform.Find("BtnDelete").GetComponent<Button>();
            btnAdjust.onClick.AddListener(() => OnClickAdjust());
            btnDelete.onClick.AddListener(() => OnClickDelete());
        }
	}

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps hidden or destroyed rows from
        // reacting to team changes.
        EventMgr.Instance.AddEventListener(CEvent.PrefabTeamChanged, OnPrefabTeamChange);
    }

    void OnDisable()
    {
        EventMgr.Instance.RemoveEventListener(CEvent.PrefabTeamChanged, OnPrefabTeamChange);
    }

    public void SetTeam(string name, int[] teamdata, int captain)
    {
        teamName = name;
        transform.Find("LblRank").GetComponent<Text>().text = teamName;
        
        if (selectMode)
        {
            // Slots are filled in reverse: entry 0 goes to Hero4 and entry 4 to Hero0. An id of 0
            // marks an empty place, and its slot is hidden.
            for (int i = 0; i < teamdata.Length;i++ )
            {
                if (teamdata[i] == 0)
                    transform.Find(string.Format("GrpFellow/Hero{0}", 4 - i)).gameObject.SetActive(false);
                else
                {
                    PlayerActor actor = PlayerActor.CreatePlayerActor(teamdata[i]);
                    Transform item = transform.Find(string.Format("GrpFellow/Hero{0}", 4 - i));
                    FillActor(item, actor, teamdata[i] == captain);
                }
            }
        }
        else
        {
            for (int i = 0; i < teamdata.Length; i++)
            {
                if (teamdata[i] == 0)
                    transform.Find(string.Format("GrpPreTeam/Hero{0}", 4 - i)).gameObject.SetActive(false);
                else
                {
                    PlayerActor actor = PlayerActor.CreatePlayerActor(teamdata[i]);
                    Transform item = transform.Find(string.Format("GrpPreTeam/Hero{0}", 4 - i));
                    item.gameObject.SetActive(true);
                    FillActor(item,actor,teamdata[i] == captain);
                }
            }
        }
    }

    void FillActor(Transform item, PlayerActor actor, bool isCaptain)
    {
        // Reusing an existing ActorItemUI lets a refresh from OnPrefabTeamChange redraw the same
        // card instead of stacking another component.
        var card = item.gameObject.GetComponent<ActorItemUI>();
        if (card == null)
        {
            card = item.gameObject.AddComponent<ActorItemUI>();
        }
        card.SetActor(actor, false, isCaptain);
    }

    void OnClickAdjust()
    {
        JSONObject obj = new JSONObject();
        // The team name reaches the PVP team page under the edit_prefab key.
        obj.AddField("edit_prefab", teamName);
         UIManager.Instance.OpenPage(UIPageIDs.PAGE_ID_DUNGEON_SELECT_TEAM_PVP, obj);
    }

    void OnClickDelete()
    {
        // Removes the preset from the store, drops this row and then persists the store.
        teamMgr.RemovePrefabTeam(teamName);
        UnityEngine.UnityEngineExtends.Destroy(gameObject);
        teamMgr.Save();
    }

    public void StartEditTeam()
    {
        OnClickAdjust();
    }

    void OnPrefabTeamChange(CoreEvent evt)
    {
        var name = evt.Data as string;
        if (name == teamName)
        {
            SetTeam(teamName, teamMgr.GetPrefabTeamData(teamName), teamMgr.GetPrefabTeamCaptain(teamName));
        }
    }

    void OnClickSelect()
    {
        // Announces the choice as a PrefabTeamSelected event whose data is the team name.
        EventMgr.Instance.DispatchEvent(new CoreEvent(CEvent.PrefabTeamSelected,teamName));
    }
}
