// Stand-ins for the ocean water asset (Ocean: the sea surface with reflection, refraction and
// foam; Boyancy: floating a ship on it). They keep their settings and draw and simulate nothing.
using System.Collections.Generic;
using UnityEngine;

public class Ocean : MonoBehaviour
{
	/// <summary>The ocean in the scene, set when it wakes.</summary>
	public static Ocean Singleton;
	public static bool playing_game;

	public int detailLevel = 2;
	public bool renderReflection = true;
	public bool renderRefraction = true;
	public List<Transform> followFoamTargets = new List<Transform>();

	void Awake()
	{
		Singleton = this;
	}

	void OnDestroy()
	{
		if (Singleton == this)
			Singleton = null;
	}

	public void AddFollowFoamTarget(Transform target)
	{
		if (!followFoamTargets.Contains(target))
			followFoamTargets.Add(target);
	}

	public void UpdateReflection() { }
	public void UpdateRefraction() { }
}

public class Boyancy : MonoBehaviour
{
	public bool sinking;

	public void Sink(bool sink)
	{
		sinking = sink;
	}
}
