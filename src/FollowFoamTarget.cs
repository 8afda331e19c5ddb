/*
 * Registers its transform as a foam follow target with the assigned Ocean, or with
 * Ocean.Singleton.
 */
using UnityEngine;

public class FollowFoamTarget : MonoBehaviour {
	public Ocean ocean;
	
	void Start () {
		if(ocean == null){
			ocean = Ocean.Singleton;
		}
		
        if(ocean != null) {
			ocean.AddFollowFoamTarget(transform);
		}
	}
}
