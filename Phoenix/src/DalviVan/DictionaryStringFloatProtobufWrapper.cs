/*
 * Keeps a float dictionary in step with a shared object dictionary, so protobuf can read and write
 * the float entries while the shared dictionary holds every value.
 */
using System.Collections.Generic;

namespace DalviVan
{
	public class DictionaryStringFloatProtobufWrapper : Dictionary<string, float>
	{
		Dictionary<string, object>	m_internal = null;

		public DictionaryStringFloatProtobufWrapper(Dictionary<string, object> _internal, Dictionary<string, float> value)
		{
			m_internal = _internal;
			foreach(var kvp in value)
			{
				Add(kvp.Key, kvp.Value);
			}
		}

		public DictionaryStringFloatProtobufWrapper(Dictionary<string, object> _internal)
		{
			m_internal = _internal;
			foreach (var kvp in m_internal)
			{
				// Only float and double values are taken, with doubles narrowed to float; ints,
				// bools and other values stay out of this view.
				if (kvp.Value.GetType().Equals(typeof(System.Single)) == true)
				{
					base.Add(kvp.Key, (System.Single)kvp.Value);
				}
				else if (kvp.Value.GetType().Equals(typeof(System.Double)) == true)
				{
					base.Add(kvp.Key, System.Convert.ToSingle((System.Double)kvp.Value));
				}
			}
		}

		/// <summary>
		/// These members hide rather than override, so they mirror into the shared dictionary only
		/// when called through the wrapper type. Add throws if the key already exists in either
		/// dictionary.
		/// </summary>
		public new void Add(string key, float value)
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

		public new float this[string key]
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
