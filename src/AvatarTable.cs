/*
 * Holds the display data for one model row: prefab, scale, textures, effects, weapons, and the
 * offsets of its blood bar and name, keyed by id. Serialize and Deserialize write and read the
 * fourteen fields after the id in one fixed order that mixes string and integer values. Parser
 * reads a count and then that many rows. Converter fills rows from nested dictionaries and turns
 * the Effects column into one comma-joined string when it arrives as a list.
 */
using System.IO;
using System.Collections.Generic;

public class AvatarTable : TableBase
{
    public AvatarTable()
    {

    }

    /// <summary>
    /// 人物/怪物prefab ID
    /// </summary>
    public string AvatarPrefab
    {
        get;
        private set;
    }
    /// <summary>
    /// avatar模型放大倍数
    /// </summary>
    public int AvatarScale
    {
        get;
        private set;
    }
    /// <summary>
    /// 血条相对于avatar的x朝向偏移量
    /// </summary>
    public int BloodBarX
    {
        get;
        private set;
    }
    /// <summary>
    /// 血条相对于avatar的Y偏移量
    /// </summary>
    public int BloodBarY
    {
        get;
        private set;
    }
    /// <summary>
    /// 身体主贴图ID
    /// </summary>
    public string BodyTexture
    {
        get;
        private set;
    }
    /// <summary>
    /// 特效资源id
    /// </summary>
    public string Effects
    {
        // Holds either a single value or, when the source cell was a list, its items joined with
        // commas, as Converter builds it.
        get;
        private set;
    }
    /// <summary>
    /// 头部贴图ID
    /// </summary>
    public string HeadTexture
    {
        get;
        private set;
    }
    public string LeftWeapon
    {
        get;
        private set;
    }
    /// <summary>
    /// 左手持武器节点
    /// </summary>
    public string LeftWeaponNode
    {
        get;
        private set;
    }
    /// <summary>
    /// 名字相对于avatar的x偏移量
    /// </summary>
    public int NamePosX
    {
        get;
        private set;
    }
    /// <summary>
    /// 名字相对于avatar的y偏移量
    /// </summary>
    public int NamePosY
    {
        get;
        private set;
    }
    public string RightWeapon
    {
        get;
        private set;
    }
    /// <summary>
    /// 右手持武器节点
    /// </summary>
    public string RightWeaponNode
    {
        get;
        private set;
    }
    /// <summary>
    /// 武器贴图ID
    /// </summary>
    public string WeaponTexture
    {
        get;
        private set;
    }

    [NoToLua]
    public override void Dispose()
    {

    }



    [NoToLua]
    public override void Serialize(ref System.IO.Stream stream)
    {
        // Set before writing because the instance write helpers below take no stream. The sequence
        // of string and integer writes must stay in step with Deserialize.
        this.stream = stream;
        WriteInteger( id );
        WriteString( AvatarPrefab );
        WriteInteger( AvatarScale );
        WriteInteger( BloodBarX );
        WriteInteger( BloodBarY );
        WriteString( BodyTexture );
        WriteString( Effects );
        WriteString( HeadTexture );
        WriteString( LeftWeapon );
        WriteString( LeftWeaponNode );
        WriteInteger( NamePosX );
        WriteInteger( NamePosY );
        WriteString( RightWeapon );
        WriteString( RightWeaponNode );
        WriteString( WeaponTexture );
    }

    [NoToLua]
    public override void Deserialize(System.IO.Stream stream)
    {
        // Each read must match the kind and position of the matching write in Serialize; reading a
        // string where an integer was written misaligns every field after it.
        id = ReadInteger( stream ); 
        AvatarPrefab = ReadString( stream );
        AvatarScale = ReadInteger( stream );
        BloodBarX = ReadInteger( stream );
        BloodBarY = ReadInteger( stream );
        BodyTexture = ReadString( stream );
        Effects = ReadString( stream );
        HeadTexture = ReadString( stream );
        LeftWeapon = ReadString( stream );
        LeftWeaponNode = ReadString( stream );
        NamePosX = ReadInteger( stream );
        NamePosY = ReadInteger( stream );
        RightWeapon = ReadString( stream );
        RightWeaponNode = ReadString( stream );
        WeaponTexture = ReadString( stream );
    }

    [NoToLua]
    public static Dictionary<int, TableBase> Parser( System.IO.Stream stream )
    {
        // A repeated id in the stream makes Dictionary.Add throw and stops the parse.
        int count = TableBase.ReadVariant( stream );
        Dictionary<int, TableBase> dataCollection = new Dictionary<int, TableBase>( count );

        for( int i = 0; i < count; ++i )
        {
            AvatarTable table = new AvatarTable();
            table.Deserialize( stream );
            dataCollection.Add( table.id, table );
        }
        return dataCollection;
    }




    /// <summary>
    /// 原始表格类的解析回调函数（程序自动生成）
    /// </summary>
    /// <param name="jsonData"></param>
    [NoToLua]
    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> table = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> container = new Dictionary<int, TableBase>(table.Count);
        foreach (KeyValuePair<object, object> kv in table)
        {
            // The key and row casts are outside the try, so a bad key or row aborts the whole
            // conversion instead of skipping one row.
            int id = (int)kv.Key;
            Dictionary<object, object> val = (Dictionary<object, object>)kv.Value;
            try
            {
                AvatarTable tableItem = new AvatarTable();
                tableItem.id = id;
                // ToString on a null cell throws NullReferenceException, and a missing column
                // throws KeyNotFoundException; both are caught below and drop only this row.
                tableItem.AvatarPrefab = val["AvatarPrefab"].ToString();
                // Unboxing needs an exact boxed int, so a cell held as any other number type
                // throws and drops the row.
                tableItem.AvatarScale = (int)val["AvatarScale"];
                tableItem.BloodBarX = (int)val["BloodBarX"];
                tableItem.BloodBarY = (int)val["BloodBarY"];
                tableItem.BodyTexture = val["BodyTexture"].ToString();
                var effectVal = val["Effects"];
                // Any generic runtime type takes the list path, but the cast below accepts only
                // List<object>; another generic type throws and the row is dropped.
                if(effectVal.GetType().IsGenericType)
                {
                    string tmpStr = string.Empty;
                    var tmpList = (List<object>)val["Effects"];
                    // Joins items with commas and no trailing separator: a list of a, b, c gives
                    // a,b,c. One item gives just that item, and an empty list leaves string.Empty.
                    for(int i = 0;i < tmpList.Count; ++i)
                    {
                        if(i == 0)
                        {
                            tmpStr = tmpList[i].ToString();
                        }
                        else
                        {
                            tmpStr = tmpStr + "," + tmpList[i].ToString();
                        }                        
                    }
                    tableItem.Effects = tmpStr;
                }
                else
                {
                    tableItem.Effects = val["Effects"].ToString();
                }                
                tableItem.HeadTexture = val["HeadTexture"].ToString();
                tableItem.LeftWeapon = val["LeftWeapon"].ToString();
                tableItem.LeftWeaponNode = val["LeftWeaponNode"].ToString();
                tableItem.NamePosX = (int)val["NamePosX"];
                tableItem.NamePosY = (int)val["NamePosY"];
                tableItem.RightWeapon = val["RightWeapon"].ToString();
                tableItem.RightWeaponNode = val["RightWeaponNode"].ToString();
                tableItem.WeaponTexture = val["WeaponTexture"].ToString();
                // Add throws on an id already in the container, and the catch turns that into a
                // log line for this row.
                container.Add(id, tableItem);
            }
            catch (System.Exception e)
            {
                // Logs only the id and stack trace; the row is missing from the returned
                // dictionary, and conversion goes on with the next entry.
                Log.e("解析 AvatarTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return container;
    }
    
}
