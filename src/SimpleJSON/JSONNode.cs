#region using
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
#endregion using


namespace SimpleJSON
{
#region JSONBinaryTag
	public enum JSONBinaryTag {
		Array = 1,
		Class = 2,
		Value = 3,
		IntValue = 4,
		DoubleValue = 5,
		BoolValue = 6,
		FloatValue = 7,
	}
#endregion JSONBinaryTag

#region JSONNode

	//Base of all nodes; these are the empty defaults the subclasses override.
	public class JSONNode {
#region common interface
		public virtual JSONNode this[int aIndex] { get { return null; } set { } }
		public virtual JSONNode this[string aKey] { get { return null; } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }

		public virtual void Add(string aKey, JSONNode aItem) { }
		public virtual void Add(JSONNode aItem) { Add("", aItem); }

		public virtual JSONNode Remove(string aKey) { return null; }
		public virtual JSONNode Remove(int aIndex) { return null; }
		public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

		public virtual IEnumerable<JSONNode> Childs { get { yield break; } }

		public override string ToString() { return "JSONNode"; }
		public virtual string ToString(string aPrefix) { return "JSONNode"; }

		// A node without its own layout is written as a plain Value.
		public virtual void Serialize(BinaryWriter aWriter) {
			aWriter.Write((byte)JSONBinaryTag.Value);
			aWriter.Write(Value ?? "");
		}
#endregion common interface

#region typecasting properties
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		// Getters give 0 / false when Value does not parse; setters write invariant text.
		public virtual int AsInt {
			get { int v; int.TryParse(Value, NumberStyles.Integer, Inv, out v); return v; }
			set { Value = value.ToString(Inv); }
		}

		public virtual float AsFloat {
			get { float v; float.TryParse(Value, NumberStyles.Float, Inv, out v); return v; }
			set { Value = value.ToString(Inv); }
		}

		public virtual double AsDouble {
			get { double v; double.TryParse(Value, NumberStyles.Float, Inv, out v); return v; }
			set { Value = value.ToString(Inv); }
		}

		// Text that is not "true"/"false" counts as true when non-empty.
		public virtual bool AsBool {
			get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); }
			set { Value = value ? "true" : "false"; }
		}
#endregion typecasting properties

#region operators
		public static implicit operator JSONNode(string s) { return new JSONData(s); }
		public static implicit operator string(JSONNode d) { return ReferenceEquals(d, null) ? null : d.Value; }

		// A JSONLazyCreator counts as null; anything else compares by reference.
		public static bool operator ==(JSONNode a, object b) {
			bool aNull = ReferenceEquals(a, null) || a is JSONLazyCreator;
			bool bNull = b == null || b is JSONLazyCreator;
			return (aNull || bNull) ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }

		// Lazy creators equal each other, so they share one hash.
		public override int GetHashCode() { return this is JSONLazyCreator ? 0 : base.GetHashCode(); }
#endregion operators

#region Escape
		public static string Escape(string aText) {
			if (aText == null)
				return "";
			var sb = new StringBuilder();
			foreach (char c in aText) {
				switch (c) {
					case '\\': sb.Append("\\\\"); break;
					case '\"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						// Other control chars may not appear raw in JSON.
						if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
#endregion Escape

#region Parse
		private static readonly Regex NumberRx = new Regex(@"^-?(0|[1-9][0-9]*)(\.[0-9]+)?([eE][+-]?[0-9]+)?$");

		// Recursive descent; numbers, true, false and null become JSONData of their text.
		public static JSONNode Parse(string aJSON) {
			if (aJSON == null)
				throw new ArgumentNullException("aJSON");
			int i = 0;
			JSONNode result = ParseValue(aJSON, ref i);
			SkipSpace(aJSON, ref i);
			if (i < aJSON.Length)
				throw Fail("unexpected '" + aJSON[i] + "'", i);
			return result;
		}

		private static Exception Fail(string aMsg, int aPos) { return new Exception("JSON Parse: " + aMsg + " at " + aPos); }

		private static void SkipSpace(string s, ref int i) {
			while (i < s.Length && " \t\n\r".IndexOf(s[i]) >= 0)
				i++;
		}

		// Skips whitespace; returns the next character unread.
		private static char Peek(string s, ref int i) {
			SkipSpace(s, ref i);
			if (i >= s.Length)
				throw Fail("unexpected end of input", i);
			return s[i];
		}

		private static JSONNode ParseValue(string s, ref int i) {
			char c = Peek(s, ref i);
			if (c == '{' || c == '[') {
				char close = c == '{' ? '}' : ']';
				JSONNode box = c == '{' ? new JSONClass() : new JSONArray();
				i++;
				if (Peek(s, ref i) == close) { i++; return box; }
				while (true) {
					if (close == ']')
						box.Add(ParseValue(s, ref i));
					else {
						if (Peek(s, ref i) != '"')
							throw Fail("expected a key", i);
						string key = ParseString(s, ref i);
						if (Peek(s, ref i) != ':')
							throw Fail("expected ':'", i);
						i++;
						// The indexer keeps a "" key; Add would store it under a Guid.
						box[key] = ParseValue(s, ref i);
					}
					c = Peek(s, ref i);
					i++;
					if (c == close)
						return box;
					if (c != ',')
						throw Fail("expected ',' or '" + close + "'", i - 1);
				}
			}
			if (c == '"')
				return new JSONData(ParseString(s, ref i));

			// Unquoted token, up to the next delimiter or whitespace.
			int start = i;
			while (i < s.Length && ",:[]{}\" \t\r\n".IndexOf(s[i]) < 0)
				i++;
			string tok = s.Substring(start, i - start);
			if (tok == "true" || tok == "false" || tok == "null" || NumberRx.IsMatch(tok))
				return new JSONData(tok);
			throw Fail("unexpected '" + (tok.Length == 0 ? c.ToString() : tok) + "'", start);
		}

		// Reads a quoted string from its opening quote; leaves i after the closing one.
		private static string ParseString(string s, ref int i) {
			int start = i++;
			var sb = new StringBuilder();
			while (i < s.Length) {
				char c = s[i++];
				if (c == '"')
					return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				if (i >= s.Length)
					break;
				switch (c = s[i++]) {
					case '"': case '\\': case '/': sb.Append(c); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'u':
						ushort code;
						if (i + 4 > s.Length || !ushort.TryParse(s.Substring(i, 4), NumberStyles.AllowHexSpecifier, Inv, out code))
							throw Fail("bad \\u escape", i - 2);
						sb.Append((char)code);
						i += 4;
						break;
					default:
						throw Fail("bad escape '\\" + c + "'", i - 2);
				}
			}
			throw Fail("unterminated string", start);
		}
#endregion Parse
	}
#endregion JSONNode

#region JSONArray

	//List based implementation of JSONNode.
	public class JSONArray : JSONNode, IEnumerable {
		private List<JSONNode> m_List = new List<JSONNode>();

		// An out-of-range get returns null; an out-of-range set appends.
		public override JSONNode this[int aIndex] {
			get { return (aIndex < 0 || aIndex >= m_List.Count) ? null : m_List[aIndex]; }
			set { if (aIndex < 0 || aIndex >= m_List.Count) m_List.Add(value); else m_List[aIndex] = value; }
		}

		// No keys: a string get returns null, a string set appends.
		public override JSONNode this[string aKey] { get { return null; } set { m_List.Add(value); } }

		public override int Count { get { return m_List.Count; } }
		public override void Add(string aKey, JSONNode aItem) { m_List.Add(aItem); }

		public override JSONNode Remove(int aIndex) {
			if (aIndex < 0 || aIndex >= m_List.Count)
				return null;
			JSONNode tmp = m_List[aIndex];
			m_List.RemoveAt(aIndex);
			return tmp;
		}

		// Removes the first item equal to aNode; null when none is.
		public override JSONNode Remove(JSONNode aNode) { return m_List.Remove(aNode) ? aNode : null; }

		public override IEnumerable<JSONNode> Childs { get { foreach (JSONNode N in m_List) yield return N; } }

		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }

		public override string ToString() { return "[" + string.Join(", ", m_List) + "]"; }

		// One item per line, laid out like JSONClass.
		public override string ToString(string aPrefix) {
			return "[ " + string.Join(", ", m_List.Select(N => "\n" + aPrefix + "   " + N.ToString(aPrefix + "   "))) + "\n" + aPrefix + "]";
		}

		// Binary layout: the Array tag, the item count as an int, then each item.
		public override void Serialize(BinaryWriter aWriter) {
			aWriter.Write((byte)JSONBinaryTag.Array);
			aWriter.Write(m_List.Count);
			foreach (JSONNode N in m_List)
				N.Serialize(aWriter);
		}
	}
#endregion JSONArray

#region JSONLazyCreator

	/// <summary>
	/// Stands in for a missing key; reads as empty and == null. The first write creates the node and
	/// adds it to m_Node under m_Key; later reads and writes through this creator go to that node.
	/// </summary>
	internal class JSONLazyCreator : JSONNode {
		private JSONNode m_Node;
		private string m_Key;
		private JSONNode m_Made;

		public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

		private JSONNode Make(JSONNode aNode) {
			if (m_Made == null) { m_Made = aNode; m_Node.Add(m_Key, aNode); }
			return m_Made;
		}

		public override string Value {
			get { return m_Made == null ? "" : m_Made.Value; }
			set { if (m_Made == null) Make(new JSONData(value)); else m_Made.Value = value; }
		}

		public override JSONNode this[string aKey] {
			get { return m_Made != null ? m_Made[aKey] : new JSONLazyCreator(this, aKey); }
			set { Make(new JSONClass())[aKey] = value; }
		}

		public override JSONNode this[int aIndex] {
			get { return m_Made != null ? m_Made[aIndex] : null; }
			set { Make(new JSONArray())[aIndex] = value; }
		}

		// A keyed Add makes an object, an unkeyed one an array.
		public override void Add(string aKey, JSONNode aItem) {
			Make(string.IsNullOrEmpty(aKey) ? new JSONArray() : new JSONClass()).Add(aKey, aItem);
		}

		public override string ToString() { return ""; }
		public override string ToString(string aPrefix) { return ""; }
	}
#endregion JSONLazyCreator
}
