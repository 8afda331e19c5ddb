/*
 * Plays a clip on its own GameObject after a delay, either once or repeatedly at a fixed or random
 * interval, reusing idle AudioSources or adding new ones. OnEnable resets the timing state and
 * Update advances it. OnDisable destroys the sources and OnDestroy unloads the clip's audio data.
 * While the static ProxyMode is true, no AudioSource is touched, though Update still counts plays.
 */
using UnityEngine;

public class AudioAttach : MonoBehaviour
{

    /// <summary>
    /// Global switch shared by every instance.
    /// </summary>
    public static bool ProxyMode = false;

    public AudioClip clip;
    public bool repeat;
    public float delayTime;

    public float minInterval;
    public float maxInterval;
    public int countLimit;

    private float timeFromEnable;
    private float nextInterval;
    private int playCount;

    private void OnEnable()
    {
        timeFromEnable = 0.0f;
        timeFromEnable = 0;
        nextInterval = 0;
        playCount = 0;
    }

    private void OnDisable()
    {
        if (!ProxyMode)
        {
            var sourceArr = gameObject.GetComponents<AudioSource>();
            foreach (var source in sourceArr)
            {
                source.Destroy();
            }
        }

    }

    /// <summary>
    /// Any positive interval turns on repeated playing; otherwise the clip plays once per enable.
    /// </summary>
    private bool MultiPlay { get { return maxInterval > 0 || minInterval > 0; } }

    private void Update()
    {
        if (clip == null)
        {
            return;
        }
        // Example: delayTime 0.5 at 60 fps waits about 30 frames before the first play.
        if (timeFromEnable < delayTime)
        {
            timeFromEnable += Time.deltaTime;
            return;
        }

        //不重复的话，跑过一回就不跑了
        if (!MultiPlay)
        {
            if (playCount > 0)
            {
                return;
            }
        }
        else
        {
            // A countLimit of zero or less means no limit.
            if (countLimit > 0 && playCount >= countLimit)
            {
                return;
            }
        }

        // nextInterval starts at zero, so the first eligible frame plays at once.
        if (nextInterval <= 0)
        {
            PlaySound();
            ++playCount;
            // Example: min 1 and max 3 pick a gap between 1 and 3 seconds; min 2 and max 0 always
            // wait 2 seconds.
            if (minInterval < maxInterval)
            {
                nextInterval = Random.Range(minInterval, maxInterval);
            }
            else if (minInterval > 0)
            {
                nextInterval = minInterval;
            }
        }
        else
        {
            nextInterval -= Time.deltaTime;
        }
    }

    private void PlaySound()
    {
        if (!ProxyMode)
        {
            var sourceArr = gameObject.GetComponents<AudioSource>();
            AudioSource source = null;
            // The first source that is not playing is reused, so overlapping plays add more
            // sources.
            for (int i = 0; i < sourceArr.Length; i++)
            {
                if (sourceArr[i].isPlaying == false)
                {
                    source = sourceArr[i];
                    break;
                }
            }
            if (source == null)
            {
                source = gameObject.AddComponent<AudioSource>();
            }
            source.playOnAwake = false;
            source.clip = clip;
            // Looping is set only for a single-play clip with repeat, so a looped source never
            // stacks with interval replays.
            if (repeat && !MultiPlay)
            {
                source.loop = true;
            }
            else
            {
                source.loop = false;
            }
            source.volume = 1;
            source.mute = false;
            source.Play();
        }
    }

    private void OnDestroy()
    {
        if (clip != null)
        {
            // Audio data is unloaded only when the clip does not preload it.
            if (!clip.preloadAudioData)
            {
                clip.UnloadAudioData();
            }
            clip = null;
        }
    }

}
