/*
 * Part of a small JSON object model. JSON.Parse forwards to JSONNode.Parse, JSONClass keeps an
 * object's members in a dictionary, and JSONData holds a scalar as text. JSONClass returns a lazy
 * placeholder for missing keys and writes compact or indented text. It serializes as a tag, a
 * count and then key/value pairs. JSONData picks the first binary tag among int, float, double and
 * bool whose round trip reproduces its text.
 */
#region using
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
#endregion using


namespace SimpleJSON
{
#region LitJSON-like extension functions
	public static class JSON {
		public static JSONNode Parse(string aJSON) {
			return JSONNode.Parse(aJSON);
		}
	}
#endregion LitJSON-like extension functions


#region JSONClass

	//Dictionary based implementation of JSONNode.
	public class JSONClass : JSONNode, IEnumerable {
		private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public JSONClass() {}
		
		public override JSONNode this[string aKey] {
			get {
				if (m_Dict.ContainsKey(aKey))
					return m_Dict[aKey];
				// A missing key returns a JSONLazyCreator bound to this object and key instead of
				// null; nothing is added to m_Dict here.
				return new JSONLazyCreator(this, aKey);
			}
			set {
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = value;
				else
					m_Dict.Add(aKey, value);
			}
		}

		public override JSONNode this[int aIndex] {
			get {
				// Index access walks the dictionary with ElementAt, so it takes linear time and
				// follows the dictionary's enumeration order. Out-of-range reads return null, and
				// out-of-range writes are ignored.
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

		public override int Count {
			get { return m_Dict.Count; }
		}


		public override void Add(string aKey, JSONNode aItem) {
			if (!string.IsNullOrEmpty(aKey)) {
				if (m_Dict.ContainsKey(aKey))
					m_Dict[aKey] = aItem;
				else
					m_Dict.Add(aKey, aItem);
			}
			else
				m_Dict.Add(Guid.NewGuid().ToString(), aItem);
		}

		public override JSONNode Remove(string aKey) {
			if (!m_Dict.ContainsKey(aKey))
				return null;
			JSONNode tmp = m_Dict[aKey];
			m_Dict.Remove(aKey);
			return tmp;
		}

		public override JSONNode Remove(int aIndex) {
			if (aIndex < 0 || aIndex >= m_Dict.Count)
				return null;
			var item = m_Dict.ElementAt(aIndex);
			m_Dict.Remove(item.Key);
			return item.Value;
		}

		public override JSONNode Remove(JSONNode aNode) {
			try {
				// Matching uses the == operator, and First throws when nothing matches; the catch
				// turns that into a null return.
				var item = m_Dict.Where(k => k.Value == aNode).First();
				m_Dict.Remove(item.Key);
				return aNode;
			}
			catch {
				return null;
			}
		}

		public override IEnumerable<JSONNode> Childs {
			get {
				foreach (KeyValuePair<string, JSONNode> N in m_Dict)
					yield return N.Value;
			}
		}
		
		public IEnumerator GetEnumerator() { 
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
				yield return N; 
		}
		
		public override string ToString() {
			string tmp = "{";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				// tmp holds only "{" until the first member is written, so the comma goes only
				// before the second and later members.
				if (tmp.Length > 2)
					tmp += ", ";
				tmp += "\"" + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString();
			}
			tmp += "}";
			return tmp;
		}

		public override string ToString(string aPrefix) {
			string tmp = "{ ";
			foreach (KeyValuePair<string, JSONNode> N in m_Dict)
			{
				// tmp starts as "{ " with length 2, so a length over 3 means a member has already
				// been written.
				if (tmp.Length > 3)
					tmp += ", ";
				// Each member goes on its own line, indented three spaces past aPrefix, and nested
				// values receive that longer prefix.
				tmp += "\n" + aPrefix + "   ";
				tmp += "\"" + JSONNode.Escape(N.Key) + "\" : " + N.Value.ToString(aPrefix + "   ");
			}
			tmp += "\n" + aPrefix + "}";
			return tmp;
		}

		public override void Serialize(System.IO.BinaryWriter aWriter) {
			aWriter.Write((byte)JSONBinaryTag.Class);
			// The count is written before the members so a reader knows how many key/value pairs
			// follow.
			aWriter.Write(m_Dict.Count);
			foreach(string K in m_Dict.Keys)
			{
				aWriter.Write(K);
				m_Dict[K].Serialize(aWriter);
			}
		}
	}
#endregion JSONClass

#region JSONData

	public class JSONData : JSONNode {
			private string m_Data;

			public JSONData(string aData) {
				m_Data = aData;
			}

			/// <summary>
			/// The number and bool constructors set the value through JSONNode's As... properties
			/// rather than assigning m_Data directly.
			/// </summary>
			public JSONData(float aData) {
					AsFloat = aData;
			}

			public JSONData(double aData) {
					AsDouble = aData;
			}

			public JSONData(bool aData) {
					AsBool = aData;
			}

			public JSONData(int aData) {
					AsInt = aData;
			}

			public override string Value {
				get { return m_Data; }
				set { m_Data = value; }
			}
			
			public override string ToString() {
				// Every scalar, numbers and bools included, is written as a quoted, escaped
				// string.
				return "\"" + JSONNode.Escape(m_Data) + "\"";
			}
			
			/// <summary>
			/// aPrefix is ignored, so scalars are never indented.
			/// </summary>
			public override string ToString(string aPrefix) {
				return "\"" + JSONNode.Escape(m_Data) + "\"";
			}

			public override void Serialize(System.IO.BinaryWriter aWriter) {
				// Each type is tried in turn: this value is read as that type and written back
				// into tmp, and the first type whose text equals m_Data exactly decides the tag.
				var tmp = new JSONData(string.Empty);
				
            tmp.AsInt = AsInt;
            if (tmp.m_Data == this.m_Data)
            {
               aWriter.Write((byte)JSONBinaryTag.IntValue);
               aWriter.Write(AsInt);
               return;
            }
				tmp.AsFloat = AsFloat;
				if (tmp.m_Data == this.m_Data)
				{
					aWriter.Write((byte)JSONBinaryTag.FloatValue);
					aWriter.Write(AsFloat);
					return;
				}
				tmp.AsDouble = AsDouble;
				if (tmp.m_Data == this.m_Data)
				{
					aWriter.Write((byte)JSONBinaryTag.DoubleValue);
					aWriter.Write(AsDouble);
					return;
				}
				
				tmp.AsBool = AsBool;
				if (tmp.m_Data == this.m_Data)
				{
					aWriter.Write((byte)JSONBinaryTag.BoolValue);
					aWriter.Write(AsBool);
					return;
				}
				// As a fallback, text that matches none of the four types is written as a plain
				// string.
				aWriter.Write((byte)JSONBinaryTag.Value);
				aWriter.Write(m_Data);
			}
		}
#endregion JSONData
}
