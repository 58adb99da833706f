/*
 * A double-ended queue of JobsManager.JobQueueEntry items, stored in a ring buffer that doubles in
 * size when full. The push and pop methods add and remove items at either end, and all of them
 * share the start index, end index and count. The indexer reads positions counted from the front.
 * Resizing unrolls the ring so that the front item lands at slot 0.
 */
using System.Runtime.CompilerServices;

public class CircularArray
{
    #region Public Properties
    
    public int Count { get { return m_count; } }

    public JobsManager.JobQueueEntry this[int i]
    {
        // Position i counts from the front and wraps modulo capacity. It is not checked against
        // Count, so an index past the stored items reaches slots that hold no item.
        get { return m_buffer[(m_startIndex + i) % m_capacity]; }
        set { m_buffer[(m_startIndex + i) % m_capacity] = value; }
    }

    #endregion

    #region Construction

    public CircularArray()
    {
        ResizeInternalBuffer(10);
    }

    public CircularArray(int capacity)
    {
        ResizeInternalBuffer(capacity);
    }

    #endregion

    #region Public Functions

    public void Clear()
    {
        // This drops the array entirely. With capacity 0, the next push allocates a fresh buffer
        // of 10.
        m_capacity = 0;
        m_startIndex = 0;
        m_endIndex = 0;
        m_count = 0;
        m_buffer = null;
    }

    public void PushFront(JobsManager.JobQueueEntry item)
    {
        // Growth must happen before the index moves, because resizing rewrites both indices.
        if (m_count + 1 > m_capacity)
            ResizeInternalBuffer(m_capacity > 0 ? m_capacity * 2 : 10);
        // The front moves backwards and wraps from 0 to the last slot. On an empty buffer, the
        // first PushFront stores at slot capacity-1 while the end stays at 0.
        --m_startIndex;
        if (m_startIndex < 0)
            m_startIndex = m_capacity - 1;
        m_buffer[m_startIndex] = item;
        ++m_count;
    }

    public void PushBack(JobsManager.JobQueueEntry item)
    {
        if (m_count + 1 > m_capacity)
            ResizeInternalBuffer(m_capacity > 0 ? m_capacity * 2 : 10);
        // m_endIndex is one past the last item and may equal capacity, so it wraps to 0 only when
        // a write needs the slot.
        if (m_endIndex >= m_capacity)
            m_endIndex = 0;
        m_buffer[m_endIndex] = item;
        ++m_endIndex;
        ++m_count;
    }

    public JobsManager.JobQueueEntry PopFront()
    {
        if (m_count == 0)
            return null;
        JobsManager.JobQueueEntry item = m_buffer[m_startIndex];
        // Nulling the slot drops the buffer's reference to the removed item.
        m_buffer[m_startIndex] = null;
        ++m_startIndex;
        if (m_startIndex >= m_capacity)
            m_startIndex = 0;
        --m_count;
        return item;
    }

    public JobsManager.JobQueueEntry PopBack()
    {
        if (m_count == 0)
            return null;
        // An end of 0 means the last item sits in the final slot, so the end is moved to capacity
        // before index end-1 is read.
        if (m_endIndex <= 0)
            m_endIndex = m_capacity;
        JobsManager.JobQueueEntry item = m_buffer[m_endIndex - 1];
        m_buffer[m_endIndex - 1] = null;
        --m_endIndex;
        if (m_endIndex <= 0)
            m_endIndex = m_capacity;
        --m_count;
        return item;
    }

    #endregion

    #region Internal Functions

    void ResizeInternalBuffer(int capacity)
    {
        JobsManager.JobQueueEntry[] tempBuffer = new JobsManager.JobQueueEntry[capacity];
        if (m_count == 0)
        {
            m_buffer = tempBuffer;
            m_startIndex = m_endIndex = 0;
            m_capacity = capacity;
            return;
        }
        // The items are contiguous when start precedes end; otherwise they wrap. For example, with
        // capacity 4, start 2, end 2 and the buffer full, slots 2 and 3 and then slots 0 and 1 are
        // copied to 0..3.
        if (m_startIndex < m_endIndex)
            for (int i = 0; i < m_count; ++i)
                tempBuffer[i] = m_buffer[m_startIndex + i];
        else
        {
            int topPartCount = m_capacity - m_startIndex;
            for (int i = 0; i < topPartCount; ++i)
                tempBuffer[i] = m_buffer[m_startIndex + i];
            for (int i = 0; i < m_endIndex; ++i)
                tempBuffer[i + topPartCount] = m_buffer[i];
        }
        m_buffer = tempBuffer;
        m_startIndex = 0;
        // After unrolling, the items fill 0..count-1, so the end equals count.
        m_endIndex = m_count;
        m_capacity = capacity;
    }

    #endregion

    #region Variables

    JobsManager.JobQueueEntry[] m_buffer;
    int m_capacity;
    int m_startIndex;
    int m_endIndex;
    int m_count;

    #endregion
}
