/*
 * Shows a yellow frame-rate label. Start removes vsync and frame-rate caps. Update counts frames
 * and recomputes the rate about every half second of real time. OnGUI draws the latest value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FPSOnly : MonoBehaviour
{
    private double m_dFastInterval;
    private int m_iFrames;
    private float m_fCurrFPS;
    private float m_fFPSUpdateInterval = 0.5f;

    void Start()
    {
        QualitySettings.antiAliasing = 0;
        QualitySettings.maxQueuedFrames = -1;
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 99999;
    }


    void Update()
    {
        m_iFrames++;

        float realtimeSinceStartup = Time.realtimeSinceStartup;
        if (realtimeSinceStartup > m_dFastInterval + m_fFPSUpdateInterval)
        {
            // The rate is the frame count over real seconds elapsed, so 30 frames in 0.5 s gives
            // 60.
            m_fCurrFPS = (float)(m_iFrames / (realtimeSinceStartup - m_dFastInterval));
            m_iFrames = 0;
            m_dFastInterval = realtimeSinceStartup;
        }
    }
    void OnGUI()
    {
        GUI.color = Color.yellow;
        GUILayout.Label("FPS:" + m_fCurrFPS.ToString("f2"));
        GUI.color = Color.white;
    }
}
