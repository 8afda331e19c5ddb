/*
 * Holds one role state's id, state id, animation name, effect ids and sound. Load fills these from
 * a map keyed by "State", "Animation", "Effects" and "Sound", and casts each value directly to its
 * field type. Dispose clears the reference fields once.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoleStateData
{
    public int id;
    public int stateid;
    public string actionName;
    public int[] effects;
    public string sound;
    private bool mbDisposed = false;
	
	public RoleStateData()
    {
 
    }
	
	public static RoleStateData[] Create(int id)
	{
		return null;
	}
	
	private void Load(Dictionary<object, object> valueMap)
	{
        stateid = (int)valueMap["State"];
        actionName = (string)valueMap["Animation"];
        // effects stays null when the entry is null or an empty list. Each element is unboxed
        // straight to int.
        if (valueMap["Effects"] != null)
        {
            List<object> listEffect = (List<object>)valueMap["Effects"];
            if (listEffect.Count > 0)
            {
                effects = new int[listEffect.Count];
                for (int j = 0; j < listEffect.Count; j++)
                {
                    effects[j] = (int)listEffect[j];
                }
            }
        }
        sound = (string)valueMap["Sound"];
	}

    public void Dispose()
    {
        if (mbDisposed)
        {
            return;
        }

        effects = null;
        sound = null;
        actionName = null;

        mbDisposed = true;
    }
}
