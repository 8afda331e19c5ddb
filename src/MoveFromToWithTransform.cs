/*
 * When enabled, places the object at the from transform's offset point. It then glides toward the
 * to transform's offset point at speed units per second, optionally facing it.
 */
using UnityEngine;

public class MoveFromToWithTransform : MonoBehaviour
{
	public Transform from;

	public Transform to;

	public bool lookAt;

	public float speed = 4f;

	public Vector3 offset = Vector3.zero;

	public bool autoDestroy = true;

	private void OnEnable()
	{
		if (this.from != null)
		{
			base.transform.position = this.from.TransformPoint(this.offset);
		}
		if (this.lookAt && this.to != null)
		{
			base.transform.LookAt(this.to);
		}
	}

	private void Update()
	{
		if (this.to != null)
		{
			Vector3 vector = this.to.TransformPoint(this.offset);
			base.transform.position = Vector3.MoveTowards(base.transform.position, vector, Time.deltaTime * this.speed);
			// Within 0.01 of the goal, autoDestroy removes the object and returns, so LookAt does
			// not run on it.
			if (this.autoDestroy && PocHelper.FEqual(base.transform.position, vector, 0.01f))
			{
				UnityEngineExtends.Destroy(base.gameObject);
				return;
			}
			if (this.lookAt)
			{
				base.transform.LookAt(this.to);
			}
		}
	}
}
