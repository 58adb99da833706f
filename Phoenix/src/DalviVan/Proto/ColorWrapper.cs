/*
 * Lets a Unity Color be serialized by protobuf-net as four float fields, with implicit conversions
 * both ways. ColorListProtoWrapper exposes a List<Color> as a List<ColorWrapper>: each supported
 * edit goes to its own list and to the same index of the Color list it was given. Range, predicate
 * and custom-sort edits throw instead.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DalviVan.Proto {

	/// <summary>
	/// Only the ProtoMember fields are serialized: r, g, b and a, numbered 1 to 4.
	/// </summary>
	[ProtoBuf.ProtoContract(UseProtoMembersOnly = true)]
	public class ColorWrapper
	{
		[ProtoBuf.ProtoMember(1, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float r;
		[ProtoBuf.ProtoMember(2, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float g;
		[ProtoBuf.ProtoMember(3, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float b;
		[ProtoBuf.ProtoMember(4, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float a;
		public ColorWrapper() {}
		public ColorWrapper(Color v) { FromOrigin(v); }

		public static implicit operator Color(ColorWrapper v) { return v.ToOrigin(); }
		public static implicit operator ColorWrapper(Color v) { return new ColorWrapper(v); }
		
		public Color ToOrigin() => new Color(r, g, b, a);
		public void FromOrigin(Color v)
		{
			r = v.r;
			g = v.g;
			b = v.b;
			a = v.a;
		}
	}

	/// <summary>
	/// Kept in step with m_internalList by index. The members are hidden, not overridden, so
	/// through a List&lt;ColorWrapper&gt; reference only this list changes.
	/// </summary>
	public class ColorListProtoWrapper : List<ColorWrapper>
	{
		List<Color> m_internalList;

		/// <summary>
		/// Add writes to both lists, so the Color list is cleared first. Afterwards both lists hold
		/// value.Count items in value's order.
		/// </summary>
		public ColorListProtoWrapper(List<Color> internalList, List<ColorWrapper> value)
		{
			m_internalList = internalList;
			m_internalList.Clear();
			for (int i = 0; i < value.Count; i++)
			{
				Add(value[i]);
			}
		}

		/// <summary>
		/// Wraps the colors already in internalList without changing that list.
		/// </summary>
		public ColorListProtoWrapper(List<Color> internalList)
		{
			m_internalList = internalList;
			for (int i = 0; i < m_internalList.Count; i++)
			{
				InternalAdd(m_internalList[i]);
			}
		}

		public new void Add(ColorWrapper item)
		{
			base.Add(item);
			m_internalList.Add(item.ToOrigin());
		}

		/// <summary>
		/// Throws NotSupportedException, so neither list changes.
		/// </summary>
		public new void AddRange(IEnumerable<ColorWrapper> collection)
		{
			throw new NotSupportedException();
		}

		public new void Clear()
		{
			base.Clear();
			m_internalList.Clear();
		}

		public new void Insert(int index, ColorWrapper item)
		{
			base.Insert(index, item);
			m_internalList.Insert(index, item.ToOrigin());
		}
		public new void InsertRange(int index, IEnumerable<ColorWrapper> collection)
		{
			throw new NotSupportedException();
		}
		public new bool Remove(ColorWrapper item)
		{
			// Searches the Color list for the first color equal to item's converted value. That
			// index is then removed from both lists. Example: removing a wrapper for red when the
			// colors are [blue, red] removes index 1.
			int index = m_internalList.IndexOf(item.ToOrigin());
			if (index < 0) return false;
			RemoveAt(index);
			return true;
		}
		public new int RemoveAll(Predicate<ColorWrapper> match)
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
		public new void Sort(Comparison<ColorWrapper> comparison)
		{
			throw new NotSupportedException();
		}
		public new void Sort(IComparer<ColorWrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void Sort(int index, int count, IComparer<ColorWrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void TrimExcess()
		{
			base.TrimExcess();
			m_internalList.TrimExcess();
		}

		/// <summary>
		/// Calls base.Add rather than the hidden Add, so the color is not appended to
		/// m_internalList a second time.
		/// </summary>
		void InternalAdd(Color item)
		{
			base.Add(new ColorWrapper(item));
		}
	}
	
}
