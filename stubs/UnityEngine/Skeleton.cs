// Stand-in for the Unity engine (not Unity itself): the bare type hierarchy of the object model,
// so every part of the stand-in can build on it. The types are partial: each part adds members in files of its own.
namespace UnityEngine
{
    public partial class Object { }
    public partial class Component : Object { }
    public partial class Behaviour : Component { }
    public partial class MonoBehaviour : Behaviour { }
    public partial class Transform : Component { }
    public partial class RectTransform : Transform { }
    public sealed partial class GameObject : Object { }
    public partial struct Vector2 { public float x, y; }
    public partial struct Vector3 { public float x, y, z; }
    public partial struct Vector4 { public float x, y, z, w; }
    public partial struct Quaternion { public float x, y, z, w; }
    public partial struct Color { public float r, g, b, a; }
}
