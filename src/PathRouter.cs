/*
 * Samples a local-space CatmullRomSpline3 and moves GameObjects along it. The Eval methods return
 * zero or default values when PathCurve is null. MoveForward and MoveBack each start a coroutine
 * that samples the curve every frame, converts the sample to world space through this transform,
 * and turns the object toward the tangent. A last sample at 1 or 0 places the object exactly at
 * the curve's end.
 */
using System.Collections.Generic;
using UnityEngine;
using Dest.Math;

[RequireComponent(typeof(CatmullRomSpline3))]
public class PathRouter : MonoBehaviour
{
	public CatmullRomSpline3 PathCurve;

	public Vector3 EvalPosition(float time)
	{
		if (PathCurve == null)
			return Vector3.zero;

		return PathCurve.EvalPosition(time);
	}

	public Vector3 EvalTangent(float time)
	{
		if (PathCurve == null)
			return Vector3.zero;

		return PathCurve.EvalTangent(time);
	}

	public PositionTangent EvalPositionTangent(float time)
	{
		if(PathCurve == null)
			return new PositionTangent();

		return PathCurve.EvalPositionTangent(time);
	}

	public CurveFrame EvalCurveFrame(float time)
	{
		if (PathCurve == null)
			return new CurveFrame();

		CurveFrame value;
		PathCurve.EvalFrame(time, out value);
		return value;
	}

	public void MoveForward(GameObject go, float time)
	{
		StartCoroutine(InterMoveForward(go, time));
	}
	
	protected System.Collections.IEnumerator InterMoveForward(GameObject go, float time)
	{
		float delta = 0;
		while(delta < time)
		{
			// delta/time maps elapsed seconds to a 0..1 curve parameter; with time 2 and delta 0.5
			// it samples at 0.25.
			var pos = EvalPositionTangent(delta/time);
			go.transform.position = transform.TransformPoint(pos.Position);
			TurnForward(go, transform.TransformDirection(pos.Tangent));
			delta += Time.deltaTime;
			yield return 1;
		}
		// The loop exits on the first delta at or past time, so this last sample sets the exact
		// endpoint.
		var endPos = EvalPositionTangent(1);
		go.transform.position = transform.TransformPoint(endPos.Position);
		TurnForward(go, transform.TransformDirection(endPos.Tangent));
	}

	protected void TurnForward(GameObject go, Vector3 forward)
	{
		float dir = 1;
		// Vector3.Angle is unsigned, so the sign of the cross product's up component decides
		// whether the yaw turns left or right.
		if(Vector3.Dot(Vector3.Cross(go.transform.forward,forward), Vector3.up) < 0)
			dir = -1;
		var angle = Vector3.Angle(go.transform.forward, forward);
		go.transform.eulerAngles = go.transform.eulerAngles.AddY(angle*dir);
	}

	public void MoveBack(GameObject go, float time)
	{
		StartCoroutine(InterMoveBack(go, time));
	}

	protected System.Collections.IEnumerator InterMoveBack(GameObject go, float time)
	{
		float delta = time;
		while(delta > 0)
		{
			var pos = EvalPositionTangent(delta/time);
			go.transform.position = transform.TransformPoint(pos.Position);
			// The tangent is negated so the object faces the way it travels toward the start.
			TurnForward(go, transform.TransformDirection(pos.Tangent)*-1);
			delta -= Time.deltaTime;
			yield return 1;
		}
		var startPos = EvalPositionTangent(0);
		go.transform.position = transform.TransformPoint(startPos.Position);
		TurnForward(go, transform.TransformDirection(startPos.Tangent)*-1);
	}

	public void Move(GameObject go, float time)
	{

	}
}
