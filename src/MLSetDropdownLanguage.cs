/*
 * Selects the sibling Dropdown entry that matches the current language on Start. After that,
 * choosing an entry sets MLManager.language to the language name at that index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MLSetDropdownLanguage : MonoBehaviour
{
    public List<string> languages;

    void Start()
    {
        Dropdown dropdown = this.gameObject.GetComponent<Dropdown>();
        if (dropdown != null)
        {
            if (!string.IsNullOrEmpty(MLManager.language) && languages != null && languages.Contains(MLManager.language))
            {
                dropdown.value = languages.FindIndex(a => a == MLManager.language);
            }

            // Listeners added in code are cleared before this one is added, so only this handler
            // reacts among them.
            dropdown.onValueChanged.RemoveAllListeners();
            dropdown.onValueChanged.AddListener(OnValueChanged);
        }
    }

    private void OnValueChanged(int i)
    {
        // An index past the list is ignored; the language setter also ignores unsupported or
        // unchanged values.
        if (languages != null && languages.Count > i)
        {
            MLManager.language = languages[i];
        }
    }
}
