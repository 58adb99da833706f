/*
 * A unit of work that wraps an optional delegate, which turns the previous job's result into this
 * job's Result. It also carries a priority, a queue type, a state and an owning JobsSequence. A
 * new job starts with Normal priority, the MainThread_Update queue and state None.
 */
using System.Threading;

public class Job
{
    #region Public Properties

    public JobPriority JobPriority { get; set; }
    public JobQueueType JobQueueType { get; set; }
    public JobState JobState { get; set; }
    public object Result { get; set; }
    public JobsSequence JobsSequence { get; set; }

    public bool IsFinished { get { return JobState == JobState.Finished; } }
    public bool IsJoinable { get { return JobQueueType == JobQueueType.Thread; } }

    #endregion

    #region Construction

    public Job()
    {
        JobPriority = JobPriority.Normal;
        JobQueueType = JobQueueType.MainThread_Update;
        JobState = JobState.None;
    }

    public Job(ExecuteDelegate executionDelegate)
    {
        JobPriority = JobPriority.Normal;
        JobQueueType = JobQueueType.MainThread_Update;
        JobState = JobState.None;
        m_executeDelegate = executionDelegate;
    }

    #endregion

    #region Public Functions

    public delegate object ExecuteDelegate(object resultFromPrevJob);

    public object Execute(object resultFromPrevJob)
    {
        // With no delegate, Execute returns whatever Result already holds.
        if (m_executeDelegate != null)
            Result = m_executeDelegate(resultFromPrevJob);
        return Result;
    }

    public void Join()
    {
        // Only Thread-queue jobs can be waited on; any other job returns at once.
        if (!IsJoinable)
            return;
        // The loop spins and yields with Sleep(0) until JobState becomes Finished, which nothing
        // in this class sets.
        while (!IsFinished)
            Thread.Sleep(0);
    }

    #endregion

    #region Variables

    ExecuteDelegate m_executeDelegate;

    #endregion
}
