// Stand-in for the Unity engine (not Unity itself): the bare type hierarchy of the object model,
// so every part of the stand-in can build on it. The engine-core part fills these types in.
namespace UnityEngine
{
    public class Object { }
    public class Component : Object { }
    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }
    public class Transform : Component { }
    public class RectTransform : Transform { }
    public sealed class GameObject : Object { }
    public struct Vector2 { public float x, y; }
    public struct Vector3 { public float x, y, z; }
    public struct Vector4 { public float x, y, z, w; }
    public struct Quaternion { public float x, y, z, w; }
    public struct Color { public float r, g, b, a; }
}
