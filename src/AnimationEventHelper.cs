/*
 * Runs custom events chosen by index from a serialized table, where each entry holds an event type
 * plus object, string, int and float parameters. DoCustomEvent looks up the entry and acts only on
 * ChangeTargetAnimatorState. For that type, every Animator under each target GameObject plays the
 * state named by the entry's first string parameter.
 */
using System;
using UnityEngine;

[Serializable]
public class CustomEventsInfo
{
    public CustomEventType evType;
    public UnityEngine.Object[] objs;
    public string[] strParams;
    public int[] intParams;
    public float[] floatParams;
}

public class AnimationEventHelper : MonoBehaviour
{
    public CustomEventsInfo[] customEvents;

    public void DoCustomEvent(int idx)
    {
        // Any failure, such as an out-of-range index or an empty strParams, is caught and logged
        // with a timestamp instead of being thrown.
        try
        {
            var ev = customEvents[idx];
            switch (ev.evType)
            {
                case CustomEventType.ChangeTargetAnimatorState:
                    {
                        ChangeTargetAnimatorState(ev.objs, ev.strParams[0]);
                    }
                    break;
                // Every other event type does nothing.
                default:
                    break;
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(string.Format("[ {0} ]{1}", DateTime.Now.ToString("M-d HH:mm:ss.fff"), string.Format("{0}, {1}", ex.StackTrace, ex.Message)));
        }
    }

    public void PauseAndDoHalfBodyDialog(int dialogId)
    {
    }

    public void PauseAndDoBubbleDialog(int dialogId)
    {
    }

    private void ChangeTargetAnimatorState(UnityEngine.Object[] targets, string stateName)
    {
        for (var i = 0; i < targets.Length; i++)
        {
            // Entries that are not GameObjects are skipped; GetComponentsInChildren also returns
            // the target's own Animator.
            var go = targets[i] as GameObject;
            if (go != null)
            {
                var animators = go.GetComponentsInChildren<Animator>();
                foreach (var animator in animators)
                {
                    animator.Play(stateName);
                }
            }
        }
    }
}
