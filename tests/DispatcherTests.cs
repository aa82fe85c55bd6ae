/*
 * Checks routing and scheduling from outside. A posted object should reach only the handler
 * registered under an equal key, and a handler whose gate returns false should be skipped.
 * Registering one delegate twice should still run it once. FxTaskScheduler should run tasks on
 * background threads other than the test's. Delivery is asynchronous, so the tests poll with
 * WaitFor and then sleep so that late extra calls are caught before the exact checks.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using BelvaTra.Dispatcher;
using Xunit;

namespace Security.Tests
{
    public class DispatcherTests
    {
        private static bool WaitFor(Func<bool> cond, int ms = 5000)
        {
            return SpinWait.SpinUntil(cond, ms);
        }

        [Fact]
        public void PostedObjectReachesHandlerRegisteredUnderItsKey()
        {
            var got = new ConcurrentQueue<object>();
            ThDispatcher.Current.Register("dispatch-key-a", o => got.Enqueue(o));
            ThDispatcher.Current.PostMessage("dispatch-key-a");
            ThDispatcher.Current.PostMessage("dispatch-key-other");
            Assert.True(WaitFor(() => got.Count == 1));
            // The pause gives a wrongly routed second post time to arrive before the content
            // check.
            Thread.Sleep(200);
            Assert.Equal(new object[] { "dispatch-key-a" }, got.ToArray());
        }

        [Fact]
        public void GateFalseSkipsAndSameDelegateIsAddedOnce()
        {
            int skipped = 0, counted = 0;
            Action<object> once = o => Interlocked.Increment(ref counted);
            ThDispatcher.Current.Register("dispatch-key-b", o => Interlocked.Increment(ref skipped), () => false);
            ThDispatcher.Current.Register("dispatch-key-b", once);
            ThDispatcher.Current.Register("dispatch-key-b", once);
            ThDispatcher.Current.PostMessage("dispatch-key-b");
            Assert.True(WaitFor(() => counted >= 1));
            Thread.Sleep(300);
            Assert.Equal(1, counted);
            Assert.Equal(0, skipped);
        }

        [Fact]
        public void FxTaskSchedulerRunsQueuedWorkOnItsOwnBackgroundThreads()
        {
            var scheduler = new FxTaskScheduler(2, ThreadPriority.Normal);
            int testThread = Environment.CurrentManagedThreadId;
            var tasks = new Task<(int, bool)>[6];
            for (int i = 0; i < tasks.Length; i++)
            {
                // Each task returns the id and background flag of the thread that ran it, so the
                // loop below can compare them with the test thread.
                tasks[i] = Task.Factory.StartNew(() => (Environment.CurrentManagedThreadId, Thread.CurrentThread.IsBackground),
                    CancellationToken.None, TaskCreationOptions.None, scheduler);
            }
            Assert.True(Task.WaitAll(tasks, 5000));
            foreach (var t in tasks)
            {
                Assert.NotEqual(testThread, t.Result.Item1);
                Assert.True(t.Result.Item2);
            }
        }
    }
}
