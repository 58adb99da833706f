/*
 * Gives Unity's Vector2 a protobuf-net contract holding x and y as fixed-width floats, with
 * implicit conversions both ways. Vector2ListProtoWrapper keeps a list of these wrappers in
 * lockstep with an external List<Vector2> it holds a reference to: each supported edit is applied
 * to the base list first and then repeated on the external list at the same index. Bulk and
 * comparer-driven edits throw NotSupportedException instead.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DalviVan.Proto {

	[ProtoBuf.ProtoContract(UseProtoMembersOnly = true)]
	public class Vector2Wrapper
	{
		[ProtoBuf.ProtoMember(1, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float x;
		[ProtoBuf.ProtoMember(2, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float y;
		public Vector2Wrapper() {}
		public Vector2Wrapper(Vector2 v) { FromOrigin(v); }

		/// <summary>
		/// A null wrapper makes this conversion throw NullReferenceException, since ToOrigin is
		/// called on it.
		/// </summary>
		public static implicit operator Vector2(Vector2Wrapper v) { return v.ToOrigin(); }
		public static implicit operator Vector2Wrapper(Vector2 v) { return new Vector2Wrapper(v); }

		public Vector2 ToOrigin() => new Vector2(x, y);
		public void FromOrigin(Vector2 v)
		{
			x = v.x;
			y = v.y;
		}
	}

	public class Vector2ListProtoWrapper : List<Vector2Wrapper>
	{
		List<Vector2> m_internalList;

		public Vector2ListProtoWrapper(List<Vector2> internalList, List<Vector2Wrapper> value)
		{
			m_internalList = internalList;
			m_internalList.Clear();
			for (int i = 0; i < value.Count; i++)
			{
				Add(value[i]);
			}
		}

		public Vector2ListProtoWrapper(List<Vector2> internalList)
		{
			m_internalList = internalList;
			for (int i = 0; i < m_internalList.Count; i++)
			{
				InternalAdd(m_internalList[i]);
			}
		}

		/// <summary>
		/// The wrapper is stored as given, but the external list gets a Vector2 copy, so later
		/// edits to the wrapper's x or y do not reach it.
		/// </summary>
		public new void Add(Vector2Wrapper item)
		{
			base.Add(item);
			m_internalList.Add(item.ToOrigin());
		}

		public new void AddRange(IEnumerable<Vector2Wrapper> collection)
		{
			throw new NotSupportedException();
		}

		public new void Clear()
		{
			base.Clear();
			m_internalList.Clear();
		}

		public new void Insert(int index, Vector2Wrapper item)
		{
			base.Insert(index, item);
			m_internalList.Insert(index, item.ToOrigin());
		}
		public new void InsertRange(int index, IEnumerable<Vector2Wrapper> collection)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Finds the position by value in the external list, not by reference in this one: with
		/// (1,2) stored at indices 0 and 2, removing any wrapper holding (1,2) deletes index 0 from
		/// both lists.
		/// </summary>
		public new bool Remove(Vector2Wrapper item)
		{
			int index = m_internalList.IndexOf(item.ToOrigin());
			if (index < 0) return false;
			RemoveAt(index);
			return true;
		}
		public new int RemoveAll(Predicate<Vector2Wrapper> match)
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
		public new void Sort(Comparison<Vector2Wrapper> comparison)
		{
			throw new NotSupportedException();
		}
		public new void Sort(IComparer<Vector2Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void Sort(int index, int count, IComparer<Vector2Wrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void TrimExcess()
		{
			base.TrimExcess();
			m_internalList.TrimExcess();
		}

		void InternalAdd(Vector2 item)
		{
			base.Add(new Vector2Wrapper(item));
		}
	}
	
}
