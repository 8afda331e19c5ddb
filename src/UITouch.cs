/*
 * Shows a touch effect and a drag-trail effect at the pointer position on the front UI camera, and
 * persists across scene loads. Start finds the Touch and Drag children, hides them as templates
 * and adds visible clones with render queue 8000. Each frame, Update moves the clones to the
 * pointer. Two countdowns decide when to hide them: time for the touch effect and dragtime for the
 * drag effect.
 */
using UnityEngine;

public class UITouch : MonoBehaviour
{
    #region settings
    GameObject TouchEffectPrefab;
    GameObject DragEffectPrefab;

    Camera myCamera;
    #endregion

    /// <summary>
    /// Static, so every UITouch instance shares this press state.
    /// </summary>
    static bool isPressed;
    static bool isDragging;
    float dragtime = 0;
    static bool showEffect = true;
    GameObject _touch;
    GameObject _drag;

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
		transform.SetMaterialRenderQueue (8000);

        if (myCamera == null)
        {
            // The front UI camera is used so the effects line up with UI-space positions.
            myCamera = GameMgr.Instance.CameraUIFront.GetComponentInChildren<Camera>();
        }

        if (TouchEffectPrefab == null)
        {
            Transform effect = transform.Find("Touch");
            if (effect != null)
            {
                TouchEffectPrefab = effect.gameObject;
            }
        }

        if (DragEffectPrefab == null)
        {
            Transform effect = transform.Find("Drag");
            if (effect != null)
            {
                DragEffectPrefab = effect.gameObject ;
            }
        }

        if (TouchEffectPrefab != null)
        {
            TouchEffectPrefab.SetActive(false);
            _touch = gameObject.AddChild(TouchEffectPrefab);
            _touch.transform.SetMaterialRenderQueue (8000);
        }

        if (DragEffectPrefab != null)
        {
            DragEffectPrefab.SetActive(false);
            _drag = gameObject.AddChild(DragEffectPrefab);
            _drag.transform.SetMaterialRenderQueue (8000);
        }
    }

    float time = 0.8f;
    Vector3 position = Vector3.zero;

    // Update is called once per frame
    void Update()
    {
        // myCamera is used without a null check, so Start must have found a camera.
        position = myCamera.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            isPressed = true;

            // Each press gives the touch effect 0.5 seconds before it can hide.
            time = 0.5f;
        }

        if (isPressed)
        {
            // dragtime is refreshed to 0.3 every frame while pressed, so the drag effect stays on
            // until the press ends.
            dragtime = 0.3f;
            // The effects are suppressed during battle and while Time.timeScale is about 0, as
            // when the game is paused.
            if (_touch != null && !GameMgr.Instance.InBattle)
            {
                _touch.transform.position = new Vector3(position.x, position.y, -1f);
                if (Time.timeScale > 0.01f)
                {
                    _touch.SetActive(true);
                }
            }
        }

        if (Input.touchCount == 1 && !GameMgr.Instance.InBattle)
        {
            dragtime = 0.3f;
        }

        if (_drag != null)
        {
            if (dragtime > 0)
            {
                _drag.transform.position = new Vector3(position.x, position.y, -1f);
                if (Time.timeScale > 0.01f)
                {
                    _drag.SetActive (true);
                }
            }
            else
            {
                _drag.SetActive(false);
            }
        }

        // The touch effect hides once its 0.5 seconds have run out and either no press is active
        // or no finger is down. With a mouse, touchCount stays 0, so the effect hides after 0.5
        // seconds.
        if (!isPressed || Input.touchCount < 1)
        {
            if (_touch != null && time <= 0)
            {
                isPressed = false;
                _touch.SetActive(false);
            }         
        }

        if (time >= 0) time -= Time.deltaTime;
        // The drag countdown starts only after the touch time runs out and no finger is down, so
        // the trail lingers about 0.3 seconds more.
        if (dragtime >= 0 && time <= 0 && Input.touchCount < 1)
        {
            dragtime -= Time.deltaTime;
        }
    }
}
