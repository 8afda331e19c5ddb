using UnityEngine;
using System.Collections.Generic;

public class DialogProxy : MonoBehaviour {
    public int dialogid;
    public int delayFrame;
    public static bool soloMode = true;
    bool hasTriggered = false;
    int currentFrame = 0;
    /// <summary>
    /// Shared across all proxies; the Contains check keeps a proxy from being queued twice.
    /// </summary>
    public static Queue<DialogProxy> ToDoDialogQueue = new Queue<DialogProxy>();

    bool paused;

    void OnEnable()
    {
        // Resetting the count lets a disabled and re-enabled proxy queue again once it has left
        // the queue.
        currentFrame = 0;
    }

    void FixedUpdate()
    {
        if (paused)
        {
            return;
        }

        // The counter passes delayFrame right after this, so the match happens once per enable; a
        // negative delayFrame never matches.
        if(currentFrame == delayFrame)
        {
            if(!ToDoDialogQueue.Contains(this))
            {
                ToDoDialogQueue.Enqueue(this);
            }
        }
        currentFrame++;
    }

    public void OnDialogStart()
    {
        Animator[] allAnimator = GetComponentsInChildren<Animator>();
        foreach(var anim in allAnimator)
        {
            // Speed 0 freezes animators in place, and OnDialogEnd sets them to 1 rather than to
            // their earlier speed.
            anim.speed = 0f;
        }

        ScaleFrameTime[] allScaler = GetComponentsInChildren<ScaleFrameTime>();
        foreach(var scaler in allScaler)
        {
            scaler.Pause();
        }

        DelayArrange[] allArranger = GetComponentsInChildren<DelayArrange>();
        foreach (var arranger in allArranger)
        {
            arranger.Pause();
        }

        // GetComponentsInChildren includes this object, so this proxy pauses its own frame counter
        // as well.
        DialogProxy[] allDialog = GetComponentsInChildren<DialogProxy>();
        foreach(var dialog in allDialog)
        {
            dialog.Pause();
        }

        DelayActiveChild[] allDelayActive = GetComponentsInChildren<DelayActiveChild>();
        foreach (var dActive in allDelayActive)
        {
            dActive.Pause();
        }
    }

    public void OnDialogEnd()
    {
        Animator[] allAnimator = GetComponentsInChildren<Animator>();
        foreach (var anim in allAnimator)
        {
            anim.speed = 1f;
        }

        ScaleFrameTime[] allScaler = GetComponentsInChildren<ScaleFrameTime>();
        foreach (var scaler in allScaler)
        {
            scaler.Resume();
        }

        DelayArrange[] allArranger = GetComponentsInChildren<DelayArrange>();
        foreach (var arranger in allArranger)
        {
            arranger.Resume();
        }

        DialogProxy[] allDialog = GetComponentsInChildren<DialogProxy>();
        foreach (var dialog in allDialog)
        {
            dialog.Resume();
        }

        DelayActiveChild[] allDelayActive = GetComponentsInChildren<DelayActiveChild>();
        foreach (var dActive in allDelayActive)
        {
            dActive.Resume();
        }
    }

    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }
}
