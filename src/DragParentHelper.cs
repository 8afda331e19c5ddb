/*
 * Holds collider, parent and speed fields, and its Start, OnDrag and OnDestroy take no action.
 */
using UnityEngine;

public class DragParentHelper : MonoBehaviour {

    bool hasCollider = false;
    Transform parent = null;
    float speed = 1.0f;

	// Use this for initialization
	void Start () {
    }

    void OnDrag(Vector2 delta)
    {
    }

    void OnDestroy()
    {
    }
}
