/*
 * Holds a list of typed data records with an ID lookup, loaded from JSON text, BSON or protobuf
 * bytes and saved back to JSON. Every successful load replaces the whole list and rebuilds the ID
 * cache, so ID lookups see records only after a load. Records are found by index, by ID through
 * the cache, or by name through a linear scan.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using ProtoBuf;

namespace DalviVan
{
	/// <summary>
	/// Compares ints by plain value; the ID cache is created with this comparer until the first
	/// load replaces the cache.
	/// </summary>
	class IOSHelperIntComparer : IEqualityComparer<int>
	{
		public bool Equals(int x, int y)
		{
			return x == y;
		}

		public int GetHashCode(int obj)
		{
			return obj.GetHashCode();
		}
	}

	[ProtoContract(UseProtoMembersOnly = true)]
	public class ObjectDataManagerData<T>
	{
		[ProtoMember(1, DataFormat = ProtoBuf.DataFormat.TwosComplement, OverwriteList = true)]
		public List<T> m_data = new List<T>();
		/// <summary>
		/// Not a protobuf member, so it comes back as 0 after LoadFromProto; JSON and BSON carry it
		/// as a public field.
		/// </summary>
		public int m_nextID;
	}

	public class ObjectDataManager<T> : IObjectDataManagerBase where T : ObjectDataBase
	{
		ObjectDataManagerData<T> m_data = new ObjectDataManagerData<T>();
		Dictionary<int, T> m_idToDataCache = new Dictionary<int, T>(new IOSHelperIntComparer());

		public int ItemsCount
		{
			get { return m_data.m_data.Count; }
		}

		public int MaximumItemsCount
		{
			get;
			set;
		}

		public DBObjectInternalBinaryType InternalBinaryType
		{
			get;
			set;
		}

		public ObjectDataManager()
		{
			MaximumItemsCount = int.MaxValue;
		}

		public T GetDataByIndex(int index)
		{
			if (index < 0 || index >= m_data.m_data.Count)
			{
				return default(T);
			}
			return m_data.m_data[index];
		}

		public T FindDataByID(int id)
		{
			if (m_idToDataCache.ContainsKey(id) == true)
			{
				return m_idToDataCache[id];
			}
			return default(T);
		}

		public T FindDataByName(string name)
		{
			for (int i = 0; i < m_data.m_data.Count; i++)
			{
				if (m_data.m_data[i].Name == name)
				{
					return m_data.m_data[i];
				}
			}
			return default(T);
		}

		public bool LoadFromString(string json)
		{
			if (string.IsNullOrEmpty(json) == true)
			{
				return false;
			}

			// TypeNameHandling.Auto writes and reads type names where the runtime type differs
			// from the declared one, so derived records survive the round trip; SaveToString uses
			// the same setting.
			Newtonsoft.Json.JsonSerializerSettings settings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto };
			m_data = (ObjectDataManagerData<T>)JsonConvert.DeserializeObject<ObjectDataManagerData<T>>(json, settings);

			PrepareIdToDataCache();
			return m_data != null;
		}

		public bool LoadFromBytes(byte[] bytes)
		{
			// Any InternalBinaryType other than BSON or Protobuf makes the load fail.
			switch (InternalBinaryType)
			{
				case DBObjectInternalBinaryType.BSON:
					return LoadFromBSON(bytes);
				case DBObjectInternalBinaryType.Protobuf:
					return LoadFromProto(bytes);
			}
			return false;
		}

		public bool LoadFromBSON(byte[] bson)
		{
			if(bson == null || bson.Length == 0)
			{
				return false;
			}

			JsonSerializer serializer = new JsonSerializer();
			serializer.TypeNameHandling = TypeNameHandling.Auto;

			using (Stream stream = new MemoryStream(bson))
			using (BsonReader reader = new BsonReader(stream))
			{
				m_data = serializer.Deserialize<ObjectDataManagerData<T>>(reader);
			}

			PrepareIdToDataCache();
			return m_data != null;
		}

		public bool LoadFromProto(byte[] data)
		{
			m_data = (ObjectDataManagerData<T>)GameFramework.GameBase.FileSystem.DeserializeProtobuf(data, typeof(ObjectDataManagerData<T>));
			if (m_data != null)
			{
				PrepareIdToDataCache();
			}
			return m_data != null;
		}

		public bool LoadFromAssets(string bundleName, string path)
		{
			if (GameFramework.GameBase.FileSystem == null)
			{
				PhoenixLog.LogError("GameBase.FileSystem is null");
				return false;
			}

			// The ".json" extension is added whatever InternalBinaryType says, so binary data is
			// also read from a file with that name.
			byte[] bytes = GameFramework.GameBase.FileSystem.ReadAllBytes(bundleName, path + ".json");
			if (bytes != null && bytes.Length > 0)
			{
				if (LoadFromBytes(bytes) == false)
				{
					PhoenixLog.LogError("Could not load <" + path + ">!");
				}

				if(LoadFromBytes(bytes) == false)
				{
					return false;
				}

				return true;
			}

			PhoenixLog.LogError("null or zero bytes buffer for: " + path);
			return false;
		}

		public string SaveToString()
		{
			Newtonsoft.Json.JsonSerializerSettings settings = new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto };
			return JsonConvert.SerializeObject(m_data, Formatting.Indented, settings);
		}

		public void InitializeObjects()
		{
			for (int i = 0; i < m_data.m_data.Count; i++)
			{
				m_data.m_data[i].Initalize();
			}
		}

		int FindFreeObjectID()
		{
			int outID = -1;

			// Without a limit, IDs come from the ever-growing counter. With a limit, the lowest ID
			// from 0 to MaximumItemsCount - 1 that no record uses is returned, or -1 when all are
			// taken; existing IDs {0, 1, 3} give 2.
			if (MaximumItemsCount == int.MaxValue)
			{
				outID = m_data.m_nextID;
				m_data.m_nextID++;
				return outID;
			}

			for (int i = 0; i < MaximumItemsCount; i++)
			{
				T found = m_data.m_data.Find(data => { return data.ID == i; });
				if (found == null)
				{
					outID = i;
					break;
				}
			}
			return outID;
		}

		void SortObjectData()
		{
			m_data.m_data.Sort(delegate(T a, T b) { if (a.ID == b.ID) return 0; return a.ID < b.ID ? -1 : 1; } );
		}

		void PrepareIdToDataCache()
		{
			if (m_data == null)
			{
				return;
			}

			// Add throws if two records share an ID, so IDs must be unique in loaded data.
			m_idToDataCache = new Dictionary<int, T>(m_data.m_data.Count);
			for (int i = 0; i < m_data.m_data.Count; i++)
			{
				m_idToDataCache.Add(m_data.m_data[i].ID, m_data.m_data[i]);
			}
		}
	}
}
