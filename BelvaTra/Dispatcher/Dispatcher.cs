/*
 * Routes string-keyed messages to registered handlers on dedicated worker threads. FxTaskScheduler
 * runs queued tasks on a fixed set of background threads that block on a shared queue.
 * SchedulerHelper lazily creates three shared schedulers with different thread counts and
 * priorities. ThDispatcher sends both registration and posting through its own one-thread
 * scheduler, so they are applied in call order, and then hands each matching handler to
 * SchedulerHelper.Current. UIDispatcher keeps a separate handler table and passes posting, and
 * optionally registration, to DispatcherHelper.InvokeOnUIAsync. A message's key is its ToString()
 * result, and a handler is called only when its optional condition is absent or returns true.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace BelvaTra.Dispatcher
{
    /// <summary>
    /// 任务调度器
    /// </summary>
    public class SchedulerHelper
    {
        /// <summary>
        /// Each lazily created scheduler has its own lock, so first access to one does not wait on
        /// another.
        /// </summary>
        private static object highestLock = new object();
        private static FxTaskScheduler highestInstance = null;
        /// <summary>
        /// 高优先级
        /// </summary>
        public static TaskScheduler Highest {
            get
            {
                lock (highestLock)
                {
                    // The instance is created under the lock, so two first callers cannot each
                    // start a set of threads. Once set, it is never replaced, so every caller gets
                    // the same scheduler.
                    if (highestInstance == null)
                    {
                        // Two AboveNormal threads, so at most two tasks from this scheduler run at
                        // once.
                        highestInstance = new FxTaskScheduler(2, ThreadPriority.AboveNormal);
                    }
                }               
                return highestInstance;
            }
            private set { }
        }

        private static object currentLock = new object();
        private static FxTaskScheduler currentInstance = null;
        /// <summary>
        /// 普通优先级
        /// </summary>
        public static TaskScheduler Current {
            get
            {
                lock (currentLock)
                {
                    if (currentInstance == null)
                    {
                        // Four Normal threads. ThDispatcher runs its handlers here, so up to four
                        // handlers can run at the same time.
                        currentInstance = new FxTaskScheduler(4, ThreadPriority.Normal);
                    }
                }
                return currentInstance;
            }
            private set { }
        }

        private static object lowestLock = new object();
        private static FxTaskScheduler lowestInstance = null;
        /// <summary>
        /// 低优先级
        /// </summary>
        public static TaskScheduler Lowest {
            get
            {
                lock (lowestLock) {
                    if (lowestInstance == null) {
                        // Two BelowNormal threads.
                        lowestInstance = new FxTaskScheduler(2, ThreadPriority.BelowNormal);
                    }
                }
                
                return lowestInstance;
            }
            private set { }
        }
    }

    /// <summary>
    /// 任务线程池
    /// </summary>
    public class FxTaskScheduler : TaskScheduler
    {
        /// <summary>
        /// 任务列表
        /// </summary>
        readonly BlockingCollection<Task> m_queue = new BlockingCollection<Task>();

        /// <summary>
        /// 任务线程池
        /// </summary>
        public FxTaskScheduler(int iThreads,ThreadPriority priority)
        {
            // The threads start here and keep running for the life of the process. With iThreads
            // of zero or less, no thread starts and queued tasks are never run.
            for (int i = 0; i < iThreads; i++)
            {
                // IsBackground means these threads do not keep the process from exiting.
                var thread = new Thread(this.DoRun)
                {
                    IsBackground = true,
                    Priority = priority
                };

                thread.Start();
            }
        }

        /// <summary>
        /// 运行
        /// </summary>
        private void DoRun()
        {
            try
            {
                Task t = null;
                // All threads of this scheduler take from the same m_queue, and each task is taken
                // by exactly one of them. A timeout of -1 blocks until a task arrives. TryTake
                // returns false only once the collection is marked complete for adding and is
                // empty.
                while (m_queue.TryTake(out t, -1))
                {
                    try
                    {
                        // TryExecuteTask runs the task under this scheduler and records the
                        // delegate's exceptions in the Task itself. Anything that still escapes is
                        // swallowed so the worker keeps looping.
                        TryExecuteTask(t);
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

        /// <summary>
        /// Returns a list of scheduled tasks for debug.
        /// </summary>
        protected override IEnumerable<Task> GetScheduledTasks()
        {
            // Returns the live collection; enumerating it lists the pending tasks without taking
            // them from the queue.
            return m_queue;
        }

        /// <summary>
        /// Called by task factory.
        /// </summary>
        protected override void QueueTask(Task task)
        {
            // BlockingCollection's default backing store is a ConcurrentQueue, so tasks are taken
            // first in, first out. With several threads they may still finish out of order.
            m_queue.Add(task);
        }

        /// <summary>
        /// Don't want the task to be executed in calling thread.
        /// </summary>
        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Returning false means a thread that waits on one of these tasks never runs it
            // itself; it blocks until a worker picks the task up. A worker waiting on a task
            // queued behind it on a one-thread scheduler therefore blocks indefinitely.
            return false;
        }
    }
    /// <summary>
    /// 基础任务分发器
    /// </summary>
    public class ThDispatcher
    {
        /// <summary>
        /// 任务线程池(待更新优先级)
        /// </summary>
        private FxTaskScheduler thFxTask = new FxTaskScheduler(1, ThreadPriority.AboveNormal);

        /// <summary>
        /// 联动任务集合
        /// </summary>
        private Dictionary<string, List<DispatcherParam>> vDictActions = new Dictionary<string, List<DispatcherParam>>();

        /// <summary>
        /// 单例
        /// </summary>
        public static ThDispatcher Current
        {
            get
            {
                return _current;
            }
        }
        /// <summary>
        /// Created during type initialization; the private constructor keeps this the only
        /// instance.
        /// </summary>
        private static ThDispatcher _current = new ThDispatcher();

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private ThDispatcher()
        {

        }

        /// <summary>
        /// 函数注册
        /// </summary>
        /// <param name="key"></param>
        /// <param name="actCall"></param>
        /// <param name="funcIsOK"></param>
        public void Register(string key, Action<object> actCall, Func<bool> funcIsOK = null)
        {
            // Registration goes onto the same one-thread scheduler as PostMessage, so it takes
            // effect after any post already queued and before any post queued later. The method
            // returns before the handler is stored.
            Task.Factory.StartNew(() => {
                // A null key makes the dictionary throw; the catch swallows it and nothing is
                // registered.
                try
                {
                    lock (vDictActions)
                    {
                        if (vDictActions.ContainsKey(key))
                        {
                            bool isRegistered = false;
                            foreach (DispatcherParam item in vDictActions[key])
                            {
                                // Delegate equality compares target and method, so registering the
                                // same method on the same object twice under one key is ignored,
                                // and the second funcIsOK is dropped.
                                if (item.OnCall == actCall)
                                {
                                    isRegistered = true;
                                    break;
                                }
                            }
                            if (!isRegistered)
                            {
                                DispatcherParam param = new DispatcherParam()
                                {
                                    OnCall = actCall,
                                    OnIsOK = funcIsOK
                                };
                                vDictActions[key].Add(param);
                            }
                        }
                        else
                        {
                            vDictActions[key] = new List<DispatcherParam>();
                            DispatcherParam param = new DispatcherParam()
                            {
                                OnCall = actCall,
                                OnIsOK = funcIsOK
                            };
                            vDictActions[key].Add(param);
                        }
                    }
                }
                catch
                {
                }
            }, CancellationToken.None, TaskCreationOptions.None, thFxTask);
        }

        /// <summary>
        /// 消息缓存
        /// </summary>
        /// <param name="obj"></param>
        public void PostMessage(object obj)
        {
            // The caller never blocks; the lookup and condition checks run on thFxTask's thread.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    List<DispatcherParam> vActions = null;
                    lock (vDictActions)
                    {
                        // Posting the string "Save" reaches handlers registered under "Save",
                        // because the key is obj.ToString(). A null obj throws here and the post
                        // is silently dropped.
                        if (vDictActions.ContainsKey(obj.ToString()))
                        {
                            vActions = vDictActions[obj.ToString()];
                        }
                    }
                    // The list is enumerated outside the lock. This code runs only on thFxTask's
                    // single thread, which is also where Register changes lists, so no
                    // registration happens during the loop.
                    if (vActions != null)
                    {
                        foreach (DispatcherParam item in vActions)
                        {
                            // The condition is evaluated on the dispatcher thread at post time,
                            // not when the handler later runs.
                            if (item.OnIsOK == null || item.OnIsOK())
                            {
                                // Each passing handler becomes its own task on
                                // SchedulerHelper.Current, and each iteration captures its own
                                // item. With three handlers on one key, all three may run
                                // concurrently and in any order, and one that throws does not
                                // affect the others.
                                Task.Factory.StartNew(() =>
                                {
                                    try
                                    {
                                        item.OnCall?.Invoke(obj);
                                    }
                                    catch
                                    {
                                        //调用出错
                                    }
                                }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
                            }
                        }
                    }
                }
                catch
                {
                    //队列出错
                }
            }, CancellationToken.None, TaskCreationOptions.None,thFxTask);
        }
    }
    /// <summary>
    /// UI任务分发器
    /// </summary>
    public class UIDispatcher
    {
        public static UIDispatcher Instance
        {
            get
            {
                return _instance;
            }
        }
        /// <summary>
        /// Created during type initialization and exposed through Instance.
        /// </summary>
        private static UIDispatcher _instance = new UIDispatcher();
        /// <summary>
        /// 联动任务集合
        /// </summary>
        private Dictionary<string, List<DispatcherParam>> vDictActions = new Dictionary<string, List<DispatcherParam>>();
        /// <summary>
        /// 使用异步
        /// </summary>
        /// <param name="key"></param>
        /// <param name="actCall"></param>
        /// <param name="funcIsOK"></param>
        /// <returns></returns>
        public bool Register(string key, Action<object> actCall, Func<bool> funcIsOK = null)
        {
            // Returns true when the handler is added. Returns false when the same delegate is
            // already under this key or when adding throws, such as for a null key. No lock is
            // taken; RegisterAsync sends the call through the same InvokeOnUIAsync path that
            // PostMessage uses.
            try
            {
                DispatcherParam param = new DispatcherParam()
                {
                    OnCall = actCall,
                    OnIsOK = funcIsOK
                };
                // Unlike ThDispatcher, a duplicate found by delegate equality is reported with
                // false rather than ignored silently.
                if (vDictActions.ContainsKey(key))
                {
                    bool isRegistered = false;
                    foreach (DispatcherParam item in vDictActions[key])
                    {
                        if (actCall == item.OnCall)
                        {
                            isRegistered = true;
                            break;
                        }
                    }
                    if (!isRegistered)
                    {
                        vDictActions[key].Add(param);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                // The first handler for a key starts a new list.
                vDictActions[key] = new List<DispatcherParam>();
                vDictActions[key].Add(param);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 异步注册
        /// </summary>
        /// <param name="key"></param>
        /// <param name="actCall"></param>
        /// <param name="funcIsOK"></param>
        public void RegisterAsync(string key, Action<object> actCall, Func<bool> funcIsOK = null)
        {
            // Returns before registration happens, and Register's true or false result is
            // discarded.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                Register(key, actCall, funcIsOK);
            });
        }
        /// <summary>
        /// 广播
        /// </summary>
        /// <param name="obj"></param>
        public void PostMessage(object obj)
        {
            // Unlike ThDispatcher, matched handlers run one after another inside a single callback
            // rather than as separate tasks.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                // A null obj throws inside the UI callback. The handlers run from a copy of the
                // list, so one may register under the same key, and one that throws does not stop
                // the rest.
                if (vDictActions.ContainsKey(obj.ToString()))
                {
                    foreach (DispatcherParam item in vDictActions[obj.ToString()].ToArray())
                    {
                        // Each condition is checked just before its handler is called, so an
                        // earlier handler in the loop can change whether a later one runs.
                        if (item.OnIsOK == null || item.OnIsOK())
                        {
                            try
                            {
                                item.OnCall?.Invoke(obj);
                            }
                            catch
                            {
                                //调用出错
                            }
                        }
                    }
                }
            });
        }
    }
}
