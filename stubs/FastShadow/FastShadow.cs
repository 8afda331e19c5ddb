// Stand-ins for the fast shadow assets: FS_ShadowManager/FS_ShadowSimple (blob shadows under
// characters) and FastShadowReceiver (projected realtime shadows on a receiver mesh). They keep
// their settings and draw nothing.
using UnityEngine;

public class FS_ShadowManager : MonoBehaviour
{
	static FS_ShadowManager s_Manager;

	public bool DisableShadow;

	/// <summary>The one manager, created on a new object the first time it is asked for.</summary>
	public static FS_ShadowManager Manager()
	{
		if (s_Manager == null)
			s_Manager = new GameObject("FS_ShadowManager").AddComponent<FS_ShadowManager>();
		return s_Manager;
	}
}

public class FS_ShadowSimple : MonoBehaviour
{
	public Material shadowMaterial;
	public LayerMask layerMask;
	public float girth = 1f;
}

namespace FastShadowReceiver
{
	/// <summary>The receiver's mesh data asset.</summary>
	public class MeshTreeBase : Object
	{
	}

	public class LightProjector : MonoBehaviour
	{
		public Bounds m_targetBounds;
		public Light m_light;
		public Transform m_target;
	}

	public class MeshShadowReceiver : MonoBehaviour
	{
		public Transform meshTransform;
		public MeshTreeBase meshTree;
		public LightProjector customProjector;
		public bool manualUpdate;

		/// <summary>Rebuilds the receiver mesh under the projector; nothing to build without a renderer.</summary>
		public void UpdateReceiver() { }
	}
}
