/*
 * Holds, per id, lists of upgrade attribute entries grouped under integer keys, and moves them
 * between a binary stream and decoded JSON. Each entry is a nested struct with its own Serialize
 * and Deserialize. The table methods call these once per list element, after writing the key and
 * the list length. Converter treats every key of a row dictionary as a group key whose value is a
 * list of entry dictionaries, so rows carry no other fields.
 */
using System;
using System.Collections.Generic;
using System.IO;

//军团升级属性表
public class ShipLevelupAttrTable : TableBase
{
	public ShipLevelupAttrTable () {}

    /// <summary>
    /// As a value type, entries copied out of a list are separate copies, though each copy still
    /// holds the same SingleAttr list reference.
    /// </summary>
    public struct stShipLevelupAttrParam
    {
        //佣兵Id
        public int SpecialFellow { get; set; }

        //属性加成
        public List<int> SingleAttr { get; set; }

	    //帐篷Icon
    	public string Icon { get; set; }

    	//名字
        public string PackName { get; set; }

		public void Dispose() {
			if( this.SingleAttr != null ) {
				this.SingleAttr.Clear();
				this.SingleAttr = null;
			}
		}

		/// <summary>
		/// The layout per entry is SpecialFellow, attribute count, each attribute, Icon, then
		/// PackName. A null list is written as count 0 and reads back as an empty list.
		/// </summary>
		public void Serialize(ref Stream stream) {
			TableBase.WriteInteger(ref stream, SpecialFellow);
			int count = this.SingleAttr == null ? 0 : this.SingleAttr.Count;
            TableBase.WriteVariant(ref stream, count);
            for( int i = 0; i < count; i++ ) {
				TableBase.WriteInteger(ref stream, this.SingleAttr[i]);
			}
			TableBase.WriteString(ref stream, Icon);
			TableBase.WriteString(ref stream, PackName);
		}

		public void Deserialize(Stream stream) {
			SpecialFellow = TableBase.ReadInteger(stream);
            int count = TableBase.ReadVariant(stream);
			// An existing list is cleared and reused, so earlier contents never survive a second
			// read.
			if( this.SingleAttr == null ) {
                this.SingleAttr = new List<int>( count );
			} else {
                this.SingleAttr.Clear();
			}
			for( int i = 0; i < count; ++i )
			{
				int e = TableBase.ReadInteger(stream);
				this.SingleAttr.Add(e);
			}
			Icon = TableBase.ReadString(stream);
			PackName = TableBase.ReadString(stream);
		}
    }

	//等级限制
	public Dictionary<int, List<stShipLevelupAttrParam>> data { get; private set; }

	public override void Dispose()
	{
		if( this.data != null ) {
			foreach (KeyValuePair<int, List<stShipLevelupAttrParam>> pair in this.data)
			{
				List<stShipLevelupAttrParam> value = pair.Value;
				for (int i=0; i<value.Count; i++) {
					value[i].Dispose();
				} 
				value.Clear();
			}
			this.data.Clear();
			this.data = null;
		}
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger (id);
		// Example: one key 5 whose list holds one entry with SingleAttr [3, 7] writes id, 1, 5, 1,
		// then SpecialFellow, 2, 3, 7, Icon, PackName.
		int count = this.data == null ? 0 : this.data.Count;
		TableBase.WriteVariant(ref this.stream, count);
		foreach (KeyValuePair<int, List<stShipLevelupAttrParam>> pair in this.data)
    	{
            this.WriteInteger(pair.Key);
			List<stShipLevelupAttrParam> value = pair.Value;
			// A null group list is written with count 0 and reads back as an empty list.
			int paramCount = value == null ? 0 : value.Count;
			TableBase.WriteVariant(ref this.stream, paramCount);
			for (int i=0; i<paramCount; i++) {
			    value[i].Serialize(ref stream);
			}
		}
	}

	public override void Deserialize(Stream stream)
	{
		id = TableBase.ReadInteger (stream);
		int count = TableBase.ReadVariant (stream);
		// An existing dictionary is cleared rather than replaced, so calling Deserialize on a
		// reused instance drops old groups first.
		if( this.data == null ) {
			this.data = new Dictionary<int, List<stShipLevelupAttrParam>>( count );
		} else {
			this.data.Clear();
		}
		for( int i = 0; i < count; ++i )
		{
			int e = TableBase.ReadInteger(stream);
			int listcount = TableBase.ReadVariant (stream);
			List<stShipLevelupAttrParam> value = new List<stShipLevelupAttrParam>( listcount );
			for (int j=0; j<listcount; j++) {
				stShipLevelupAttrParam param = new stShipLevelupAttrParam();
				param.Deserialize(stream);
				value.Add(param);
			}
			// A group key repeated in the stream makes Add throw.
			this.data.Add(e, value);
		}
	}

	public static Dictionary<int, TableBase> Parser(Stream stream)
    {
		int count = TableBase.ReadVariant(stream);
		Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(count);
        for (int i = 0; i < count; ++i)
        {
            ShipLevelupAttrTable e = new ShipLevelupAttrTable();
            e.Deserialize(stream);
            table.Add(e.id, e);
        }
        return table;
    }

    public static Dictionary<int, TableBase> Converter(object jsonData)
    {
        if (jsonData == null)
        {
            return null;
        }
        Dictionary<object, object> source = (Dictionary<object, object>)jsonData;
        Dictionary<int, TableBase> table = new Dictionary<int, TableBase>(source.Count);
        foreach (KeyValuePair<object, object> pair in source)
        {
            // These casts are outside the try, so a bad outer key or row type aborts the whole
            // conversion.
            int id = (int)pair.Key;
            Dictionary<object, object> dict = (Dictionary<object, object>)pair.Value;
            try
            {
                ShipLevelupAttrTable entry = new ShipLevelupAttrTable();
                entry.id = id;
				if( entry.data == null ) {
					entry.data = new Dictionary<int, List<stShipLevelupAttrParam>>( dict.Count );
				} else {
					entry.data.Clear();
				}
				foreach (KeyValuePair<object, object> pairin in dict)
				{
				    // Each inner key must be an int group id and its value a list. Any cast
				    // failure or missing entry field throws, and the whole row is logged and
				    // skipped.
				    int idin = (int)pairin.Key;
				    List<object> listdict = (List<object>)pairin.Value;
					List<stShipLevelupAttrParam> value = new List<stShipLevelupAttrParam>(listdict.Count);
					for (int i=0; i<listdict.Count; ++i) {
						Dictionary<object, object> subdict = (Dictionary<object, object>)listdict[i];
						stShipLevelupAttrParam param = new stShipLevelupAttrParam();
						param.SpecialFellow = (int)subdict["SpecialFellow"];
						List<object> singleAttrs = (List<object>)subdict["SingleAttr"];
						List<int> port = new List<int>( singleAttrs.Count );
						for (int j=0; j<singleAttrs.Count; j++) {
							// Attribute values are cast one by one, so a single non-int element
							// fails the whole row.
							port.Add( (int) singleAttrs[j] );
						}
						param.SingleAttr = port;
						param.Icon = (string)subdict["Icon"];
						param.PackName = (string)subdict["PackName"];
						value.Add(param);
					}
					entry.data.Add(idin, value);
				 }
                table.Add(id, entry);
            } 
            catch (Exception e)
            {
                Log.e("解析 ShipLevelupAttrTable 表格失败：{0}, {1}", id, e.StackTrace);
            }
        }
        return table;
    }

}
