// Replacement for the MiniJSON library (MiniJSON.Json) that src/TpSdk/TpSdkTools.cs uses: text to
// and from plain objects (Dictionary<string, object>, List<object>, string, long, double, bool, null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Returns null when the text is not valid JSON.</summary>
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			int pos = 0;
			try
			{
				object value = ParseValue(json, ref pos);
				SkipSpace(json, ref pos);
				// Text after the first value makes the whole result null here. MiniJSON returns
				// the first value and ignores whatever follows it.
				return pos == json.Length ? value : null;
			}
			catch (FormatException)
			{
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			StringBuilder sb = new StringBuilder();
			Write(sb, obj);
			return sb.ToString();
		}

		static void SkipSpace(string s, ref int pos)
		{
			while (pos < s.Length && char.IsWhiteSpace(s[pos])) pos++;
		}

		static object ParseValue(string s, ref int pos)
		{
			SkipSpace(s, ref pos);
			if (pos >= s.Length) throw new FormatException();
			char c = s[pos];
			if (c == '{')
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				pos++;
				SkipSpace(s, ref pos);
				if (pos < s.Length && s[pos] == '}') { pos++; return dict; }
				while (true)
				{
					SkipSpace(s, ref pos);
					string key = ParseString(s, ref pos);
					SkipSpace(s, ref pos);
					if (pos >= s.Length || s[pos++] != ':') throw new FormatException();
					dict[key] = ParseValue(s, ref pos);
					SkipSpace(s, ref pos);
					if (pos >= s.Length) throw new FormatException();
					char d = s[pos++];
					if (d == '}') return dict;
					if (d != ',') throw new FormatException();
				}
			}
			if (c == '[')
			{
				List<object> list = new List<object>();
				pos++;
				SkipSpace(s, ref pos);
				if (pos < s.Length && s[pos] == ']') { pos++; return list; }
				while (true)
				{
					list.Add(ParseValue(s, ref pos));
					SkipSpace(s, ref pos);
					if (pos >= s.Length) throw new FormatException();
					char d = s[pos++];
					if (d == ']') return list;
					if (d != ',') throw new FormatException();
				}
			}
			if (c == '"') return ParseString(s, ref pos);
			if (string.CompareOrdinal(s, pos, "true", 0, 4) == 0) { pos += 4; return true; }
			if (string.CompareOrdinal(s, pos, "false", 0, 5) == 0) { pos += 5; return false; }
			if (string.CompareOrdinal(s, pos, "null", 0, 4) == 0) { pos += 4; return null; }
			int start = pos;
			while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0) pos++;
			string num = s.Substring(start, pos - start);
			long l;
			if (num.IndexOfAny(new[] { '.', 'e', 'E' }) < 0 && long.TryParse(num, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
				return l;
			double dv;
			if (double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out dv))
				return dv;
			throw new FormatException();
		}

		static string ParseString(string s, ref int pos)
		{
			if (pos >= s.Length || s[pos] != '"') throw new FormatException();
			pos++;
			StringBuilder sb = new StringBuilder();
			while (pos < s.Length)
			{
				char c = s[pos++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				if (pos >= s.Length) break;
				char e = s[pos++];
				switch (e)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						if (pos + 4 > s.Length) throw new FormatException();
						sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
						pos += 4;
						break;
					default: sb.Append(e); break;
				}
			}
			throw new FormatException();
		}

		static void Write(StringBuilder sb, object obj)
		{
			if (obj == null) { sb.Append("null"); return; }
			if (obj is string || obj is char) { WriteString(sb, obj.ToString()); return; }
			if (obj is bool) { sb.Append((bool)obj ? "true" : "false"); return; }
			if (obj is float) { sb.Append(((float)obj).ToString("R", CultureInfo.InvariantCulture)); return; }
			if (obj is double) { sb.Append(((double)obj).ToString("R", CultureInfo.InvariantCulture)); return; }
			// An enum is written as its number here, while MiniJSON writes its name as a string.
			if (obj is Enum) { sb.Append(Convert.ToInt64(obj).ToString(CultureInfo.InvariantCulture)); return; }
			if (obj is IConvertible && !(obj is DateTime)) { sb.Append(Convert.ToString(obj, CultureInfo.InvariantCulture)); return; }
			IDictionary dict = obj as IDictionary;
			if (dict != null)
			{
				sb.Append('{');
				bool first = true;
				foreach (DictionaryEntry e in dict)
				{
					if (!first) sb.Append(',');
					first = false;
					WriteString(sb, e.Key.ToString());
					sb.Append(':');
					Write(sb, e.Value);
				}
				sb.Append('}');
				return;
			}
			IEnumerable list = obj as IEnumerable;
			if (list != null)
			{
				sb.Append('[');
				bool first = true;
				foreach (object e in list)
				{
					if (!first) sb.Append(',');
					first = false;
					Write(sb, e);
				}
				sb.Append(']');
				return;
			}
			WriteString(sb, obj.ToString());
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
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
			sb.Append('"');
		}
	}
}
