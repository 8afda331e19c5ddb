/*
 * Keeps the Bezier paths for one of two sides and registers itself in the matching static slot of
 * PathUtils on Awake, clearing that slot on OnDestroy, so other code can reach either side's
 * manager. Paths are added and removed by rebuilding the serialized array. Three RandPath
 * overloads pick a path: one at random, one whose endpoints match a given start and end in either
 * direction, or one at random among those with an endpoint near a point, with an out flag saying
 * whether to walk it backwards.
 */
using UnityEngine;
using System.Collections.Generic;



public class PathMgr : MonoBehaviour
{
    [SerializeField]
    public bool isMine;

    [SerializeField]
    public PathBezier[] pathList = new PathBezier[0];


    [SerializeField]
    public Vector3 born = Vector3.zero;


    public int PathNum
    {
        get { return this.pathList.Length; }
    }


    // Use this for initialization
    void Awake()
    {

        // isMine picks the slot; if two managers share a side, the last to wake holds it.
        if (isMine == true)
        {

            PathUtils.s_MinePathMgr = this;

        }
        else
        {
            PathUtils.s_OtherPathMgr = this;

        }

    }

    void OnDestroy()
    {

        if (isMine == true)
        {

            PathUtils.s_MinePathMgr = null;

        }
        else
        {
            PathUtils.s_OtherPathMgr = null;

        }
    }



    public void AddPath(PathBezier newPath)
    {
        if(isMine == true)
        {
			// Own-side paths run faster: a PathTime of 6 becomes 5. The passed object is changed
			// itself, so adding the same instance twice divides it twice.
			newPath.PathTime /= 1.2f;
        }

        // Going through a List keeps the field a plain array; duplicates are not checked.
        List<PathBezier> newList = new List<PathBezier>(this.pathList);
        newList.Add(newPath);
        this.pathList = newList.ToArray();
    }

    public void DeletePath(PathBezier path)
    {
        List<PathBezier> newList = new List<PathBezier>(this.pathList);

        // Only the first matching reference is dropped, and nothing changes if the path is absent.
        newList.Remove(path);

        this.pathList = newList.ToArray();
    }



    public PathBezier RandPath()
    {
        if (this.pathList == null)
        {
            return null;
        }

        if (this.pathList.Length == 0)
        {
            return null;
        }


        // The int overload of Random.Range excludes the maximum, so the index is always a valid
        // slot.
        int index = Random.Range(0, this.pathList.Length);

        PathBezier path = this.pathList[index];


        return path;
    }

    public PathBezier RandPath(Vector3 startPos, Vector3 endPos,out bool reverse)
    {
        if (this.pathList == null)
        {
            reverse = false;

            return null;
        }

        if (this.pathList.Length == 0)
        {
            reverse = false;

            return null;
        }

        // Scans in array order and returns the first match, so nothing here is random.
        for (int i = 0; i < this.pathList.Length; ++i)
        {
            PathBezier path = this.pathList[i];

            Vector3 pathStart = path.StartPos;

            Vector3 pathEnd = path.EndPos;

			float startGap = Vector3.Distance(pathStart,startPos);
			float endGap = Vector3.Distance(pathEnd,endPos);

			// Both ends must lie strictly within 1 unit: a gap of 0.99 matches, 1.0 does not.
			if(startGap < 1.0f && endGap < 1.0f )
			{
					reverse = false;

					return path;
			}

			 // Same test with the ends swapped, meaning the path must be walked from its end to
			 // its start.
			 startGap = Vector3.Distance(pathStart,endPos);
			 endGap = Vector3.Distance(pathEnd,startPos);

			if(startGap < 1.0f && endGap < 1.0f )
			{
					reverse = true;

					return path;
			}
        }

        reverse = false;
        return null;
    }


    public PathBezier RandPath(Vector3 currentPoint, out bool reverse)
    {
        if (this.pathList == null)
        {
            reverse = false;

            return null;
        }

        if (this.pathList.Length == 0)
        {
            reverse = false;

            return null;
        }


        List<int> list = new List<int>();


        for (int i = 0; i < this.pathList.Length; ++i)
        {
            Vector3 pathStartPos = this.pathList[i].StartPos;


            float dis = Vector3.Distance(currentPoint, pathStartPos);

            // A path qualifies if either endpoint is within 1 unit of the point.
            if (dis < 1.0f)
            {
                list.Add(i);

            }
            else
            {

                Vector3 pathEndPos = this.pathList[i].EndPos;


                dis = Vector3.Distance(currentPoint, pathEndPos);

                if (dis < 1.0f)
                {
                    list.Add(i);
                }
            }
        }


        if (list.Count == 0)
        {
            reverse = false;
            return null;
        }

        int randomIndex = Random.Range(0, list.Count);

        int pathIndex = list[randomIndex];

        PathBezier path = this.pathList[pathIndex];

        // If both endpoints are near the point, this test wins and the path is walked reversed.
        if (Vector3.Distance(currentPoint, path.EndPos) < 1.0f)
        {

            reverse = true;
        }
        else
        {
            reverse = false;
        }

        return path;


    }
}
