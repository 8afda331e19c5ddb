/*
 * Shows danmu entries on horizontal lanes: each child named pos1, pos2 and so on is a lane with
 * its own countdown. While playing for a nonzero dungeon id, Update counts each lane down. When a
 * lane reaches zero, Update pops an entry from DanmuDataManager, filters keywords and clones the
 * lane's item template to fly across. The lane's next countdown comes from the text length and the
 * fly speed. StopPlay destroys every clone still on a lane.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DanmuData
{
    public string nickname;
    public int head;
    public Color color;
    public string text;

    public DanmuData(string nickname, int headId, Color textColor, string content)
    {
        head = headId;
        color = textColor;
        text = content;
        this.nickname = nickname;
    }
}

public class TrackInfo
{
    public Transform transform;
    /// <summary>
    /// Seconds until this lane may start its next entry; zero or below means ready.
    /// </summary>
    public float nextTime;
}

public class DanmuPlayer : MonoBehaviour
{
    /// <summary>
    /// Character count treated as filling the text component's full width; widths scale by string
    /// length over this value.
    /// </summary>
    private const int MAX_CHARACTER_COUNT = 38;

    private List<TrackInfo> tracks;

    private bool mIsPlay;
    private int mDungeonId;

    void Start()
    {
        InitTracks();
    }

    void Update()
    {
        // A dungeon id of 0 means no binding; StopPlay sets it.
        if(!mIsPlay||mDungeonId==0)
        {
            return;
        }

        int count = DanmuDataManager.Instance.GetCount(mDungeonId);

        // Returning here also freezes the lane countdowns, so a lane that has reached zero fires
        // as soon as data arrives.
        if(count==0)
        {
            return;
        }

        for (int i = 0; i < tracks.Count; ++i)
        {
            tracks[i].nextTime -= Time.deltaTime;
            // Each lane takes at most one entry per frame, and count stops the lanes from popping
            // more entries than are queued.
            if (tracks[i].nextTime <= 0 && count > 0)
            {
                DanmuData data = DanmuDataManager.Instance.Pop(mDungeonId);
                if(data!=null)
                {
                    data.text = FilterKeyWords.ReplaceKeywords(data.text);
                    PlayDanmu(data, tracks[i]);
                }                
                --count;
            }
        }
    }

    void OnDisable()
    {
        StopPlay();
    }

    void InitTracks()
    {
        tracks = new List<TrackInfo>();
        int trackId = 1;
        Transform trackTrans = transform.Find("pos" + trackId);
        while (trackTrans != null)
        {
            TrackInfo info = new TrackInfo();
            info.transform = trackTrans;
            // Random first delays of 0.1 to 1 second keep the lanes from starting together.
            info.nextTime = Random.Range(0.1f, 1f);
            tracks.Add(info);
            ++trackId;
            trackTrans = transform.Find("pos" + trackId);
        }
    }

    void PlayDanmu(DanmuData data, TrackInfo track)
    {
        Transform playTrans = track.transform.Find("item");

        if (playTrans == null)
        {
            return;
        }

        playTrans = GameObject.Instantiate(playTrans.gameObject, playTrans.parent, true).transform;

        // StopPlay uses this name to tell clones from the template.
        playTrans.name = "playing_item";

        UIUtility.FillImage(playTrans, "head",PortraitData.Instance.LoadIcon(data.head));
        string str;
        str = string.Format("{0}：{1}", data.nickname, data.text);
        Text textCom = UIUtility.GetComponentByPath<Text>(playTrans.gameObject, "text");
        if (textCom != null)
        {
            textCom.color = data.color;
            textCom.text = str;
        }

        AutoFlyUIElement autoFly = playTrans.GetComponent<AutoFlyUIElement>();
        autoFly.autoDestroy = true;
        playTrans.gameObject.SetActive(true);

        float width;
        Vector2 size;
        float flyX, flyDisPerSec;
        if (textCom != null)
        {
            size = (textCom.transform as RectTransform).sizeDelta;
            width = size.x;

            // Example: a 760-wide text box and a 19-character string give flyX 380. With offset.x
            // -1520 over time 8, the speed is -190 per second, so the next time is |380 / -190| +
            // 1 = 3 seconds. Without a text component the countdown is left as it is, so the lane
            // is ready again on the next frame.
            flyX = width * str.Length / MAX_CHARACTER_COUNT;
            flyDisPerSec = autoFly.offset.x / autoFly.time;
            track.nextTime = Mathf.Abs(flyX / flyDisPerSec) + 1;
        }        

        Image bg=UIUtility.GetComponentByPath<Image>(playTrans, "bg");
        if(bg!=null && textCom != null)
        {
            RectTransform bgRect = bg.transform as RectTransform;
            RectTransform rect = textCom.transform as RectTransform;
            // The background is widened to the text's start offset plus its scaled width plus 30
            // of padding. With x 80 and the numbers above, that is 80 + 380 + 30 = 490.
            bgRect.sizeDelta = new Vector2(rect.anchoredPosition.x + rect.sizeDelta.x * str.Length / MAX_CHARACTER_COUNT + 30, bgRect.sizeDelta.y); 
        }
    }

    public void StartPlay(int dungeonId)
    {
        // A second call while playing is ignored, and the first dungeon id is kept.
        if(mIsPlay)
        {
            return;
        }
        mDungeonId = dungeonId;
        mIsPlay = true;
    }

    public void StopPlay()
    {
        if(!mIsPlay)
        {
            return;
        }
        mIsPlay = false;
        mDungeonId = 0;

        if (tracks != null)
        {
            for (int i = 0; i < tracks.Count; ++i)
            {
                Transform trackTrans = tracks[i].transform;
                // Iterating from the end keeps the indices of unvisited children valid if removal
                // is immediate.
                for (int j = trackTrans.childCount - 1; j >= 0; --j)
                {
                    if (trackTrans.GetChild(j) != null && trackTrans.GetChild(j).name == "playing_item")
                    {
                        trackTrans.GetChild(j).gameObject.Destroy();
                    }
                }
            }
        }
    }

    private void ResetPlayTimes()
    {
        // Gives each lane a fresh random delay of 0.1 to 2 seconds.
        foreach (TrackInfo tinfo in tracks)
        {
            tinfo.nextTime = Random.Range(0.1f, 2f);
        }
    }
}
