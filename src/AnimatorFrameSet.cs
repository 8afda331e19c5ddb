/*
 * Declares an edit-mode component with no members of its own.
 */
using UnityEngine;
using Spine;

[ExecuteInEditMode]
public class AnimatorFrameSet : MonoBehaviour
{
}
