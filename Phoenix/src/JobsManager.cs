using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Enum values double as indexes into the job table, so reordering them changes which thread runs a
/// priority and which priority main-thread loops drain first.
/// </summary>
public enum JobPriority
{
    /// <summary>
    /// Critical priority job is executed in a separate dedicated thread.
    /// </summary>
    Critical,
    High,
    Normal,
    Low,

    /// <summary>
    /// Count is a sentinel used to size the job table and bound the priority loops; it is not a
    /// real priority.
    /// </summary>
    Count
}

/// <summary>
/// All jobs are processed in one of the following queues depending on queue type:
///  MainThread_Update - are processed in Update() of the main thread loop.
///  MainThread_FixedUpdate - are processed in FixedUpdate() of the main thread loop.
///  Thread - are processed in separate thread.
/// </summary>
public enum JobQueueType
{
    MainThread_Update,
    MainThread_FixedUpdate,
    Thread,

    /// <summary>
    /// Count is a sentinel used to size the job table; it is not a real queue type.
    /// </summary>
    Count
}

public enum JobState
{
    None,
    Pending,
    Executing,
    Finished  
}

public class JobsManager
{                               
    #region privates

    private static JobsManager m_instance;
    private Thread m_criticalThread;
    private ManualResetEvent m_threadExitEvent = new ManualResetEvent(false);
    private List<Thread> m_threads = new List<Thread>();   
    private List<AutoResetEvent> m_threadProcessJobEvents = new List<AutoResetEvent>();      
    private AutoResetEvent m_criticalThreadProcessJobEvent = new AutoResetEvent(false); 


    private List<JobsSequence> m_jobsSequencesQueue = new List<JobsSequence>();
    /// <summary>
    /// One queue per queue type and priority pair, each locked on itself when jobs are pushed or
    /// popped.
    /// </summary>
    private CircularArray[,] m_jobs = new CircularArray[(int)JobQueueType.Count, (int)JobPriority.Count];
    private int m_maxMilisPerQueue = 5;
    private int m_maxJobsPerQueue = 10000;

    #endregion


    #region getter
    public static JobsManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                // The first access creates the manager and starts three worker threads plus the
                // critical thread.
                m_instance = new JobsManager();
                m_instance.Start(3);
            }

            return m_instance;
        }
    }

    public int MaxMilisPerQueue
    {
        get { return m_maxMilisPerQueue; }
        set { m_maxMilisPerQueue = value;}
    }
    public int MaxJobsPerQueue
    {
        get { return m_maxJobsPerQueue; }
        set { m_maxJobsPerQueue = value;}
    }

    private static int GetMiliseconds()
    {
        return (int)(Time.realtimeSinceStartup * 1000f);
    }
    #endregion
    
    /// <summary>
    /// Every queue slot is filled here, so the queue methods never see a null queue.
    /// </summary>
    public JobsManager()
    {
        for (int QI = 0; QI < (int)JobQueueType.Count; ++QI)
        {
            for (int PI = 0; PI < (int)JobPriority.Count; ++PI)
            {
                m_jobs[QI, PI] = new CircularArray();
            }
        }
    }
        
    public void Start(int threadsCount)
    {
        // Both events are reset so a manager that was stopped can start again without its threads
        // exiting at once.
        m_threadExitEvent.Reset();
        m_criticalThreadProcessJobEvent.Reset();
        for (int i = 0; i < threadsCount; ++i)
        {
            m_threadProcessJobEvents.Add(new AutoResetEvent(false));  
        }
        for (int i = 0; i < threadsCount; ++i)
        {
            Thread thread = new Thread(this.ThreadProc);
            thread.Name = i.ToString();
            thread.Start();
            m_threads.Add(thread);
        }
        m_criticalThread = new Thread(this.ThreadProc_CriticalPriority);
        m_criticalThread.Start();               
    }
       
    public void Stop()
    {        
        // The exit event is set before the wake events so that woken threads see it when they loop
        // back and leave instead of waiting again.
        m_threadExitEvent.Set();
        m_criticalThreadProcessJobEvent.Set();
        WakeUpThreads();
          
        for (int i = 0; i < m_threads.Count; ++i)
        {
            m_threads[i].Join();
            m_threads[i] = null;
        }
        m_threads.Clear();

        // Queues and sequences are cleared only after every thread has joined, so no worker is
        // still running a job while they are emptied.
        m_criticalThread.Join();
        m_criticalThread = null;           

        for (int QI = 0; QI < (int)JobQueueType.Count; ++QI)
        {
            for (int PI = 0; PI < (int)JobPriority.Count; ++PI)
            {
                m_jobs[QI, PI].Clear();
            }
        }


        m_jobsSequencesQueue.Clear();
    }

    public void AddJob(Job job)
    {
        AddJob(job, null);
    }

    public void AddJob(Job job, object jobParameter)
    {
        JobsSequence js = new JobsSequence()
        {
            FirstJobParameter = jobParameter
        };

        js.AddJob(job);
        AddJobsSequence(js);
    }

    /// <summary>
    /// A sequence stays in the list until its last job finishes, and its first job receives
    /// FirstJobParameter as its input.
    /// </summary>
    public void AddJobsSequence(JobsSequence jobsSequence)
    {

        lock (m_jobsSequencesQueue)
        {
            jobsSequence.JobState = JobState.Pending;
            m_jobsSequencesQueue.Add(jobsSequence);
            jobsSequence.JobState = JobState.Executing;

            // Start processing by queuing first job
            QueueNextJob(jobsSequence, jobsSequence.FirstJobParameter);
        }
    }

    /// <summary>
    /// Each priority runs at most one job per call, highest first. Once the time budget is spent,
    /// it returns early, but only if that queue holds fewer than MaxJobsPerQueue jobs; a longer
    /// queue lets the next priority run anyway.
    /// </summary>
    public void Update()
    {
        int startMiliseconds = GetMiliseconds();
        for (int i = 0; i < (int)JobPriority.Count; ++i)
        {
            ExecuteJobsQueue(m_jobs[(int)JobQueueType.MainThread_Update, i]);

            int elapsedms = GetMiliseconds() - startMiliseconds;
            // With the default 5 ms, a call that has used 6 ms after the High queue skips Normal
            // and Low until the next frame.
            if (elapsedms > MaxMilisPerQueue && m_jobs[(int)JobQueueType.MainThread_Update, i].Count < m_maxJobsPerQueue)
            {
                return;
            }
        }
    }

    public void FixedUpdate()
    {
        int startMiliseconds = GetMiliseconds();
        for (int i = 0; i < (int)JobPriority.Count; ++i)
        {
            ExecuteJobsQueue(m_jobs[(int)JobQueueType.MainThread_FixedUpdate, i]);

            int elapsedms = GetMiliseconds() - startMiliseconds;
            if (elapsedms > MaxMilisPerQueue && m_jobs[(int)JobQueueType.MainThread_FixedUpdate, i].Count < m_maxJobsPerQueue)
            {
                return;
            }
        }
    }

    #region privates

    private void ThreadProc()
    {       
        while(m_threadExitEvent.WaitOne(0) == false)
        {
            // Any one wake event lets this worker make a pass, and each pass drains the queues
            // from High priority down.
            WaitHandle.WaitAny(m_threadProcessJobEvents.ToArray());
            
            // Process all queues starting from High priority, because Critical priority 
            // is executed by a separate dedicated thread.
            for (int PI = (int)JobPriority.High; PI < (int)JobPriority.Count; ++PI) 
            {
                while (m_jobs[(int)JobQueueType.Thread, PI].Count > 0)
                {
                    ExecuteJobsQueue(m_jobs[(int)JobQueueType.Thread, PI]);
                }
            }

            // Prevent extensive CPU usage by threads in Job queue is empty.
            Thread.Sleep(0);
        }
    }

    private void ThreadProc_CriticalPriority()
    {       
        while (m_threadExitEvent.WaitOne(0) == false)
        {
            // Only this thread drains the critical thread queue, all pending jobs per wake-up.
            m_criticalThreadProcessJobEvent.WaitOne();
            while (m_jobs[(int)JobQueueType.Thread, (int)JobPriority.Critical].Count > 0)
            {
                ExecuteJobsQueue(m_jobs[(int)JobQueueType.Thread, (int)JobPriority.Critical]);
            }

            // Prevent extensive CPU usage by threads in Job queue is empty.
            Thread.Sleep(0);
        }
    }

    // Method loads next Job from queue and executes it
    private void ExecuteJobsQueue(CircularArray queue)
    {
        JobQueueEntry nextJob = PopJob(queue); 

        if (nextJob == null)
            return;


        object result = ExecuteJob(nextJob.Job, nextJob.ResultFromPrevJob);
        // The job's result becomes the next job's input, which is how data passes along a
        // sequence.
        QueueNextJob(nextJob.Job.JobsSequence, result);
    }

    // Method execute Job and return plain old result
    private object ExecuteJob(Job job, object resultFromPrevJob)
    {   
        job.JobState = JobState.Executing;
        // execute Job
        object result = job.Execute(resultFromPrevJob);
        job.JobState = JobState.Finished;

        return result;
    }
    #endregion

    #region Job queue methods

    public class JobQueueEntry
    {
        public Job Job { get; set; }

        public object ResultFromPrevJob{ get; set; }
    }

    /// <summary>
    /// Function pops job from front of the queue
    /// </summary>
    private JobQueueEntry PopJob(CircularArray queue)
    {
        lock (queue)
        {
            if (queue.Count > 0)
            {
                // Pop and the count check share one lock, so two threads never take the same
                // entry.
                return queue.PopFront();
            }
        }
        return null;
    }

    /// <summary>
    /// Function inserts new job at back of the queue
    /// </summary>
    private void PushJob(CircularArray queue, Job job, object resultFromPrevJob)
    {
        lock (queue)
        {
            queue.PushBack(new JobQueueEntry() { Job = job, ResultFromPrevJob = resultFromPrevJob });
            job.JobState = JobState.Pending;
            // Main-thread jobs need no wake-up because Update and FixedUpdate poll their queues
            // every frame.
            if (job.JobQueueType == JobQueueType.Thread)
            {             
                // Wake up threads to process a job
                if (job.JobPriority == JobPriority.Critical)
                {
                    // Wake up threads using specific event
                    m_criticalThreadProcessJobEvent.Set();
                }
                else
                {
                    // Wake up threads to process a job
                    WakeUpThreads();
                }
            }
        }
    }

    private void WakeUpThreads()
    {
        for (int i = 0; i < m_threadProcessJobEvents.Count; ++i)
        {
            m_threadProcessJobEvents[i].Set();
        }
    }
    #endregion

    #region chain methods

    private void RemoveJobsSequence(JobsSequence jobsSequence)
    {
        lock (m_jobsSequencesQueue)
        {
            m_jobsSequencesQueue.Remove(jobsSequence);
            jobsSequence.JobState = JobState.Finished;
        }
    }
    #endregion


    #region queue next job

    private void QueueNextJob(JobsSequence jobsSequence, object resultFromPrevJob)
    {
        // When the index passes the last job, this returns null, and the sequence is then removed
        // as finished.
        Job nextJob = jobsSequence.GetJobAndMoveToNext();

        if (nextJob == null)
        {
            // It looks like all jobs are done, so remove Job sequence from process queue
            RemoveJobsSequence(jobsSequence);
            return;
        }

        // The next job may go to a different queue type or priority than the one before it, so a
        // sequence can switch between worker and main thread.
        PushJob(m_jobs[(int)(nextJob.JobQueueType), (int)(nextJob.JobPriority)], nextJob, resultFromPrevJob);
    }
    #endregion

}

/// <summary>
/// Class encapsulates a sequence of jobs. Used to simplify
/// process of complex multi task operations.
/// </summary>
public class JobsSequence
{
    #region public interface

    public JobState JobState { get; set; }

    public bool IsFinished
    {
        get {  return JobState == JobState.Finished; }
    }

    // Allows to pass external parameter to first Job of the sequence
    public object FirstJobParameter { get; set; }


    public bool IsJoinable
    {
        get
        {
            for (int i = 0; i < m_jobs.Count; ++i )
            {
                if (m_jobs[i].IsJoinable == false)
                {
                    return false;
                }
            }
            return true;
        }
    }
    #endregion 

    #region privates

    List<Job> m_jobs = new List<Job>();
    int m_nextJobIndex = 0;
    #endregion

    #region public methods

    public JobsSequence()
    {
        JobState = JobState.None;
    }

    public JobsSequence(object firstJobParameter)
    {
        JobState = JobState.None;
        FirstJobParameter = firstJobParameter;
    }

    public void AddJob(Job job)
    {      
        // A job belongs to only one sequence; null jobs and jobs already owned by a sequence are
        // ignored.
        if (job == null || job.JobsSequence != null)
            return;

        m_jobs.Add(job);
        job.JobsSequence = this;
    }

    public Job GetJob(int index)
    {           
        if (index < m_jobs.Count)
        {
            return m_jobs[index];
        }
        return null;
    }

    // Used by Job Manager
    public Job GetJobAndMoveToNext()
    {
        // The sequence is marked Finished once no job is left to hand out, after the last job
        // has run.
        if (m_nextJobIndex >= m_jobs.Count )
        {
            JobState = JobState.Finished;
        }
        Job result = GetJob(m_nextJobIndex++);
        return result;
    }

    // Stop execution till all jobs are processed
    public void Join()
    {
        // Join returns at once unless every job in the sequence is joinable; otherwise it spins
        // until the sequence reports finished.
        if (IsJoinable == false)
        {
            return;
        }
    
        while (IsFinished == false)
        {
            Thread.Sleep(0);
        }
    }
    #endregion
}
