// Replacement for the JSONObject library (an outside JSON tree that the project uses for its
// server replies, page parameters and config files). Written from the project's calls: it parses,
// prints, and holds fields, lists, numbers, strings, bools and wrapped C# objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, LONG, OBJECT, ARRAY, BOOL, BAKED }

	public delegate void AddJSONConents(JSONObject self);
	public delegate void FieldNotFound(string name);
	public delegate void GetFieldResponse(JSONObject obj);

	public Type type = Type.NULL;
	public List<JSONObject> list;
	public List<string> keys;
	public string str;
	public object obj;
	public bool b;

	double m_Double;
	long m_Long;
	bool m_IsInt = true;

	public JSONObject() { }

	public JSONObject(Type t)
	{
		type = t;
		if (t == Type.ARRAY || t == Type.OBJECT)
		{
			list = new List<JSONObject>();
			keys = new List<string>();
		}
	}

	public JSONObject(bool b) { type = Type.BOOL; this.b = b; }
	public JSONObject(float f) { type = Type.NUMBER; this.f = f; }
	public JSONObject(double d) { type = Type.NUMBER; m_Double = d; m_Long = (long)d; m_IsInt = false; }
	public JSONObject(int i) { type = Type.NUMBER; n = i; }
	public JSONObject(long l) { type = Type.LONG; n = l; }

	public JSONObject(Dictionary<string, string> dic) : this(Type.OBJECT)
	{
		foreach (KeyValuePair<string, string> kv in dic)
			AddField(kv.Key, CreateStringObject(kv.Value));
	}

	public JSONObject(Dictionary<string, JSONObject> dic) : this(Type.OBJECT)
	{
		foreach (KeyValuePair<string, JSONObject> kv in dic)
			AddField(kv.Key, kv.Value);
	}

	public JSONObject(AddJSONConents content)
	{
		if (content != null)
			content(this);
	}

	public JSONObject(JSONObject[] objs) : this(Type.ARRAY)
	{
		list.AddRange(objs);
	}

	/// <summary>
	/// Parses JSON text. maxDepth -2 means no limit; levels deeper than maxDepth are kept as their
	/// text (BAKED) when storeExcessLevels is set, else dropped. A strict parse throws on bad text,
	/// a lenient one leaves a NULL object.
	/// </summary>
	public JSONObject(string str, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		if (string.IsNullOrEmpty(str))
			return;
		try
		{
			Parser p = new Parser(str, maxDepth, storeExcessLevels);
			p.SkipSpace();
			JSONObject parsed = p.ParseValue(0);
			p.SkipSpace();
			if (p.pos != str.Length)
				throw new FormatException("JSONObject: text after the value at " + p.pos);
			Absorb(parsed);
		}
		catch (FormatException)
		{
			// A strict parse in this stub throws FormatException on any malformed text. In the
			// library, strict only requires the text to start with [ or {, and failing that check
			// leaves a NULL object with a logged warning rather than an exception.
			if (strict)
				throw;
			Clear();
		}
	}

	public static JSONObject nullJO { get { return new JSONObject(Type.NULL); } }
	public static JSONObject newObj { get { return new JSONObject(Type.OBJECT); } }
	public static JSONObject arr { get { return new JSONObject(Type.ARRAY); } }

	public static JSONObject Create() { return new JSONObject(); }
	public static JSONObject Create(Type t) { return new JSONObject(t); }
	public static JSONObject Create(bool val) { return new JSONObject(val); }
	public static JSONObject Create(float val) { return new JSONObject(val); }
	public static JSONObject Create(int val) { return new JSONObject(val); }
	public static JSONObject Create(long val) { return new JSONObject(val); }
	public static JSONObject Create(AddJSONConents content) { return new JSONObject(content); }
	public static JSONObject Create(Dictionary<string, string> dic) { return new JSONObject(dic); }
	public static JSONObject Create(int[] vals) { return CreateArrayJson(vals); }
	public static JSONObject Create(string val, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		return new JSONObject(val, maxDepth, storeExcessLevels, strict);
	}

	public static JSONObject StringObject(string val) { return CreateStringObject(val); }

	public static JSONObject CreateStringObject(string val)
	{
		JSONObject o = new JSONObject();
		o.type = Type.STRING;
		o.str = val;
		return o;
	}

	public static JSONObject CreateBakedObject(string val)
	{
		JSONObject o = new JSONObject();
		o.type = Type.BAKED;
		o.str = val;
		return o;
	}

	/// <summary>Wraps a C# object so it can travel inside a JSON tree (page parameters).</summary>
	public static JSONObject CreateObj(object val)
	{
		JSONObject o = new JSONObject();
		o.obj = val;
		return o;
	}

	public static JSONObject CreateArrayJson(int[] vals)
	{
		JSONObject o = new JSONObject(Type.ARRAY);
		if (vals != null)
			for (int i = 0; i < vals.Length; i++)
				o.Add(vals[i]);
		return o;
	}

	/// <summary>
	/// Turns a decoded message (null, strings, bools, numbers, lists, maps, JSONObjects) into a tree.
	/// Anything else is wrapped as obj.
	/// </summary>
	public static JSONObject toJSONObject(object val)
	{
		if (val == null) return new JSONObject(Type.NULL);
		if (val is JSONObject) return (JSONObject)val;
		if (val is string) return CreateStringObject((string)val);
		if (val is bool) return new JSONObject((bool)val);
		if (val is float) return new JSONObject((float)val);
		if (val is double) return new JSONObject((double)val);
		if (val is decimal) return new JSONObject((double)(decimal)val);
		if (val is long || val is int || val is short || val is sbyte || val is byte || val is ushort || val is uint)
			return new JSONObject(Convert.ToInt64(val));
		if (val is ulong) return new JSONObject((long)(ulong)val);
		if (val is Enum) return new JSONObject(Convert.ToInt64(val));
		IDictionary dic = val as IDictionary;
		if (dic != null)
		{
			JSONObject o = new JSONObject(Type.OBJECT);
			foreach (DictionaryEntry e in dic)
				o.AddField(Convert.ToString(e.Key, CultureInfo.InvariantCulture), toJSONObject(e.Value));
			return o;
		}
		IEnumerable seq = val as IEnumerable;
		if (seq != null)
		{
			JSONObject o = new JSONObject(Type.ARRAY);
			foreach (object e in seq)
				o.Add(toJSONObject(e));
			return o;
		}
		return CreateObj(val);
	}

	public bool isContainer { get { return type == Type.ARRAY || type == Type.OBJECT; } }
	public int Count { get { return list == null ? 0 : list.Count; } }
	public bool isIntNumber { get { return m_IsInt; } }
	public bool IsNumber { get { return type == Type.NUMBER || type == Type.LONG; } }
	public bool IsNull { get { return type == Type.NULL; } }
	public bool IsString { get { return type == Type.STRING; } }
	public bool IsBool { get { return type == Type.BOOL; } }
	public bool IsArray { get { return type == Type.ARRAY; } }
	public bool IsObject { get { return type == Type.OBJECT; } }

	public long n
	{
		get { return m_IsInt ? m_Long : (long)m_Double; }
		set { m_Long = value; m_Double = value; m_IsInt = true; }
	}

	public long l
	{
		get { return n; }
		set { n = value; }
	}

	public int i { get { return (int)n; } }

	public float f
	{
		get { return m_IsInt ? m_Long : (float)m_Double; }
		set { m_Double = value; m_Long = (long)value; m_IsInt = false; }
	}

	public float ParseF()
	{
		if (type == Type.STRING)
			return float.Parse(str, CultureInfo.InvariantCulture);
		return f;
	}

	void MakeContainer(Type t)
	{
		if (list == null) list = new List<JSONObject>();
		if (keys == null) keys = new List<string>();
		if (!isContainer) type = t;
	}

	public void Add(bool val) { Add(new JSONObject(val)); }
	public void Add(float val) { Add(new JSONObject(val)); }
	public void Add(int val) { Add(new JSONObject(val)); }
	public void Add(long val) { Add(new JSONObject(val)); }
	public void Add(string val) { Add(CreateStringObject(val)); }
	public void Add(AddJSONConents content) { Add(new JSONObject(content)); }

	public void Add(JSONObject val)
	{
		if (val == null)
			return;
		MakeContainer(Type.ARRAY);
		list.Add(val);
		// On an OBJECT, this stub keeps the type and files the item under the new count as its
		// key, so a third item gets key 3. The library's Add turns any non-array, objects
		// included, into an ARRAY.
		if (type == Type.OBJECT)
			keys.Add(list.Count.ToString(CultureInfo.InvariantCulture));
	}

	public void AddBoolField(string name, bool val) { AddField(name, new JSONObject(val)); }
	public void AddField(string name, bool val) { AddField(name, new JSONObject(val)); }
	public void AddField(string name, float val) { AddField(name, new JSONObject(val)); }
	public void AddField(string name, double val) { AddField(name, new JSONObject(val)); }
	public void AddField(string name, int val) { AddField(name, new JSONObject(val)); }
	public void AddField(string name, long val) { AddField(name, new JSONObject(val)); }
	public void AddField(string name, string val) { AddField(name, CreateStringObject(val)); }
	public void AddField(string name, AddJSONConents content) { AddField(name, new JSONObject(content)); }
	/// <summary>Strings, numbers, bools and enums become values; any other object travels as obj.</summary>
	public void AddField(string name, object val)
	{
		if (val == null || val is JSONObject || val is string || val is bool || val is Enum || (val is IConvertible && !(val is DateTime)))
			AddField(name, toJSONObject(val));
		else
			AddField(name, CreateObj(val));
	}

	public void AddField(string name, JSONObject val)
	{
		if (val == null)
			return;
		MakeContainer(Type.OBJECT);
		if (type == Type.ARRAY)
		{
			// an array that gets a named field turns into an object; its items get their index as key
			type = Type.OBJECT;
			keys.Clear();
			for (int k = 0; k < list.Count; k++)
				keys.Add(k.ToString(CultureInfo.InvariantCulture));
		}
		keys.Add(name);
		list.Add(val);
	}

	public void SetField(string name, bool val) { SetField(name, new JSONObject(val)); }
	public void SetField(string name, float val) { SetField(name, new JSONObject(val)); }
	public void SetField(string name, int val) { SetField(name, new JSONObject(val)); }
	public void SetField(string name, long val) { SetField(name, new JSONObject(val)); }
	public void SetField(string name, string val) { SetField(name, CreateStringObject(val)); }

	public void SetField(string name, JSONObject val)
	{
		int idx = keys == null ? -1 : keys.IndexOf(name);
		// An existing field is replaced where it stands. The library's SetField removes the field
		// and adds it again, so there the field moves to the end of the key order.
		if (idx >= 0 && val != null)
			list[idx] = val;
		else
		{
			RemoveField(name);
			AddField(name, val);
		}
	}

	public void RemoveField(string name)
	{
		if (keys == null)
			return;
		int idx = keys.IndexOf(name);
		if (idx >= 0)
		{
			keys.RemoveAt(idx);
			list.RemoveAt(idx);
		}
	}

	public JSONObject GetField(string name)
	{
		if (type != Type.OBJECT || keys == null)
			return null;
		int idx = keys.IndexOf(name);
		return idx >= 0 ? list[idx] : null;
	}

	public bool HasField(string name) { return GetField(name) != null; }

	public bool HasFields(string[] names)
	{
		for (int k = 0; k < names.Length; k++)
			if (!HasField(names[k]))
				return false;
		return true;
	}

	bool Found(string name, FieldNotFound fail, out JSONObject field)
	{
		field = GetField(name);
		if (field == null && fail != null)
			fail(name);
		return field != null;
	}

	public bool GetField(ref string field, string name, FieldNotFound fail = null)
	{
		JSONObject o;
		if (!Found(name, fail, out o)) return false;
		field = o.str;
		return true;
	}

	public bool GetField(ref bool field, string name, FieldNotFound fail = null)
	{
		JSONObject o;
		if (!Found(name, fail, out o)) return false;
		field = o.b;
		return true;
	}

	public bool GetField(ref float field, string name, FieldNotFound fail = null)
	{
		JSONObject o;
		if (!Found(name, fail, out o)) return false;
		field = o.f;
		return true;
	}

	public bool GetField(ref int field, string name, FieldNotFound fail = null)
	{
		JSONObject o;
		if (!Found(name, fail, out o)) return false;
		field = (int)o.n;
		return true;
	}

	public bool GetField(ref uint field, string name, FieldNotFound fail = null)
	{
		JSONObject o;
		if (!Found(name, fail, out o)) return false;
		field = (uint)o.n;
		return true;
	}

	public void GetField(string name, GetFieldResponse response, FieldNotFound fail = null)
	{
		JSONObject o;
		if (Found(name, fail, out o) && response != null)
			response(o);
	}

	public JSONObject this[int index]
	{
		get { return list != null && index >= 0 && index < list.Count ? list[index] : null; }
		set { if (list != null && index >= 0 && index < list.Count) list[index] = value; }
	}

	public JSONObject this[string name]
	{
		get { return GetField(name); }
		set { SetField(name, value); }
	}

	public void Clear()
	{
		type = Type.NULL;
		if (list != null) list.Clear();
		if (keys != null) keys.Clear();
		str = null;
		obj = null;
		b = false;
		n = 0;
	}

	/// <summary>Takes over the other object's value; its items are appended to this one's.</summary>
	public void Absorb(JSONObject other)
	{
		if (other == null)
			return;
		if (other.list != null)
		{
			if (list == null) list = new List<JSONObject>();
			list.AddRange(other.list);
		}
		if (other.keys != null)
		{
			if (keys == null) keys = new List<string>();
			keys.AddRange(other.keys);
		}
		type = other.type;
		str = other.str;
		obj = other.obj;
		b = other.b;
		m_Long = other.m_Long;
		m_Double = other.m_Double;
		m_IsInt = other.m_IsInt;
	}

	public JSONObject Copy()
	{
		JSONObject c = new JSONObject();
		c.type = type;
		c.str = str;
		c.obj = obj;
		c.b = b;
		c.m_Long = m_Long;
		c.m_Double = m_Double;
		c.m_IsInt = m_IsInt;
		if (keys != null) c.keys = new List<string>(keys);
		if (list != null)
		{
			c.list = new List<JSONObject>(list.Count);
			for (int k = 0; k < list.Count; k++)
				c.list.Add(list[k] == null ? null : list[k].Copy());
		}
		return c;
	}

	/// <summary>Object fields of the other object replace or join this one's; array items are appended.</summary>
	public void Merge(JSONObject other)
	{
		if (other == null)
			return;
		if (type == Type.OBJECT && other.type == Type.OBJECT)
		{
			for (int k = 0; k < other.list.Count; k++)
			{
				JSONObject mine = GetField(other.keys[k]);
				if (mine != null && mine.isContainer && other.list[k].type == mine.type)
					mine.Merge(other.list[k]);
				else
					SetField(other.keys[k], other.list[k]);
			}
		}
		else if (type == Type.ARRAY && other.type == Type.ARRAY)
		{
			// Arrays are merged here by appending every item of the other. The library instead
			// merges them item by item in place, and refuses with a logged error when the other
			// array is longer.
			list.AddRange(other.list);
		}
		else
		{
			// When the types differ, this stub replaces its whole value with a copy of the other.
			// The library takes the other's value only when this one is NULL and otherwise leaves
			// it unchanged.
			Clear();
			Absorb(other.Copy());
		}
	}

	public void Bake()
	{
		if (type == Type.BAKED)
			return;
		string text = Print();
		Clear();
		type = Type.BAKED;
		str = text;
	}

	public IEnumerable BakeAsync()
	{
		Bake();
		yield return null;
	}

	public Dictionary<string, string> ToDictionary()
	{
		if (type != Type.OBJECT)
			return null;
		Dictionary<string, string> result = new Dictionary<string, string>();
		for (int k = 0; k < list.Count; k++)
		{
			JSONObject v = list[k];
			switch (v.type)
			{
				case Type.STRING: result[keys[k]] = v.str; break;
				case Type.NUMBER:
				case Type.LONG: result[keys[k]] = v.NumberText(); break;
				// Bools become lowercase true or false here. The library appends the bool to an
				// empty string, which gives True or False.
				case Type.BOOL: result[keys[k]] = v.b ? "true" : "false"; break;
			}
		}
		return result;
	}

	public static UnityEngine.Vector3 ParseVector3FromJson(JSONObject json)
	{
		float[] v = ParseFloatArrayFromJson(json);
		return new UnityEngine.Vector3 { x = v.Length > 0 ? v[0] : 0f, y = v.Length > 1 ? v[1] : 0f, z = v.Length > 2 ? v[2] : 0f };
	}

	public static UnityEngine.Vector3 ParseVector2FromJson(JSONObject json)
	{
		float[] v = ParseFloatArrayFromJson(json);
		return new UnityEngine.Vector3 { x = v.Length > 0 ? v[0] : 0f, y = v.Length > 1 ? v[1] : 0f };
	}

	public static float[] ParseFloatArrayFromJson(JSONObject json)
	{
		if (json == null || json.list == null)
			return new float[0];
		float[] result = new float[json.list.Count];
		for (int k = 0; k < result.Length; k++)
			result[k] = json.list[k].ParseF();
		return result;
	}

	string NumberText()
	{
		if (m_IsInt)
			return m_Long.ToString(CultureInfo.InvariantCulture);
		// NaN and infinities print as 0 here, whereas the library prints them as quoted marker
		// strings.
		if (double.IsNaN(m_Double) || double.IsInfinity(m_Double))
			return "0";
		return m_Double.ToString("R", CultureInfo.InvariantCulture);
	}

	public string Print(bool pretty = false)
	{
		StringBuilder sb = new StringBuilder();
		Print(sb, pretty, 0);
		return sb.ToString();
	}

	public IEnumerable<string> PrintAsync(bool pretty = false)
	{
		// The text is built at once and yielded as a single item. The library's PrintAsync yields
		// null between slices of work and gives the text as its last item.
		yield return Print(pretty);
	}

	public override string ToString() { return Print(); }
	public string ToString(bool pretty) { return Print(pretty); }

	void Print(StringBuilder sb, bool pretty, int depth)
	{
		switch (type)
		{
			case Type.BAKED: sb.Append(str); break;
			// Strings are escaped when printed and unescaped in ParseString. The library keeps
			// escape sequences as raw text in str and writes str between quotes unchanged, so the
			// two differ on any string holding a quote, backslash or control character.
			case Type.STRING: Quote(sb, str); break;
			case Type.NUMBER:
			case Type.LONG: sb.Append(NumberText()); break;
			case Type.BOOL: sb.Append(b ? "true" : "false"); break;
			case Type.OBJECT:
			case Type.ARRAY:
				bool isObj = type == Type.OBJECT;
				sb.Append(isObj ? '{' : '[');
				for (int k = 0; k < list.Count; k++)
				{
					if (k > 0) sb.Append(',');
					if (pretty) { sb.Append('\n'); sb.Append('\t', depth + 1); }
					if (isObj)
					{
						Quote(sb, keys[k]);
						sb.Append(pretty ? ": " : ":");
					}
					if (list[k] == null) sb.Append("null");
					else list[k].Print(sb, pretty, depth + 1);
				}
				if (pretty && list.Count > 0) { sb.Append('\n'); sb.Append('\t', depth); }
				sb.Append(isObj ? '}' : ']');
				break;
			default:
				sb.Append("null");
				break;
		}
	}

	static void Quote(StringBuilder sb, string s)
	{
		sb.Append('"');
		if (s != null)
		{
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
		}
		sb.Append('"');
	}

	class Parser
	{
		readonly string s;
		readonly int maxDepth;
		readonly bool storeExcess;
		public int pos;

		public Parser(string s, int maxDepth, bool storeExcess)
		{
			this.s = s;
			this.maxDepth = maxDepth;
			this.storeExcess = storeExcess;
		}

		FormatException Error(string what)
		{
			return new FormatException("JSONObject: " + what + " at " + pos);
		}

		public void SkipSpace()
		{
			while (pos < s.Length && char.IsWhiteSpace(s[pos]))
				pos++;
		}

		public JSONObject ParseValue(int depth)
		{
			if (pos >= s.Length)
				throw Error("unexpected end");
			char c = s[pos];
			if (c == '{' || c == '[')
			{
				if (maxDepth != -2 && depth > maxDepth)
				{
					int start = pos;
					SkipContainer();
					return storeExcess ? CreateBakedObject(s.Substring(start, pos - start)) : null;
				}
				return c == '{' ? ParseObject(depth) : ParseArray(depth);
			}
			if (c == '"')
				return CreateStringObject(ParseString());
			if (Match("true")) return new JSONObject(true);
			if (Match("false")) return new JSONObject(false);
			if (Match("null")) return new JSONObject(Type.NULL);
			return ParseNumber();
		}

		bool Match(string word)
		{
			if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0)
				return false;
			pos += word.Length;
			return true;
		}

		void SkipContainer()
		{
			int level = 0;
			do
			{
				char c = s[pos];
				if (c == '"') { ParseString(); continue; }
				if (c == '{' || c == '[') level++;
				else if (c == '}' || c == ']') level--;
				pos++;
			} while (level > 0 && pos < s.Length);
			if (level > 0)
				throw Error("unclosed container");
		}

		JSONObject ParseObject(int depth)
		{
			JSONObject o = new JSONObject(Type.OBJECT);
			pos++;
			SkipSpace();
			if (pos < s.Length && s[pos] == '}') { pos++; return o; }
			while (true)
			{
				SkipSpace();
				if (pos >= s.Length || s[pos] != '"')
					throw Error("field name expected");
				string key = ParseString();
				SkipSpace();
				if (pos >= s.Length || s[pos] != ':')
					throw Error("':' expected");
				pos++;
				SkipSpace();
				JSONObject v = ParseValue(depth + 1);
				if (v != null)
				{
					o.keys.Add(key);
					o.list.Add(v);
				}
				SkipSpace();
				if (pos < s.Length && s[pos] == ',') { pos++; continue; }
				if (pos < s.Length && s[pos] == '}') { pos++; return o; }
				throw Error("',' or '}' expected");
			}
		}

		JSONObject ParseArray(int depth)
		{
			JSONObject o = new JSONObject(Type.ARRAY);
			pos++;
			SkipSpace();
			if (pos < s.Length && s[pos] == ']') { pos++; return o; }
			while (true)
			{
				SkipSpace();
				JSONObject v = ParseValue(depth + 1);
				if (v != null)
					o.list.Add(v);
				SkipSpace();
				if (pos < s.Length && s[pos] == ',') { pos++; continue; }
				if (pos < s.Length && s[pos] == ']') { pos++; return o; }
				throw Error("',' or ']' expected");
			}
		}

		string ParseString()
		{
			StringBuilder sb = new StringBuilder();
			pos++;
			while (pos < s.Length)
			{
				char c = s[pos++];
				if (c == '"')
					return sb.ToString();
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				if (pos >= s.Length)
					break;
				char e = s[pos++];
				switch (e)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						if (pos + 4 > s.Length)
							throw Error("bad \\u escape");
						sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
						pos += 4;
						break;
					default: sb.Append(e); break;
				}
			}
			throw Error("unclosed string");
		}

		JSONObject ParseNumber()
		{
			int start = pos;
			bool isInt = true;
			while (pos < s.Length)
			{
				char c = s[pos];
				if (c == '.' || c == 'e' || c == 'E') isInt = false;
				else if (!(char.IsDigit(c) || c == '-' || c == '+')) break;
				pos++;
			}
			string text = s.Substring(start, pos - start);
			long lv;
			if (isInt && long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out lv))
			{
				JSONObject o = new JSONObject(Type.NUMBER);
				o.n = lv;
				return o;
			}
			double dv;
			if (text.Length > 0 && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out dv))
				return new JSONObject(dv);
			throw Error("value expected");
		}
	}
}
