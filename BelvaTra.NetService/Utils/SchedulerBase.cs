/*
 * Runs queued tasks on a fixed set of dedicated threads that all take work from one shared
 * blocking queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BelvaTra.NetService.Utils
{
    class SchedulerBase : TaskScheduler
    {
        private readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();
        /// <summary>
        /// The threads are background threads, so they do not keep the process alive, and their
        /// number never changes.
        /// </summary>
        public SchedulerBase(Int32 iThreads, ThreadPriority priority)
        {
            try
            {
                for (var i = 0; i < iThreads; i++)
                {
                    var thread = new Thread(DoRun) { IsBackground = true, Priority = priority };
                    thread.Start();
                }
            }
            catch
            {

            }
        }
        private void DoRun()
        {
            try
            {
                Task task;
                // TryTake with an infinite timeout waits for work and returns false only after the
                // queue is marked complete, which nothing here does, so each thread loops for the
                // life of the process.
                while (m_queue.TryTake(out task, Timeout.Infinite))
                {
                    try
                    {
                        TryExecuteTask(task);
                    }
                    catch
                    {

                    }
                }
            }
            catch
            {

            }
        }
        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return m_queue;
        }
        protected override void QueueTask(Task task)
        {
            m_queue.Add(task);
        }
        /// <summary>
        /// Tasks never run on the calling thread, even when waited on, so all work goes through the
        /// queue.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, Boolean taskWasPreviouslyQueued)
        {
            return false;
        }
    }
}
