/*
 * A Dictionary<string, bool> that mirrors every write into a shared Dictionary<string, object>,
 * keeping both in step. One constructor copies a typed dictionary into both; the other loads only
 * the bool values of the object dictionary.
 */
using System.Collections.Generic;

namespace DalviVan
{
	public class DictionaryStringBoolProtobufWrapper : Dictionary<string, bool>
	{
		Dictionary<string, object>	m_internal = null;

		public DictionaryStringBoolProtobufWrapper(Dictionary<string, object> _internal, Dictionary<string, bool> value)
		{
			m_internal = _internal;
			foreach(var kvp in value)
			{
				Add(kvp.Key, kvp.Value);
			}
		}

		public DictionaryStringBoolProtobufWrapper(Dictionary<string, object> _internal)
		{
			m_internal = _internal;
			foreach (var kvp in m_internal)
			{
				if (kvp.Value.GetType().Equals(typeof(System.Boolean)) == true)
				{
					base.Add(kvp.Key, (System.Boolean)kvp.Value);
				}
			}
		}

		/// <summary>
		/// These members hide rather than override, so they run only when called through this type,
		/// and Add throws on a key already present in either dictionary.
		/// </summary>
		public new void Add(string key, bool value)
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

		public new bool this[string key]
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
