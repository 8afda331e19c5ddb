// Part of the Spine stand-in (see Spine.cs): the player loop advances the animation tracks.
using UnityEngine;

namespace Spine.Unity
{
	public partial class SkeletonAnimation
	{
		void Update()
		{
			state.Update(Time.deltaTime);
		}
	}
}
