// Stand-in for UnityEngine.Input (not Unity itself): this host has no keyboard, mouse, touch screen or
// accelerometer, so nothing is ever pressed or touched.
namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    /// <summary>
    /// Only a few of Unity's keys are defined here; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27, K = 107, V = 118, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, PageUp = 280, PageDown = 281 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static bool touchPressureSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; }
        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
    }
}
