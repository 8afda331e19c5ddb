/*
 * A Unity Button that carries a serialized UserData string, kept loadable from the older
 * serialized name "UserData".
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class UIDataButton : Button
{
    [SerializeField]
    [FormerlySerializedAs("UserData")]
    private string m_UserData; 

    public string UserData
    {
        get
        {
            return m_UserData;
        }
        set
        {
            m_UserData = value;
        }
    }
}
