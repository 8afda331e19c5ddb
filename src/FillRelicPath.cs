/*
 * Lays out copies of a dot template along the straight line between two map positions, reusing
 * existing children and destroying extras, so UpdateContent can be called again after the
 * endpoints change. Spacing comes from a fixed interval, and each dot is turned to follow the
 * line.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillRelicPath : MonoBehaviour
{
    private const float path_point_interval = 0.1f;

    public int start;
    public int end;
    public int length;
    public GameObject pathPointGo;
    public FillRelicMap relicMap;

    public void UpdateContent()
    {
        Vector3 startPos = relicMap.GetPos(start);
        Vector3 endPos = relicMap.GetPos(end);

        float distance = (endPos - startPos).magnitude;

        // Count is the number of intervals, so count + 1 dots are placed. Example: distance 0.35
        // gives ceil(3.5) = 4 intervals, five dots spaced 0.0875 apart.
        int count = Mathf.CeilToInt(distance / path_point_interval);

        // Children with an index above count are removed; indices 0 to count are kept and reused
        // below.
        for (int n = transform.childCount - 1; n > count; n--)
            GameObject.DestroyImmediate(transform.GetChild(n).gameObject);

        float step = distance / count;
        for (int n = 0; n <= count; n++)
        {
            GameObject obj = null;
            if (n < transform.childCount)
                obj = transform.GetChild(n).gameObject;
            else
                obj = GameObject.Instantiate(pathPointGo, transform);
            obj.name = "p" + n;
            obj.transform.localScale = pathPointGo.transform.localScale;
            // At zero distance count is 0 and step is 0/0, so the single dot is put at the start
            // instead of using step.
            if (Mathf.Approximately(distance, 0f))
                obj.transform.position = startPos;
            else
                obj.transform.position = Vector3.Lerp(startPos, endPos, n * step / distance);

            Vector3 dir = (endPos - startPos).normalized;
            float angle = Vector3.Angle(pathPointGo.transform.up, dir);

            Debug.LogError("我的z坐标" + dir.z+"  "+dir.x+"   "+dir.y);

            if (dir.x < 0 && dir.y < 0)
            {
                obj.transform.rotation = Quaternion.Euler(pathPointGo.transform.rotation.x, pathPointGo.transform.rotation.y, pathPointGo.transform.rotation.z + angle);
            }
            else
            {
                obj.transform.rotation = Quaternion.Euler(pathPointGo.transform.rotation.x, pathPointGo.transform.rotation.y, pathPointGo.transform.rotation.z + (180 - angle));
            }

            obj.SetActive(true);
        }
    }

    

}
