/*
 * Yaws the model by horizontal drag and passes clicks to OnClicked; OnDrag and OnClick are plain
 * private methods that run only when invoked by name.
 */
using UnityEngine;


public class DragRotationModel : MonoBehaviour {
    public delegate void DragFinished(GameObject go);

    public DragFinished OnClicked;

    float speed = 1.0f;
	// Use this for initialization
	void Start () 
    {

    }


    void OnDrag(Vector2 delta)
    {
        if (transform != null)
        {

            // Example: delta.x 20 at speed 1 yaws by -10 degrees, applied in front of the current
            // local rotation.
            transform.localRotation = Quaternion.Euler(0, -0.5f * delta.x*speed, 0) * transform.localRotation;
        }
    }

    void OnClick()
    {
        if (OnClicked != null)
        {
            OnClicked(gameObject);
        }
    }

    void OnDestroy()
    {
        OnClicked = null;
    }
}
