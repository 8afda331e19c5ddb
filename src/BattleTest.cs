using UnityEngine;

/// <summary>
/// The settings of a test battle (BattleSystem.testMode): which scene it fights and whether the
/// level's script runs. A test scene holds it as a component and sets its fields; Instance is that
/// component, or one made on first use.
/// </summary>
public class BattleTest : MonoBehaviour
{
    private static BattleTest mInstance;

    public int sceneId;
    public bool doScript;

    public static BattleTest Instance
    {
        get
        {
            if (mInstance == null)
            {
                GameObject go = new GameObject("BattleTest");
                mInstance = go.AddComponent<BattleTest>();
            }
            return mInstance;
        }
    }

    private void Awake()
    {
        mInstance = this;
    }

    private void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }
}
