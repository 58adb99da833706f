/*
 * Packs Unity Vector4 values into a protobuf-net contract of four fixed-width floats, fields 1 to
 * 4 for x, y, z and w, and unpacks them again. Vector4ListProtoWrapper pairs a list of these
 * wrappers with a List<Vector4> it was given. Each mirrored method applies its change to the
 * wrapper list, then the same change to the Vector4 list, so changes made through it keep both at
 * the same count and order.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DalviVan.Proto {

	[ProtoBuf.ProtoContract(UseProtoMembersOnly = true)]
	public class Vector4Wrapper
	{
		[ProtoBuf.ProtoMember(1, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float x;
		[ProtoBuf.ProtoMember(2, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float y;
		[ProtoBuf.ProtoMember(3, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float z;
		[ProtoBuf.ProtoMember(4, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float w;
		public Vector4Wrapper() {}
		public Vector4Wrapper(Vector4 v) { FromOrigin(v); }

		public static implicit operator Vector4(Vector4Wrapper v) { return v.ToOrigin(); }
		public static implicit operator Vector4Wrapper(Vector4 v) { return new Vector4Wrapper(v); }
		
		public Vector4 ToOrigin() => new Vector4(x, y, z, w);
		public void FromOrigin(Vector4 v)
		{
			x = v.x;
			y = v.y;
			z = v.z;
			w = v.w;
		}
	}

	public class Vector4ListProtoWrapper : List<Vector4Wrapper>
	{
		/// <summary>
		/// Owned by the caller and changed in place; edits made directly to it are not reflected
		/// back into the wrappers.
		/// </summary>
		List<Vector4> m_internalList;

		public Vector4ListProtoWrapper(List<Vector4> internalList, List<Vector4Wrapper> value)
		{
			m_internalList = internalList;
			m_internalList.Clear();
			for (int i = 0; i < value.Count; i++)
			{
				Add(value[i]);
			}
		}

		/// <summary>
		/// Leaves the Vector4 list as it is and adds one new wrapper per element, so an empty list
		/// yields an empty wrapper list.
		/// </summary>
		public Vector4ListProtoWrapper(List<Vector4> internalList)
		{
			m_internalList = internalList;
			for (int i = 0; i < m_internalList.Count; i++)
			{
				InternalAdd(m_internalList[i]);
			}
		}

		public new void Add(Vector4Wrapper item)
		{
			base.Add(item);
			m_internalList.Add(item.ToOrigin());
		}

		public new void AddRange(IEnumerable<Vector4Wrapper> collection)
		{
			throw new NotSupportedException();
		}

		public new void Clear()
		{
			base.Clear();
			m_internalList.Clear();
		}

		public new void Insert(int index, Vector4Wrapper item)
		{
			base.Insert(index, item);
			m_internalList.Insert(index, item.ToOrigin());
		}
		public new void InsertRange(int index, IEnumerable<Vector4Wrapper> collection)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// The lookup uses the Vector4 converted from the item, so two wrappers with equal x, y, z
		/// and w are interchangeable here.
		/// </summary>
		public new bool Remove(Vector4Wrapper item)
		{
			int index = m_internalList.IndexOf(item.ToOrigin());
			if (index < 0) return false;
			RemoveAt(index);
			return true;
		}
		public new int RemoveAll(Predicate<Vector4Wrapper> match)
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

		/// <summary>
		/// Reversing both lists keeps index i of the wrappers matched with index i of the Vector4
		/// list; for three items, positions 0 and 2 swap in each.
		/// </summary>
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
		public new void Sort(Comparison<Vector4Wrapper> comparison)
		{
			throw new NotSupportedException();
		}
		public new void Sort(IComparer<Vector4Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void Sort(int index, int count, IComparer<Vector4Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void TrimExcess()
		{
			base.TrimExcess();
			m_internalList.TrimExcess();
		}

		void InternalAdd(Vector4 item)
		{
			base.Add(new Vector4Wrapper(item));
		}
	}
	
}
