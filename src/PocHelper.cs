/*
 * Static Unity helpers. They cover recursive work on transform trees, starting, stopping and
 * checking animations across legacy Animation, Animator and Spine, tolerance and rounding math for
 * floats and vectors, a ray-versus-cylinder test, delegate-driven queries over arrays and lists,
 * and filling %-tokens in description text with formatted numbers. The class has no fields, so
 * calls share no state here. The one outside value it writes is
 * PostEffectHelper.renderTextureWidth, set by SetObjectCameraMirror. RayHitCheckCylinder is built
 * on MinSqrDistanceOfLine and SqrDistanceToLine, and the Vector3 comparisons are built on the
 * float FEqual.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Spine.Unity;
using UnityEngine.UI;

public static class PocHelper
{
    /// <summary>
    /// Sets the layer on t and then recurses depth-first into every child, inactive ones included,
    /// so a deep hierarchy gives an equally deep call stack.
    /// </summary>
    public static void SetLayer(Transform t, int layer)
    {
        t.gameObject.layer = layer;

        for (int i = 0; i < t.childCount; ++i)
        {
            SetLayer(t.GetChild(i), layer);
        }
    }

    public static void SetObjectCameraMirror(Transform t, bool mirror, int resolutionWidth = 0)
    {
        // The true argument also collects cameras on inactive objects, so they already have the
        // right mirror state when they are activated later.
        Camera[] cams = t.GetComponentsInChildren<UnityEngine.Camera>(true);

        for (int i = 0; i < cams.Length; ++i)
        {
            CameraImageMirror imageMirror = cams[i].gameObject.GetComponent<CameraImageMirror>();

            if (imageMirror == null)
            {
                // A camera without the component gets one added, so after the loop every camera
                // under t has a CameraImageMirror whose enabled flag equals mirror.
                imageMirror = cams[i].gameObject.AddComponent<CameraImageMirror>();
            }

            imageMirror.enabled = mirror;

            if (mirror)
            {
                // PostEffectHelper reads this width only when it creates its shared texture, so
                // setting it here does not resize a texture that already exists.
                PostEffectHelper.renderTextureWidth = resolutionWidth;
            }
        }
    }


    public static void PlaySound(AudioClip clip, bool repeat = false)
    {
    }

    public static void StopSound(AudioClip clip)
    {
    }

    /// <summary>
    /// Activates go, then prefers a legacy Animation over an Animator; if go has neither,
    /// activation is the only effect.
    /// </summary>
    public static void PlayGoAnim(GameObject go, string animOrStateName)
    {
        go.SetActive(true);
        var anim = go.GetComponent<Animation>();
        if (anim != null)
        {
            anim.enabled = true;

            if (string.IsNullOrEmpty(animOrStateName))
            {
                if (anim.playAutomatically)
                {
                    // With playAutomatically set, Unity starts the default clip when the object is
                    // enabled, so cycling the object off and on restarts it instead of calling
                    // Play().
                    go.SetActive(false);
                    go.SetActive(true);
                }
                else
                {
                    anim.Play();
                }
            }
            else
            {
                anim.Play(animOrStateName);
            }
        }
        else
        {
            var animator = go.GetComponent<Animator>();
            if (animator != null)
            {
                animator.enabled = true;

                // With no state name, the Animator is only re-enabled and resumes whatever state
                // it already holds.
                if (!string.IsNullOrEmpty(animOrStateName))
                {
                    animator.Play(animOrStateName);
                }
            }
        }
    }

    public static void StopGoAnim(GameObject go)
    {
        // The Animation component is stopped only if it is currently playing. An idle Animation
        // component therefore falls through to the Animator branch, which disables an enabled
        // Animator.
        go.SetActive(true);
        var anim = go.GetComponent<Animation>();
        if (anim != null && anim.isPlaying)
        {
            anim.Stop();
        }
        else
        {
            var animator = go.GetComponent<Animator>();
            if (animator != null && animator.enabled)
            {
                animator.enabled = false;
            }
        }
    }

    public static GameObject CreateTransformHolder(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        var holder = new GameObject("Holder_" + go.name);
        holder.transform.SetParent(go.transform.parent);
        // The holder gets an identity local pose under go's old parent rather than a copy of go's
        // own pose.
        holder.transform.localPosition = Vector3.zero;
        holder.transform.localEulerAngles = Vector3.zero;
        holder.transform.localScale = Vector3.one;
        // The holder copies go's effective visibility and go is then forced active, so the
        // holder's flag now decides whether go shows. For example, an inactive go ends up active
        // inside an inactive holder.
        holder.SetActive(go.activeInHierarchy);
        // SetParent keeps go's world pose by default, so go stays where it was on screen while its
        // local values change.
        go.transform.SetParent(holder.transform);
        go.SetActive(true);
        return holder;
    }

    public static Transform CreateTransformHolder(Transform t)
    {
        if (t == null)
        {
            return null;
        }
        return CreateTransformHolder(t.gameObject).transform;
    }

    /// <summary>
    /// Only base layer 0 is checked. A transition counts as playing, and a state with length 0 is
    /// skipped. With ignoreRepeatMotion, a state counts only while normalizedTime &lt; 1, so a
    /// looping state counts as done after its first pass; without it, any looping state counts. For
    /// example, normalizedTime 1.3 on a looping state returns false by default and true when
    /// ignoreRepeatMotion is false.
    /// </summary>
    public static bool IsPlayingAnim(Animator[] animators, bool ignoreRepeatMotion = true)
    {
        if (animators == null || animators.Length == 0)
        {
            return false;
        }


        for (int i = 0; i < animators.Length; ++i)
        {
            var animator = animators[i];
            if (animator.enabled)
            {
                if (animator.IsInTransition(0))
                {
                    return true;
                }

                var aniInfo = animator.GetCurrentAnimatorStateInfo(0);

                if (ignoreRepeatMotion)
                {
                    if (aniInfo.length > 0 && aniInfo.normalizedTime < 1)
                    {
                        return true;
                    }
                }
                else
                {
                    if (aniInfo.length > 0)
                    {
                        if (aniInfo.normalizedTime < 1 || aniInfo.loop)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }


    public static bool IsPlayingAnim(GameObject go, bool ignoreRepeatMotion = true)
    {
        // GetComponentsInChildren without includeInactive returns only Animators on active
        // objects; each enabled one gets the same test as the array overload.
        var animators = go.GetComponentsInChildren<Animator>();

        for (int i = 0; i < animators.Length; ++i)
        {
            if (animators[i].enabled)
            {
                if (animators[i].IsInTransition(0))
                {
                    return true;
                }

                var aniInfo = animators[i].GetCurrentAnimatorStateInfo(0);

                if (ignoreRepeatMotion)
                {
                    if (aniInfo.length > 0 && aniInfo.normalizedTime < 1)
                    {
                        return true;
                    }
                }
                else
                {
                    if (aniInfo.length > 0)
                    {
                        if (aniInfo.normalizedTime < 1 || aniInfo.loop)
                        {
                            return true;
                        }
                    }
                }
            }
        }


		var spineAnimators = go.GetComponentsInChildren<SkeletonAnimation>();

		for (int i = 0; i < spineAnimators.Length; ++i)
		{
			// Spine components that are not active and enabled, or that have no state or track
			// list, are skipped, and so are null track slots.
			if (spineAnimators[i].isActiveAndEnabled && spineAnimators[i].state != null && spineAnimators[i].state.Tracks != null)
			{
				foreach (var track in spineAnimators[i].state.Tracks)
				{
					if (track == null)
					{
						continue;
					}
					// A track counts as playing while its Time is more than 0.001 short of
					// EndTime. For example, with EndTime 2.0, a Time of 1.9995 counts as finished.
					if (track.Time < track.EndTime - 1e-3f)
					{
						return true;
					}
				}
	        }
		}


        return false;
    }

    public static void SetObjectSimpleShadow(GameObject go, Material shadowMaterial)
    {
        // Reuses an existing FS_ShadowSimple component or adds one, then limits its mask to the
        // layer named "Background" and moves the manager's object onto that same layer.
        FS_ShadowSimple shadow = go.GetComponent<FS_ShadowSimple>();

        if (shadow == null)
        {
            shadow = go.AddComponent<FS_ShadowSimple>();
        }

        shadow.shadowMaterial = shadowMaterial;
        shadow.layerMask = LayerMask.GetMask("Background");
        FS_ShadowManager.Manager().gameObject.layer = LayerMask.NameToLayer("Background");
    }

    public static bool IsInRange(this Vector3 v, Vector3 min, Vector3 max, float compareDeviation)
    {
        // The test is inclusive on each axis, with each bound widened by compareDeviation. For
        // example, with min.x 0 and a deviation of 0.01, an x of -0.005 still passes.
        return v.x >= min.x - compareDeviation && v.x <= max.x + compareDeviation &&
            v.y >= min.y - compareDeviation && v.y <= max.y + compareDeviation &&
            v.z >= min.z - compareDeviation && v.z <= max.z + compareDeviation;
    }
  
    public static bool IsInRange(this Vector3 v, Vector3 min, Vector3 max)
    {
        return v.x >= min.x && v.x <= max.x &&
            v.y >= min.y && v.y <= max.y &&
            v.z >= min.z && v.z <= max.z;
    }

    public static Vector3 ClampPosition(this Vector3 v, Vector3 min, Vector3 max)
    {
        // Each axis is clamped on its own, so a point outside the box snaps to the nearest point
        // on it.
        return new Vector3(Mathf.Clamp(v.x, min.x, max.x), Mathf.Clamp(v.y, min.y, max.y), Mathf.Clamp(v.z, min.z, max.z));
    }

    public static Vector3 RandomPosition(Vector3 min, Vector3 max)
    {
        return new Vector3(UnityEngine.Random.Range(min.x, max.x),
            UnityEngine.Random.Range(min.y, max.y),
            UnityEngine.Random.Range(min.z, max.z));
    }

    public static bool FEqual(this float f1, float f2, float compareDeviation = 0.00001f)
    {
        // An inclusive absolute tolerance, so a difference of exactly compareDeviation still
        // counts as equal.
        return Mathf.Abs(f1 - f2) <= compareDeviation;
    }

    public static bool FEqual(this Vector3 v1, Vector3 v2, float compareDeviation = 0.00001f)
    {
        return FEqual(v1.x, v2.x, compareDeviation) && FEqual(v1.y, v2.y, compareDeviation) && FEqual(v1.z, v2.z, compareDeviation);
    }

    public static bool FEqual(this Vector3 v1, Vector3 v2, Vector3 compareDeviation)
    {
        return FEqual(v1.x, v2.x, compareDeviation.x) && FEqual(v1.y, v2.y, compareDeviation.y) && FEqual(v1.z, v2.z, compareDeviation.z);
    }

    public static bool FEqualXZ(this Vector3 v1, Vector3 v2, float compareDeviation = 0.00001f)
    {
        // The y components are ignored entirely.
        return FEqual(v1.x, v2.x, compareDeviation) && FEqual(v1.z, v2.z, compareDeviation);
    }

    /// <summary>
    /// Scales both values by precise and rounds them to integers, so 0 means equal at that
    /// resolution and the sign gives the order. For example, 1.234 against 1.236 with 100 gives 123
    /// - 124 = -1.
    /// </summary>
    public static int CompareUnScrict(this float f1, float f2, float precise = 100.0f)
    {
        return Mathf.RoundToInt(f1 * precise) - Mathf.RoundToInt(f2 * precise);
    }

    public static float RoundFloat(this float f, float precise = 100.0f)
    {
        // For example, 1.236 with precise 100 becomes RoundToInt(123.6) = 124, and 124 / 100 =
        // 1.24.
        return (Mathf.RoundToInt(f * precise)) / precise;
    }

    public static Vector3 RoundV3(this Vector3 v, float precise = 100.0f)
    {
        return new Vector3(v.x.RoundFloat(precise), v.y.RoundFloat(precise), v.z.RoundFloat(precise));
    }

    /// <summary>
    /// Tests whether v2 points the same way as v1 within the tolerance. The largest-magnitude
    /// component of v1 is the pivot, and a tie falls to the later branch. v1 is scaled so its pivot
    /// matches v2's, and the pivots must share a sign. A pivot near 0 means v1 is treated as zero,
    /// so v2 must also be near zero. For example, v1=(1,2,0) and v2=(2,4,0.0005) give pivot y and
    /// scale 2, so (2,4,0) matches. v2=(-2,-4,0) fails the sign test.
    /// </summary>
    public static bool DirEqual(this Vector3 v1, Vector3 v2, float compareDeviation = 0.001f)
    {
        if (Mathf.Abs(v1.x) < Mathf.Abs(v1.y))
        {
            if (Mathf.Abs(v1.y) < Mathf.Abs(v1.z))
            {
                if (FEqual(v1.z, 0, compareDeviation))
                {
                    return FEqual(v2, Vector3.zero, compareDeviation);
                }
                else
                {
                    return (v2.z * v1.z > 0 && FEqual(v2, v1 * (v2.z / v1.z), compareDeviation));
                }
            }
            else
            {
                if (FEqual(v1.y, 0, compareDeviation))
                {
                    return FEqual(v2, Vector3.zero, compareDeviation);
                }
                else
                {
                    return (v2.y * v1.y > 0 && FEqual(v2, v1 * (v2.y / v1.y), compareDeviation));
                }
            }
        }
        else
        {
            if (Mathf.Abs(v1.x) < Mathf.Abs(v1.z))
            {
                if (FEqual(v1.z, 0, compareDeviation))
                {
                    return FEqual(v2, Vector3.zero, compareDeviation);
                }
                else
                {
                    return (v2.z * v1.z > 0 && FEqual(v2, v1 * (v2.z / v1.z), compareDeviation));
                }
            }
            else
            {
                if (FEqual(v1.x, 0, compareDeviation))
                {
                    return FEqual(v2, Vector3.zero, compareDeviation);
                }
                else
                {
                    return (v2.x * v1.x > 0 && FEqual(v2, v1 * (v2.x / v1.x), compareDeviation));
                }
            }
        }
    }

    /// <summary>
    /// Finds the closest pair of points on the infinite lines p1+t1·d1 and p2+t2·d2. For example,
    /// p1=0, d1=(1,0,0), p2=(0,1,1) and d2=(0,1,0) give cross=(0,0,1), t1=0 and t2=-1, so the
    /// points are (0,0,0) and (0,0,1) and the squared distance is 1.
    /// </summary>
    public static float MinSqrDistanceOfLine(Vector3 p1, Vector3 d1, Vector3 p2, Vector3 d2, out float resultT1, out float resultT2)
    {
        var cross = Vector3.Cross(d1, d2);
        var sqrCross = Vector3.SqrMagnitude(cross);

        // Near-parallel lines have no unique closest pair, so t1 is pinned to 0 and p1 is
        // projected onto the second line. That projection is a length along d2 only when d2 has
        // unit length.
        if (sqrCross < 0.00001f)
        {
            resultT1 = 0;
            resultT2 = Vector3.Dot(p1 - p2, d2);
            return Vector3.SqrMagnitude(p1 - (p2 + resultT2 * d2));
        }
        else
        {
            // 1 = [(p2-p1)×d2] ·  [d1×d2] / |d1×d2| ^ 2
            resultT1 = Vector3.Dot(Vector3.Cross((p2 - p1), d2), cross) / sqrCross;

            // 2 = [(p2-p1)×d1] ·  [d1×d2] / |d1×d2| ^ 2
            resultT2 = Vector3.Dot(Vector3.Cross((p2 - p1), d1), cross) / sqrCross;

            return Vector3.SqrMagnitude(p1 + resultT1 * d1 - (p2 + resultT2 * d2));
        }
    }
    
    /// <summary>
    /// t is the projection of p - p0 onto d, and the return is the squared perpendicular distance.
    /// For example, p=(1,3,0), p0=0 and d=up give t=3 and a squared distance of 1.
    /// </summary>
    public static float SqrDistanceToLine(this Vector3 p, Vector3 p0, Vector3 d, out float t)
    {
        t = Vector3.Dot(p - p0, d);
        return Vector3.SqrMagnitude(p - (p0 + t * d));
    }

    /// <summary>
    /// Tests a ray against an upright cylinder whose base centre is p and whose axis runs height
    /// units along +y. For example, a ray from (0,1,-5) along +z with radius 1 and height 2 gives
    /// t1=5 and t2=1. Both are in range and the distance is 0, so the ray hits.
    /// </summary>
    public static bool RayHitCheckCylinder(Ray r, Vector3 p, float radius, float height)
    {
        var sqrRadius = radius * radius;

        float sourceOrigin;
        float sourceTarget;
        var sqrDis = MinSqrDistanceOfLine(r.origin, r.direction, p, Vector3.up, out sourceOrigin, out sourceTarget);

        if (sqrDis >= sqrRadius)
        {
            return false;
        }

        // The closest approach lies behind the ray origin, so from the origin onward the ray only
        // moves away from the axis, and the origin's own distance to the axis is what counts.
        if (sourceOrigin < 0)
        {
            sqrDis = SqrDistanceToLine(r.origin, p, Vector3.up, out sourceTarget);

            if (sqrDis >= sqrRadius)
            {
                return false;
            }
            else
            {
                // The origin projects outside the axis span, so it is tested against the two axis
                // endpoints instead.
                if (sourceTarget <= 0 || sourceTarget >= height)
                {
                    sqrDis = Mathf.Min(Vector3.SqrMagnitude(p - r.origin), Vector3.SqrMagnitude(p + Vector3.up * height - r.origin));
                }

                return sqrDis < sqrRadius;
            }
        }
        else
        {
            // The closest point on the axis falls below the base or above the top, so the nearer
            // of the two endpoints' distances to the ray decides the hit.
            if (sourceTarget <= 0 || sourceTarget >= height)
            {
                sqrDis = Mathf.Min(SqrDistanceToLine(p, r.origin, r.direction, out sourceOrigin), SqrDistanceToLine(p + Vector3.up * height, r.origin, r.direction, out sourceOrigin));
            }

            return sqrDis < sqrRadius;
        }
    }

    /// <summary>
    /// A preorder depth-first search that includes t itself and visits children in index order, so
    /// the first match wins; it returns null if nothing matches.
    /// </summary>
    public static Transform SearchFirstInChildrenByName(this Transform t, string name)
    {
        if (t.name == name)
        {
            return t;
        }
        else
        {
            for (int i = 0; i < t.childCount; ++i)
            {
                var retTransform = SearchFirstInChildrenByName(t.GetChild(i), name);
                if (retTransform != null)
                {
                    return retTransform;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// With isFullPath, path is a relative Transform.Find path; otherwise it is a name matched
    /// anywhere below t. If no target is found, child keeps its current parent, and SetParent keeps
    /// child's world pose.
    /// </summary>
    public static void AttachChild(this Transform t, Transform child, string path = null, bool isFullPath = true)
    {
        if (string.IsNullOrEmpty(path))
        {
            child.SetParent(t);
        }
        else if(isFullPath)
        {
            var pointTransform = t.Find(path);
            if (pointTransform != null)
            {
                child.SetParent(pointTransform);
            }
        }
        else
        {
            var pointTransform = SearchFirstInChildrenByName(t, path);
            if (pointTransform != null)
            {
                child.SetParent(pointTransform);
            }
        }
    }


    public static int CheckElementCount<T>(this T[] srcArray, CheckObjectCallback<T> cb)
    {
        int count=0;
        for (int i = 0; i < srcArray.Length; ++i)
        {
            // cb runs exactly once per element, in index order.
            if (cb(srcArray[i]))
            {
                count += 1;
            }
        }
        return count;
    }

    public static bool CheckAll<T>(this T[] srcArray, CheckObjectCallback<T> cb)
    {
        for (int i = 0; i < srcArray.Length; ++i)
        {
            // Stops at the first failing element, so an empty array returns true.
            if (!cb(srcArray[i]))
            {
                return false;
            }
        }
        return true;
    }

    public static int CheckElementCount<T>(this List<T> srcList, CheckObjectCallback<T> cb)
    {
        int count = 0;
        for (int i = 0; i < srcList.Count; ++i)
        {
            if (cb(srcList[i]))
            {
                count += 1;
            }
        }
        return count;
    }
    
    public static bool CheckAll<T>(this List<T> srcList, CheckObjectCallback<T> cb)
    {
        for (int i = 0; i < srcList.Count; ++i)
        {
            if (!cb(srcList[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Matches go into a new list in source order, and the source array is left unchanged.
    /// </summary>
    public static List<T> SelectFromArray<T>(this T[] srcArray, CheckObjectCallback<T> cb)
    {
        var retList = new List<T>();
        for (int i = 0; i < srcArray.Length; ++i)
        {
            if (cb(srcArray[i]))
            {
                retList.Add(srcArray[i]);
            }
        }
        return retList;
    }

    public static void DoForAll<T>(this T[] srcArray, DoObjectCallback<T> cb)
    {
        for (int i = 0; i < srcArray.Length; ++i)
        {
            cb(srcArray[i]);
        }
    }

    public static List<T> SelectFromList<T>(this List<T> srcList, CheckObjectCallback<T> cb)
    {

        var retList = new List<T>();
        for (int i = 0; i < srcList.Count; ++i)
        {
            if (cb(srcList[i]))
            {
                retList.Add(srcList[i]);
            }
        }
        return retList;
    }

    public static void DoForAll<T>(this List<T> srcList, DoObjectCallback<T> cb)
    {
        for (int i = 0; i < srcList.Count; ++i)
        {
            cb(srcList[i]);
        }
    }

    
    /// <summary>
    /// Returns default(T) when nothing matches, which cannot be told apart from a matching default
    /// element.
    /// </summary>
    public static T FindFirst<T>(this T[] srcArray, CheckObjectCallback<T> cb)
    {
        for (int i = 0; i < srcArray.Length; ++i)
        {
            if (cb(srcArray[i]))
            {
                return srcArray[i];
            }
        }
        return default(T);
    }
    public static int IndexOf<T>(this T[] srcArray, CheckObjectCallback<T> cb)
    {
        for (int i = 0; i < srcArray.Length; ++i)
        {
            if (cb(srcArray[i]))
            {
                return i;
            }
        }
        return -1;
    }

    public static T FindFirst<T>(this List<T> srcList, CheckObjectCallback<T> cb)
    {
        for (int i = 0; i < srcList.Count; ++i)
        {
            if (cb(srcList[i]))
            {
                return srcList[i];
            }
        }
        return default(T);
    }

    /// <summary>
    /// The result has the same length and order as the source, with one cb call per element.
    /// </summary>
    public static T2[] ConvertArray<T1,T2>(this T1[] srcArray, ConvertObjectCallback<T1,T2> cb)
    {
        var retArray = new T2[srcArray.Length];

        for (int i = 0; i < srcArray.Length; ++i)
        {
            retArray[i] = cb(srcArray[i]);
        }
        return retArray;
    }

    /// <summary>
    /// The delegate types that the query helpers above take as callbacks.
    /// </summary>
    public delegate bool CheckObjectCallback<T>(T element);
    public delegate T2 ConvertObjectCallback<T1,T2>(T1 element);
    public delegate void DoObjectCallback<T>(T element);

    /// <summary>
    /// Works post-order, handling all children before t. The while loop removes the T components
    /// one at a time and ends only because each DestroyImmediate call makes GetComponent stop
    /// returning that component.
    /// </summary>
    public static void RemoveComponentsInChildren<T>(this Transform t) where T : UnityEngine.Component
    {
        for (int i = 0; i < t.childCount; ++i)
        {
            RemoveComponentsInChildren<T>(t.GetChild(i));
        }

        while (t.GetComponent<T>() != null)
        {
            UnityEngine.UnityEngineExtends.DestroyImmediate(t.GetComponent<T>(), true);
        }
    }

    /// <summary>
    /// Searches outward from idx, testing idx, then idx+1, idx-1, idx+2 and so on, so the nearest
    /// match wins and the right side wins ties. idx may lie out of range. For example, with 5
    /// items, idx 2 visits 2,3,1,4,0, and idx 7 first reaches a valid index, 4, at i=3.
    /// </summary>
    public static int MiddleSearch<T>(this List<T> list, int idx, CheckObjectCallback<T> cb)
    {
        if (idx < list.Count && idx >= 0 && cb(list[idx]))
        {
            return idx;
        }

        for (int i = 1; idx + i < list.Count || idx - i >= 0; i += 1)
        {
            if (idx + i >= 0 && idx + i < list.Count && cb(list[idx + i]))
            {
                return idx + i;
            }
            if (idx - i >= 0 && idx - i < list.Count && cb(list[idx - i]))
            {
                return idx - i;
            }
        }
        return -1;

    }

	public static void ResetAnimationToStart(Animation anim)
	{
		if (anim != null && anim.clip != null)
		{
			string animName = anim.clip.name;
			// Speed -1 plays the default clip backward toward its start, and it stays -1 on that
			// state until ReplayResetAnimation sets it back to 1.
			anim[animName].speed = -1.0f;
            anim.Play(animName);
		}
	}

    public static void ReplayResetAnimation(Animation anim)
    {
        if (anim != null && anim.clip != null)
        {
            string animName = anim.clip.name;
            anim[animName].speed = 1.0f;
            anim.Play(animName);
        }
    }

    /// <summary>
    /// 根据规则替换描述中的百分号字母，以此来格式化描述
    /// seconds是时间，rate是概率，二者间格式为%t，%r，分别用seconds，rate的值替换（并且将rate乘100）
    /// values是技能效果的值的集合，其中%(x)格式的，用values[(x-97)]*0.01替代，例如%a为values[0]，%b用values[1]，以此类推（编程上a的ASCII是97）
    /// %(x)格式的，用values[(x-65)]替代，例如%A替换为values[0]
    /// </summary>
    public static string FormatDescription(string desc, float seconds, float[] values, float rate=1.0f, int secondPrecision=0, int percentPrecision=1, int valuePrecision=0)
    {
        string ret = desc;
        if (ret.Contains("%t"))
        {
			// The F format uses the current culture, so the decimal separator can change between
			// locales.
			ret = ret.Replace("%t", seconds.ToString("F" + secondPrecision));
        }
        if (ret.Contains("%r"))
        {
            ret = ret.Replace("%r", (rate * 100).ToString("F" + percentPrecision));
        }

        for (int i = 0; i < values.Length; ++i)
        {
			var val = values[i];
            // The token letters come from the index, so i=0 gives %a and %A. For example, values
            // {50} turn "%A dmg, +%a%%" into "50 dmg, +0.5%".
            var percentToken = (char)(97 + i);
            if (ret.Contains("%" + percentToken))
            {
                ret = ret.Replace("%" + percentToken, (val * 0.01f).ToString("F" + percentPrecision));
            }

            var valueToken = (char)(65 + i);
            if (ret.Contains("%" + valueToken))
            {
                ret = ret.Replace("%" + valueToken, val.ToString("F" + valuePrecision));
            }
        }

        // "%%" is unescaped last, so a literal percent sign next to a token survives the token
        // replacements above.
        ret = ret.Replace("%%", "%");
        return ret;
    }

    /// <summary>
    /// 用于训练（等级提升）时，显示下一等级增幅的函数
    /// 跟上一个函数格式化描述的方法完全一致，区别是解析的%(x),%x相比于上一个函数多了一个(x+1)的格式符
    /// %(x+1)格式的，用nextValues[(x-97)]*0.01替代，例如%(a+1)为nextValues[0]，%(A+1)为nextValues[0]不乘0.01
    /// </summary>
    public static string FormatDescription(string desc, float seconds, float[] values, float[] nextValues, float rate=1.0f, int secondPrecision=0, int percentPrecision=1, int valuePrecision=0)
    {
        string ret = desc;
        if (ret.Contains("%t"))
        {
            ret = ret.Replace("%t", seconds.ToString("F" + secondPrecision));
        }
        if (ret.Contains("%r"))
        {
            ret = ret.Replace("%r", (rate * 100).ToString("F" + percentPrecision));
        }
        for (int i = 0; i < values.Length; ++i)
        {
            var val = values[i];
            // nextValues is read at the same index as values, so it must have at least
            // values.Length entries.
            var nextVal = nextValues[i];
            var percentToken = (char)(97 + i);
            if (ret.Contains("%" + percentToken))
            {
                ret = ret.Replace("%" + percentToken, (val * 0.01f).ToString("F" + percentPrecision));
            }

            // The earlier "%a" replace leaves "%(a+1)" untouched because the character after its %
            // is "(".
            if (ret.Contains("%("+percentToken+"+1)"))
            {
                ret = ret.Replace("%("+percentToken+"+1)", (nextVal * 0.01f).ToString("F" + percentPrecision));
            }

            var valueToken = (char)(65 + i);
            if (ret.Contains("%" + valueToken))
            {
                ret = ret.Replace("%" + valueToken, val.ToString("F" + valuePrecision));
            }

            if (ret.Contains("%("+valueToken+"+1)"))
            {
                ret = ret.Replace("%("+valueToken+"+1)", nextVal.ToString("F" + valuePrecision));
            }
        }

        ret = ret.Replace("%%", "%");
        return ret;
    }

    /// <summary>
    /// Each token shows its current value, and a "(+delta)" suffix is added only when delta is at
    /// least 0.0001, so zero and negative deltas add nothing. For example, values {50} and
    /// deltaValues {10} turn %a into "0.5(+0.1%)" and %A into "50(+10)".
    /// </summary>
    public static string FormatUpgradeDescription(string desc, float seconds, float[] values, float rate, float deltaSeconds, float[] deltaValues, float deltaRate, int secondPrecision=0, int percentPrecision=1, int valuePrecision=0)
    {
        string ret = desc;
        if (ret.Contains("%t"))
        {
            if (deltaSeconds < 0.0001f)
            {
                ret = ret.Replace("%t", seconds.ToString("F" + secondPrecision));
            }
            else
            {
                ret = ret.Replace("%t", seconds.ToString("F" + secondPrecision) + string.Format("(+{0})", deltaSeconds.ToString("F" + secondPrecision)));
            }
        }
        if (ret.Contains("%r"))
        {
            if (deltaRate < 0.0001f)
            {
                ret = ret.Replace("%r", (rate * 100).ToString("F" + percentPrecision));
            }
            else
            {
                ret = ret.Replace("%r", (rate * 100).ToString("F" + percentPrecision) + string.Format("(+{0})", (deltaRate * 100).ToString("F" + percentPrecision)));
            }
        }
        for (int i = 0; i < values.Length; ++i)
        {
            var val = values[i];
            var deltaVal = deltaValues[i];

            var percentToken = (char)(97 + i);
            if (ret.Contains("%" + percentToken))
            {
                if (deltaVal < 0.0001f)
                {
                    ret = ret.Replace("%" + percentToken, (val * 0.01f).ToString("F" + percentPrecision));
                }
                else
                {
                    ret = ret.Replace("%" + percentToken, (val * 0.01f).ToString("F" + percentPrecision) + string.Format("(+{0}%)", (deltaVal * 0.01f).ToString("F" + percentPrecision)));
                }
            }

            var valueToken = (char)(65 + i);
            if (ret.Contains("%" + valueToken))
            {
                if (deltaVal < 0.0001f)
                {
                    ret = ret.Replace("%" + valueToken, val.ToString("F" + valuePrecision));
                }
                else
                {
                    ret = ret.Replace("%" + valueToken, val.ToString("F" + valuePrecision) + string.Format("(+{0})", deltaVal.ToString("F" + valuePrecision)));
                }
            }
        }

        ret = ret.Replace("%%", "%");
        return ret;
    }

    /// <summary>
    /// Boxed floats are unboxed directly and boxed ints are widened; any other element type, such
    /// as double, throws on unboxing. Any exception, including one from a null input or fewer than
    /// three items, is caught and yields Vector3.zero, and extra items are ignored.
    /// </summary>
    public static Vector3 ConvertCfgVector3(object obj)
    {
        try
        {
            float[] datas = ((List<object>)obj).ConvertAll(
                     delegate(object a)
                     {
                         if (a.GetType() == typeof(float))
                             return (float)a;
                         else if (a.GetType() == typeof(int))
                             return (int)a;
                         else
                             return (float)a;
                     }).ToArray();
            return new Vector3(datas[0], datas[1], datas[2]);
        }
        catch
        {
            return Vector3.zero;
        }
    }

    /// <summary>
    /// Same conversion as ConvertCfgVector3, but only the first two items are used and any failure
    /// yields Vector2.zero.
    /// </summary>
    public static Vector2 ConvertCfgVector2(object obj)
    {
        try
        {
            float[] datas = ((List<object>)obj).ConvertAll(
                     delegate(object a)
                     {
                         if (a.GetType() == typeof(float))
                             return (float)a;
                         else if (a.GetType() == typeof(int))
                             return (int)a;
                         else
                             return (float)a;
                     }).ToArray();
            return new Vector2(datas[0], datas[1]);
        }
        catch
        {
            return Vector2.zero;
        }
    }
}
