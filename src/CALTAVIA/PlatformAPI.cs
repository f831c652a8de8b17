/*
 * Reports the managed id of the calling thread and offers a termination check that always returns
 * false.
 */
using System.Threading;
using UnityEngine;

namespace CALTAVIA
{
    public static class PlatformAPI
    {
        public static int CurrentManagedThreadId
        {
            get
            {
                return Thread.CurrentThread.ManagedThreadId;
            }
        }

        public static bool IsApplicationTerminating()
        {
            return false;
        }
    }
}
