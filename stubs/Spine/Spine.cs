// Stand-in for the Spine skeletal animation runtime (Spine and Spine.Unity): it keeps which
// animation plays on which track and advances their time, raising Complete at the end of each
// loop, so the pages that wait for an animation go on. Nothing is drawn; skeleton data (art) is
// not loaded, so every animation counts as DefaultDuration seconds long.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	/// <summary>A list whose backing array the caller reads directly (Items, first Count entries).</summary>
	public class ExposedList<T> : IEnumerable<T>
	{
		public T[] Items = new T[0];
		public int Count;

		public void Add(T item)
		{
			if (Count == Items.Length)
				System.Array.Resize(ref Items, System.Math.Max(4, Count * 2));
			Items[Count++] = item;
		}

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return Items[i];
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class Animation
	{
		public string name;
		public float duration;
	}

	public class TrackEntry
	{
		public Animation Animation;
		public bool Loop;
		public float Time;
		public float EndTime;
	}

	public class AnimationState
	{
		public const float DefaultDuration = 1f;

		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
		public event CompleteDelegate Complete;

		public ExposedList<TrackEntry> Tracks = new ExposedList<TrackEntry>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			while (Tracks.Count <= trackIndex)
				Tracks.Add(null);
			TrackEntry entry = new TrackEntry { Animation = new Animation { name = animationName, duration = DefaultDuration }, Loop = loop, EndTime = DefaultDuration };
			Tracks.Items[trackIndex] = entry;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < Tracks.Count ? Tracks.Items[trackIndex] : null;
		}

		/// <summary>Moves every track on by delta seconds; Complete is raised each time a track passes the end of its animation.</summary>
		public void Update(float delta)
		{
			for (int i = 0; i < Tracks.Count; i++)
			{
				TrackEntry entry = Tracks.Items[i];
				if (entry == null || entry.EndTime <= 0f)
					continue;
				float before = entry.Time;
				entry.Time += delta;
				if (!entry.Loop && before >= entry.EndTime)
					continue;
				int loopsBefore = (int)(before / entry.EndTime);
				int loopsNow = (int)(entry.Time / entry.EndTime);
				if (!entry.Loop)
					loopsNow = System.Math.Min(loopsNow, 1);
				for (int loop = loopsBefore + 1; loop <= loopsNow; loop++)
				{
					if (Complete != null)
						Complete(this, i, loop);
					if (Tracks.Items[i] != entry)
						break;
				}
				if (!entry.Loop && entry.Time > entry.EndTime)
					entry.Time = entry.EndTime;
			}
		}
	}

	public class SlotData
	{
		public string Name;
	}

	public class Slot
	{
		public SlotData Data;
		public float r = 1f, g = 1f, b = 1f, a = 1f;

		public void SetColor(Color color)
		{
			r = color.r; g = color.g; b = color.b; a = color.a;
		}
	}

	public class Skeleton
	{
		public ExposedList<Slot> Slots = new ExposedList<Slot>();
	}
}

namespace Spine.Unity
{
	public partial class SkeletonAnimation : MonoBehaviour
	{
		public AnimationState state = new AnimationState();
		public bool loop = true;
		public int sortOrder;
		private string m_AnimationName;

		public AnimationState AnimationState { get { return state; } }

		/// <summary>Setting a name starts that animation on track 0.</summary>
		public string AnimationName
		{
			get { return m_AnimationName; }
			set
			{
				if (m_AnimationName == value)
					return;
				m_AnimationName = value;
				if (!string.IsNullOrEmpty(value))
					state.SetAnimation(0, value, loop);
			}
		}

		/// <summary>Starts the current animation again from its beginning.</summary>
		public void Replay()
		{
			if (!string.IsNullOrEmpty(m_AnimationName))
				state.SetAnimation(0, m_AnimationName, loop);
		}
	}

	public class SkeletonAnimator : MonoBehaviour
	{
		public Skeleton Skeleton = new Skeleton();
		public int sortOrder;
	}
}
