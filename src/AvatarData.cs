/*
 * Reads one avatar row from the avatar data table into public display fields, turning the stored
 * integer positions and scale into floats; Dispose later drops the effect list and the texture and
 * weapon names.
 */
using UnityEngine;

public class AvatarData
{
    public int id;
    public Vector2 namePos;
    public Vector2 bloodBarPos;
    public string prefab;
    public float scale;
    public string bodyTexture;
    public string headTexture;
    public string leftWeapon;
    public string rightWeapon;
    public int[] initEffects;
    public string leftWeaponNode;
    public string rightWeaponNode;
    public string weaponTexture;
    /// <summary>
    /// Stays false when the table row is missing; the constructor then returns with every field at
    /// its default, including id 0.
    /// </summary>
    public bool valid = false;

    bool mbDisposed = false;

    public AvatarData(int id)
    {
        AvatarTable table = DataTableMgr.Instance.GetAvatarTable(id);
        if (table == null)
        {
            Log.E("id {0}, avatar table not found!", id);
            return;
        }
        this.id = id;
        // Stored positions are scaled by 0.01, so a table value of 150 becomes 1.5.
        this.namePos = new Vector2(table.NamePosX,table.NamePosY)*0.01f;
        this.bloodBarPos = new Vector2(table.BloodBarX, table.BloodBarY) * 0.01f;
        this.prefab = table.AvatarPrefab;
        // Divided by 10000, so a stored 12000 gives a scale of 1.2.
        this.scale = table.AvatarScale/10000.0f;
        this.bodyTexture = table.BodyTexture;
        this.headTexture = table.HeadTexture;
        this.leftWeapon = table.LeftWeapon;
        this.rightWeapon = table.RightWeapon;
        this.initEffects = StringUtil.split2Int(table.Effects,',');        
        this.leftWeaponNode = table.LeftWeaponNode;
        this.rightWeaponNode = table.RightWeaponNode;
        this.weaponTexture = table.WeaponTexture;
        this.valid = true;
    }

    public void Dispose()
    {
        // A second call returns at once.
        if (mbDisposed)
            return;

        initEffects = null;
        bodyTexture = null;
        headTexture = null;
        leftWeapon = null;
        rightWeapon = null;
        mbDisposed = true;
    }
}
