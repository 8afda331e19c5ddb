/*
 * Collects audio play and cancel requests in a lazily created singleton. Add records an AudioItem
 * tagged with a global, rising request number and returns that number. Cancel records a clip name.
 * Nothing here plays, removes or matches entries.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AudioProxy
{
    /// <summary>
    /// Next request number, starting at 1 and advanced by every new AudioItem.
    /// </summary>
    public static UInt64 s_AudioAttackOrder = 1;
    private static AudioProxy instance;

    public List<AudioItem> audioClips = new List<AudioItem>(20);
    /// <summary>
    /// Cancel requests by clip name; duplicates are kept.
    /// </summary>
    public List<string> cancelClips = new List<string>(20);

    private AudioProxy() { }

    public static AudioProxy Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AudioProxy();
            }
            return instance;
        }
    }

    public UInt64 Add(string clipName, string clipPackageName, bool repeat)
    {
        AudioItem item = new AudioItem(clipName, clipPackageName, repeat);
        audioClips.Add(item);
        return item.ReqOrder;
    }

    public void Cancel(string clipName)
    {
        cancelClips.Add(clipName);
    }
}

public class AudioItem
{
    private UInt64 mReqOrder;

    public bool repeat;

    public string clipName;//clip.name
    public string clipPackageName;

    public AudioItem(string clipName, string packageName, bool repeat)
    {
        // Takes the counter's value and then increments it; for example, the first item gets 1 and
        // leaves the counter at 2.
        mReqOrder = AudioProxy.s_AudioAttackOrder++;
        this.clipName = clipName;
        this.clipPackageName = packageName;
        this.repeat = repeat;
    }

    public UInt64 ReqOrder { get { return mReqOrder; } }
}
