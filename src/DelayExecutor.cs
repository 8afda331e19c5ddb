/*
 * Two queue classes that hold values and pass each one to a callback after a delay.
 * FrameDelayManager counts the delay in calls to Update, and TimeDelayManager counts it in summed
 * seconds. A delay of zero or less calls back at once, inside Add. New entries go to the front and
 * each pass scans from the back, so entries that come due in the same Update are called back
 * oldest first.
 */
using UnityEngine;

public class FrameDelayInfo<T>
{
	public T mValue;
	public int mFrame;
	
	public FrameDelayInfo(T val, int frame)
	{
		mValue = val;
		mFrame = frame;
	}
}

public class TimeDelayInfo<T>
{
    public T mValue;
    public float mTime;

    public TimeDelayInfo(T val, float time)
	{
		mValue = val;
		mTime = time;
	}
}

//按帧延迟
public class FrameDelayManager<T>
{
    private System.Collections.Generic.List<FrameDelayInfo<T>> mList;
    private DelayTriggeredCallback<T> mCallback;

	public FrameDelayManager(DelayTriggeredCallback<T> cb)
	{
        mList = new System.Collections.Generic.List<FrameDelayInfo<T>>();
		mCallback = cb;
	}

	public void Update()
	{
        for (int i = mList.Count - 1; i >= 0; i--)
		{
			// Each Update counts one frame, so a delay of 2 fires on the second Update after Add.
			mList[i].mFrame--;
			if (mList[i].mFrame <= 0)
			{
				FrameDelayInfo<T> info = mList[i];
				mList.RemoveAt(i);
				int count = mList.Count;
				mCallback(info.mValue);
				// The callback may add entries at index 0 or otherwise change the list. Shifting i
				// by the change in count keeps the scan on the entry it would have visited next.
				// Entries added at the front are still counted down in this same pass.
				i += mList.Count - count;
			}
		}
	}

	public void Add(T val, int delayFrame)
	{
		if (delayFrame <= 0)
		{
			mCallback(val);
		}
		else
		{
			// Insert at the front keeps the list ordered newest first, which the backward scan
			// relies on for its oldest-first order.
			mList.Insert(0, new FrameDelayInfo<T>(val, delayFrame));
		}
	}

	public void Clear()
	{
		mList.Clear();
	}
}


//按时间延迟
public class TimeDelayManager<T>
{
    private System.Collections.Generic.List<TimeDelayInfo<T>> mList;
    private DelayTriggeredCallback<T> mCallback;

	public TimeDelayManager(DelayTriggeredCallback<T> cb)
	{
        mList = new System.Collections.Generic.List<TimeDelayInfo<T>>();
		mCallback = cb;
	}

	public void Update(float deltaTime)
	{
        for (int i = mList.Count - 1; i >= 0; i--)
		{
			// Works like FrameDelayManager.Update, with seconds in place of frames. A delay of 0.5
			// with steps of 0.2 fires on the third Update.
			mList[i].mTime -= deltaTime;
			if (mList[i].mTime <= 0)
			{
				TimeDelayInfo<T> info = mList[i];
				mList.RemoveAt(i);
				int count = mList.Count;
				mCallback(info.mValue);
				i += mList.Count - count;
			}
		}
	}

	public void Add(T val, float delayTime)
	{
		// A delay of zero or less runs the callback at once and queues nothing.
		if (delayTime <= 0f)
		{
			mCallback(val);
		}
		else
		{
			mList.Insert(0, new TimeDelayInfo<T>(val, delayTime));
		}
	}

	public void Clear()
	{
		mList.Clear();
	}
}
