/*
 * Draws this object's forward, up and right axes as coloured arrows drawScale long in the scene
 * view, and turns the object toward lookAt every frame when one is set.
 */
using UnityEngine;

public class GizmosHelpRenderer : MonoBehaviour {
	public Transform lookAt;
	public Color forwardColor = Color.blue;
	public Color rightColor = Color.red;
	public Color upColor = Color.green;
	public float drawScale= 1;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(lookAt!=null)
			transform.LookAt(lookAt);
	}
	void OnDrawGizmos()
	{
		DrawArrow(transform.position,transform.position + drawScale * transform.forward,forwardColor);
		DrawArrow(transform.position,transform.position + drawScale * transform.up,upColor);
		DrawArrow(transform.position,transform.position + drawScale * transform.right,rightColor);
	}
	void DrawArrow(Vector3 from,Vector3 to,Color color)
	{
		Gizmos.color = color;
		Gizmos.DrawLine(from,to);
		// Each arrowhead line runs from 80% along the shaft, offset sideways by a tenth of
		// drawScale along transform.right, to the tip.
		Gizmos.DrawLine(from + (to-from) *0.8f- transform.right * drawScale * 0.1f,to);
		Gizmos.DrawLine(from + (to-from) *0.8f+ transform.right * drawScale * 0.1f,to);
	}
}
