using UnityEngine;

/// <summary>
/// Marks a graphic that uses a material of its own; CustomMatMgr fetches and releases these per page.
/// </summary>
public class UseCustomMat : MonoBehaviour
{
}
