/*
 * The int form of the same mirroring wrapper: writes go to the typed dictionary and the shared
 * object dictionary, and loading from the object dictionary keeps Int32 values and narrows Int64
 * ones.
 */
using System.Collections.Generic;

namespace DalviVan
{
	public class DictionaryStringIntProtobufWrapper : Dictionary<string, int>
	{
		Dictionary<string, object>	m_internal = null;

		public DictionaryStringIntProtobufWrapper(Dictionary<string, object> _internal, Dictionary<string, int> value)
		{
			m_internal = _internal;
			foreach(var kvp in value)
			{
				Add(kvp.Key, kvp.Value);
			}
		}

		public DictionaryStringIntProtobufWrapper(Dictionary<string, object> _internal)
		{
			m_internal = _internal;
			foreach (var kvp in m_internal)
			{
				if (kvp.Value.GetType().Equals(typeof(System.Int32)) == true)
				{
					base.Add(kvp.Key, (System.Int32)kvp.Value);
				}
				// JSON reads whole numbers as Int64.
				else if (kvp.Value.GetType().Equals(typeof(System.Int64)) == true)
				{
					// Convert.ToInt32 narrows the value, so 42L becomes 42, and it throws
					// OverflowException for a value outside the Int32 range such as 3000000000.
					base.Add(kvp.Key, System.Convert.ToInt32((System.Int64)kvp.Value));
				}
			}
		}

		public new void Add(string key, int value)
		{
			m_internal.Add(key, value);
			base.Add(key, value);
		}

		public new void Clear()
		{
			m_internal.Clear();
			base.Clear();
		}

		public new bool Remove(string key)
		{
			m_internal.Remove(key);
			return base.Remove(key);
		}

		public new int this[string key]
		{
			get
			{
				return base[key];
			}
			set
			{
				base[key] = value;
				m_internal[key] = (object)value;
			}
		}
	}
}
