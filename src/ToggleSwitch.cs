using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one object while its toggle is on and another while it is off. Pages that clear a
/// toggle's listeners call FixAddListener to put this one back.
/// </summary>
public class ToggleSwitch : MonoBehaviour
{
    public GameObject OnGo;
    public GameObject OffGo;

    void Awake()
    {
        FixAddListener();
    }

    public void FixAddListener()
    {
        Toggle tog = GetComponent<Toggle>();
        if (tog == null)
        {
            return;
        }
        tog.onValueChanged.AddListener(Switch);
        Switch(tog.isOn);
    }

    private void Switch(bool isOn)
    {
        if (OnGo != null)
        {
            OnGo.SetActive(isOn);
        }
        if (OffGo != null)
        {
            OffGo.SetActive(!isOn);
        }
    }
}
