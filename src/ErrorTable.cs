/*
 * Maps each error id to a description text and an integer error type. Parser loads them from a
 * binary stream and Converter from a decoded JSON dictionary. Serialize writes id, Description and
 * ErrorType in the order Deserialize reads them.
 */
using System.Collections.Generic;
using System.IO;

public class ErrorTable : TableBase
{
	public string Description { get; private set; }

	public int ErrorType { get; private set; }


	#region implemented abstract members of TableBase
	public override void Dispose()
	{
	
	}

	public override void Serialize(ref Stream stream)
	{
		this.stream = stream;

		this.WriteInteger(id);

		this.WriteString(Description);

		this.WriteInteger(ErrorType);
	}

	public override void Deserialize(Stream stream)
	{
		id = ReadInteger(stream);

		Description = ReadString(stream);

		ErrorType = ReadInteger(stream);
	}
	#endregion


	public static Dictionary<int, TableBase> Parser(Stream stream)
	{
		// A repeated id in the stream makes Add throw and aborts the parse.
		int size = ReadVariant(stream);
		Dictionary<int, TableBase> dict = new Dictionary<int, TableBase>(size);
		for(int i = 0; i < size; ++i)
		{
			var res = new ErrorTable();
			res.Deserialize(stream);
			dict.Add(res.id, res);
		}
		return dict;
	}

    public static Dictionary<int, TableBase> Converter(object jsonData)
	{
        if (jsonData == null)
        {
            return null;
        }
		var dict = (Dictionary<object, object>)jsonData;
		var res = new Dictionary<int, TableBase>(dict.Count);
		foreach(var item in dict)
		{
			var id = (int)item.Key;
			var data = (Dictionary<object, object>)item.Value;
			try
			{
				var prop = new ErrorTable();
				prop.id = id;

                // ToString accepts a Description value of any type, such as a number. A null value
                // throws, and the catch logs and skips the id.
                prop.Description = data["Description"].ToString();

                prop.ErrorType = (int)data["ErrorType"];

				res.Add(id, prop);
			}
			catch (System.Exception e)
			{
                Log.e("解析 ErrorTable 表格失败：{0}, {1}", id, e.StackTrace);
			}
		}
		return res;
	}
}
