/*
 * Every 0.2 seconds, switches the ScrollRect on this object between Elastic and Clamped based on
 * how many rows are under its first child. Example with MoveChildCount 3: four rows scroll
 * elastically, and three or fewer are clamped.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIReward : MonoBehaviour
{
    public int MoveChildCount = 3;
    
    private ScrollRect mRT;

    private ScrollRect.MovementType mCurMoveType = ScrollRect.MovementType.Elastic;
    
    private float fPreCheckTime = 0;
    
    void Start()
    {
        mRT = GetComponent<ScrollRect>();
        
        mCurMoveType = mRT.movementType;
    }

	void Update ()
    {
	    // Does nothing when Start found no ScrollRect.
	    if(mRT==null)
            return;

        if(Time.time - fPreCheckTime > 0.2f)
        {
            // The first child is taken as the content that holds the rows.
            int itemNum = transform.GetChild(0).childCount;

            if(itemNum > MoveChildCount)
            {
                mRT.movementType = ScrollRect.MovementType.Elastic;
            }
            else
            {
                mRT.movementType = ScrollRect.MovementType.Clamped;
            }

            fPreCheckTime = Time.time;
        }
	}
}
