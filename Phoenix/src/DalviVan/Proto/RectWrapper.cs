/*
 * Converts Unity Rect values to and from a protobuf-net contract that stores the four edges as
 * fixed-width floats under field numbers 1 to 4. RectListProtoWrapper is a list of those wrappers
 * that repeats every supported change on a caller-owned List<Rect>, so the wrapper list can be
 * serialized while the Rect list stays in step, index for index. Operations it does not repeat
 * throw NotSupportedException.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DalviVan.Proto {

    /// <summary>
    /// Only fields tagged with ProtoMember are serialized; the tag numbers are the wire format, so
    /// changing them breaks data already written.
    /// </summary>
    [ProtoBuf.ProtoContract(UseProtoMembersOnly = true)]
	public class RectWrapper
	{
		[ProtoBuf.ProtoMember(1, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float xmin;
        [ProtoBuf.ProtoMember(2, DataFormat = ProtoBuf.DataFormat.FixedSize)]
        public float ymin;
        [ProtoBuf.ProtoMember(3, DataFormat = ProtoBuf.DataFormat.FixedSize)]
		public float xmax;
        [ProtoBuf.ProtoMember(4, DataFormat = ProtoBuf.DataFormat.FixedSize)]
        public float ymax;
		public RectWrapper() {}
		public RectWrapper(Rect v) { FromOrigin(v); }

        public static implicit operator Rect(RectWrapper v) { return v.ToOrigin(); }
        public static implicit operator RectWrapper(Rect v) { return new RectWrapper(v); }
		
		/// <summary>
		/// Setting the edges in this order gives the right rectangle: for xmin 5 and xmax 10, xMin
		/// = 5 first makes x 5 and width -5 against the default xMax of 0, then xMax = 10 sets
		/// width to 5.
		/// </summary>
		public Rect ToOrigin() => new Rect { xMin = xmin, yMin = ymin, xMax = xmax, yMax = ymax };
		public void FromOrigin(Rect v) {
            xmin = v.xMin;
            ymin = v.yMin;
            xmax = v.xMax;
            ymax = v.yMax;
		}
	}

	public class RectListProtoWrapper : List<RectWrapper>
	{
		List<Rect> m_internalList;

		/// <summary>
		/// Clears the shared Rect list, then appends each incoming wrapper through Add so both
		/// lists end with the same entries in the same order.
		/// </summary>
		public RectListProtoWrapper(List<Rect> internalList, List<RectWrapper> value)
		{
			m_internalList = internalList;
			m_internalList.Clear();
			for (int i = 0; i < value.Count; i++)
			{
				Add(value[i]);
			}
		}

		/// <summary>
		/// Builds wrappers from the Rects already present without touching that list; InternalAdd
		/// skips the mirror step because those values are already there.
		/// </summary>
		public RectListProtoWrapper(List<Rect> internalList)
		{
			m_internalList = internalList;
			for (int i = 0; i < m_internalList.Count; i++)
			{
				InternalAdd(m_internalList[i]);
			}
		}

		public new void Add(RectWrapper item)
		{
			base.Add(item);
			m_internalList.Add(item.ToOrigin());
		}

		public new void AddRange(IEnumerable<RectWrapper> collection)
		{
			throw new NotSupportedException();
		}

		public new void Clear()
		{
			base.Clear();
			m_internalList.Clear();
		}

		public new void Insert(int index, RectWrapper item)
		{
			base.Insert(index, item);
			m_internalList.Insert(index, item.ToOrigin());
		}
		public new void InsertRange(int index, IEnumerable<RectWrapper> collection)
		{
			throw new NotSupportedException();
		}
		public new bool Remove(RectWrapper item)
		{
			int index = m_internalList.IndexOf(item.ToOrigin());
			if (index < 0) return false;
			RemoveAt(index);
			return true;
		}
		public new int RemoveAll(Predicate<RectWrapper> match)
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
		public new void Sort(Comparison<RectWrapper> comparison)
		{
			throw new NotSupportedException();
		}
		public new void Sort(IComparer<RectWrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void Sort(int index, int count, IComparer<RectWrapper> comparer)
		{
			throw new NotSupportedException();
		}
		public new void TrimExcess()
		{
			base.TrimExcess();
			m_internalList.TrimExcess();
		}

		void InternalAdd(Rect item)
		{
			base.Add(new RectWrapper(item));
		}
	}
	
}
