/*
 * Exposes read-only gold, quality and material values for an equipment level-up; the material list
 * starts empty and both numbers default to zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class EquipLevelUpCondition {
	private int mGold;
	private int mQuality;
	private List<VirtualItem> mMaterials = new List<VirtualItem>();
	
	public EquipLevelUpCondition (int equipId, int equipLevel) {		
		
	}
	
	public int Gold {
		get { return mGold; }
	}
	
	public int Quality {
		get { return mQuality; }
	}
	
	public List<VirtualItem> Materials {
		get { return mMaterials; }
	}
}
