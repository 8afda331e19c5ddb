/*
 * Builds a button-name to audio-name lookup from the "UISound" array of a JSON config.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class UIBtnAudioData
{
	private Dictionary<string,string> m_BtnAudioDic;
    public UIBtnAudioData(JSONObject json)
    {
        // A null or empty config returns before the dictionary is created, so BtnAudioDic is then
        // null.
        if (json == null || json.Count <= 0)
        {
            return;
        }
        
        JSONObject j_param = json["UISound"];
        if (m_BtnAudioDic == null)
        {
            m_BtnAudioDic = new Dictionary<string,string>();
        }
        if (j_param != null)
        {
          
            string btnName,audioName;
            for (int i = 0; i < j_param.Count; i++)
            {
                btnName = j_param[i]["BtnName"].str;
                audioName = j_param[i]["AudioName"].str;
                // For a repeated button name the first entry is kept and later ones are ignored.
                if (!m_BtnAudioDic.ContainsKey(btnName))
                {
                    m_BtnAudioDic.Add(btnName, audioName);
                }
            }
        }
    }

    public Dictionary<string, string> BtnAudioDic
    {
        get {return m_BtnAudioDic;}
    }
}
