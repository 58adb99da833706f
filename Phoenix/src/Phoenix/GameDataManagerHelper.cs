/*
 * Supplies inspector data providers that implement IPropertyDataProvider.
 * ObjectDataPropertiesProvider takes a Type in Initialize and uses reflection to collect dotted
 * paths to its public float properties, recursing into properties whose type derives from
 * Phoenix.ObjectData. ObjectDataTypeProvider lists four fixed data types and their type names.
 * ObjectDataProvider ignores Initialize and only holds one-element arrays. For the first two
 * classes, GetDataString and GetData return null until Initialize has run with usable input.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;

using DalviVan;
using DalviVan.GameFramework;

using ProtoBuf;

using UnityEngine;

namespace Phoenix
{
	#region PropertiesProviders

	class ObjectDataPropertiesProvider : IPropertyDataProvider
	{
		private Type m_type;
		private string[] m_names;
		private object[] m_data;

		public ObjectDataPropertiesProvider( GameBase baseGame )
		{
		}

		public ObjectDataPropertiesProvider()
		{
		}

		public void Initialize( object data )
		{
			// A null argument leaves both arrays unset, so the getters keep returning null.
			if( data == null ) return;

			// Any argument that is not a Type throws InvalidCastException here.
			m_type = (Type)data;

			var allProps = new List<string>();

			FillProperties( null, allProps, m_type );

			m_names  = allProps.ToArray();
			m_data = new object[allProps.Count];

			// The data array mirrors the names: each entry is the path string itself, so GetData
			// and GetDataString line up index by index.
			for( int ii=0; ii<allProps.Count; ii++ )
			{
				m_data[ii] = allProps[ii];
			}
		}

		/// <summary>
		/// take all fields recursively
		/// </summary>
		/// <param name="fullName"></param>
		/// <param name="propertiesNames"></param>
		/// <param name="type"></param>
		private void FillProperties( string fullName, List<string> propertiesNames, Type type )
		{
			var fields = EnumerateProperties( type, CheckType );

			// Builds the path prefix, e.g. fullName "Stats" and field "Speed" give "Stats.Speed";
			// at the top level the name has no prefix.
			string name = string.IsNullOrEmpty(fullName) ? "" : fullName + ".";

			foreach( var field in fields )
			{
				propertiesNames.Add( name + field.Name );
			}

			var subFields = EnumerateProperties( type, CheckTypeSubObjects );

			foreach( var subField in subFields )
			{
				// Recursion uses the declared property type, so nested float properties appear
				// under their parent's dotted path.
				FillProperties( name + subField.Name, propertiesNames, subField.PropertyType );
			}
		}

		private List<System.Reflection.PropertyInfo> EnumerateProperties( Type type, Func<Type, bool> CheckTypeFunc )
		{
			return new List<System.Reflection.PropertyInfo>( 
					type.GetProperties( System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance )
						.Where( ( property ) => CheckTypeFunc( property.PropertyType ) )
							.ToArray() );
		}

		private bool CheckType( Type type )
		{
			// Only an exact float matches; int, double and other numeric types are not listed.
			if( type.Equals( typeof(float) ) )
			{
				return true;
			}

			return false;
		}

		private bool CheckTypeSubObjects( Type type )
		{
			// IsSubclassOf is strict, so a property declared exactly as Phoenix.ObjectData is not
			// descended into.
			if( type.IsSubclassOf( typeof(Phoenix.ObjectData) ) )
			{
				return true;
			}

			return false;
		}

		public string[] GetDataString()
		{
			return m_names;
		}

		public object[] GetData()
		{
			return m_data;
		}
	}

	class ObjectDataProvider : IPropertyDataProvider
	{
		private string[] m_names;
		private object[] m_data;

		public void Initialize( object data )
		{
		}

		/// <summary>
		/// Both arguments are ignored; each array holds a single null element.
		/// </summary>
		public ObjectDataProvider( GameBase baseGame, string dbPathInResources )
		{
			m_names = new string[1];
			m_data = new object[1];
		}

		public string[] GetDataString()
		{
			return m_names;
		}

		public object[] GetData()
		{
			return m_data;
		}
	}

	class ObjectDataTypeProvider : IPropertyDataProvider
	{
		private string[] m_names;
		private object[] m_data;

		public ObjectDataTypeProvider( GameBase baseGame )
		{

		}

		public void Initialize( object data )
		{
			m_data = new object[] 
			{ 
			typeof(Phoenix.UnitData), 
			typeof(Phoenix.BuildingData),
			typeof(Phoenix.BulletData),
			typeof(Phoenix.BuffData) 
		};

			CollectNames();
		}

		private void CollectNames()
		{
			m_names = new string[m_data.Length];

			for( int ii = 0; ii < m_data.Length; ii++ )
			{
				// Type.ToString gives the full type name, e.g. "Phoenix.UnitData".
				m_names[ii] = m_data[ii].ToString();
			}
		}

		public string[] GetDataString()
		{
			return m_names;
		}

		public object[] GetData()
		{
			return m_data;
		}
	}
	#endregion

}
