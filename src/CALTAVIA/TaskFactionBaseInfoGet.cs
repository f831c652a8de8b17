/*
 * Asks the server for a faction's base info by sending a protocol that carries a version, then
 * turns the reply into a Result holding the faction, a BaseInfo patch option and the chat items.
 * The parameterless constructor sends version 0.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskFactionBaseInfoGet : VersionSyncTask
    {
        public class Result 
        {
            public DataFaction Faction { get; set; }
            public DataFaction.PatchOption PatchOption { get; set; }
            public List<BaseChatItemData> ChatData { get; set; }
        }

        private LANRAREL.IO.Protocol p;

        public TaskFactionBaseInfoGet(long version)
        {
            LANRAREL.Realm.FactionBaseInfoGet p = new LANRAREL.Realm.FactionBaseInfoGet();
            p.version = version;
            this.p = p;
        }

        public TaskFactionBaseInfoGet() : this(0)
        {
        }

        protected override void RemoteTaskBegin()
        {
            Send(p, false, false);
        }

        private void OnFactionBaseInfoGet_Re(LANRAREL.Realm.FactionBaseInfoGet_Re p)
        {
            ReceiveProtocol = p;

            // Version is stored as text and taken from the reply's faction info, not from the
            // version that was sent.
            Version = p.info.version.ToString();

            var result = new Result();

            result.Faction = NetDataUtil.ToDataFaction(p.info);
            // The patch option is always BaseInfo here, whatever the reply contains.
            result.PatchOption = DataFaction.PatchOption.BaseInfo;
            result.ChatData = NetDataUtil.ToDataChatItemDataList(p.factionChats);
            
            SetFinishAccept(result);
        }
    }
}
