/*
 * Measures the average frame rate over windows of updateInterval seconds and shows it, with the
 * RPC ping time, as an on-screen button label; Update builds the string and OnGUI draws it.
 */
using System;
using UnityEngine;

public class FPS : MonoBehaviour
{
    private float accum;
    private int frames;
    private int fps;
    private string fpsStr = string.Empty;
    private float timeleft;
    public float updateInterval = 0.5f;

    private void Start()
    {
        UnityEngine.Object.Destroy(base.gameObject);
    }

    private void Update()
    {
        if ((GameMgr.Instance == null) || (GameMgr.Instance.rpc == null))
        {
            return;
        }
        if (Time.deltaTime > 0f)
        {
            this.timeleft -= Time.deltaTime;
            // Each frame adds its instantaneous rate scaled by timeScale, e.g. deltaTime 0.02 at
            // scale 1 adds 50.
            this.accum += Time.timeScale / Time.deltaTime;
            this.frames++;
        }
        if (this.timeleft <= 0.0)
        {
            float averageFps = this.accum / ((float) this.frames);
            // Adding 0.5 before truncating rounds to the nearest integer, so 59.6 becomes 60.
            this.fps = (int) (averageFps + 0.5f);
            this.timeleft = this.updateInterval;
            this.accum = 0f;
            this.frames = 0;
            this.fpsStr = string.Format("FPS: {0}\nping:{1}", this.fps, GameMgr.Instance.rpc.PingTime);
        }
    }

    private void OnGUI()
    {
        GUILayout.Button(this.fpsStr, new GUILayoutOption[0]);
    }
}
