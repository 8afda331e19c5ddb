/*
 * While enabled, overrides the shared Ocean's detail level and optionally hides it, then restores
 * both on disable. If the Ocean does not exist yet at enable, Update retries every frame until it
 * does. hasSet makes sure only changes that were applied get undone.
 */
using UnityEngine;

public class OceanCtrl : MonoBehaviour
{
	public bool hide;

	public int detailLevel = 1;

	private int detailLevelBefore = 2;

	private bool hasSet;

	private void OnEnable()
	{
		if (Ocean.Singleton != null)
		{
			if (this.hide)
			{
				Ocean.Singleton.gameObject.SetActive(false);
			}
			this.detailLevelBefore = Ocean.Singleton.detailLevel;
			Ocean.Singleton.detailLevel = this.detailLevel;
			this.hasSet = true;
		}
		else
		{
			this.hasSet = false;
		}
	}

	private void Update()
	{
		if (!this.hasSet && Ocean.Singleton != null)
		{
			if (this.hide)
			{
				Ocean.Singleton.gameObject.SetActive(false);
			}
			this.detailLevelBefore = Ocean.Singleton.detailLevel;
			Ocean.Singleton.detailLevel = this.detailLevel;
			this.hasSet = true;
		}
	}

	private void OnDisable()
	{
		if (this.hasSet && Ocean.Singleton != null)
		{
			if (this.hide)
			{
				Ocean.Singleton.gameObject.SetActive(true);
			}
			Ocean.Singleton.detailLevel = this.detailLevelBefore;
		}
	}
}
