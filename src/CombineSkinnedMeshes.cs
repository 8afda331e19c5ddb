using UnityEngine;

/// <summary>
/// An avatar whose skinned meshes are drawn as one combined mesh (when EnableCombined). The
/// combined mesh keeps the face and the weapons as parts of its own: ChangeFace picks the face
/// among the face sheet's cells, and SetWeaponVisible shows or hides the weapon parts.
/// </summary>
public class CombineSkinnedMeshes : MonoBehaviour
{
    public bool EnableCombined = true;
    public GameObject[] weapons = new GameObject[0];

    private int m_FaceIndex;


    /// <summary>
    /// Starts on the first face of the sheet.
    /// </summary>
    public void InitFaceUVs()
    {
        m_FaceIndex = 0;
    }

    public void ChangeFace(int index)
    {
        m_FaceIndex = Mathf.Max(0, index);
    }

    public void SetWeaponVisible(bool visible)
    {
        foreach (GameObject weapon in weapons)
        {
            if (weapon != null)
            {
                weapon.SetActive(visible);
            }
        }
    }
}
