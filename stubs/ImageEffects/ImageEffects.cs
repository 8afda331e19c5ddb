// Stand-ins for camera and effect image effects (Unity's standard-assets BloomOptimized, the
// CameraMotionBlur effect, MirrorEffect on particle effects): they keep their settings and draw
// nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BloomOptimized : MonoBehaviour
	{
		public float threshold = 0.25f;
		public float intensity = 0.75f;
	}
}

public class CameraMotionBlur : MonoBehaviour
{
	public float velocityScale = 0.375f;
}

public class MirrorEffect : MonoBehaviour
{
}
