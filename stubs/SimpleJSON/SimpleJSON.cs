// Replacement for the parts of the SimpleJSON library that src/quicksdk/SimpleJSON/SimpleJSON.cs
// (its JSONClass and JSON.Parse) builds on: the node base with its parser and printer, arrays,
// plain values, the lazy creator that a missing key hands out, and the binary tags.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

// The library's own namespace: two pages import it without using a type from it.
namespace SimpleJSON { }

namespace quicksdk.SimpleJSON
{
	public enum JSONBinaryTag : byte { Array = 1, Class = 2, Value = 3 }

	public class JSONNode
	{
		public virtual JSONNode this[string aKey] { get { return null; } set { } }
		public virtual JSONNode this[int aIndex] { get { return null; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual string Value { get { return ""; } set { } }
		public virtual void Add(string aKey, JSONNode aItem) { }
		public virtual JSONNode Remove(string aKey) { return null; }
		public virtual JSONNode Remove(int aIndex) { return null; }
		public virtual JSONNode Remove(JSONNode aNode) { return aNode; }
		public virtual IEnumerable<JSONNode> Childs { get { yield break; } }
		public override string ToString() { return "JSONNode"; }
		public virtual string ToString(string aPrefix) { return ToString(); }
		public virtual void Serialize(BinaryWriter aWriter) { }

		public int AsInt
		{
			get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		}

		public bool AsBool
		{
			get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); }
		}

		public static implicit operator JSONNode(string s) { return new JSONData(s); }
		/// <summary>
		/// A missing key or index reads as a JSONLazyCreator. This stub has no == overload, so that
		/// node converts to an empty string here. In SimpleJSON a lazy creator compares equal to
		/// null, so the same read gives null, and a null check on it succeeds.
		/// </summary>
		public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

		public static string Escape(string aText)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in aText)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>Parses JSON text into classes, arrays and values (values keep their text).</summary>
		public static JSONNode Parse(string aJSON)
		{
			Stack<JSONNode> stack = new Stack<JSONNode>();
			JSONNode ctx = null;
			StringBuilder token = new StringBuilder();
			string tokenName = "";
			bool quoted = false, hadToken = false;
			for (int i = 0; i < aJSON.Length; i++)
			{
				char c = aJSON[i];
				if (quoted && c != '"' && c != '\\')
				{
					token.Append(c);
					continue;
				}
				switch (c)
				{
					case '{':
					case '[':
						JSONNode node = c == '{' ? (JSONNode)new JSONClass() : new JSONArray();
						if (ctx != null)
							ctx.Add(tokenName, node);
						stack.Push(node);
						ctx = node;
						tokenName = "";
						token.Length = 0;
						hadToken = false;
						break;
					case '}':
					case ']':
						if (stack.Count == 0)
							throw new System.Exception("JSON Parse: Too many closing brackets");
						if (hadToken)
							ctx.Add(tokenName, new JSONData(token.ToString()));
						tokenName = "";
						token.Length = 0;
						hadToken = false;
						JSONNode done = stack.Pop();
						if (stack.Count == 0)
							return done;
						ctx = stack.Peek();
						break;
					case ':':
						tokenName = token.ToString();
						token.Length = 0;
						hadToken = false;
						break;
					case '"':
						quoted = !quoted;
						hadToken = true;
						break;
					case ',':
						if (hadToken)
							ctx.Add(tokenName, new JSONData(token.ToString()));
						tokenName = "";
						token.Length = 0;
						hadToken = false;
						break;
					case '\\':
						char e = aJSON[++i];
						switch (e)
						{
							case 'n': token.Append('\n'); break;
							case 'r': token.Append('\r'); break;
							case 't': token.Append('\t'); break;
							case 'b': token.Append('\b'); break;
							case 'f': token.Append('\f'); break;
							case 'u':
								token.Append((char)int.Parse(aJSON.Substring(i + 1, 4), NumberStyles.HexNumber));
								i += 4;
								break;
							default: token.Append(e); break;
						}
						break;
					default:
						if (!char.IsWhiteSpace(c))
						{
							token.Append(c);
							hadToken = true;
						}
						break;
				}
			}
			if (quoted || stack.Count > 0)
				throw new System.Exception("JSON Parse: unclosed quote or bracket");
			// Text with no bracket at all gives a JSONData of that text here, and an unclosed
			// bracket throws. SimpleJSON returns its current container, which is null in the first
			// case, and checks only the quotes.
			return hadToken ? new JSONData(token.ToString()) : ctx;
		}
	}

	public class JSONArray : JSONNode
	{
		private List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_List.Count ? new JSONLazyCreator(this) : m_List[aIndex]; }
			set { if (aIndex < 0 || aIndex >= m_List.Count) m_List.Add(value); else m_List[aIndex] = value; }
		}

		public override JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this); }
			set { m_List.Add(value); }
		}

		public override int Count { get { return m_List.Count; } }
		public override void Add(string aKey, JSONNode aItem) { m_List.Add(aItem); }

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= m_List.Count)
				return null;
			JSONNode tmp = m_List[aIndex];
			m_List.RemoveAt(aIndex);
			return tmp;
		}

		public override JSONNode Remove(JSONNode aNode) { m_List.Remove(aNode); return aNode; }
		public override IEnumerable<JSONNode> Childs { get { return m_List; } }

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("[ ");
			for (int i = 0; i < m_List.Count; i++)
				sb.Append(i > 0 ? ", " : "").Append(m_List[i].ToString());
			return sb.Append(" ]").ToString();
		}

		public override void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONBinaryTag.Array);
			aWriter.Write(m_List.Count);
			foreach (JSONNode n in m_List)
				n.Serialize(aWriter);
		}
	}

	public class JSONData : JSONNode
	{
		private string m_Data;

		public JSONData(string aData) { m_Data = aData; }
		public override string Value { get { return m_Data; } set { m_Data = value; } }
		public override string ToString() { return "\"" + Escape(m_Data) + "\""; }

		/// <summary>
		/// Every value is written with the plain Value tag and its text, and the tag enum here has
		/// no other value tags. SimpleJSON writes integers, doubles, floats and booleans that
		/// round-trip under their own typed tags.
		/// </summary>
		public override void Serialize(BinaryWriter aWriter)
		{
			aWriter.Write((byte)JSONBinaryTag.Value);
			aWriter.Write(m_Data);
		}
	}

	/// <summary>What a missing key or index reads as: empty, and setting it adds the value to its owner.</summary>
	public class JSONLazyCreator : JSONNode
	{
		private JSONNode m_Node;
		private string m_Key;

		public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; }
		public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

		public override JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this, aKey); }
			set { JSONClass c = new JSONClass(); c.Add(aKey, value); m_Node.Add(m_Key, c); }
		}

		public override JSONNode this[int aIndex]
		{
			get { return new JSONLazyCreator(this); }
			set { JSONArray a = new JSONArray(); a.Add(null, value); m_Node.Add(m_Key, a); }
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			JSONClass c = new JSONClass();
			c.Add(aKey, aItem);
			m_Node.Add(m_Key, c);
		}

		public override string ToString() { return ""; }
		public override string ToString(string aPrefix) { return ""; }
	}
}
