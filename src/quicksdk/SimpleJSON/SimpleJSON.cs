/*
 * Implements the JSON object node, a string-keyed map of child nodes, together with a static Parse
 * entry point that hands off to JSONNode.Parse. Lookups, removal, text output and binary output
 * all go through the one dictionary, so they share its enumeration order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace quicksdk.SimpleJSON
{
	public class JSONClass : JSONNode, IEnumerable
	{
		private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get {
				// A missing key gets a JSONLazyCreator built from this node and the key; nothing
				// is added to m_Dict here.
				if (m_Dict.ContainsKey(aKey))
					return m_Dict[aKey];
				else
					return new JSONLazyCreator (this, aKey);
			}
			set {
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = value;
				else
					m_Dict.Add(aKey, value);
			}
		}

		public override JSONNode this[int aIndex]
		{
			get {
				// Position follows the dictionary's enumeration order, and ElementAt walks it from
				// the start each time. An index outside the range gives null on get and is ignored
				// on set.
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return null;
				return m_Dict.ElementAt(aIndex).Value;
			}
			set {
				if (aIndex < 0 || aIndex >= m_Dict.Count)
					return;
				string key = m_Dict.ElementAt(aIndex).Key;
				m_Dict[key] = value;
			}
		}

		public override int Count
		{
			get { return m_Dict.Count; }
		}

		public override void Add(string aKey, JSONNode aItem)
		{
			if (!string.IsNullOrEmpty(aKey))
			{
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = aItem;
				else
					m_Dict.Add(aKey, aItem);
			}
			else
				m_Dict.Add(Guid.NewGuid().ToString(), aItem);
		}

		public override JSONNode Remove(string aKey)
		{
			if (!m_Dict.ContainsKey(aKey))
				return null;
			JSONNode tmp = m_Dict[aKey];
			m_Dict.Remove(aKey);
			return tmp;
		}

		public override JSONNode Remove(int aIndex)
		{
			if (aIndex < 0 || aIndex >= m_Dict.Count)
				return null;
			var item = m_Dict.ElementAt(aIndex);
			m_Dict.Remove(item.Key);
			return item.Value;
		}

		public override JSONNode Remove(JSONNode aNode)
		{
			try
			{
				// First throws when no value equals aNode; the catch turns that into a null
				// result.
				var item = m_Dict.Where(k => k.Value == aNode).First();
				m_Dict.Remove(item.Key);
				return aNode;
			}
			catch
			{
				return null;
			}
		}

		public override IEnumerable<JSONNode> Childs
		{
			get {
				foreach(KeyValuePair<string, JSONNode> N in m_Dict)
					yield return N.Value;
			}
		}

		public IEnumerator GetEnumerator()
		{
			foreach(KeyValuePair<string, JSONNode> N in m_Dict)
				yield return N;
		}

		public override string ToString()
		{
			string tmp = "{";
			foreach(KeyValuePair<string, JSONNode> N in m_Dict)
			{
				// The separator is added only after the first entry; "{" alone has length 1.
				if (tmp.Length > 2)
					tmp += ", ";
				tmp += "\"" + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString();
			}
			tmp +=  "}";
			return tmp;
		}

		public override string ToString(string aPrefix)
		{
			string tmp = "{ ";
			foreach(KeyValuePair<string, JSONNode> N in m_Dict)
			{
				if (tmp.Length > 3)
					tmp += ", ";
				tmp += "\n" + aPrefix + "   ";
				tmp += "\"" + JSONNode.Escape(N.Key) + "\" : " + N.Value.ToString(aPrefix + "   ");
			}
			tmp +=  "\n" + aPrefix + "}";
			return tmp;
		}

		public override void Serialize (System.IO.BinaryWriter aWriter)
		{
			// Writes a Class tag byte, the entry count, then each key followed by its child's own
			// serialization.
			aWriter.Write((byte)JSONBinaryTag.Class);
			aWriter.Write(m_Dict.Count);
			foreach(string K in m_Dict.Keys)
			{
				aWriter.Write(K);
				m_Dict[K].Serialize(aWriter);
			}
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}
}
