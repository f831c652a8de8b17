/*
 * Runs queued work on a small set of worker threads and provides a stopwatch with one-second
 * resolution. AddThread starts workers, AddTask queues a Runnable and wakes one waiting worker,
 * and ShutDown stops the workers. When DebugModeInMainThread is true, workers idle and the caller
 * runs one task per DebugTick call instead. The static tasks list, guarded by its own lock, is the
 * state both paths share.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using CALTAVIA;
using LANRAREL.Common;

namespace LANRAREL.Common
{
    public abstract class Runnable
    {
        public abstract void run();
    }
}

namespace LANRAREL.Common
{
    public class ThreadPool
    {
        public static bool DebugModeInMainThread = false;
        private static readonly HashSet<Thread> threads = new HashSet<Thread>();
        /// <summary>
        /// New tasks go to the front and are taken from the back, so tasks start in the order they
        /// were added.
        /// </summary>
        private static readonly LinkedList<Runnable> tasks = new LinkedList<Runnable>();
        private static bool shutdown = false;
 
        private void run()
        {
            while (true)
            {
                // While debug mode is on and no shutdown is requested, the worker skips the queue
                // and only sleeps, leaving the tasks to DebugTick.
                if(shutdown || DebugModeInMainThread == false) {
                    try
                    {
                        Runnable task;
                        lock (tasks)
                        {
                            while (tasks.Count == 0 && !shutdown)
                            {
                                Monitor.Wait(tasks);
                            }
                            // Tasks still queued at shutdown are never run.
                            if(shutdown){
                                return;
                            }
                            task = tasks.Last.Value;
                            tasks.RemoveLast();
                        }
                        // A throwing task is logged and the loop goes on, so one bad task does not
                        // end the worker.
                        task.run();
                    }
                    catch (Exception e)
                    {
                        LogMan.Crash("ThreadPool.run: {0}", e);
                    }
                }
                Thread.Sleep(10);
            }
        }

        public static void DebugTick()
        {
            if (DebugModeInMainThread == false) {
                return;
            }
            try
            {
                Runnable task;
                lock (tasks)
                {
                    if (tasks.Count == 0) {
                        return;
                    }
                    task = tasks.Last.Value;
                    tasks.RemoveLast();
                }
                task.run();
            }
            catch (Exception e)
            {
                LogMan.Crash("ThreadPool.run in DebugTick: {0}", e);
            }
        }

        public static void AddTask(Runnable r)
        {
            lock (tasks)
            {
                tasks.AddFirst(r);
                Monitor.Pulse(tasks);
            }
        }

        public static void AddThread()
        {
            var thread = new Thread(new ThreadStart(()=>{
                new ThreadPool().run();
                lock(threads) {
                    threads.Remove(Thread.CurrentThread);
                }
            }));
            lock (threads)
            {
                threads.Add(thread);
            }
            thread.Start();
        }

        /// <summary>
        /// Sets the flag, then wakes every waiting worker so each one sees it and returns; a worker
        /// busy in a task exits after that task finishes.
        /// </summary>
        public static void ShutDown(){
            shutdown = true;
            lock (tasks)
            {
                Monitor.PulseAll(tasks);
            }
        }
    }
}

namespace LANRAREL.Common
{
    public class WatchDog
    {
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        long t = 0;

        public WatchDog()
        {
            this.t = GetTime();
        }

        /// <summary>
        /// Gives whole seconds since the Unix epoch, truncated, so Elapse counts seconds since
        /// construction or the last Reset.
        /// </summary>
        public static long GetTime()
        {
            return (long)(DateTime.UtcNow - epoch).TotalSeconds;
        }

        public long Elapse()
        {
            return GetTime() - this.t;
        }

        public void Reset()
        {
            this.t = GetTime();
        }
    }
}
