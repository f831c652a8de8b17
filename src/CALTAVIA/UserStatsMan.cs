/*
 * Sends stat records as log messages, queuing them while the user is offline and keeping the queue
 * across sessions in a global save file. Records go into an in-memory queue that is sent until the
 * user goes offline. Pause and exit write the queue to the file, and reconnecting reads the file
 * back and resends. Every file read deletes the file, so a record lives either in memory or on
 * disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA
{
    public class UserStatsMan : Bean<UserStatsMan>
    {
        private Streamer streamer;

        public UserStatsMan()
        {
            streamer = new Streamer();
        }

        public override void OnInit()
        {
            base.OnInit();

            CALTAVIA.Net.SyncLayer manager = Bean<CALTAVIA.Net.SyncLayer>.Instance;
            manager.OnUserOnline += OnConnectionOpen;
        }

        public void CommitRecord(Dictionary<string, object> args)
        {
            streamer.Send(args);
        }

        public void OnApplicationPause(bool pause)
        {
            // Reading first merges any saved records into the queue, so the following write
            // includes them instead of replacing the file; on resume the records only move back
            // into memory.
            streamer.Read();
            if (pause)
            {
                streamer.Write();
            }
        }

        public void OnApplicationExit()
        {
            streamer.Read();
            streamer.Write();
        }

        private void OnConnectionOpen()
        {
            streamer.Read();
            streamer.Send();
        }

        private class Streamer
        {
            private const string SaveFileName = "stats.cache";

            private readonly Queue<Dictionary<string, object>> stash;
            
            public Streamer()
            {
                stash = new Queue<Dictionary<string, object>>();
            }

            /// <summary>
            /// The record is queued first so it is kept if the user is offline.
            /// </summary>
            public void Send(Dictionary<string, object> args)
            {
                stash.Enqueue(args);
                Send();
            }

            public void Send()
            {
                SendAllStash();
            }

            public void Read()
            {
                // The file is deleted right after reading; missing or non-array data leaves the
                // queue unchanged, and null entries are skipped. Restored values are strings.
                var saveData = GameSaveLoader.ReadGlobal(GameSaveType.UserStats, SaveFileName);
                GameSaveLoader.DeleteGlobal(GameSaveType.UserStats, SaveFileName);
                var list = saveData as StringSerializedDictionary[];
                if (null == list) return;
                var count = list.Length;
                for (int i = 0; i < count; ++i)
                {
                    var item = list[i];
                    if (null == item) continue;
                    var dict = item.ConvertToDictionary();
                    stash.Enqueue(dict);
                }
            }

            public void Write()
            {
                // With an empty queue nothing is written, and since both callers read (and so
                // delete) the file first, no file remains. Otherwise the queue is drained, e.g. 3
                // records become a 3-element array and the queue ends empty.
                if (0 >= stash.Count) return;
                int count = stash.Count;
                StringSerializedDictionary[] list = new StringSerializedDictionary[count];
                for (int i = 0; i < count; ++i)
                {
                    Dictionary<string, object> dict = stash.Dequeue();
                    list[i] = new StringSerializedDictionary(dict);
                }
                GameSaveLoader.WriteGlobal(list, GameSaveType.UserStats, SaveFileName);
            }

            private void SendAllStash()
            {
                while (stash.Count > 0)
                {
                    // Stops at the first check that finds the user offline, leaving the rest
                    // queued in order.
                    if (!Bean<CALTAVIA.Net.SyncLayer>.Instance.IsUserOnline)
                    {
                        return;
                    }
                    SendProtocol(stash.Dequeue());
                }
            }

            private void SendProtocol(Dictionary<string, object> args)
            {
                if (null == args) return;
                var log = new LANRAREL.Realm.LogPrint();
                // Null values are sent as empty strings and every other value as its ToString
                // text.
                foreach (var kv in args) log.logMap[kv.Key] = null == kv.Value ? String.Empty : kv.Value.ToString();
                Bean<CALTAVIA.NetworkMan>.Instance.SendIfOnline(log);
            }
        }
    }
}
