/*
 * Wraps one GameObject with a lifetime countdown and an optional local-space move target, advanced
 * by whoever calls Update each frame. Each Update adds deltaTime to currentTime; once that reaches
 * the lifetime the object is handed to UnityEngineExtends.Destroy, otherwise it steps toward the
 * target set by SetMove.
 */
using UnityEngine;

public class AutoDestroyObject
{
    class MoveInfo
    {
        public Vector3 position;
        public float speed;
    }

    private GameObject go;
    private float time = 0;

    private MoveInfo moveInfo;

    public float currentTime = 0;

    public AutoDestroyObject(GameObject go, float time)
    {
        this.go = go;
        this.time = time;
        this.moveInfo = null;
        currentTime = 0;
    }

    public void SetTransform(Transform top, Vector3 position, Vector3 eulerAngles, Vector3 scale)
    {
        go.transform.SetParent(top);
        go.transform.localPosition = position;
        go.transform.localEulerAngles = eulerAngles;
        go.transform.localScale = scale;
    }

    public void SetMove(Vector3 position, float speed)
    {
        this.moveInfo = new MoveInfo();
        this.moveInfo.position = position;
        this.moveInfo.speed = speed;
    }

    public void Update(float deltaTime)
    {
        // Unity's null check also reports a destroyed GameObject as null, so Update does nothing
        // once the wrapped object is gone.
        if (go == null) return;

        currentTime += deltaTime;

        if (currentTime >= time)
        {
            UnityEngineExtends.Destroy(go);
        }
        else
        {
            if (moveInfo != null)
            {
                // MoveTowards never overshoots and caps each step at speed * deltaTime, e.g. speed
                // 4 at deltaTime 0.25 moves at most 1 unit; the target is in the parent space
                // chosen by SetTransform.
                go.transform.localPosition = Vector3.MoveTowards(go.transform.localPosition, moveInfo.position, moveInfo.speed * deltaTime);
            }
        }
    }

    public bool IsValid
    {
        get { return go != null; }
    }

    public GameObject gameObject
    {
        get { return go; }
    }

    public Transform transform
    {
        get
        {
            if (go != null)
            {
                return go.transform;
            }
            return null;
        }
    }
}
