/*
 * Writes one MapCameraConfig per child camera named Camera1, Camera2 and so on into a scene-root
 * SceneCameraConfig, and previews that layout in play mode. In edit mode Update keeps
 * cameraAdditonOptions matched to those children, and Export and the preview find options by the
 * Camera{n} name, so that matching has to have run first. Each camera needs a "bf1" BoxCollider
 * beside it as its field. Export and SimulateCamera both cast the camera's view ray onto a plane
 * through a focus point in that box. During play, SimulateCamera only writes target pose and fov
 * fields, while DoCameraSimulateMove eases the live camera toward them every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[ExecuteInEditMode]
public class ExportCamera : MonoBehaviour
{
    /// <summary>
    /// Base speeds in world units, degrees and fov degrees per second; the properties below
    /// multiply them by speedRate, which a start-camera sequence temporarily replaces.
    /// </summary>
    public float moveSpeed = 20.0f, rotateSpeed = 80.0f, fovSpeed = 30.0f;

    /// <summary>
    /// One-based number of the Camera child to preview; Update subtracts one before calling
    /// SimulateChild.
    /// </summary>
    public int simulateCameraId = 1;

    /// <summary>
    /// Per-camera settings, rebuilt or rebound to the Camera children by UpdateCameraOption in edit
    /// mode and looked up by name during export and preview.
    /// </summary>
    public AdditionBattleCameraOption[] cameraAdditonOptions;

    /// <summary>
    /// Copied unchanged into every exported MapCameraConfig.
    /// </summary>
    public int groupID;

    /// <summary>
    /// Set to the option's startCameraSpeed while start cameras play and back to 1 afterwards.
    /// </summary>
    float speedRate = 1.0f;
    public float MoveSpeed { get { return moveSpeed * speedRate; } }
    public float RotateSpeed { get { return rotateSpeed * speedRate; } }
    public float FovSpeed { get { return fovSpeed * speedRate; } }
    /// <summary>
    /// When true, DoCameraSimulateMove scales move, rotate and fov speeds so that all three reach
    /// their targets at the same moment.
    /// </summary>
    bool syncSpeed;

    /// <summary>
    /// Inspector toggle that Update polls in play mode to start or stop the preview.
    /// </summary>
    public bool simulate = false;

    /// <summary>
    /// Set by SimulateCamera once it finds exactly one active camera; it keeps SimulateChild from
    /// starting a second preview and tells StopSimulate there is a pose to restore.
    /// </summary>
    bool doingSimulate = false;

    Camera doingSimulateCamera;

    /// <summary>
    /// Pose and fov captured before the preview, restored by StopSimulate and used as the fixed
    /// height or position in lock modes Y and Position.
    /// </summary>
    Vector3 backupPosition, backupAngles;
    float backupFov;

    /// <summary>
    /// Targets written by SimulateCamera and chased each frame by DoCameraSimulateMove: the focus
    /// is the point to look at, the position is where the camera should stand.
    /// </summary>
    Vector3 simulatePostion = Vector3.zero, simulateFocus = Vector3.zero;
    float simulateFov;

    Coroutine simulateCoroutine2, simulateCoroutine1;

    public void Import(string sceneName)
    {
    }

    /// <summary>
    /// For each Camera{n} child, reads the authored camera and its field box and finds where the
    /// view ray crosses the field's mid plane. It then adds a MapCameraConfig to the scene's
    /// SceneCameraConfig holding that offset, the fov range, the lock settings and any
    /// StartCamera{n} poses.
    /// </summary>
    public void Export(string sceneName)
    {
        

        // Reuses a root-level SceneCameraConfig object or creates one, so repeated exports write
        // to the same component.
        GameObject ob = GameObject.Find("/SceneCameraConfig");
        if (ob == null)
        {
            ob = new GameObject();
            ob.name = "SceneCameraConfig";
        }
        SceneCameraConfig config = ob.GetComponent<SceneCameraConfig>();
        if (config == null)
        {
            config = ob.AddComponent<SceneCameraConfig>();
        }

        
        // n runs from 1 to the child count and missing names are skipped. With three children, for
        // example Camera1, Camera2 and StartCamera1, only Camera1 to Camera3 are tried.
        for (int i = 0, count = transform.childCount; i < count; i++)
        {
            Transform child = transform.Find("Camera" + (i + 1));
            if (child == null)
            {
                continue;
            }
            // The child is activated first because GetComponentsInChildren(false) ignores inactive
            // objects, and it stays active afterwards; a child with other than exactly one active
            // camera is skipped.
            child.gameObject.SetActive(true);
            Camera[] cams = child.GetComponentsInChildren<Camera>(false);
            if (cams == null || cams.Length != 1)
                continue;

            // A "bf1" BoxCollider must exist under the camera's parent, and cameraAdditonOptions
            // must hold an entry named Camera{n}.
            BoxCollider box = cams[0].transform.parent.Find("bf1").GetComponent<BoxCollider>();
            AdditionBattleCameraOption opt = GetCameraOption(i + 1);

            Camera cam = cams[0];
            Vector3 position = cam.transform.position;
            Vector3 angles = cam.transform.eulerAngles;

            // fieldCenter is the box transform's position plus box.center as given, and fieldSize
            // is box.size as authored.
            Vector3 fieldCenter = box.transform.position + box.center;
            Vector3 fieldSize = box.size;
            Vector3 fieldForward = box.transform.forward;
            Vector3 fieldUp = box.transform.up;
            float fov = cam.fieldOfView;

            // A temporary inactive camera copies the pose and fov; only its forward vector is read
            // before it is destroyed below.
            GameObject test = new GameObject();
            test.SetActive(false);
            Camera testCam = test.AddComponent<Camera>();
            testCam.transform.position = position;
            testCam.transform.eulerAngles = angles;
            testCam.fieldOfView = fov;

            // The focus sits 1.5 units above the box's bottom face along fieldUp; for size.y = 4
            // that is center + up * (1.5 - 2) = center - 0.5 * up.
            Vector3 fieldFocus = fieldCenter + fieldUp * (1.5f - fieldSize.y / 2);

            Vector3 cameraOffsetToFocus = position - fieldFocus;


            // Cross(fieldForward, fieldUp) is the normal of the plane through fieldFocus that
            // contains fieldForward and fieldUp, and t is where position + t * cameraForward meets
            // that plane. Example: normal (-1,0,0), focus x = 0, position x = 10 and forward x =
            // -0.5 give t = (0 + 10) / 0.5 = 20. The normal's sign does not change t, and a
            // forward vector lying in the plane makes the denominator zero.
            Vector3 fieldRight = Vector3.Cross(fieldForward, fieldUp);
            Vector3 cameraForward = testCam.transform.forward;
            float t = (Vector3.Dot(fieldRight, fieldFocus) - Vector3.Dot(fieldRight, position)) / Vector3.Dot(fieldRight, cameraForward);

            Vector3 cameraFocus = position + t * cameraForward;
            Vector3 realOffset = position - cameraFocus;

            // The camera-to-focus offset in the box's local space: InverseTransformPoint removes
            // the box's position, rotation and scale, so the offset is stored relative to the box
            // rather than the world.
            Vector3 localOffset = box.transform.InverseTransformPoint(position) - box.transform.InverseTransformPoint(cameraFocus);

            UnityEngineExtends.DestroyImmediate(test);
                

            MapCameraConfig cfg = new MapCameraConfig();
            cfg.id = i + 1;
            cfg.defautPosition = position;
            cfg.hasDefaultPosition = true;

            cfg.offset = localOffset;

            cfg.fov = fov;

            // The range is widened to include the authored fov: opt.minFov 40, opt.maxFov 60 and
            // fov 35 give 35 to 60.
            cfg.minFov = Mathf.Min(opt.minFov, fov);
            cfg.maxFov = Mathf.Max(opt.maxFov, fov);

            cfg.lockMode = (int)opt.lockMode;

            cfg.maxFocusHeight = opt.maxFocusHeight;
            cfg.maxFocusWidth = opt.maxFocusWidth;

            cfg.enableSkillCamera = true;
            cfg.enableShake = true;

            

            // Field geometry is written only when the option forces it; otherwise those cfg fields
            // keep MapCameraConfig's defaults.
            if(opt.forceField)
            {
                cfg.forceField = true;

                cfg.fieldCenter = fieldCenter;
                cfg.fieldSize = fieldSize;
                cfg.fieldForward = fieldForward;
                cfg.fieldUp = fieldUp;
            }

            

            // Start cameras are direct children named StartCamera{n} with an optional suffix that
            // does not start with a digit, taken in name order. So StartCamera1_a plays before
            // StartCamera1_b, and StartCamera10 is not taken for camera 1.
            Camera[] startCameras = this.GetChildComponentsNameStartWith<Camera>(transform, "StartCamera" + (i + 1));

            if (startCameras == null || startCameras.Length == 0)
            {
                cfg.hasStartCamera = false;
            }
            else
            {
                cfg.hasStartCamera = true;
                cfg.startPositions = new Vector3[startCameras.Length];
                cfg.startAngles = new Vector3[startCameras.Length];
                cfg.startFovs = new float[startCameras.Length];

                for (int j = 0; j < startCameras.Length; j++)
                {
                    cfg.startPositions[j] = startCameras[j].transform.position;
                    cfg.startAngles[j] = startCameras[j].transform.eulerAngles;
                    cfg.startFovs[j] = startCameras[j].fieldOfView;
                }

            }

            cfg.groupID = groupID;

            // The option's start speed is exported as is, beside the start poses gathered above.
            cfg.startSpeed = opt.startCameraSpeed;
            config.AddCameraConfig(cfg);
            
        }
        


    }

    /// <summary>
    /// Formats a vector as three quoted numbers in the current culture, for example (1, 2.5, 0)
    /// becomes ["1", "2.5", "0"].
    /// </summary>
    string VectorArrayString(Vector3 v)
    {
        return string.Format("[\"{0}\", \"{1}\", \"{2}\"]", v.x, v.y, v.z);
    }



    /// <summary>
    /// Takes a zero-based index, shows only Camera{idx+1} among the direct children, and starts the
    /// preview unless its option locks everything. SimulateCamera runs synchronously up to its
    /// first yield, so doingSimulate is true right after it starts only if it found exactly one
    /// active camera. Only in that case is the mover started.
    /// </summary>
    void SimulateChild(int idx)
    {
        if(doingSimulate)
        {
            return;
        }

        int childCount = transform.childCount;

        Transform theCamera = null;
        // Gathered before the loop below deactivates the StartCamera children; their transforms
        // and fov can still be read while they are inactive.
        Camera[] startCameras = GetChildComponentsNameStartWith<Camera>(transform, "StartCamera" + (idx + 1));

        for (int i = 0; i < childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.name == "Camera" + (idx + 1).ToString())
            {
                theCamera = child;
                child.gameObject.SetActive(true);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }

        

        {
            AdditionBattleCameraOption opt = GetCameraOption(idx + 1);

            // Lock mode All returns without starting anything, and the other children stay hidden.
            if(opt.lockMode == CameraLockMode.All)
            {
                return;
            }

            simulateCoroutine1 = StartCoroutine(SimulateCamera(theCamera, opt, startCameras));
            if(doingSimulate)
            {
                simulateCoroutine2 = StartCoroutine(DoCameraSimulateMove(theCamera));
            }
        }
    }

    /// <summary>
    /// Stops both coroutines and puts the previewed camera back where SimulateCamera found it.
    /// While doingSimulate is true, SimulateChild has stored both coroutine handles.
    /// </summary>
    public void StopSimulate()
    {
        if(doingSimulate)
        {
            StopCoroutine(simulateCoroutine2);
            StopCoroutine(simulateCoroutine1);

            doingSimulateCamera.transform.position = backupPosition;
            doingSimulateCamera.transform.eulerAngles = backupAngles;
            doingSimulateCamera.fieldOfView = backupFov;

            doingSimulate = false;
            doingSimulateCamera = null;

            simulateCoroutine2 = null;
            simulateCoroutine1 = null;

        }
    }

    /// <summary>
    /// Runs the preview by rewriting simulatePostion, simulateFocus and simulateFov on a timeline:
    /// an optional start-camera fly-through, a fov sweep, four focus corners, then random targets
    /// forever. It never finishes on its own; StopSimulate ends it.
    /// </summary>
    IEnumerator SimulateCamera(Transform toSimulate, AdditionBattleCameraOption opt, Camera[] startCameras)
    {
        Camera[] cameras = toSimulate.GetComponentsInChildren<Camera>(false);

        if (cameras == null || cameras.Length != 1)
        {
            yield break;
        }

        // Set before the first yield so SimulateChild sees it right after StartCoroutine returns.
        doingSimulate = true;

        Camera cam = cameras[0];

        BoxCollider box = cam.transform.parent.Find("bf1").GetComponent<BoxCollider>();

        Vector3 position = cam.transform.position;
        Vector3 angles = cam.transform.eulerAngles;

        Vector3 fieldCenter = box.transform.position + box.center;
        Vector3 fieldSize = box.size;
        Vector3 fieldForward = box.transform.forward;
        Vector3 fieldUp = box.transform.up;
        float fov = cam.fieldOfView;

        Vector3 fieldFocus = fieldCenter + fieldUp * (1.5f - fieldSize.y / 2);

        Vector3 cameraOffsetToFocus = position - fieldFocus;


        Vector3 fieldRight = Vector3.Cross(fieldForward, fieldUp);
        Vector3 cameraForward = cam.transform.forward;
        float t = (Vector3.Dot(fieldRight, fieldFocus) - Vector3.Dot(fieldRight, position)) / Vector3.Dot(fieldRight, cameraForward);

        Vector3 cameraFocus = position + t * cameraForward;
        // Same construction as in Export. realOffset is the world vector from the ray's crossing
        // point to the camera, and it is reused as the camera's offset from every later focus
        // target.
        Vector3 realOffset = position - cameraFocus;

        Vector3 localOffset = box.transform.InverseTransformPoint(position) - box.transform.InverseTransformPoint(cameraFocus);



        backupPosition = cam.transform.position;
        backupAngles = cam.transform.eulerAngles;
        backupFov = cam.fieldOfView;

        simulateFocus = fieldCenter + fieldUp * (1.5f - fieldSize.y / 2);

        

        // None keeps the full offset, Y keeps it but pins the height to the original camera's, and
        // Position keeps the original spot so the camera only turns toward the focus. Any other
        // mode leaves the previous simulatePostion.
        if (opt.lockMode == CameraLockMode.None)
        {
            simulatePostion = simulateFocus + realOffset;
        }
        else if (opt.lockMode == CameraLockMode.Y)
        {
            simulatePostion = (simulateFocus + realOffset).SetY(backupPosition.y);
        }
        else if (opt.lockMode == CameraLockMode.Position)
        {
            simulatePostion = backupPosition;
        }

        simulateFov = cam.fieldOfView;

        doingSimulate = true;
        doingSimulateCamera = cam;

        // The camera snaps to the first start camera and holds for one second. It then flies to
        // each later one in name order at startCameraSpeed times the base speeds.
        if (startCameras != null && startCameras.Length > 0)
        {
            speedRate = opt.startCameraSpeed;
            syncSpeed = opt.syncStartCameraSpeed;

            cam.transform.position = startCameras[0].transform.position;
            cam.transform.eulerAngles = startCameras[0].transform.eulerAngles;
            cam.fieldOfView = startCameras[0].fieldOfView;

            // The focus is placed along the start camera's forward at the real focus distance, so
            // the mover holds that view direction.
            simulateFocus = cam.transform.position + cam.transform.forward * realOffset.magnitude;
            simulatePostion = cam.transform.position;
            simulateFov = cam.fieldOfView;

            yield return new WaitForSeconds(1.0f);

            for (int i = 1; i < startCameras.Length; i++)
            {
                simulatePostion = startCameras[i].transform.position;
                simulateFocus = simulatePostion + startCameras[i].transform.forward * realOffset.magnitude;
                simulateFov = startCameras[i].fieldOfView;

                // Waits frame by frame until position and focus pass VectorClose and fov is within
                // 0.001 degrees of its target.
                while (true)
                {
                    Vector3 currentPosition = cam.transform.position;
                    Vector3 currentFocus = cam.transform.position + cam.transform.forward * (simulateFocus - simulatePostion).magnitude;

                    if (VectorClose(currentPosition, simulatePostion) && VectorClose(currentFocus, simulateFocus) && Mathf.Abs(cam.fieldOfView - simulateFov) < 0.001f)
                    {
                        break;
                    }

                    yield return 1;
                }


            }

            // Heads back to a focus 1 unit above the bottom face with the original fov and gives
            // the mover six seconds before normal speeds return.
            simulateFocus = fieldCenter + fieldUp * (1 - fieldSize.y / 2);


            if (opt.lockMode == CameraLockMode.None)
            {
                simulatePostion = simulateFocus + realOffset;
            }
            else if (opt.lockMode == CameraLockMode.Y)
            {
                simulatePostion = (simulateFocus + realOffset).SetY(backupPosition.y);
            }
            else if (opt.lockMode == CameraLockMode.Position)
            {
                simulatePostion = backupPosition;
            }

            simulateFov = backupFov;

            yield return new WaitForSeconds(6);

            speedRate = 1.0f;
            syncSpeed = false;
        }


        // Fov sweep: three seconds toward minFov, then three toward maxFov, at the mover's fov
        // speed.
        simulateFov = opt.minFov;

        yield return new WaitForSeconds(3);

        simulateFov = opt.maxFov;

        yield return new WaitForSeconds(3);

        // Then visits four focus points in order: top-forward, top-back, bottom-back,
        // bottom-forward. Top is maxFocusHeight above the bottom face, and forward or back is
        // maxFocusWidth/2 along fieldForward. Each point holds 1.5 s at maxFov and 1.5 s at
        // minFov. Example: maxFocusHeight 3 and size.y 4 put top at center + up * 1.
        simulateFocus = fieldCenter + fieldUp * (opt.maxFocusHeight - fieldSize.y / 2) + fieldForward * opt.maxFocusWidth / 2;

        if (opt.lockMode == CameraLockMode.None)
        {
            simulatePostion = simulateFocus + realOffset;
        }
        else if (opt.lockMode == CameraLockMode.Y)
        {
            simulatePostion = (simulateFocus + realOffset).SetY(backupPosition.y);
        }
        else if (opt.lockMode == CameraLockMode.Position)
        {
            simulatePostion = backupPosition;
        }

        simulateFov = opt.maxFov;

        yield return new WaitForSeconds(1.5f);

        simulateFov = opt.minFov;

        yield return new WaitForSeconds(1.5f);

        simulateFocus = fieldCenter + fieldUp * (opt.maxFocusHeight - fieldSize.y / 2) - fieldForward * opt.maxFocusWidth / 2;

        if (opt.lockMode == CameraLockMode.None)
        {
            simulatePostion = simulateFocus + realOffset;
        }
        else if (opt.lockMode == CameraLockMode.Y)
        {
            simulatePostion = (simulateFocus + realOffset).SetY(backupPosition.y);
        }
        else if (opt.lockMode == CameraLockMode.Position)
        {
            simulatePostion = backupPosition;
        }

        simulateFov = opt.maxFov;

        yield return new WaitForSeconds(1.5f);

        simulateFov = opt.minFov;

        yield return new WaitForSeconds(1.5f);

        simulateFocus = fieldCenter - fieldUp * fieldSize.y / 2 - fieldForward * opt.maxFocusWidth / 2;

        if (opt.lockMode == CameraLockMode.None)
        {
            simulatePostion = simulateFocus + realOffset;
        }
        else if (opt.lockMode == CameraLockMode.Y)
        {
            simulatePostion = (simulateFocus + realOffset).SetY(backupPosition.y);
        }
        else if (opt.lockMode == CameraLockMode.Position)
        {
            simulatePostion = backupPosition;
        }

        simulateFov = opt.maxFov;

        yield return new WaitForSeconds(1.5f);

        simulateFov = opt.minFov;

        yield return new WaitForSeconds(1.5f);

        simulateFocus = fieldCenter - fieldUp * fieldSize.y / 2 + fieldForward * opt.maxFocusWidth / 2;

        if (opt.lockMode == CameraLockMode.None)
        {
            simulatePostion = simulateFocus + realOffset;
        }
        else if (opt.lockMode == CameraLockMode.Y)
        {
            simulatePostion = (simulateFocus + realOffset).SetY(backupPosition.y);
        }
        else if (opt.lockMode == CameraLockMode.Position)
        {
            simulatePostion = backupPosition;
        }

        simulateFov = opt.maxFov;

        yield return new WaitForSeconds(1.5f);

        simulateFov = opt.minFov;

        yield return new WaitForSeconds(1.5f);

        // loop
        float totalTime = 0.0f;
        while(true)
        { 
            // Random focus: height from the bottom face up to maxFocusHeight, up to
            // maxFocusWidth/2 either way along fieldForward, and up to half the box's x size
            // either way along the cross vector. A new target and a random fov come every 1.5 s.
            simulateFocus = fieldCenter + fieldUp * Random.Range(-fieldSize.y / 2, -fieldSize.y / 2 + opt.maxFocusHeight) + fieldForward * Random.Range(-opt.maxFocusWidth / 2, opt.maxFocusWidth / 2) + fieldRight*Random.Range(-0.5f*box.size.x,0.5f*box.size.x);

            if (opt.lockMode == CameraLockMode.None)
            {
                simulatePostion = simulateFocus + realOffset;
            }
            else if (opt.lockMode == CameraLockMode.Y)
            {
                simulatePostion = (simulateFocus + realOffset).SetY(backupPosition.y);
            }
            else if (opt.lockMode == CameraLockMode.Position)
            {
                simulatePostion = backupPosition;
            }

            simulateFov = Random.Range(opt.minFov, opt.maxFov);
            yield return new WaitForSeconds(1.5f);
            totalTime += 1.5f;
        }

        
        
    }



    /// <summary>
    /// Each frame one end of the view, position or focus, moves straight toward its target, the
    /// view vector rotates toward the target direction, and the other end is rebuilt from it; fov
    /// moves linearly.
    /// </summary>
    IEnumerator DoCameraSimulateMove(Transform toSimulate)
    {
        Camera[] cameras = toSimulate.GetComponentsInChildren<Camera>(false);

        if (cameras == null || cameras.Length != 1)
        {
            yield break;
        }

        Camera cam = cameras[0];

        while (true)
        {

            // Yielding first makes the first step happen on the frame after start, once
            // SimulateCamera has already set its targets.
            yield return 1;

            float currentMoveSpeed = MoveSpeed;
            float currentRotateSpeed = RotateSpeed;
            float currentFovSpeed = FovSpeed;

            

            Vector3 vTo = simulateFocus - simulatePostion;

            Vector3 currentPosition = cam.transform.position;
            // currentFocus is projected along the current forward at the target view length, so
            // vCurrent has vTo's length and angleBetween carries the direction error.
            // magnitudeDiff therefore stays near zero, and the 0.5 floor below usually decides
            // magnitudeSpeed.
            Vector3 currentFocus = currentPosition + cam.transform.forward * vTo.magnitude;

            Vector3 vCurrent = currentFocus - currentPosition;
            
            float angleBetween = Vector3.Angle(vTo, vCurrent);
                

            
            float magnitudeDiff = Mathf.Abs(vTo.magnitude - vCurrent.magnitude);

            
            float positionDistance = Vector3.Magnitude(simulatePostion - currentPosition);
            float focusDistance = Vector3.Magnitude(simulateFocus - currentFocus);

            float magnitudeSpeed = MoveSpeed;

            // Sync mode times each channel at its base speed, takes the slowest as t, and scales
            // every speed to finish in t. Example: 10 units at 20/s is 0.5 s, 80° at 80°/s is 1 s,
            // and 15° of fov at 30/s is 0.5 s, so t = 1 and the speeds become 10, 80 and 15. With
            // t = 0 everything has arrived and the base speeds stay.
            if (syncSpeed)
            {
                // The smaller of the two distances is timed, matching the end that is moved in a
                // straight line below.
                if (focusDistance < positionDistance)
                {
                    float t1 = focusDistance / currentMoveSpeed;
                    float t2 = angleBetween / currentRotateSpeed;
                    float t3 = Mathf.Abs(simulateFov - cam.fieldOfView) / currentFovSpeed;

                    float t = Mathf.Max(t1, t2, t3);

                    if (t > 0)
                    {
                        currentMoveSpeed = focusDistance / t;
                        currentRotateSpeed = Vector3.Angle(vTo, vCurrent) / t;
                        currentFovSpeed = Mathf.Abs(simulateFov - cam.fieldOfView) / t;

                        magnitudeSpeed = magnitudeDiff / t;
                    }
                    else
                    {
                        magnitudeSpeed = MoveSpeed;
                    }
                }
                else
                {
                    float t1 = positionDistance / currentMoveSpeed;
                    float t2 = angleBetween / currentRotateSpeed;
                    float t3 = Mathf.Abs(simulateFov - cam.fieldOfView) / currentFovSpeed;

                    float t = Mathf.Max(t1, t2, t3);
                    if (t > 0)
                    {
                        currentMoveSpeed = positionDistance / t;
                        currentRotateSpeed = Vector3.Angle(vTo, vCurrent) / t;
                        currentFovSpeed = Mathf.Abs(simulateFov - cam.fieldOfView) / t;

                        magnitudeSpeed = magnitudeDiff / t;
                    }
                    else
                    {
                        magnitudeSpeed = MoveSpeed;
                    }
                }
            }
            else
            {
                // Without sync, only the length change is timed to the rotation; the guard avoids
                // dividing by zero when the view is already aligned or rotation speed is zero.
                if (angleBetween > 0 && currentRotateSpeed > 0)
                {
                    magnitudeSpeed = magnitudeDiff / (angleBetween / currentRotateSpeed);
                }
                //else we don't have rotation 
            }

            if(magnitudeSpeed < 0.5f)
            {
                magnitudeSpeed = 0.5f;
            }

            // The per-frame turn limit converts degrees per second to radians. RotateTowards also
            // changes vCurrent's length by at most magnitudeSpeed times the scaled deltaTime.
            Vector3 v = Vector3.RotateTowards(vCurrent, vTo, Time.unscaledDeltaTime * currentRotateSpeed * Mathf.Deg2Rad , magnitudeSpeed * Time.deltaTime);

            

            // The end closer to its target moves straight toward it and the other is rebuilt from
            // v, so the camera swings around the nearer point.
            if (focusDistance < positionDistance)
            {
                currentFocus = Vector3.MoveTowards(currentFocus, simulateFocus, Time.unscaledDeltaTime * currentMoveSpeed);
                currentPosition = currentFocus - v;

            }
            else
            {
                currentPosition = Vector3.MoveTowards(currentPosition, simulatePostion, Time.unscaledDeltaTime * currentMoveSpeed);
                currentFocus = currentPosition + v;
            }

            cam.transform.position = currentPosition;
            // LookAt uses world up, so any roll in a target pose is not reproduced.
            cam.transform.LookAt(currentFocus);
            cam.fieldOfView = Mathf.MoveTowards(cam.fieldOfView, simulateFov, currentFovSpeed * Time.unscaledDeltaTime);
        }

    }

    /// <summary>
    /// In play mode, turning simulate on starts the preview and turning it off stops it. If
    /// SimulateChild stops before doingSimulate is set (lock mode All, or not exactly one active
    /// camera), it is called again the next frame. Outside play mode, Update keeps the option array
    /// matched to the children.
    /// </summary>
    void Update()
    {
        if(Application.isPlaying)
        {
            if (simulate && !doingSimulate)
            {
                SimulateChild(simulateCameraId - 1);
            }
            else if(!simulate && doingSimulate)
            {
                StopSimulate();
            }
        }
        else
        {
            UpdateCameraOption();
        }
    }

    /// <summary>
    /// Rebuilds the option array when the number of Camera{n} children changes, reusing options
    /// matched by node, or by name for options without a node. Example: children Camera1 and
    /// Camera3 give two entries, and a new option for Camera3 gets id 2, its list position, not 3.
    /// </summary>
    private void UpdateCameraOption()
    {
        List<Transform> cameras = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.Find("Camera" + (i + 1).ToString());
            if (child != null)
            {
                cameras.Add(child);
            }
        }

        if (cameraAdditonOptions == null || cameraAdditonOptions.Length != cameras.Count)
        {
            List<AdditionBattleCameraOption> opts = new List<AdditionBattleCameraOption>();
            for (int i = 0; i < cameras.Count; i++)
            {
                AdditionBattleCameraOption opt = GetCameraOptionByNode(cameras[i]);
                if (opt == null)
                {
                    opt = new AdditionBattleCameraOption();
                    opt.id = i + 1;
                    opt.name = cameras[i].name;
                    opt.CameraNode = cameras[i];
                }
                opts.Add(opt);
            }
            cameraAdditonOptions = opts.ToArray();

        }
        else
        {
            // Same count: entry i is renamed and bound to the i-th camera, so settings stay with
            // the slot rather than with a camera whose name changed.
            for (int i = 0; i < cameras.Count; i++)
            {
                cameraAdditonOptions[i].name = cameras[i].name;
                cameraAdditonOptions[i].CameraNode = cameras[i];
            }
        }
    }

    /// <summary>
    /// Returns null when no option carries that name.
    /// </summary>
    AdditionBattleCameraOption GetCameraOption(int id)
    {
        // id is one-based and matches the child name "Camera" + id.
        return GetCameraOptionByName("Camera" + id);
    }

    /// <summary>
    /// The first option with an exactly equal name wins; a null array or no match gives null.
    /// </summary>
    AdditionBattleCameraOption GetCameraOptionByName(string name)
    {
        if (cameraAdditonOptions == null)
        {
            return null;
        }
        for (int i = 0; i < cameraAdditonOptions.Length; i++)
        {
            if (cameraAdditonOptions[i].name == name)
            {
                return cameraAdditonOptions[i];
            }
        }
        return null;
    }

    AdditionBattleCameraOption GetCameraOptionByNode(Transform node)
    {
        if (cameraAdditonOptions == null)
        {
            return null;
        }

        for (int i = 0; i < cameraAdditonOptions.Length; i++)
        {
            // A null CameraNode, whether never set or destroyed (Unity's == reports destroyed
            // objects as null), falls back to matching by name.
            if (cameraAdditonOptions[i].CameraNode == node || (cameraAdditonOptions[i].CameraNode == null && cameraAdditonOptions[i].name == node.name))
            {
                return cameraAdditonOptions[i];
            }
        }
        return null;
    }

    public void CheckCameraOptionCreate()
    {
    }


    /// <summary>
    /// Searches only direct children of t and skips a child without T. The digit check after the
    /// prefix rejects higher numbers: for StartCamera1 it keeps StartCamera1 and StartCamera1_b but
    /// rejects StartCamera12.
    /// </summary>
    private T[] GetChildComponentsNameStartWith<T>(Transform t, string startName)
    {
        List<T> comps = new List<T>();
        for (int i = 0, count = t.childCount; i < count; i++)
        {
            Transform child = t.GetChild(i);
            T comp = child.GetComponent<T>();
            if (comp == null)
                continue;

            string name = child.name;
            if ((name == startName || name.StartsWith(startName)) && !(name.Length > startName.Length && char.IsDigit(name[startName.Length])))
            {
                comps.Add(comp);
            }
        }
        comps.Sort(CompareByName);
        return comps.ToArray();
    }
    //调用方法排序 
    private static int CompareByName<T>(T l, T r)
    {
        // Expects T to be a Component. Names compare as text with string.Compare, so
        // StartCamera1_10 sorts before StartCamera1_2, and equal names return 1 rather than 0.
        Component lcomponent = l as Component;
        Component rcomponent = r as Component;
        return string.Compare(lcomponent.name, rcomponent.name) < 0 ? -1 : 1;
    }
    public bool VectorClose(Vector3 v1, Vector3 v2)
    {


        // True when the squared distance is under 0.001, meaning the points are less than about
        // 0.0316 units apart.
        return (v1 - v2).sqrMagnitude < 0.001f;
    }
}
