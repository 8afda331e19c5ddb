/*
 * Copies the properties of one AnimationState from the object's legacy Animation component into
 * public fields every frame. Unity shows public fields in the Inspector.
 */
using UnityEngine;

public class TestAnimState : MonoBehaviour {

    private AnimationState animState;

    public bool enabled;
    public int layer;
    public float length;
    public string name;
    public float normalizedSpeed;
    public float normalizedTime;
    public float speed;
    public float time;
    public float weight;

    public float AnimTime;

	// Use this for initialization
	void Start () {
        Animation anim = gameObject.GetComponent<Animation>();

        // Each state overwrites the previous one, so the state kept is the last one the component
        // enumerates. With no states, animState stays null and Update copies nothing.
        foreach (AnimationState state in anim)
        {
            animState = state;
            Log.o("@@@@@@@@@@@@@@@@@@@");
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (animState != null)
        {
            enabled = animState.enabled;
            layer = animState.layer;
            length = animState.length;
            name = animState.name;
            normalizedSpeed = animState.normalizedSpeed;
            normalizedTime = animState.normalizedTime;
            speed = animState.speed;
            time = animState.time;
            weight = animState.weight;
        }
    }
}
