/*
 * Moves the object forward every frame and, at random intervals, turns it about its vertical axis
 * for a random time; Awake publishes it as the static Instance.
 */
using UnityEngine;

public class SeaBattleField : MonoBehaviour {
	private static SeaBattleField mInstance;
	public static SeaBattleField Instance{
		get{
			return mInstance;
		}
	}
	
	public float moveSpeed = 25;
	public float rotateSpeed = 15;
	
	/// <summary>
	/// The first turn starts after 5 seconds.
	/// </summary>
	float nextRotateTime = 5;
	
	void Awake(){
		mInstance = this;
	}
	
	void OnDispose(){
		mInstance = null;
	}
	
	void Start () {
	}
	
	void Update () {
		this.transform.position += moveSpeed * this.transform.forward * Time.deltaTime;
		
		if(nextRotateTime < 0) {
			StartCoroutine(DoRotateField());
			
			// Each later turn starts 8 to 60 seconds after the previous one began.
			nextRotateTime = Random.Range(8.0f, 60.0f);
		}else{
			nextRotateTime -= Time.deltaTime;
		}
		//set ocean detail level
		if(Ocean.Singleton != null && Ocean.Singleton.detailLevel == 0) {
			Ocean.Singleton.detailLevel = 2;
		}
	}
	
    //use transform Y as rotation axis
	System.Collections.IEnumerator DoRotateField() {
        
        //determine rotation time
        float rotateTime = Random.Range(-5.0f, 5.0f); 
        float rotateDir = rotateTime > 0 ? 1 : -1 ;
        // A draw of -3.2 gives direction -1 and 4.2 seconds of turning, so each turn lasts 1 to 6
        // seconds.
        rotateTime = Mathf.Abs( rotateTime ) + 1.0f;
		float time = 0;
		while(time < rotateTime) {
			yield return 1;
			this.transform.Rotate(Vector3.up, rotateSpeed * rotateDir * Time.deltaTime);
			time += Time.deltaTime;
		}
	}
}
