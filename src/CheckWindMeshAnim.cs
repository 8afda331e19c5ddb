/*
 * Every two seconds, polls the quality level and, when it changes, enables the assigned
 * WindMeshAnim only at level 4 or above.
 */
using UnityEngine;

public class CheckWindMeshAnim:MonoBehaviour
{
    private int curQuality;
    private float lastCheckTime;
    
    private WindMeshAnim meshAnim;

    public WindMeshAnim MeshWind
    {
        set {meshAnim = value;}
    }

	void Start ()
	{
	    curQuality = QualitySettings.GetQualityLevel();
	}
	
	void Update () {
	    float timeElapse = Time.time - lastCheckTime;
	    if (timeElapse > 2f)
	    {
	        lastCheckTime = Time.time;
	        int temp = QualitySettings.GetQualityLevel();
            // While the level is unchanged, the enabled state is left alone.
            if (temp == curQuality)
                return;
	        curQuality = temp;
	        meshAnim.enabled = curQuality >= 4;
	    }
	}
}
