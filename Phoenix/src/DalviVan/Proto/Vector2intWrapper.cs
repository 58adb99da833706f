/*
 * Wraps Vector2int32 for protobuf-net as two int fields, and supplies
 * Vector2int32ListProtoWrapper, a list of these wrappers bound to a List<Vector2int32> that it
 * updates alongside itself. Construction either rebuilds the bound list from deserialized wrappers
 * or wraps its current contents. After that, single-item edits, range removals, reversals and
 * trimming are applied to both lists at matching indices.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DalviVan.Proto {

	[ProtoBuf.ProtoContract(UseProtoMembersOnly = true)]
	public class Vector2int32Wrapper
	{
		/// <summary>
		/// FixedSize writes each int as a 4-byte fixed-width value rather than a varint, so every
		/// coordinate costs 4 bytes whatever its magnitude or sign.
		/// </summary>
		[ProtoBuf.ProtoMember(1, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public int x;
		[ProtoBuf.ProtoMember(2, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public int y;
		public Vector2int32Wrapper() {}
		public Vector2int32Wrapper(Vector2int32 v) { FromOrigin(v); }

		public static implicit operator Vector2int32(Vector2int32Wrapper v) { return v.ToOrigin(); }
		public static implicit operator Vector2int32Wrapper(Vector2int32 v) { return new Vector2int32Wrapper(v); }

		public Vector2int32 ToOrigin() => new Vector2int32(x, y);
		public void FromOrigin(Vector2int32 v)
		{
			x = v.x;
			y = v.y;
		}
	}

	/// <summary>
	/// These methods are declared with new, not override, so they run only when called through this
	/// type; a call through a List&lt;Vector2int32Wrapper&gt; reference reaches the base method and
	/// leaves the bound list unchanged.
	/// </summary>
	public class Vector2int32ListProtoWrapper : List<Vector2int32Wrapper>
	{
		List<Vector2int32> m_internalList;

		public Vector2int32ListProtoWrapper(List<Vector2int32> internalList, List<Vector2int32Wrapper> value)
		{
			m_internalList = internalList;
			m_internalList.Clear();
			for (int i = 0; i < value.Count; i++)
			{
				Add(value[i]);
			}
		}

		public Vector2int32ListProtoWrapper(List<Vector2int32> internalList)
		{
			m_internalList = internalList;
			for (int i = 0; i < m_internalList.Count; i++)
			{
				InternalAdd(m_internalList[i]);
			}
		}

		public new void Add(Vector2int32Wrapper item)
		{
			base.Add(item);
			m_internalList.Add(item.ToOrigin());
		}

		public new void AddRange(IEnumerable<Vector2int32Wrapper> collection)
		{
			throw new NotSupportedException();
		}

		public new void Clear()
		{
			base.Clear();
			m_internalList.Clear();
		}

		/// <summary>
		/// The base insert runs first, so an index outside 0..Count throws before the bound list is
		/// modified.
		/// </summary>
		public new void Insert(int index, Vector2int32Wrapper item)
		{
			base.Insert(index, item);
			m_internalList.Insert(index, item.ToOrigin());
		}
		public new void InsertRange(int index, IEnumerable<Vector2int32Wrapper> collection)
		{
			throw new NotSupportedException();
		}
		public new bool Remove(Vector2int32Wrapper item)
		{
			int index = m_internalList.IndexOf(item.ToOrigin());
			if (index < 0) return false;
			RemoveAt(index);
			return true;
		}
		public new int RemoveAll(Predicate<Vector2int32Wrapper> match)
		{
			throw new NotSupportedException();
		}
		public new void RemoveAt(int index)
		{
			base.RemoveAt(index);
			m_internalList.RemoveAt(index);
		}
		/// <summary>
		/// An invalid range throws from the base call before the bound list changes.
		/// </summary>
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
		public new void Sort(Comparison<Vector2int32Wrapper> comparison)
		{
			throw new NotSupportedException();
		}
		public new void Sort(IComparer<Vector2int32Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void Sort(int index, int count, IComparer<Vector2int32Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void TrimExcess()
		{
			base.TrimExcess();
			m_internalList.TrimExcess();
		}

		void InternalAdd(Vector2int32 item)
		{
			base.Add(new Vector2int32Wrapper(item));
		}
	}
	
}
