/*
 * Copies an animated camera rig onto a real camera. OnEnable finds the animated camera and target
 * nodes under this object. LateUpdate, which runs after the frame's animation, moves controlCamera
 * to the camera node, aims it at the target and sets its FOV. When the Animator's first layer
 * finishes, autoDestroy removes this object, and the properties expose the animated pose for other
 * code.
 */
using UnityEngine;

/// <summary>
/// 使用animation.fbx动画驱动相机
/// movie.fbx 包含了动画剪辑, camera.fbx 包含了 camera , cameraTarget
/// </summary>
public class CameraFbxAnim : MonoBehaviour
{
    /// <summary>
    /// 被控制的cam
    /// </summary>
    public Transform controlCamera;
    /// <summary>
    /// 动画中的cam
    /// </summary>
    [NoToLua]
    public Transform cameraNode;
    /// <summary>
    /// 动画中的cam target
    /// </summary>
    [NoToLua]
    public Transform targetNode;

    [NoToLua]
    public float fov = 55;

    [NoToLua]
    public bool immediateChange = true;

    [NoToLua]
    public bool autoDestroy;

    [NoToLua]
    public bool followUp;

    private Animator animator;

    void OnEnable()
    {
        // Nodes set in the inspector are kept. Otherwise Camera001 and Camera001.Target are looked
        // up directly, then under Bip001.
        if (cameraNode == null)
        {
            cameraNode = transform.Find("Camera001");

            if (cameraNode == null)
            {
                cameraNode = transform.Find("Bip001/Camera001");
            }
        }

        if (targetNode == null)
        {
            targetNode = transform.Find("Camera001.Target");

            if (targetNode == null)
            {
                targetNode = transform.Find("Bip001/Camera001.Target");
            }
        }

        animator = GetComponent<Animator>();
    }

    void LateUpdate()
    {
        if (immediateChange && controlCamera != null)
        {
            //只需要修改相机的位姿, 如果有需要请自行使用脚本控制 visual 等
            Camera selfCamera = controlCamera.GetComponentInChildren<Camera>();
            // The FOV goes to the first Camera found on controlCamera or its children.
            if (selfCamera != null)
                selfCamera.fieldOfView = fov;

            controlCamera.transform.position = cameraNode.transform.position;
            // followUp rolls the camera with the animated node's up vector; otherwise world up
            // keeps the horizon level.
            if (followUp)
                controlCamera.transform.LookAt(targetNode, cameraNode.transform.up);
            else
                controlCamera.transform.LookAt(targetNode, Vector3.up);
        }

        if (autoDestroy && !IsPlaying)
        {
            UnityEngineExtends.Destroy(this.gameObject);
        }
    }

    [NoToLua]
    public bool IsPlaying
    {
        get
        {
            if (animator == null)
            {
                // Without an Animator, IsPlaying is false, so autoDestroy removes the object on
                // its first LateUpdate.
                return false;
            }

            // A normalizedTime of 1 or less means the current state on layer 0 has not yet passed
            // its end.
            return animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 1f;
        }
    }

    [NoToLua]
    public Vector3 CameraPosition
    {
        get
        {
            return cameraNode != null ? cameraNode.position : transform.position;
        }
    }

    [NoToLua]
    public Vector3 TargetPosition
    {
        get
        {
            // Without a target, the point one unit ahead along this object's forward is used.
            return targetNode != null ? targetNode.position : CameraPosition + transform.forward;
        }
    }

    [NoToLua]
    public Vector3 CameraUp
    {
        get
        {
            // This uses the target node's up, while LateUpdate rolls with the camera node's up.
            return followUp && targetNode != null ? targetNode.up : Vector3.up;
        }
    }
}
