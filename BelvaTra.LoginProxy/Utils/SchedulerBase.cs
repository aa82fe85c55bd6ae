/*
 * A TaskScheduler that runs tasks on its own dedicated background threads, taking them from a
 * blocking queue in FIFO order; with one thread, tasks run strictly one at a time.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace BelvaTra.LoginProxy.Utils
{
    public class SchedulerBase : TaskScheduler
    {
        readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

        public SchedulerBase(int iThreads,ThreadPriority priority)
        {
            try {
                for (int i = 0; i < iThreads; i++)
                {
                    // Background threads do not keep the process alive at exit.
                    new Thread(DoRun) { IsBackground = true, Priority = priority }.Start();
                }
            }
            catch { }
        }

        private void DoRun()
        {
            try {
                // A timeout of -1 blocks until a task arrives. Nothing in this class calls
                // CompleteAdding, so each worker loops for the life of the process.
                while(m_queue.TryTake(out Task t,-1))
                {
                    try {
                        TryExecuteTask(t);                       
                    }
                    catch { }
                }
            }
            catch {  }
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
        /// Refusing inline execution keeps every task on the worker threads and in queue order.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued){
            return false;
        }
    }
}
