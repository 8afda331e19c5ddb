/*
 * A debug overlay that also moves the object it sits on. OnGUI draws an FPS readout and buttons
 * for the ocean object and the time scale. It also has toggles that force a UI event system off or
 * on, and an optional collapsible tree of every loaded scene's root objects whose checkboxes
 * activate or deactivate them. While camera movement is enabled, Update turns Fire1 drags into
 * rotation through OnFireDrag and long holds into movement through OnFireHold. OnEnable records
 * the local pose and OnDisable restores it, so any movement lasts only while the component is
 * enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class FreeCameraController : MonoBehaviour
{

    public GameObject disabledEventSystemGo;

    /// <summary>
    /// Starts as an empty list, but the first OnGUI pass with the show/hide toggle off sets it to
    /// null. A null list is the signal for the next pass with the toggle on to rebuild it through
    /// GetAllRootGo.
    /// </summary>
    private List<UnityEngine.GameObject> allTopObjs = new List<UnityEngine.GameObject>();
    private Vector3 positionBackup;
    private Vector3 anglesBackup;
    private bool enableCameraMove = false;
    private bool enableObjectSwith = false;
    private bool disableEventSystem = false;
    private Vector3 fireDownPosition;
    private Vector3 fireUpPosition;
    private Vector3 dragFromPosition;
    private bool showHint = false;
    private bool paused = false;
    /// <summary>
    /// Together with timeFromLastCnt, counts OnGUI passes over a window of just over one second;
    /// avgFps is the count divided by the elapsed time, e.g. 61 passes in 1.01 s gives ceil(60.4) =
    /// 61.
    /// </summary>
    private int recentFrameCnt = 0;
    private float timeFromLastCnt = 0;
    private int avgFps = 0;
    private string actionDesc = string.Empty;
    private float timeFromLastAction = 0;
    /// <summary>
    /// -1 means Fire1 is not held; otherwise it holds the seconds since the press or since the last
    /// drag step.
    /// </summary>
    private float fireDownTime = -1.0f;
    Vector2 scrollPosition = Vector2.zero;

    /// <summary>
    /// Starts high so the first sample replaces it, and nothing here raises it again, so it keeps
    /// the lowest per-pass FPS seen, skipping the passes that close an averaging window.
    /// </summary>
    private int recentMinFps = 9999;

#region Utils
    void GetAllRootGo()
    {
        allTopObjs = new List<UnityEngine.GameObject>();
        // Walks every loaded scene, not only the active one, so additively loaded scenes appear in
        // the tree too.
        for (int i = 0; i < SceneManager.sceneCount; ++i)
        {
            Scene scene = SceneManager.GetSceneAt(i);
            GameObject[] gos = scene.GetRootGameObjects() as GameObject[];
            for (int ii = 0; ii < gos.Length; ++ii)
            {
                allTopObjs.Add(gos[ii]);
            }
        }
        // Resetting the expansion map with the list drops entries for objects that may no longer
        // exist.
        gameObjectShowChildMap = new System.Collections.Generic.Dictionary<GameObject, bool>();
    }
    /// <summary>
    /// True when t is this object or one of its ancestors; ShowObject uses it so the tree cannot
    /// deactivate the branch that holds this controller.
    /// </summary>
    bool IsPartOf(Transform t)
    {
        Transform current = this.transform;
        while (current != null)
        {
            if (current == t)
                return true;
            current = current.parent;
        }
        return false;
    }
    #endregion
    #region system responsed
    void OnEnable()
    {
        positionBackup = this.transform.localPosition;
        anglesBackup = this.transform.localEulerAngles;
    }
    /// <summary>
    /// positionBackup and anglesBackup are not assigned here; OnEnable saves them.
    /// </summary>
    void OnDisable()
    {
        if (disabledEventSystemGo != null)
        {
            disabledEventSystemGo.SetActive(true);
        }
        disabledEventSystemGo = null;
        this.transform.localPosition = positionBackup;
        this.transform.localEulerAngles = anglesBackup;

    }
    #endregion
    // Update is called once per frame
    void Update()
    {
        if (enableCameraMove)
        {
            // Disables any Animator or Animation on this object every frame so they cannot
            // overwrite the pose set by dragging or holding.
            StopAllAnimations();
            timeFromLastAction += Time.deltaTime;
            if (fireDownTime >= 0)
            {
                fireDownTime += Time.deltaTime;
            }
            if (Input.GetButtonDown("Fire1"))
            {
                actionDesc = "Fire1 Down";
                timeFromLastAction = 0;
                fireDownTime = 0;
                fireDownPosition = Input.mousePosition;
                dragFromPosition = fireDownPosition;
            }

            if (Input.GetButtonUp("Fire1"))
            {
                actionDesc = "Fire1 Up";
                timeFromLastAction = 0;
                fireDownTime = -1.0f;
                fireUpPosition = Input.mousePosition;
            }

            // On the press frame fireDownTime was just reset to 0, so drag and hold handling
            // starts on the following frame.
            if (fireDownTime > 0)
            {
                // Until the first drag step, dragFromPosition equals the press point, so the
                // pointer must move more than about 2.24 px (squared distance above 5); after that
                // any move over about 0.32 px (squared 0.1) continues the drag.
                if ((dragFromPosition != fireDownPosition && Vector3.SqrMagnitude(Input.mousePosition - dragFromPosition) > 0.1f) ||
                    Vector3.SqrMagnitude(Input.mousePosition - dragFromPosition) > 5)
                {
                    OnFireDrag(dragFromPosition, Input.mousePosition);
                    dragFromPosition = Input.mousePosition;
                    // Setting the timer to 0.1 means the pointer must then stay still a further
                    // 0.4 s before a hold starts moving the object.
                    fireDownTime = 0.1f;
                }
                else if (fireDownTime > 0.5f)
                {
                    OnFireHold(Input.mousePosition);
                }

            }
            // Clears the action label 0.5 s after the last press or release.
            if (timeFromLastAction > 0.5f)
            {
                actionDesc = string.Empty;
            }
        }
    }
    void OnFireClick(Vector3 position)
    {

    }
    void OnFireDrag(Vector3 from, Vector3 to)
    {
        // A drag across the full screen height or width equals 120 degrees, e.g. 90 px up on a
        // 1080 px screen gives 10 degrees; pitch turns about the local right axis, yaw about world
        // up so the horizon stays level.
        float dvValue = (to.y - from.y) * 120 / Screen.height;
        float dhValue = (to.x - from.x) * 120 / Screen.width;
        transform.rotation = Quaternion.AngleAxis(-dvValue, this.transform.right) * transform.rotation;
        transform.rotation = Quaternion.AngleAxis(dhValue, Vector3.up) * transform.rotation;
    }
    void OnFireHold(Vector3 position)
    {
        // The pointer picks the motion: beyond a quarter width from centre it strafes, else beyond
        // a third height it moves up or down, else it moves forward or back by its vertical
        // offset. Speed is 50 times the offset fraction, e.g. x = 1800 on 1920 px gives 50 * 840 /
        // 1920 ≈ 21.9 units/s.
        if (Mathf.Abs(position.x - Screen.width / 2f) > Screen.width / 4f)
        {
            transform.position += transform.right * 50 * Time.deltaTime * (position.x - Screen.width / 2f) / Screen.width;
        }
        else if (Mathf.Abs(position.y - Screen.height / 2f) > Screen.height / 3f)
        {
            transform.position += transform.up * 50 * Time.deltaTime * (position.y - Screen.height / 2f) / Screen.height;
        }
        else
        {
            transform.position += transform.forward * 50 * Time.deltaTime * (position.y - Screen.height / 2f) / Screen.height;
        }
    }
    void StopAllAnimations()
    {
        var ani = this.GetComponent<Animator>();
        if (ani != null)
        {
            ani.enabled = false;
        }
        var ani2 = this.GetComponent<Animation>();
        if (ani2 != null)
        {
            ani2.enabled = false;
        }
    }

    void OnGUI()
    {
        Matrix4x4 m = Matrix4x4.identity;
        // Scales the GUI so 640 layout units span the screen width, e.g. a scale of 2 at 1280 px;
        // the 630 by 325 area below is in these units.
        m.SetTRS(Vector3.zero, Quaternion.identity, (float)Screen.width / 640 * Vector3.one);
        GUI.matrix = m;

        GUI.contentColor = new Color(0.1f, 1, 0.1f, 1);
        GUI.backgroundColor = new Color(1, 1, 0.1f, 1);
        GUILayout.Space(5);
        GUILayout.BeginHorizontal();

        enableObjectSwith = GUILayout.Toggle(enableObjectSwith, "Enable Object Show/Hide");
        disableEventSystem = GUILayout.Toggle(disableEventSystem, "Disable EventSystem");
        timeFromLastCnt += Time.unscaledDeltaTime;
        ++recentFrameCnt;
        // Uses unscaled time so the readout keeps working while paused.
        int cur_fps = Mathf.CeilToInt(1.0f / Time.unscaledDeltaTime);

        if (timeFromLastCnt > 1.0f)
        {
            avgFps = Mathf.CeilToInt(((float)recentFrameCnt) / timeFromLastCnt);
            timeFromLastCnt = 0;
            recentFrameCnt = 0;

        }
        else if (recentMinFps > cur_fps)
        {
            recentMinFps = cur_fps;
        }
        GUILayout.Label("cur_fps:" + cur_fps + " avg_fps/s:" + avgFps + " min:" + recentMinFps);

        if (Ocean.Singleton != null)
        {
            if (Ocean.Singleton.gameObject.activeInHierarchy)
            {

                if (GUILayout.Button("Hide Ocean"))
                {
                    Ocean.Singleton.gameObject.SetActive(false);
                }
            }
            else
            {
                if (GUILayout.Button("Show Ocean"))
                {
                    Ocean.Singleton.gameObject.SetActive(true);
                }
            }
        }
        if (!paused)
        {
            if (GUILayout.Button("Pause"))
            {
                // With the time scale at 0, Time.deltaTime is 0, so the hold timer and OnFireHold
                // movement in Update stall until Resume.
                Time.timeScale = 0;
                paused = true;
            }
        }
        else
        {
            if (GUILayout.Button("Resume"))
            {
                Time.timeScale = 1;
                paused = false;
            }
        }

        GUILayout.EndHorizontal();
        if (disableEventSystem)
        {
            // Runs on every OnGUI pass, so the chosen state is reapplied continuously; if any
            // object along that name path is missing, the lookup throws and the exception is
            // ignored.
            try
            {
                GameObject.Find("GameUIRoot").transform.Find("EventSystem").gameObject.SetActive(false);
            }
            catch
            {

            }
        }
        else
        {
            try
            {
                GameObject.Find("GameUIRoot").transform.Find("EventSystem").gameObject.SetActive(true);
            }
            catch
            {

            }
        }
        if (enableObjectSwith)
        {
            if (allTopObjs == null)
            {
                GetAllRootGo();
            }
            GUILayout.BeginArea(new Rect(5, 25, 630, 325));
            scrollPosition = GUILayout.BeginScrollView(scrollPosition);
            for (int i = 0; i < allTopObjs.Count; ++i)
            {
                ShowObject(string.Empty, allTopObjs[i]);
            }
            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }
        else if (allTopObjs != null)
        {
            allTopObjs = null;
        }


    }

    /// <summary>
    /// Objects whose children are expanded in the tree; the "+" button adds an entry and the "-"
    /// button removes it.
    /// </summary>
    Dictionary<GameObject, bool> gameObjectShowChildMap = null;



    bool IsShowChild(GameObject go)
    {
        return gameObjectShowChildMap.ContainsKey(go) && gameObjectShowChildMap[go];

    }
    /// <summary>
    /// Draws one row per object and recurses into expanded children, adding one "&gt;" to the
    /// prefix per level as indentation; label widths are 10 units per character plus 10.
    /// </summary>
    void ShowObject(string prefix, GameObject go)
    {
        if (go == null)
            return;
        if (gameObjectShowChildMap == null)
            gameObjectShowChildMap = new Dictionary<GameObject, bool>();

        GUILayout.BeginHorizontal();
        if (!string.IsNullOrEmpty(prefix))
        {
            GUILayout.Label(" " + prefix, GUILayout.Width(10 * prefix.Length + 10));
        }
        string s = go.name;
        bool newState = GUILayout.Toggle(go.activeInHierarchy, s, GUILayout.Width(10 * s.Length + 10));
        // Skips objects on this controller's own branch, which would switch the overlay off.
        if (newState != go.activeInHierarchy && !IsPartOf(go.transform))
        {
            go.SetActive(newState);
        }

        if (newState && go.transform.childCount > 0)
        {
            bool showChild = IsShowChild(go);
            if (showChild)
            {
                if (GUILayout.Button("-", GUILayout.Width(30)))
                {
                    gameObjectShowChildMap.Remove(go);
                }
                else
                {
                    // The row is closed before recursing so each child gets its own row, and the
                    // return skips the final EndHorizontal, which would otherwise be unbalanced.
                    GUILayout.EndHorizontal();
                    for (int i = 0; i < go.transform.childCount; ++i)
                    {
                        ShowObject(prefix + ">", go.transform.GetChild(i).gameObject);
                    }
                    return;
                }
            }
            else
            {
                if (GUILayout.Button("+", GUILayout.Width(30)))
                {
                    gameObjectShowChildMap.Add(go, true);
                }
            }
        }

        GUILayout.EndHorizontal();
    }
}
