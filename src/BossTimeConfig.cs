/*
 * Previews boss skill data on a UI panel, in edit mode and in play mode. Every frame, selectData
 * is rounded to an index into datas, and that entry's name, skill text and icons are written to
 * fixed child paths.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class BossTimeConfig : MonoBehaviour
{
    [System.Serializable]
    public class BossTimeConfigData
    {
        public string bossName;
        public string skillName;
        public string skillDesc;
        public Sprite skillIcon;
        public Sprite qualityIcon;
    }

    public BossTimeConfigData[] datas;

    public float selectData;

    private int currentData = -1;

    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        // Mathf.RoundToInt rounds halves to even, so 1.5 selects entry 2 and 2.5 also selects
        // entry 2.
        ApplyData(Mathf.RoundToInt(selectData));
    }

    void ApplyData(int idx)
    {
        currentData = idx;

        // An index outside datas leaves the panel unchanged, and each missing child path is
        // skipped on its own.
        if (currentData < 0 || currentData >= datas.Length)
        {
            return;
        }

        var objName = transform.Find("GrpBossName/LblBossName0");

        if (objName != null)
        {
            objName.GetComponent<Text>().text = datas[currentData].bossName;
        }

        objName = transform.Find("GrpSkill/ImgMask/ImgSkill");

        if (objName != null)
        {
            objName.GetComponent<Image>().sprite = datas[currentData].skillIcon;
        }

        objName = transform.Find("GrpSkill/ImgNameBG/LblName");

        if (objName != null)
        {
            objName.GetComponent<Text>().text = datas[currentData].skillName;
        }

        objName = transform.Find("GrpSkill/ImgInfoBG/LblInfo");

        if (objName != null)
        {
            objName.GetComponent<Text>().text = datas[currentData].skillDesc;
        }

        objName = transform.Find("GrpBossName/ImgLableType/ImgBoss");

        // A null quality icon keeps the current sprite, while a null skill icon is still assigned.
        if (objName != null && datas[currentData].qualityIcon != null)
        {
            objName.GetComponent<Image>().sprite = datas[currentData].qualityIcon;
        }
    }
}
