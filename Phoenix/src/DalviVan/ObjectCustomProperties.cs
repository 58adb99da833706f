/*
 * Stores named custom values of any type in one dictionary and exposes bool, int and float slices
 * of it to protobuf as fields 1 to 3. Each slice property builds a wrapper over Properties on
 * first read and caches it. Its setter builds a wrapper seeded with the incoming values, which
 * also writes them into Properties. After deserialization, InitFromProto copies the slices back
 * into Properties. The Add_ helpers and Rename avoid overwriting names by appending a counter, and
 * the typed getters convert numeric types on read.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using ProtoBuf;

namespace DalviVan
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public class ObjectCustomProperties : System.ICloneable
	{
		public Dictionary<string, object> Properties = new Dictionary<string, object>();

		[JsonIgnore]
		Dictionary<string, bool> ___m_BoolPropertiesProtoWrapper = null;
		[JsonIgnore]
		[ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, Options = MemberSerializationOptions.OverwriteList)]
		public Dictionary<string, bool> ___BoolPropertiesProtoWrapper
		{
			get
			{
				if (___m_BoolPropertiesProtoWrapper == null)
				{
					___m_BoolPropertiesProtoWrapper = new DictionaryStringBoolProtobufWrapper(this.Properties);
				}
				return ___m_BoolPropertiesProtoWrapper;
			}
			set
			{
				___m_BoolPropertiesProtoWrapper = new DictionaryStringBoolProtobufWrapper(this.Properties, value);
			}
		}

		[JsonIgnore]
		Dictionary<string, int> ___m_IntPropertiesProtoWrapper = null;
		[JsonIgnore]
		[ProtoMember(2, DataFormat = ProtoBuf.DataFormat.Default, Options = MemberSerializationOptions.OverwriteList)]
		public Dictionary<string, int> ___IntPropertiesProtoWrapper
		{
			get
			{
				if (___m_IntPropertiesProtoWrapper == null)
				{
					___m_IntPropertiesProtoWrapper = new DictionaryStringIntProtobufWrapper(this.Properties);
				}
				return ___m_IntPropertiesProtoWrapper;
			}
			set
			{
				___m_IntPropertiesProtoWrapper = new DictionaryStringIntProtobufWrapper(this.Properties, value);
			}
		}

		[JsonIgnore]
		Dictionary<string, float> ___m_FloatPropertiesProtoWrapper = null;
		[JsonIgnore]
		[ProtoMember(3, DataFormat = ProtoBuf.DataFormat.Default, Options = MemberSerializationOptions.OverwriteList)]
		public Dictionary<string, float> ___FloatPropertiesProtoWrapper
		{
			get
			{
				// The float wrapper copies matching entries when it is built and is then cached,
				// so values put into Properties later by Add or Rename are missing from this slice
				// until the cache is reset, as Clone does.
				if (___m_FloatPropertiesProtoWrapper == null)
				{
					___m_FloatPropertiesProtoWrapper = new DictionaryStringFloatProtobufWrapper(this.Properties);
				}
				return ___m_FloatPropertiesProtoWrapper;
			}
			set
			{
				___m_FloatPropertiesProtoWrapper = new DictionaryStringFloatProtobufWrapper(this.Properties, value);
			}
		}

		public void InitFromProto()
		{
			// The bool, int and float slices are applied in that order, so a key present in more
			// than one slice ends up with its float value, and existing entries under the same key
			// are overwritten.
			foreach (var kvp in ___BoolPropertiesProtoWrapper)
			{
				if (Properties.ContainsKey(kvp.Key) == true)
				{
					Properties[kvp.Key] = kvp.Value;
				}
				else
				{
					Properties.Add(kvp.Key, kvp.Value);
				}
			}
			foreach (var kvp in ___IntPropertiesProtoWrapper)
			{
				if (Properties.ContainsKey(kvp.Key) == true)
				{
					Properties[kvp.Key] = kvp.Value;
				}
				else
				{
					Properties.Add(kvp.Key, kvp.Value);
				}
			}
			foreach (var kvp in ___FloatPropertiesProtoWrapper)
			{
				if (Properties.ContainsKey(kvp.Key) == true)
				{
					Properties[kvp.Key] = kvp.Value;
				}
				else
				{
					Properties.Add(kvp.Key, kvp.Value);
				}
			}
		}

		public bool Contains(string name)
		{
			return (Properties.ContainsKey(name));
		}

		public void Add(string name, object value)
		{
			if (Properties.ContainsKey(name) == true)
			{
				Properties[name] = value;
			}
			else
			{
				Properties.Add(name, value);
			}
		}

		/// <summary>
		/// Returns "" when oldName is absent. The old entry is removed before the new name is
		/// resolved, so renaming "hp" to "hp" without force keeps "hp" rather than producing "hp0".
		/// With force, the value replaces whatever is stored under newName.
		/// </summary>
		public string Rename(string oldName, string newName, bool force = false)
		{
			if(Properties.ContainsKey(oldName) == false)
			{
				return "";
			}

			object prevNameValue = Properties[oldName];
			Remove(oldName);

			string appliedNameValue = (force != false) ? newName : FixLocalVariableName(newName);
			if (Properties.ContainsKey(appliedNameValue) == true)
			{
				Properties[appliedNameValue] = prevNameValue;
			}
			else
			{
				Properties.Add(appliedNameValue, prevNameValue);
			}

			return appliedNameValue;
		}

		/// <summary>
		/// With replace false the name is made unique, so an existing key is never overwritten;
		/// with replace true an existing value is replaced. The name actually used is returned so
		/// the caller can keep it.
		/// </summary>
		public string Add_Bool(string name, bool value, bool replace = false)
		{
			if (replace == false)
			{
				name = FixLocalVariableName(name);
			}
			Add(name, value);
			return name;
		}

		public string Add_Int(string name, int value, bool replace = false)
		{
			if (replace == false)
			{
				name = FixLocalVariableName(name);
			}
			Add(name, value);
			return name;
		}

		public string Add_Float(string name, System.Single value, bool replace = false)
		{
			if (replace == false)
			{
				name = FixLocalVariableName(name);
			}
			Add(name, value);
			return name;
		}

		public void Remove(string name)
		{
			if (Properties.ContainsKey(name) == true)
			{
				Properties.Remove(name);
			}
		}

		public object GetValue(string name)
		{
			if (Properties.ContainsKey(name) == true)
			{
				return Properties[name];
			}
			return null;
		}

		/// <summary>
		/// Returns the value only when its runtime type is exactly T, so a stored int read as float
		/// gives 0; GetIntValue and GetFloatValue do converting reads.
		/// </summary>
		public T GetValue<T>(string name)
		{
			if (Properties.ContainsKey(name) == false)
			{
				return default(T);
			}

			object data = Properties[name];
			System.Type dataType = data.GetType();

			if (typeof(T).Equals(dataType))
			{
				return (T)data;
			}

			return default(T);
		}

		/// <summary>
		/// Converts a stored int, long, float, short, byte or double to int by casting, which
		/// truncates toward zero, so 2.7f gives 2. Missing keys and other types give 0.
		/// </summary>
		public int GetIntValue(string name)
		{
			if (Properties.ContainsKey(name) == false)
			{
				return 0;
			}

			object data = Properties[name];
			System.Type dataType = data.GetType();

			if (dataType.Equals(typeof(System.Int32)))
			{
				return System.Convert.ToInt32((System.Int32)data);
			}
			else if (dataType.Equals(typeof(System.Int64)))
			{
				return (System.Int32)((System.Int64)data);
			}
			else if (dataType.Equals(typeof(System.Single)))
			{
				return (System.Int32)((System.Single)data);
			}
			else if (dataType.Equals(typeof(System.Int16)))
			{
				return System.Convert.ToInt32((System.Int16)data);
			}
			else if (dataType.Equals(typeof(System.Byte)))
			{
				return System.Convert.ToInt32((System.Byte)data);
			}
			else if (dataType.Equals(typeof(System.Double)))
			{
				return (System.Int32)((System.Double)data);
			}
			return 0;
		}

		/// <summary>
		/// Works like GetIntValue for float: numeric types are converted, and missing keys or
		/// non-numeric values give 0.
		/// </summary>
		public System.Single GetFloatValue(string name)
		{
			if (Properties.ContainsKey(name) == false)
			{
				return System.Convert.ToSingle(0);
			}

			object data = Properties[name];
			System.Type dataType = data.GetType();
			
			if (dataType.Equals(typeof(System.Single)))
			{
				return System.Convert.ToSingle((System.Single)data);
			}
			else if (dataType.Equals(typeof(System.Double)))
			{
				return (System.Single)((System.Double)data);
			}
			else if (dataType.Equals(typeof(System.Int32)))
			{
				return System.Convert.ToSingle((System.Int32)data);
			}
			else if (dataType.Equals(typeof(System.Int64)))
			{
				return System.Convert.ToSingle((System.Int64)data);
			}
			else if (dataType.Equals(typeof(System.Int16)))
			{
				return System.Convert.ToSingle((System.Int16)data);
			}
			else if (dataType.Equals(typeof(System.Byte)))
			{
				return System.Convert.ToSingle((System.Byte)data);
			}
			return System.Convert.ToSingle(0);
		}

		public object Clone()
		{
			// Properties is copied into a new dictionary so that edits to the clone stay out of
			// the original, though the values themselves are shared. The cached wrappers are
			// cleared because they were built over the original's Properties; they are rebuilt
			// from the clone's on next use.
			ObjectCustomProperties clone = (ObjectCustomProperties)MemberwiseClone();
			clone.Properties = new Dictionary<string, object>(Properties);
			clone.___m_BoolPropertiesProtoWrapper = null;
			clone.___m_IntPropertiesProtoWrapper = null;
			clone.___m_FloatPropertiesProtoWrapper = null;
			return clone;
		}

		/// <summary>
		/// Returns the name unchanged if it is free, otherwise the first of name0, name1 and so on
		/// that is not in use; with "hp" and "hp0" taken it returns "hp1".
		/// </summary>
		string FixLocalVariableName(string name)
		{
			if (Properties.ContainsKey(name) == false)
			{
				return name;
			}
			int count = 0;
			while (Properties.ContainsKey(name + count) == true)
			{
				count++;
			}
			return name + count;
		}

		internal void PrintValues()
		{
			foreach (var item in Properties)
			{
				PhoenixLog.Log(string.Format("\t[Key={0}, Value={1}]", item.Key, item.Value));
			}
		}
	}
}
