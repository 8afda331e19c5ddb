/*
 * Rebuilds the sibling Dropdown's option list from the inspector-set itemList, keeping only
 * entries whose language passes MLManager.IsSupportLanguage and then resyncing the caption. The
 * language for each entry is taken by the same index from a sibling MLSetDropdownLanguage. It runs
 * on Start and can be called again to rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MLDropdown : MonoBehaviour {

    public List<Dropdown.OptionData> itemList;

	void Start () {
        ReloadLanguage();
	}

    public void ReloadLanguage()
    {
        Dropdown dropdown = GetComponent<Dropdown>();
        MLSetDropdownLanguage mlSetLanguage = GetComponent<MLSetDropdownLanguage>();

        if (itemList != null && dropdown != null)
        {
            dropdown.options.Clear();
            for (int i = 0; i < itemList.Count; ++i)
            {
                try
                {
                    // Items and languages are paired by index, so a shorter languages list or a
                    // missing MLSetDropdownLanguage throws here; the catch logs it and the item is
                    // left out.
                    string languageName = mlSetLanguage.languages[i];
                    if (MLManager.IsSupportLanguage(languageName))
                    {
                        Dropdown.OptionData optionData = new Dropdown.OptionData();
                        optionData.image = itemList[i].image;
                        optionData.text = itemList[i].text;
                        dropdown.options.Add(optionData);
                    }
                }
                catch (System.Exception ex)
                {
                    Log.E("exception:" + ex.Message + "  " + ex.StackTrace);
                }
            }
        }

        // The caption is only updated while value still indexes a kept option; with value 3 and
        // two kept options the caption keeps its old text.
        if (dropdown.captionText != null && dropdown.value < dropdown.options.Count && dropdown.value >= 0)
        {
            dropdown.captionText.text = dropdown.options[dropdown.value].text;
        }
    }
}
