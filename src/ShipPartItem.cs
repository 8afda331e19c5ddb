/*
 * Describes one ship part at a given level, using the part level-up table. It covers what raising
 * the part a level costs, the level cap, the single attribute bonus at the current level with a
 * readable description, and an optional camera placement from the camera table. ConfigShipPartItem
 * reruns whenever the level changes, and ItemEnoughForLevelUp checks the costs against the local
 * player's inventory.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Position, rotation and field of view of a camera, as read from the parts camera table.
/// </summary>
public class CameraArgs
{
    public Vector3 position;
    public Vector3 rotation;
    public float fov;
    public CameraArgs(Vector3 p, Vector3 r, float f)
    {
        position = p;
        rotation = r;
        fov = f;
    }
}

public class ShipPartItem : VirtualItem
{
    /// <summary>
    /// Copy of the construction id; ShipItem.ShipParts hides parts where it is 0.
    /// </summary>
    private int VirtualId;
        //虚拟id 可能不存在真实的 virtualitem
    private int mShipPartLevel;

    /// <summary>
    /// First item of the next level's cost, or null when no next level exists.
    /// </summary>
    private ItemData mNeedFame;
    private List<ItemData> mExtensionCost;
    public int mNeedRoleLevel;
    /// <summary>
    /// Level cap computed from the level keys of the part level-up table.
    /// </summary>
    public int mMaxLevel;
    private int mAttrType;
    private int mAttrValue;
    private int mAttrValueType;
    private string mDes;
    private CameraArgs cameraArgs;

    public string AttributeName;
    public string AttributeValue;

    /// <summary>
    /// Level and quality are set before ConfigShipPartItem, which reads the table entries for this
    /// level and the next.
    /// </summary>
    public ShipPartItem(int id, int level,int quality = 1)
        : base(id)
    {
        VirtualId = id == 0 ? 0 : id;
        mShipPartLevel = level;
        Quality = quality;
        ConfigShipPartItem();
    }


    public int getVirtualId {
        get { return VirtualId; }
    }

    public int ShipPartLevel
    {
        get { return mShipPartLevel; }
        // Changing the level reconfigures costs, attribute and description for the new level.
        set
        {
            mShipPartLevel = value;
            ConfigShipPartItem();
        }
    }

    public ItemData NeedLevelUpFame
    {
        get { return mNeedFame; }
    }

    public List<ItemData> ExtensionCost
    {
        get
        {
            // Created empty on demand so callers never receive null. IsExtension reads the field
            // directly and so does not create it.
            if (mExtensionCost == null)
            {
                mExtensionCost = new List<ItemData>();
            }
            return mExtensionCost;
        }
        set { mExtensionCost = value; }
    }

    public int AttrType
    {
        get { return mAttrType; }
        set { mAttrType = value; }
    }

    public int AttrValue
    {
        get { return mAttrValue; }
        set { mAttrValue = value; }
    }

    public int AttrValueType
    {
        get { return mAttrValueType; }
        set { mAttrValueType = value; }
    }

    public string Des
    {
        get { return mDes; }
    }

    public CameraArgs GetCameraArgs()
    {
        return cameraArgs;
    }

    public bool IsExtension()
    {
        if (mExtensionCost != null && mExtensionCost.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only when a main cost exists, the inventory holds at least its count, and it also holds
    /// each extension item's count. Holding 30 of an item that costs 30 passes. A part at its last
    /// level has no main cost and returns false.
    /// </summary>
    public bool ItemEnoughForLevelUp()
    {
        bool result = true;
        if (NeedLevelUpFame != null && NeedLevelUpFame.Count <= GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(NeedLevelUpFame.ID))
        {
            List<ItemData> extList = ExtensionCost;
            for (int j = 0; j < extList.Count; j++)
            {
                if (GameMgr.Instance.LocalPlayerInfo.Inventory.GetItemQuantity(extList[j].ID) < extList[j].Count)
                {
                    result = false;
                    break;
                }
            }
        }
        else
        {
            result = false;
        }
        return result;
    }

    private void ConfigShipPartItem()
    {
        // Both tables are keyed by mId, and camera placement is read only when the level-up table
        // exists.
        ShipPartLevelupTable partLevelUpTable = DataTableMgr.Instance.GetShipPartLevelupTable(mId);
        ShipPartsCameraArgsTable partCameraArgs = DataTableMgr.Instance.GetShipPartsCameraArgsTable(mId);
        if (partLevelUpTable != null)
        {
            ShipPartLevelupTable.stShipPartLevelupParam partParam;
            ItemData[] itemDatas;
            // Costs come from the entry for the next level. When no such entry exists, the main
            // cost is cleared.
            if (partLevelUpTable.data.TryGetValue(mShipPartLevel+1, out partParam))
            {
                // An empty or missing cost leaves mNeedFame at its previous value.
                if (partParam.Cost != null && partParam.Cost.Length > 0)
                {
                    itemDatas = partParam.Cost;
                    mNeedFame = itemDatas[0];
                }

                ItemData[] extItems = partParam.ExtensionCost;

                // The extension list is rebuilt each time. If ExtensionCost is null the loop
                // throws, the exception is discarded and the list stays empty.
                try
                {
                    mExtensionCost = new List<ItemData>();
                    for (int i = 0; i < extItems.Length; ++i)
                    {
                        mExtensionCost.Add(extItems[i]);
                    }
                }
                catch (System.Exception ss)
                {
                    string stt = ss.Message;
                }
                
                mNeedRoleLevel = partParam.NeedRoleLevel;
            }
            else
            {
                mNeedFame = null;
            }
            int[] keyArr = new int[partLevelUpTable.data.Keys.Count];
            partLevelUpTable.data.Keys.CopyTo(keyArr, 0);
            mMaxLevel = PocMath.Max(keyArr);
            // The current level's entry gives the bonus, with the first AttrAdd row holding
            // attribute type, value type and value.
            if (partLevelUpTable.data.TryGetValue(mShipPartLevel, out partParam))
            {
                List<List<int>> attrs = partParam.AttrAdd;
                List<int> attrArr = attrs[0]; //策划只支持一种属性
                ConfigShipPartAtt(attrArr[0], attrArr[1], attrArr[2]);
            }
            // Camera data is used only when position and rotation each have exactly three
            // components; otherwise cameraArgs keeps its value.
            if (partCameraArgs != null && partCameraArgs.Position.Count == 3 && partCameraArgs.Rotation.Count == 3)
            {
                Vector3 p = new Vector3(partCameraArgs.Position[0], partCameraArgs.Position[1], partCameraArgs.Position[2]);
                Vector3 r = new Vector3(partCameraArgs.Rotation[0], partCameraArgs.Rotation[1], partCameraArgs.Rotation[2]);
                float f = partCameraArgs.Fov;
                cameraArgs = new CameraArgs(p, r, f);
            }
        }
    }

    /// <summary>
    /// Builds the description as the attribute name plus a formatted value. Value type 0 shows the
    /// seven listed types divided by 800 with a percent sign, so 1600 becomes +2%, and shows other
    /// types as a plain +50. Value type 1 divides by 100, so 250 becomes +2.5%. Any other value
    /// type leaves only the name and does not change AttributeValue.
    /// </summary>
    private void ConfigShipPartAtt(int attType, int attValueType, int attValue)
    {
        mAttrType = attType;
        mAttrValue = attValue;
        mAttrValueType = attValueType;
        mDes = EquipAttributeDate.GetAttrName(attType);
        AttributeName = mDes;
        if (attValueType == 0)
        {
            if (attType == (int)ShipAttrType.CriLadder
            || attType == (int)ShipAttrType.PhantomAtk
            || attType == (int)ShipAttrType.ResilAtk
            || attType == (int)ShipAttrType.ParryAtk
            || attType == (int)ShipAttrType.ResilAvg
            || attType == (int)ShipAttrType.ParryAvg
            || attType == (int)ShipAttrType.PhantomAvg)
            {
                mDes += "+" + attValue / 800f + "%";
                AttributeValue = "+" + attValue / 800f + "%";
            }
            else
            {
                mDes += "+" + attValue;
                AttributeValue = "+" + attValue;
            }
        }
        else if (attValueType == 1)
        {
            mDes += "+" + attValue / 100f + "%";
            AttributeValue = "+" + attValue / 100f + "%";
        }
    }
}
