/*
 * Serializes Unity Vector3 values through protobuf-net as three fixed-width floats, converting
 * implicitly to and from the Unity type. Vector3ListProtoWrapper is a List of those wrappers and
 * also a mirror onto a List<Vector3> passed in by the caller, so every supported change made
 * through it lands on the same index in both. The bulk add, insert and remove-all methods and the
 * comparer-based sorts throw NotSupportedException.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DalviVan.Proto {

	[ProtoBuf.ProtoContract(UseProtoMembersOnly = true)]
	public class Vector3Wrapper
	{
		[ProtoBuf.ProtoMember(1, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float x;
		[ProtoBuf.ProtoMember(2, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float y;
		[ProtoBuf.ProtoMember(3, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float z;
		/// <summary>
		/// Leaves x, y and z at zero until FromOrigin or deserialization fills them.
		/// </summary>
		public Vector3Wrapper() {}
		public Vector3Wrapper(Vector3 v) { FromOrigin(v); }

		public static implicit operator Vector3(Vector3Wrapper v) { return v.ToOrigin(); }
		public static implicit operator Vector3Wrapper(Vector3 v) { return new Vector3Wrapper(v); }
		
		public Vector3 ToOrigin() => new Vector3(x, y, z);
		public void FromOrigin(Vector3 v)
		{
			x = v.x;
			y = v.y;
			z = v.z;
		}
	}

	public class Vector3ListProtoWrapper : List<Vector3Wrapper>
	{
		List<Vector3> m_internalList;

		/// <summary>
		/// The Vector3 list is cleared before refilling, so whatever it held is replaced by the
		/// values of the wrappers in value, in their order; an empty value leaves it empty.
		/// </summary>
		public Vector3ListProtoWrapper(List<Vector3> internalList, List<Vector3Wrapper> value)
		{
			m_internalList = internalList;
			m_internalList.Clear();
			for (int i = 0; i < value.Count; i++)
			{
				Add(value[i]);
			}
		}

		public Vector3ListProtoWrapper(List<Vector3> internalList)
		{
			m_internalList = internalList;
			for (int i = 0; i < m_internalList.Count; i++)
			{
				InternalAdd(m_internalList[i]);
			}
		}

		public new void Add(Vector3Wrapper item)
		{
			base.Add(item);
			m_internalList.Add(item.ToOrigin());
		}

		public new void AddRange(IEnumerable<Vector3Wrapper> collection)
		{
			throw new NotSupportedException();
		}

		public new void Clear()
		{
			base.Clear();
			m_internalList.Clear();
		}

		public new void Insert(int index, Vector3Wrapper item)
		{
			base.Insert(index, item);
			m_internalList.Insert(index, item.ToOrigin());
		}
		public new void InsertRange(int index, IEnumerable<Vector3Wrapper> collection)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Returns false and changes nothing when no Vector3 equal to the item is found.
		/// </summary>
		public new bool Remove(Vector3Wrapper item)
		{
			int index = m_internalList.IndexOf(item.ToOrigin());
			if (index < 0) return false;
			RemoveAt(index);
			return true;
		}
		public new int RemoveAll(Predicate<Vector3Wrapper> match)
		{
			throw new NotSupportedException();
		}
		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
			m_internalList.RemoveAt(index);
		}
		public new void RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
			m_internalList.RemoveRange(index, count);
		}

		public new void Reverse()
		{
			base.Reverse();
			m_internalList.Reverse();
		}
		public new void Reverse(int index, int count)
		{
			base.Reverse(index, count);
			m_internalList.Reverse(index, count);
		}
		public new void Sort()
		{
			base.Sort();
			m_internalList.Sort();
		}
		public new void Sort(Comparison<Vector3Wrapper> comparison)
		{
			throw new NotSupportedException();
		}
		public new void Sort(IComparer<Vector3Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void Sort(int index, int count, IComparer<Vector3Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void TrimExcess()
		{
			base.TrimExcess();
			m_internalList.TrimExcess();
		}

		/// <summary>
		/// Appends to the base list only; used while wrapping existing Vector3 values so they are
		/// not added to the external list a second time.
		/// </summary>
		void InternalAdd(Vector3 item)
		{
			base.Add(new Vector3Wrapper(item));
		}
	}
	
}
