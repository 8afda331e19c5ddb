/*
 * Keeps a name label turned toward the camera each frame and shows a role name on a child
 * TextMesh. SetRoleName may run before Start; the name is kept in curRoleName and is written in
 * Start once the TextMesh is found. FadeName and UpdateFadeName share the fade fields: FadeName
 * sets the opposite alpha, and then for fTotalFadeTime seconds each Update sets the target alpha.
 */
using UnityEngine;

public class LookForCamera : MonoBehaviour
{
	public GameObject camera;

	private string curRoleName = string.Empty;

	private TextMesh textMesh;

	private float fTotalFadeTime = 0.1f;

	private bool bFade;

	private float fBeginFadeTime;

	private bool bFadeIn;

	private Transform m_Trans;

	public TextMesh Text
	{
		get
		{
			return this.textMesh;
		}
	}

	private void Start()
	{
		this.m_Trans = base.transform;
		this.camera = GameObject.Find("CameraContainer/Camera");
		this.textMesh = this.m_Trans.GetComponentInChildren<TextMesh>();
		string name = this.m_Trans.name;
		if (this.textMesh != null && !string.IsNullOrEmpty(this.curRoleName))
		{
			this.textMesh.text = this.curRoleName;
		}
	}

	private void Update()
	{
		if (this.camera != null)
		{
			this.m_Trans.LookAt(this.camera.transform.position);
		}
		this.UpdateFadeName();
	}

	private void UpdateFadeName()
	{
		if (!this.bFade || this.textMesh == null)
		{
			return;
		}
		if (Time.time - this.fBeginFadeTime >= this.fTotalFadeTime)
		{
			this.bFade = false;
			return;
		}
		Color color = this.textMesh.color;
		// Alpha goes to 1 when fading in or while the local player's ShowNameA flag is set. The
		// flag is cleared here, so it forces the name visible only once.
		if (this.bFadeIn || GameMgr.Instance.LocalPlayerInfo.ShowNameA)
		{
			GameMgr.Instance.LocalPlayerInfo.ShowNameA = false;
			color.a = 1f;
		}
		else
		{
			color.a = 0f;
		}
		this.textMesh.color = color;
	}

	public void SetRoleName(string strRoleName)
	{
		if (this.curRoleName == strRoleName)
		{
			return;
		}
		this.curRoleName = strRoleName;
		if (this.textMesh != null)
		{
			this.textMesh.text = strRoleName;
		}
	}

	public void ResetCam(GameObject camGo)
	{
		this.camera = camGo;
	}

	public void FadeName(bool fadeIn)
	{
		if (this.textMesh == null)
		{
			return;
		}
		Color color = this.textMesh.color;
		color.a = ((!fadeIn) ? 1f : 0f);
		this.textMesh.color = color;
		this.bFade = true;
		this.bFadeIn = fadeIn;
		this.fBeginFadeTime = Time.time;
	}
}
