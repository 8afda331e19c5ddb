/*
 * Setting ShowCount activates each of Flower0 to Flower4 whose index is below it, so 3 shows
 * Flower0 to Flower2. An unchanged value, including the starting 0, does nothing.
 */
using UnityEngine;

public class FlowerShowController : MonoBehaviour {
    public int ShowCount
    {
        get { return showCount; }
        set
        {
            if (showCount != value)
            {
                showCount = value;
                for (int i = 0;i < 5;i ++)
                {
                    transform.Find("Flower" + i).gameObject.SetActive(i< showCount);
                }
            }
        }
    }
    int showCount = 0;
}
