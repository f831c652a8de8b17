/*
 * A select loop shared by all socket entries. register only stages an entry in ionew under its own
 * lock, so any thread may call it. Poll is run repeatedly by one pool task: it merges staged
 * entries into iomap, asks each entry for its wanted events, and closes and drops those asking to
 * close. It then runs Socket.Select and calls PollIn, PollOut or PollErr on the entries that are
 * ready. Subclasses choose their events by overriding UpdateEvent and the Poll methods.
 */
using System;
using System.Net.Sockets;

using System.Collections.Generic;
using LANRAREL.Common;
using CALTAVIA;

namespace LANRAREL.IO
{
	public class PollIO
	{
		private static List<Socket>  rlist = new List<Socket>();
		private static List<Socket>  wlist = new List<Socket>();
		private static List<Socket>  elist = new List<Socket>();

		private static Dictionary<Socket, PollIO> iomap = new Dictionary<Socket, PollIO>();

        private static Dictionary<Socket, PollIO> ionew = new Dictionary<Socket, PollIO>();

		protected Socket channel;

		internal PollIO(Socket sc)
		{
			channel = sc;
			channel.Blocking = false;
		}
		
		protected virtual EventType UpdateEvent()
		{
			return new EventType();
		}
		
		internal virtual void PollIn()
		{
		}
		
		internal virtual void PollOut()
		{
		}
		
		internal virtual void PollErr()
		{
		}

		internal virtual bool Close(CloseCode errcode)
		{
			return true;
		}

        public static PollIO register(PollIO io)
        {
            lock (ionew_locker)
            {
                // Entries are keyed by socket, so registering a second entry for the same socket
                // replaces the first.
                ionew[io.channel] = io;
                return io;
            }
        }

		private static void UpdateEvent(PollIO io)
		{
			EventType et = io.UpdateEvent();
			if(et.POLLCLOSE)
			{
				// If Close returns false, the entry stays in iomap and is asked again on the next
				// pass.
				if(io.Close(CloseCode.CLOSE_ACTIVE))
				{
					try{io.channel.Close();}catch(Exception){}
					iomap.Remove(io.channel);
				}
				return;				
			}
            if (et.POLLIN)
                rlist.Add(io.channel);
            if (et.POLLOUT)
                wlist.Add(io.channel);
            if (et.POLLERR)
                elist.Add(io.channel);
            // channelset holds every entry that is not closing; TriggerEvent later checks which
            // lists Select left it in.
            channelset.Add(io.channel);
		}

		private static void TriggerEvent(Socket channel)
		{
			PollIO io = iomap[channel];
			// Select has pruned each list down to the ready sockets, so membership means the event
			// fired.
			if(rlist.Contains(channel)) io.PollIn();
			if(wlist.Contains(channel)) io.PollOut();
			if(elist.Contains(channel)) io.PollErr();
		}

		public static void Init()
		{
			rlist.Clear();
			wlist.Clear();
			elist.Clear();

			ThreadPool.AddThread();
			ThreadPool.AddTask(GetTask());
		}

		public static void ShutDown()
		{
			lock(poll_locker)
			{
				iomap.Clear();
			}
		}

		public static void CloseIO()
		{
			ThreadPool.ShutDown();
		}

		private static Runnable GetTask()
		{
			return task;
		}

		private static readonly Runnable task = new Task();
		private class Task : Runnable
		{
			internal Task(){}
			public override void run()
			{
				// Socket.Select takes microseconds, so 1000 waits at most one millisecond per
				// pass; the task then queues itself again to keep looping.
				Poll(1000);
				ThreadPool.AddTask(this);
			}
		}
		private static object poll_locker = new object();
        private static object channelset_locker = new object();
        private static object ionew_locker = new object();
		private static void Poll(int timeout)
		{
			if(timeout < 0)
			{
				timeout = 1000;
			}
			lock(poll_locker)
			{

                lock (ionew_locker)
                {
                    foreach (var io in ionew)
                    {
                        iomap[io.Key] = io.Value;
                    }
                    ionew.Clear();
                }

                lock (channelset_locker)
                {
                    channelset.Clear();
                    // Entries are gathered into a separate set first, because UpdateEvent can
                    // remove entries from iomap, which must not change while it is being
                    // enumerated.
                    using (var temp = TempHashSet<PollIO>.Alloc())
                    {
                        foreach (var it in iomap)
                        {
                            if (it.Value != null)
                                temp.Add(it.Value);
                        }

                        foreach (var io in temp)
                        {
                            UpdateEvent(io);
                        }
                    }

                    if (channelset.Count > 0)
                    {
                        Socket.Select(rlist, wlist, elist, timeout);
                        foreach (var it in channelset)
                        {
                            TriggerEvent(it);
                        }
                        rlist.Clear();
                        wlist.Clear();
                        elist.Clear();
                    }
                }
			}
		}

        private static HashSet<Socket> channelset = new HashSet<Socket>();
        protected struct EventType
        {
            public bool POLLIN;
            public bool POLLOUT;
            public bool POLLCLOSE;
            public bool POLLERR;
            public bool EVENT
            {
                get
                {
                    return POLLIN||POLLOUT||POLLCLOSE||POLLERR;
                }
            }
        }
	}

}
