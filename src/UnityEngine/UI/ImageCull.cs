using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Effect to remove graphics from a canvas.
    /// </summary>
    [AddComponentMenu("UI/Effects/ImageCull", 16)]
    [RequireComponent(typeof(Image))]
    public class ImageCull : BaseMeshEffect
    {
        /// <summary>
        /// Removes all vertices, so the attached Image renders nothing while its layout stays.
        /// </summary>
        protected ImageCull() {}

        public override void ModifyMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
