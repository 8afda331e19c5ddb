using UnityEngine;

/// <summary>
/// The battle test settings BattleSystem reads when its testMode is on: whether level scripts run
/// (doScript) and which scene the test battle is fought in (sceneId).
/// </summary>
public class BattleTest : MonoBehaviour
{
    public static BattleTest Instance { get; private set; }

    public bool doScript;
    public int sceneId;

    void Awake()
    {
        Instance = this;
    }
}
