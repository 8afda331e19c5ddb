/*
 * Builds the list of preset teams by cloning a hidden template row once per stored team name. Each
 * clone gets a PresetTeam component that fills it. In edit mode an add button creates a new empty
 * preset, adds its row and opens it for editing right away.
 */
using System;
using UnityEngine;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine.UI;

public class PresetTeamPage : MonoBehaviour
{
    public bool selectMode;

    BattleTeamData teamMgr;
    Button btnAddTeam;
    GameObject grpTeam;

	// Use this for initialization
	void Start () {
        teamMgr = GameMgr.Instance.LocalPlayerInfo.TeamMgr;
	    
        if (selectMode)
            grpTeam = transform.Find("GridContent/GrpTeam").gameObject;
        else
        {
            btnAddTeam = transform.Find("BtnRearTeamBg").GetComponent<Button>();
            btnAddTeam.onClick.AddListener(() => OnClickAddTeam());
            var content = transform.Find("ImgFrame/ScrollRectContent");
            content.gameObject.SetActive(true);
            grpTeam = content.Find("GridContent/GrpTeam").gameObject;
        }
	    // The template itself stays hidden, and only its clones are shown.
	    grpTeam.SetActive(false);
        FillPresetTeams();
    }

    void FillPresetTeams()
    {
        var names = teamMgr.PrefabTeamNames;
        if (names != null)
        {
            foreach (var name in names)
            {
                var go = UnityEngine.Object.Instantiate(grpTeam) as GameObject;
                go.transform.SetParent(grpTeam.transform.parent);
                // SetParent keeps the world transform by default, so the scale is reset to one to
                // fit the layout.
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                var team = go.AddComponent<PresetTeam>();
                // This is assigned right after AddComponent, before PresetTeam.Start reads it to
                // choose its buttons.
                team.selectMode = selectMode;
                team.SetTeam(name, teamMgr.GetPrefabTeamData(name), teamMgr.GetPrefabTeamCaptain(name));
            }
        }
        
    }

    void OnClickAddTeam()
    {
        // CreatePrefabTeam returns the new preset's name, which is then used to look up its data
        // and captain.
        var name = teamMgr.CreatePrefabTeam(null);
        var go = UnityEngine.Object.Instantiate(grpTeam) as GameObject;
        go.transform.SetParent(grpTeam.transform.parent);
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        var team = go.AddComponent<PresetTeam>();
        team.selectMode = selectMode;
        team.SetTeam(name, teamMgr.GetPrefabTeamData(name), teamMgr.GetPrefabTeamCaptain(name));
        team.StartEditTeam();
    }
}
