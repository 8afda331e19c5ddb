/*
 * Stages a plot dialogue with role avatars shown in a left and a right slot, driven by EventMgr
 * events. LoadResource reads the dialogue items for an id, creates one avatar object per distinct
 * role and sets up a rotation tween on each slot. AvatarLoad events are counted until every avatar
 * has loaded, and then all of them are hidden. UILoadOver and NextDialogue place the current
 * item's role in its slot through Init, which swings the slot in, or only change the face when the
 * same role speaks again on that side; either way NextDialogueFinish is dispatched after the
 * line's dubbing starts. DialogOver moves to the End state, and Update then calls dispose to
 * destroy the avatars and clear per-dialogue state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PlotDialogueMgr : MonoBehaviour
{

	private List<PlotDialogueItem> m_PlotList;
	/// <summary>
	/// One Perfab per distinct Config role name; Init looks up the speaking role here, so every
	/// item's Config must have been loaded or the dictionary lookup throws.
	/// </summary>
	private Dictionary<string,Perfab> m_RoleDic = new Dictionary<string,Perfab> ();
	/// <summary>
	/// Distinct role names collected by LoadResource; only dispose clears them.
	/// </summary>
	private List<string> m_strNames = new List<string> ();

	private GameObject m_LeftGo;
	private GameObject m_RightGo;
	private TweenRotation m_LeftTr;
	private TweenRotation m_RightTr;


	private bool m_bUIloaded = false;
	private DialogState m_State;

	/// <summary>
	/// Count of AvatarLoad events since the last dispose.
	/// </summary>
	private int m_iMesCount;

	private void LoadResource (int id)
	{
		m_PlotList = DataMgr.Instance.DialogueData.GetPlotDialogueItemsId (id);
		// An empty or missing item list ends the dialogue at once by dispatching DialogOver.
		if (m_PlotList == null || m_PlotList.Count == 0) {
			EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GameEvent.DialogOver,0));
			return;
		}
		RoleData roledata;

		List<string> dialogueActions = new List<string> ();
		List<string> iconNames = new List<string> ();
        
		// Gathers the distinct role, icon and action names in item order.
		for (int i=0; i<m_PlotList.Count; i++) {
			string str = m_PlotList [i].Config;
			if (!m_strNames.Contains (str)) {
				m_strNames.Add (str);
			}
            
			str = m_PlotList [i].IconName;
			if (!iconNames.Contains (str)) {
				iconNames.Add (str);
			}
            
			str = m_PlotList [i].DialogAction;
			if (!dialogueActions.Contains (str)) {
				dialogueActions.Add (str);
			}
		}

		// Each avatar object is created under PlotDialogueGo on the UI layer; a name already in
		// m_RoleDic keeps its existing entry.
		for (int i=0; i< m_strNames.Count; i++) {
            
			Perfab prefab = new Perfab ();
			roledata = DataMgr.Instance.GetRoleData (m_strNames [i]);
            
			GameObject go = new GameObject ("Avatar");
			Common.AddChild (GameMgr.Instance.PlotDialogueGo, go, true, false);
			AvatarController avatarController = go.AddComponent<AvatarController> ();
            
			go.SetGameObjectLayerNoShader ("UI");
            
			prefab.DiaRoledata = roledata;
			prefab.DiaAvatar = avatarController;
			prefab.DiaAvatarGo = go;
            
			if (!m_RoleDic.ContainsKey (m_strNames [i])) {
				m_RoleDic.Add (m_strNames [i], prefab);
			}
            
		}
        
		m_LeftGo = GameMgr.Instance.PlotDialogueGo.transform.Find ("Left").gameObject;
		// The tweens start disabled; Init enables them, and their finish callbacks play the
		// dubbing and send NextDialogueFinish.
		m_LeftTr = m_LeftGo.AddTween<TweenRotation> ();
		m_LeftTr.enabled = false;
		m_LeftTr.AddOnFinished (OnLeftFinished);
        
		m_RightGo = GameMgr.Instance.PlotDialogueGo.transform.Find ("Right").gameObject;
		m_RightTr = m_RightGo.AddTween<TweenRotation> ();
		m_RightTr.enabled = false;
		m_RightTr.AddOnFinished (OnRightFinished);
        
	}

	void Start ()
	{
		m_State = DialogState.DialogState_None;
		addEventListener ();
	}
    
	void addEventListener ()
	{
		EventMgr.Instance.AddEventListener ((int)CoreEvent.GameEvent.AvatarLoad, onAvatarLoad);
		EventMgr.Instance.AddEventListener ((int)CoreEvent.GameEvent.DialogOver, OnDlalogueEnd);
		EventMgr.Instance.AddEventListener ((int)CoreEvent.GameEvent.NextDialogue, OnNextDialogue);
		EventMgr.Instance.AddEventListener ((int)CoreEvent.GameEvent.UILoadOver, onPlotUILoaded);
	}
    
	void removeEventListener ()
	{
		EventMgr.Instance.RemoveEventListener ((int)CoreEvent.GameEvent.AvatarLoad, onAvatarLoad);
		EventMgr.Instance.RemoveEventListener ((int)CoreEvent.GameEvent.DialogOver, OnDlalogueEnd);
		EventMgr.Instance.RemoveEventListener ((int)CoreEvent.GameEvent.NextDialogue, OnNextDialogue);
		EventMgr.Instance.RemoveEventListener ((int)CoreEvent.GameEvent.UILoadOver, onPlotUILoaded);
	}

	void onDialogStart (CoreEvent e)
	{
		// The event data is the dialogue id; the sequence is reset to 1 before loading.
		int id = (int)e.Data;
		m_State = DialogState.DialogState_Load;
		DataMgr.Instance.DialogueData.CurSequence = 1;
		LoadResource (id);
	}
    
	void onPlotUILoaded (CoreEvent evt)
	{
		// Init shows the current item as soon as the dialogue UI reports it has loaded.
		m_bUIloaded = true;
		Init ();
	}

	void onAvatarLoad (CoreEvent evt)
	{
		m_iMesCount++;
		// The count must match exactly, so AvatarLoad events beyond the role count do not repeat
		// this; the avatars stay hidden until Init shows the speaking one.
		if (m_iMesCount == m_RoleDic.Count) {
			m_State = DialogState.DialogState_Play;
			IDictionaryEnumerator it = m_RoleDic.GetEnumerator ();
			while (it.MoveNext()) {
				Perfab item = (Perfab)it.Entry.Value;
				item.DiaAvatarGo.SetActive (false);        
			}
		}
	}

	void OnDlalogueEnd (CoreEvent evt)
	{
		m_State = DialogState.DialogState_End;
		// Update sees the End state on its next frame and disposes of the avatars.
		MusicMgr.Instance.RemoveAllSound ();

	}
    
	void OnNextDialogue (CoreEvent evt)
	{
		PlotDialogueItem Curdi = DataMgr.Instance.DialogueData.CurDialogueItem;
		// If the same role speaks again on the same side, only its face and sound change and
		// NextDialogueFinish goes out at once; every other case goes through Init and its tween.
		if (m_LastDialogueItem [0] != null && m_LastDialogueItem [0].DialogRoleLocation == Curdi.DialogRoleLocation) {
			if (m_LastDialogueItem [0].Config == Curdi.Config) {
				m_LastDialogueItem [0] = Curdi;
				ChangedLeftFace ();
				PlaySound ();
				EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GameEvent.NextDialogueFinish,0));
			} else {
				Init ();
			}
		} else if (m_LastDialogueItem [1] != null && m_LastDialogueItem [1].DialogRoleLocation == Curdi.DialogRoleLocation) {
			if (m_LastDialogueItem [1].Config == Curdi.Config) {
				m_LastDialogueItem [1] = Curdi;
				ChangedRightFace ();
				PlaySound ();
				EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GameEvent.NextDialogueFinish,0));
			} else {
				Init ();
			}
		} else {
			Init ();
		}
	}
    
	void Update ()
	{
		if (m_State == DialogState.DialogState_None) {
			return;
		} else if (m_State == DialogState.DialogState_Load) {
            
		} else if (m_State == DialogState.DialogState_Play) {
			
		} else if (m_State == DialogState.DialogState_End) {
			// The state stays End after dispose, so this runs every frame until the state changes;
			// later calls find the collections already empty.
			dispose ();
		}
	}
    
	#region 特出显示UI部分
    
	/// <summary>
	/// Local placement of an avatar under the left slot; the right slot mirrors it on x and on the
	/// yaw angle.
	/// </summary>
	private Vector3 m_LeftV3 = new Vector3 (-1.5f, -0.9f, 7.5f);
	private Vector3 m_LeftEuler = new Vector3 (0, 100, 0);
	/// <summary>
	/// Index 0 is the left slot and index 1 the right, in this array and in m_LastDialogueItem.
	/// </summary>
	private Perfab[] m_CurPerFab = new Perfab[2];
	private PlotDialogueItem[] m_LastDialogueItem = new PlotDialogueItem[2];
	private Vector3 m_RightV3 = new Vector3 (1.5f, -0.9f, 7.5f);
	private Vector3 m_RightEuler = new Vector3 (0, -100, 0);
	/// <summary>
	/// Each slot tween swings from 20 degrees of yaw to one side back to 0 over m_fLastTime
	/// seconds.
	/// </summary>
	private Vector3 m_LeftFrom = new Vector3 (0, -20, 0);
	private Vector3 m_LeftTo = Vector3.zero;
	private Vector3 m_RightFrom = new Vector3 (0, 20, 0);
	private Vector3 m_RightTo = Vector3.zero;
	private float m_fLastTime = 0.5f;
    
	void Init ()
	{
        
		PlotDialogueItem Curdi = DataMgr.Instance.DialogueData.CurDialogueItem;
		// A location of 0 uses the left slot; any other value uses the right.
		if (Curdi.DialogRoleLocation == 0) {
            
			// The previous left avatar is hidden first; if it is the same role, it is shown again
			// below at the reset placement.
			if (m_LastDialogueItem [0] != null && m_LastDialogueItem [0].DialogRoleLocation == Curdi.DialogRoleLocation && m_CurPerFab [0] != null) {
				m_CurPerFab [0].DiaAvatarGo.SetActive (false);  
			}
            
			m_LastDialogueItem [0] = Curdi;
			m_CurPerFab [0] = m_RoleDic [Curdi.Config];
			m_CurPerFab [0].DiaAvatarGo.transform.parent = m_LeftGo.transform;
            
			m_CurPerFab [0].DiaAvatarGo.transform.localPosition = m_LeftV3;
			m_CurPerFab [0].DiaAvatarGo.transform.localEulerAngles = m_LeftEuler;
			m_CurPerFab [0].DiaAvatarGo.transform.localScale = Vector3.one;
			m_CurPerFab [0].DiaAvatarGo.SetGameObjectLayerNoShader ("Dialogue");
            
			// The slot is set to its start angle before the tween restarts, so each new speaker
			// swings in from the side.
			m_LeftGo.transform.localEulerAngles = m_LeftFrom;
			m_CurPerFab [0].DiaAvatarGo.SetActive (true);
            
			// An item with Remove set also clears the other side, leaving only the speaker on
			// screen.
			if (Curdi.Remove && m_CurPerFab [1] != null) {
				m_CurPerFab [1].DiaAvatarGo.SetActive (false); 
				m_LastDialogueItem [1] = null;
			}
			ChangedLeftFace ();
			m_LeftTr.SetTweenRotation (m_LeftFrom, m_LeftTo, m_fLastTime);
			m_LeftTr.enabled = true;
		} else {
			if (m_LastDialogueItem [1] != null && m_LastDialogueItem [1].DialogRoleLocation == Curdi.DialogRoleLocation && m_CurPerFab [1] != null) {
				m_CurPerFab [1].DiaAvatarGo.SetActive (false);
			}
			m_LastDialogueItem [1] = Curdi;
			m_CurPerFab [1] = m_RoleDic [Curdi.Config];
			m_CurPerFab [1].DiaAvatarGo.transform.parent = m_RightGo.transform;
            
			m_CurPerFab [1].DiaAvatarGo.transform.localPosition = m_RightV3;
			m_CurPerFab [1].DiaAvatarGo.transform.localEulerAngles = m_RightEuler;
			// The negative x scale mirrors the right avatar.
			m_CurPerFab [1].DiaAvatarGo.transform.localScale = new Vector3 (-1, 1, 1);
            
			m_RightGo.transform.localEulerAngles = m_RightFrom;
            
			m_CurPerFab [1].DiaAvatarGo.SetGameObjectLayerNoShader ("Dialogue");
            
			m_CurPerFab [1].DiaAvatarGo.SetActive (true);
			if (Curdi.Remove && m_CurPerFab [0] != null) {
				m_CurPerFab [0].DiaAvatarGo.SetActive (false);
				m_LastDialogueItem [0] = null;
			}
			ChangedRightFace ();
			m_RightTr.SetTweenRotation (m_RightFrom, m_RightTo, m_fLastTime);
			m_RightTr.enabled = true;
		}
	}
    
	void OnLeftFinished ()
	{
		// The tween is rewound and rearmed so Init can enable it again, and the slot is snapped to
		// its end angle.
		m_LeftTr.ResetToBeginning ();
		m_LeftTr.SetTweenRotation (m_LeftFrom, m_LeftTo, m_fLastTime);
		m_LeftGo.transform.localEulerAngles = m_LeftTo;
		PlaySound ();
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GameEvent.NextDialogueFinish,0));
	}
    
	void OnRightFinished ()
	{
		m_RightTr.ResetToBeginning ();
		m_RightTr.SetTweenRotation (m_RightFrom, m_RightTo, m_fLastTime);
		m_RightGo.transform.localEulerAngles = m_RightTo;
		PlaySound ();
		EventMgr.Instance.DispatchEvent(new CoreEvent((int)CoreEvent.GameEvent.NextDialogueFinish,0));
	}
    
	void ChangedLeftFace ()
	{
		string icon = DataMgr.Instance.DialogueData.CurDialogueItem.IconName;
		if (icon != string.Empty) {
			// The left item's location is 0 whenever it is set, so this indexes slot 0; an empty
			// icon name keeps the current face.
			m_CurPerFab [m_LastDialogueItem [0].DialogRoleLocation].DiaAvatar.Changeface (icon);
		}
	}
    
	void ChangedRightFace ()
	{
		string icon = DataMgr.Instance.DialogueData.CurDialogueItem.IconName;
		if (icon != string.Empty) {
			m_CurPerFab [1].DiaAvatar.Changeface (icon);
		}
	}

	void PlaySound ()
	{
		// Plays the current item's Dubbing through MusicMgr; OnDlalogueEnd stops all sounds.
		MusicMgr.Instance.PlaySound (DataMgr.Instance.DialogueData.CurDialogueItem.Dubbing);
	}
	#endregion
    
	void dispose ()
	{
		// Destroys every role avatar and resets the role map, names, load counter and both slots
		// so the next LoadResource starts fresh; the slot tweens and m_PlotList are kept.
		IDictionaryEnumerator it = m_RoleDic.GetEnumerator ();
		while (it.MoveNext()) {
			Perfab item = (Perfab)it.Entry.Value;  
			item.DiaAvatarGo.Destroy ();
		}
		m_RoleDic.Clear ();
		m_strNames.Clear ();
		m_iMesCount = 0;
		for (int i=0; i<m_CurPerFab.Length; i++) {
			m_CurPerFab [i] = null;
		}
		for (int i=0; i<m_LastDialogueItem.Length; i++) {
			m_LastDialogueItem [i] = null;
		}
	}
}

/// <summary>
/// Bundles one role's data with its avatar controller and object; LoadResource creates these and
/// dispose destroys their objects.
/// </summary>
public class Perfab
{
	public RoleData DiaRoledata;
	public AvatarController DiaAvatar;
	public GameObject DiaAvatarGo;
}
