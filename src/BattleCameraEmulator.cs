/*
 * Drives an editor camera that frames the fighter boxes on a battle field. Each frame that
 * simulate is on, Update picks a target eye point and look-at point according to config.lockMode,
 * and UpdateCurrentCamera eases the transform and field of view toward them. The look-at point
 * comes from the fighters' bounds mapped into the field box's local space, and the eye point adds
 * config.cameraOffset to it. Setting getCurrentCamera instead stores the camera's present offset
 * and field of view in config. Setting changePosition moves the fighters through a cycle of test
 * layouts, and each of these two flags clears itself after one run.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleCameraEmulator : MonoBehaviour
{
    /// <summary>
    /// Checked every frame. While true, the camera chases the framing target, and it takes priority
    /// over getCurrentCamera.
    /// </summary>
    public bool simulate;
    /// <summary>
    /// One-shot request. On the next frame without simulate, the camera's current placement is
    /// written into config and the flag resets.
    /// </summary>
    public bool getCurrentCamera;
    /// <summary>
    /// One-shot request, reset after use, that advances the fighters to the next test layout in
    /// ChangePosition.
    /// </summary>
    public bool changePosition;

    public EmuCameraConfig config = new EmuCameraConfig();


    BoxCollider fieldBox;
    BoxCollider[] fighterBoxes;
    Vector3[] initPositions;

    Camera emuCamera;
    Camera helpCamera;

    /// <summary>
    /// Index of the next test layout for ChangePosition, cycling 0 to 11. Starting at 12, the first
    /// call matches no layout and moves the counter to 1.
    /// </summary>
    int positionType = 12;

    List<Vector3> toDrawSpheres = new List<Vector3>();
    /// <summary>
    /// Maps a line start to its end for OnDrawGizmos; keying by the start allows only one line per
    /// start point.
    /// </summary>
    Dictionary<Vector3, Vector3> toDrawLines = new Dictionary<Vector3, Vector3>();

    /// <summary>
    /// Target eye point and look-at point in world space, refreshed on each simulated frame before
    /// UpdateCurrentCamera reads them.
    /// </summary>
    private Vector3 toPosition = Vector3.zero;
    private Vector3 toLookAt = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        this.emuCamera = this.GetComponent<Camera>();

        // The field and fighters are found by path under the parent: field, then field/fighter1 to
        // field/fighter10. A missing one throws here.
        this.fieldBox = this.transform.parent.Find("field").GetComponent<BoxCollider>();
        this.fighterBoxes = new BoxCollider[10];

        for (int i = 0; i < 10; ++i)
        {
            this.fighterBoxes[i] = this.transform.parent.Find("field/fighter" + (i + 1)).GetComponent<BoxCollider>();
        }

        // Local positions of all ten fighters are saved once so layout 11 in ChangePosition can
        // put them back; an array that is already set is kept.
        if (initPositions == null)
        {
            initPositions = new Vector3[10];

            for (int i = 0; i < 10; ++i)
            {
                initPositions[i] = this.fighterBoxes[i].transform.localPosition;
            }
        }

        this.helpCamera = new Camera();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.changePosition)
        {
            this.ChangePosition();

            this.changePosition = false;
        }

        if (this.simulate)
        {
            // All fixes both points to the field defaults. Position fixes only the eye point. Y
            // follows the fighters but keeps the default height. Any other mode follows the
            // fighters freely.
            if (config.lockMode == CameraLockMode.All)
            {
                this.toPosition = DefaultPosition;
                this.toLookAt = DefaultFocus;
            }
            else if (config.lockMode == CameraLockMode.Position)
            {
                this.toPosition = DefaultPosition;
                this.toLookAt = Focus;
            }
            else if (config.lockMode == CameraLockMode.Y)
            {
                this.toPosition = Position.SetY(DefaultPosition.y);
                this.toLookAt = Focus;
            }
            else
            {
                this.toPosition = Position;
                this.toLookAt = Focus;
            }

            UpdateCurrentCamera();
        }
        else if (this.getCurrentCamera)
        {
            // The offset is taken in field local space relative to the default focus, so
            // LocalDefaultPosition reproduces the current camera placement.
            Vector3 location = this.LocalDefaultFocus;
            Vector3 cameraLoction = this.fieldBox.transform.InverseTransformPoint(this.emuCamera.transform.position);

            config.cameraOffset = cameraLoction - location;

            config.defaultFov = this.emuCamera.fieldOfView;

            // The limits widen to include the captured FOV; for example, minFov 40 with a captured
            // 35 becomes minFov 35.
            if (config.minFov > config.defaultFov)
            {
                config.minFov = config.defaultFov;
            }

            if (config.maxFov < config.defaultFov)
            {
                config.maxFov = config.defaultFov;
            }

            this.getCurrentCamera = false;
        }
    }

    /// <summary>
    /// Scales the current FOV by how far the fighters reach from the viewport centre. The min and
    /// max corners of each box are projected to viewport space, and each side's overhang past the
    /// centre is divided by the half-width 0.5.
    /// </summary>
    float CalculateFov()
    {
        if (config.lockMode == CameraLockMode.All)
        {
            return this.emuCamera.fieldOfView;
        }

        BoxCollider[] boxes = this.fighterBoxes;

        if (boxes == null || boxes.Length < 1)
        {
            return this.emuCamera.fieldOfView;
        }

        // The extremes start at the centre, which keeps the factor at 0 or above, so fighters
        // clustered near the centre shrink the FOV.
        Vector3 minimun = Vector3.one * 0.5f;
        Vector3 maxmunm = minimun;

        for (int i = 0; i < boxes.Length; ++i)
        {
            var mn = this.emuCamera.WorldToViewportPoint(boxes[i].bounds.min);
            var mx = this.emuCamera.WorldToViewportPoint(boxes[i].bounds.max);

            minimun = Vector3.Min(Vector3.Min(mn, mx), minimun);
            maxmunm = Vector3.Max(Vector3.Max(mn, mx), maxmunm);
        }

        // For example, a lowest x of 0.1 gives 0.8 and a highest y of 1.2 gives 1.4, so the FOV
        // becomes 1.4 times its current value. A factor of 1 means the fighters just reach the
        // screen edge.
        float result = Mathf.Max((0.5f - minimun.x) / 0.5f, (0.5f - minimun.y) / 0.5f);
        result = Mathf.Max(result, (maxmunm.x - 0.5f) / 0.5f);
        result = Mathf.Max(result, (maxmunm.y - 0.5f) / 0.5f);

        return this.emuCamera.fieldOfView * result;
    }

    private Vector3 LocalDefaultFocus
    {
        get
        {
            // The field's centre is lowered to one unit above its bottom face, then taken into
            // field local space.
            return this.fieldBox.transform.InverseTransformPoint(Vector3.up * (-this.fieldBox.bounds.size.y / 2 + 1) + this.fieldBox.bounds.center);
        }
    }

    private Vector3 LocalDefaultPosition
    {
        get
        {
            // The default eye point sits at the stored offset from the default focus, in field
            // local space.
            return this.LocalDefaultFocus + config.cameraOffset;
        }
    }

    private Vector3 DefaultFocus
    {
        get { return this.fieldBox.transform.TransformPoint(this.LocalDefaultFocus); }
    }

    private Vector3 DefaultPosition
    {
        get { return this.fieldBox.transform.TransformPoint(this.LocalDefaultPosition); }
    }

    /// <summary>
    /// Focus in field local space, taken from the combined world bounds of all fighters: x takes
    /// the smallest local x, while y and z are weighted means of the two extremes shifted by the
    /// margins.
    /// </summary>
    private Vector3 LocalFocus
    {
        get
        {
            BoxCollider[] boxes = this.fighterBoxes;

            if (boxes == null || boxes.Length < 1)
            {
                return this.DefaultFocus;
            }

            // The extremes are seeded with the first box so the loop starts at index 1.
            Vector3 min = boxes[0].bounds.min;
            Vector3 max = boxes[0].bounds.max;

            for (int i = 1; i < boxes.Length; ++i)
            {
                min = Vector3.Min(boxes[i].bounds.min, min);
                max = Vector3.Max(boxes[i].bounds.max, max);
            }

            // The combined world corners are mapped into field local space so the margins act
            // along the field's axes.
            min = this.fieldBox.transform.InverseTransformPoint(min);
            max = this.fieldBox.transform.InverseTransformPoint(max);

            // With zero margins, y is the midpoint. With downMargin 0.1, upMargin 0, min.y 0 and
            // max.y 9, y is (0.4·9+0.5·0)/0.9 = 4, below the midpoint 4.5. The up and down
            // margins, and the left and right margins, must not each sum to 1, or the division is
            // by zero.
            return new Vector3(min.x, (max.y * (0.5f - config.downMargin) + min.y * (0.5f - config.upMargin)) / (1f - config.upMargin - config.downMargin), (max.z * (0.5f - config.leftMargin) + min.z * (0.5f - config.rightMargin)) / (1f - config.leftMargin - config.rightMargin));
        }
    }

    private Vector3 LocalPosition
    {
        get
        {
            return this.LocalFocus + config.cameraOffset;
        }
    }

    private Vector3 Focus
    {
        get { return this.fieldBox.transform.TransformPoint(this.LocalFocus); }
    }

    private Vector3 Position
    {
        get { return this.fieldBox.transform.TransformPoint(this.LocalPosition); }
    }

    /// <summary>
    /// Draws the collected debug points as red spheres of radius 0.5, and the debug lines, in the
    /// scene view.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        foreach (var item in this.toDrawSpheres)
        {
            Gizmos.DrawSphere(item, 0.5f);
        }

        foreach (var item in this.toDrawLines)
        {
            Gizmos.DrawLine(item.Key, item.Value);
        }
    }

    /// <summary>
    /// Cycles test layouts for fighters 0 to 7. Types 0 to 7 stack all eight on one corner of the
    /// field box; 8 puts two on each bottom corner; 9 puts one on each of the eight corners; 10
    /// uses the four bottom corners plus four at the top face centre; 11 returns all ten fighters
    /// to their saved local positions. Each call applies the current type, then advances it modulo
    /// 12.
    /// </summary>
    private void ChangePosition()
    {
        // org is the box's lowest corner. org1 to org3 add parts of its size with the height
        // removed to reach the other bottom corners, org4 to org7 lift those four by the full
        // height, and org8 is the centre of the top face.
        Vector3 org = this.fieldBox.bounds.center - this.fieldBox.bounds.size / 2;
        Vector3 org1 = org + this.fieldBox.bounds.size.SetY(0).SetX(0);
        Vector3 org2 = org + this.fieldBox.bounds.size.SetY(0).SetZ(0);
        Vector3 org3 = org + this.fieldBox.bounds.size.SetY(0);

        Vector3 org4 = org + this.fieldBox.bounds.size.y * Vector3.up;
        Vector3 org5 = org1 + this.fieldBox.bounds.size.y * Vector3.up;
        Vector3 org6 = org2 + this.fieldBox.bounds.size.y * Vector3.up;
        Vector3 org7 = org3 + this.fieldBox.bounds.size.y * Vector3.up;

        Vector3 org8 = this.fieldBox.bounds.center + this.fieldBox.bounds.size.y * Vector3.up / 2;

        Vector3[] orgs = new Vector3[]{
            org, org1, org2, org3,
            org4, org5, org6, org7,
        };

        if (positionType < orgs.Length)
        {
            this.fighterBoxes[0].transform.position = orgs[positionType];
            this.fighterBoxes[1].transform.position = orgs[positionType];
            this.fighterBoxes[2].transform.position = orgs[positionType];
            this.fighterBoxes[3].transform.position = orgs[positionType];
            this.fighterBoxes[4].transform.position = orgs[positionType];
            this.fighterBoxes[5].transform.position = orgs[positionType];
            this.fighterBoxes[6].transform.position = orgs[positionType];
            this.fighterBoxes[7].transform.position = orgs[positionType];
        }
        else if (positionType == 8)
        {
            this.fighterBoxes[0].transform.position = org;
            this.fighterBoxes[1].transform.position = org1;
            this.fighterBoxes[2].transform.position = org2;
            this.fighterBoxes[3].transform.position = org3;
            this.fighterBoxes[4].transform.position = org;
            this.fighterBoxes[5].transform.position = org1;
            this.fighterBoxes[6].transform.position = org2;
            this.fighterBoxes[7].transform.position = org3;
        }
        else if (positionType == 9)
        {
            this.fighterBoxes[0].transform.position = org;
            this.fighterBoxes[1].transform.position = org1;
            this.fighterBoxes[2].transform.position = org2;
            this.fighterBoxes[3].transform.position = org3;
            this.fighterBoxes[4].transform.position = org4;
            this.fighterBoxes[5].transform.position = org5;
            this.fighterBoxes[6].transform.position = org6;
            this.fighterBoxes[7].transform.position = org7;
        }
        else if (positionType == 10)
        {
            this.fighterBoxes[0].transform.position = org;
            this.fighterBoxes[1].transform.position = org1;
            this.fighterBoxes[2].transform.position = org2;
            this.fighterBoxes[3].transform.position = org3;
            this.fighterBoxes[4].transform.position = org8;
            this.fighterBoxes[5].transform.position = org8;
            this.fighterBoxes[6].transform.position = org8;
            this.fighterBoxes[7].transform.position = org8;
        }
        else if (positionType == 11)
        {
            for (int i = 0; i < 10; ++i)
            {
                this.fighterBoxes[i].transform.position = this.fieldBox.transform.TransformPoint(initPositions[i]);
            }
        }

        ++positionType;
        positionType %= 12;
    }

    /// <summary>
    /// Moves the camera toward toPosition and toLookAt at bounded speeds using unscaled time, so it
    /// keeps working when timeScale is 0. The present look-at point is placed along
    /// transform.forward at the target viewing distance. The horizontal viewing direction turns by
    /// up to rotSpeed degrees per second while its length changes by up to moveSpeed, and its
    /// vertical part moves separately at moveSpeed.
    /// </summary>
    private void UpdateCurrentCamera()
    {
        var orginLookAtDir = this.toLookAt - this.toPosition;
        var orgin = transform.position;
        var orginLookAt = orgin + transform.forward * orginLookAtDir.magnitude;
        var orginLookAtDeltaDir = orginLookAt - orgin;

        var nextLookAtDeltaDir =
            Vector3.RotateTowards(orginLookAtDeltaDir.SetY(0), orginLookAtDir.SetY(0),
            Time.unscaledDeltaTime * config.rotSpeed * Mathf.Deg2Rad, Time.unscaledDeltaTime * config.moveSpeed);

        nextLookAtDeltaDir =
            nextLookAtDeltaDir.SetY(Mathf.MoveTowards(orginLookAtDeltaDir.y, orginLookAtDir.y, Time.unscaledDeltaTime * config.moveSpeed));

        // Only one end moves directly each frame: whichever of the eye and look-at points is
        // already closer to its target steps by moveSpeed, and the other is rebuilt from it using
        // the new viewing vector.
        var posDist = Vector3.SqrMagnitude(this.toPosition - orgin);
        var lookAtDist = Vector3.SqrMagnitude(this.toLookAt - orginLookAt);

        if (lookAtDist < posDist)
        {
            orginLookAt = Vector3.MoveTowards(orginLookAt, this.toLookAt, Time.unscaledDeltaTime * config.moveSpeed);
            orgin = orginLookAt - nextLookAtDeltaDir;
        }
        else
        {
            orgin = Vector3.MoveTowards(orgin, this.toPosition, Time.unscaledDeltaTime * config.moveSpeed);
            orginLookAt = orgin + nextLookAtDeltaDir;
        }

        transform.position = orgin;
        transform.LookAt(orginLookAt);

        // With the All lock, the FOV snaps to defaultFov. Otherwise the framing FOV is clamped to
        // minFov..maxFov and approached at fovSpeed per second; for example, from 50 toward 60
        // with fovSpeed 20 and 0.1 s per frame, it moves 2 degrees.
        if (config.lockMode == CameraLockMode.All)
        {
            this.emuCamera.fieldOfView = config.defaultFov;
        }
        else
        {
            float fov = CalculateFov();

            if (fov > config.maxFov)
            {
                fov = config.maxFov;
            }

            if (fov < config.minFov)
            {
                fov = config.minFov;
            }

            this.emuCamera.fieldOfView = Mathf.MoveTowards(emuCamera.fieldOfView, fov, Time.unscaledDeltaTime * config.fovSpeed);
        }
    }
}
