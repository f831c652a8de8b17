/*
 * Keeps the client copy of faction gambling packets and the claims made on them. Server packets
 * arrive through DataFactionGamblingRun.Reset or InsertNewPacket, and each is converted by
 * DataFactionGamblingPacket.FromNet. Later pushed claims go through UpdatePacketHistory to the
 * matching packet's UpdateHistory. A packet derives packetState in RefreshState from opened,
 * deadTime and a time the caller passes in, and the run orders packets by that stored state, so
 * states must be refreshed before the run sorts. Claim lists put the entry of the role returned by
 * RoleMan first and the rest newest first.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// One gambling packet. FromNet and Set overwrite all of its fields at once, while
    /// UpdateHistory changes only the claim-related fields.
    /// </summary>
    public class DataFactionGamblingPacket
    {
        public long id = 0L;
        public long roleID = 0L;
        public string roleName;
        public int cashRemained = 0;
        public long deadTime = 0L;
        public int qualityID = 0;
        public bool opened = false;
        public int opened_count = 0;
        /// <summary>
        /// Kept in SortData order: the current role's entry first, then the rest by gotTime, newest
        /// first. Set makes two packets share this one list object.
        /// </summary>
        public List<DataFactionGamblingPacketHistory> packetOpenHistories = new List<DataFactionGamblingPacketHistory>();
        /// <summary>
        /// Stored rather than computed on read. Within this class it changes through RefreshState,
        /// Set and Clear, so a packet past deadTime still reads CanGet until RefreshState is called
        /// with a later time.
        /// </summary>
        public FactionGamblingPacketState packetState;
        /// <summary>
        /// Time of the newest claim applied to cashRemained; full overwrites and Clear reset it to zero.
        /// </summary>
        private long lastRefreshHistoryTime = 0L;

        /// <summary>
        /// Replaces the whole packet with the server copy and rebuilds its claims. Each claim gets
        /// this packet's roleName as its sourceRoleName, then the list is sorted and the state is
        /// derived from nowTime.
        /// </summary>
        public void FromNet(GFactionGamblingPacket gFactionGamblingPacket, long nowTime)
        {
            id = gFactionGamblingPacket.id;
            roleID = gFactionGamblingPacket.roleId;
            roleName = gFactionGamblingPacket.roleName;
            cashRemained = gFactionGamblingPacket.cashRemained;
            deadTime = gFactionGamblingPacket.deadTime;
            qualityID = gFactionGamblingPacket.qualityId;
            opened = gFactionGamblingPacket.opened;
            opened_count = gFactionGamblingPacket.be_opened_count;

            // Emptied before refilling, so loading the same server packet twice leaves one entry
            // per claim instead of doubling them.
            packetOpenHistories.Clear();
            var len = gFactionGamblingPacket.packetOpenHistories.Count;
            for (var index = 0; index < len; index++)
            {
                var dataHistory = new DataFactionGamblingPacketHistory();
                dataHistory.FromNet(gFactionGamblingPacket.packetOpenHistories[index], roleName);
                packetOpenHistories.Add(dataHistory);
            }
            SortData();

            // Must come after opened and deadTime are copied, because RefreshState reads both.
            RefreshState(nowTime);

            // Zero lets the next pushed claim with any positive time update cashRemained.
            lastRefreshHistoryTime = 0L;
        }

        /// <summary>
        /// Copies field by field, including the private claim time. packetOpenHistories is assigned
        /// by reference, so both packets then hold one list, and a claim added or a Clear on either
        /// shows in both.
        /// </summary>
        public void Set(DataFactionGamblingPacket data)
        {
            id = data.id;
            roleID = data.roleID;
            roleName = data.roleName;
            cashRemained = data.cashRemained;
            deadTime = data.deadTime;
            qualityID = data.qualityID;
            opened = data.opened;
            opened_count = data.opened_count;
            packetOpenHistories = data.packetOpenHistories;
            packetState = data.packetState;
            lastRefreshHistoryTime = data.lastRefreshHistoryTime;
        }

        /// <summary>
        /// Looked up through Config by qualityID on every read; nothing is cached on the packet.
        /// </summary>
        public ConfFactionGamblingAwardQuality GamblingAwardQualityConf { get { return Config.Get<ConfFactionGamblingAwardQuality>(qualityID, true); } }

        /// <summary>
        /// Applies one pushed claim. Example: with lastRefreshHistoryTime 100 and cashRemained 40,
        /// a claim at time 90 carrying 50 is still stored and counted, but cash stays 40. A later
        /// claim at 120 carrying 30 sets cash to 30 and the mark to 120. The opened flag is left as
        /// is, and RefreshState reruns with nowTime.
        /// </summary>
        public void UpdateHistory(GFactionGamblingPacketHistory packetHistory, long nowTime)
        {
            // Entries with the same claim time and claimer count as duplicates and are dropped, which keeps
            // repeated pushes from changing opened_count.
            if (packetOpenHistories.Find((x) =>
            {
                return x.gotTime == packetHistory.time && x.awardRoleName == packetHistory.awardRoleName;
            }) != null)
                return;

            // Only a claim newer than the last one applied updates the remaining cash; an older
            // entry that arrives late does not.
            if (packetHistory.time > lastRefreshHistoryTime)
            {
                cashRemained = packetHistory.cashRemained;
                lastRefreshHistoryTime = packetHistory.time;
            }

            var history = new DataFactionGamblingPacketHistory();
            history.FromNet(packetHistory, roleName);
            packetOpenHistories.Add(history);

            // Counts every stored claim, including late ones that left cashRemained unchanged;
            // duplicates return early above and never reach this line.
            ++opened_count;

            SortData();
            RefreshState(nowTime);
        }

        /// <summary>
        /// Example: claims at 200 and 300 plus the current role's claim at 100 sort as 100, 300,
        /// 200, because the role's own entry wins before any times are compared. List.Sort is not
        /// stable, so entries with equal gotTime can swap order.
        /// </summary>
        private void SortData()
        {
            packetOpenHistories.Sort((DataFactionGamblingPacketHistory l, DataFactionGamblingPacketHistory r) =>
            {
                if (IsSelfData(l.awardRoleName))
                    return -1;
                else if (IsSelfData(r.awardRoleName))
                    return 1;

                return r.gotTime.CompareTo(l.gotTime);
            });
        }

        /// <summary>
        /// Reads the role from RoleMan on every call, so sorting uses whichever role is current at
        /// that moment.
        /// </summary>
        private static bool IsSelfData(string name)
        {
            return Bean<RoleMan>.Instance.GetRole().name == name;
        }

        /// <summary>
        /// Example with deadTime 1000: nowTime 999 gives CanGet and nowTime 1000 gives TimeOut. An
        /// opened packet gives Got at any time, because opened is checked first.
        /// </summary>
        public void RefreshState(long nowTime)
        {
            if (opened)
            {
                packetState = FactionGamblingPacketState.Got;
            }
            else if (nowTime >= deadTime)
            {
                packetState = FactionGamblingPacketState.TimeOut;
            }
            else
            {
                packetState = FactionGamblingPacketState.CanGet;
            }
        }

        /// <summary>
        /// Returns the first match in the current list order, or null when there is none.
        /// argRoleName must not be null, because Equals is called on it.
        /// </summary>
        public DataFactionGamblingPacketHistory GetRoleHistoryByName(string argRoleName)
        {
            return packetOpenHistories.Find((history) =>
            {
                return argRoleName.Equals(history.awardRoleName);
            });
        }

        /// <summary>
        /// Resets every field to an empty value: roleName becomes an empty string and the state
        /// becomes CanGet. The claim list is emptied in place, which also empties it for any packet
        /// that shares it through Set.
        /// </summary>
        public void Clear()
        {
            id = 0L;
            roleID = 0L;
            roleName = "";
            cashRemained = 0;
            deadTime = 0L;
            qualityID = 0;
            opened = false;
            opened_count = 0;
            packetOpenHistories.Clear();
            packetState = FactionGamblingPacketState.CanGet;
            lastRefreshHistoryTime = 0L;
        }
    }

    /// <summary>
    /// One claim on a packet. sourceRoleName is not part of the server entry; it is supplied by the
    /// owning packet.
    /// </summary>
    public class DataFactionGamblingPacketHistory
    {
        public long packetID = 0;
        public string awardRoleName = "";
        public long gotTime = 0; //秒
        public string sourceRoleName = "";
        public int sectorID = 0;
        public int cashGet = 0;
        public int cashRemained = 0;

        /// <summary>
        /// sendRoleName is stored as sourceRoleName; every other field comes from the server entry.
        /// </summary>
        public void FromNet(GFactionGamblingPacketHistory gFactionGamblingPacketHistory, string sendRoleName)
        {
            packetID = gFactionGamblingPacketHistory.packetId;
            gotTime = gFactionGamblingPacketHistory.time;
            awardRoleName = gFactionGamblingPacketHistory.awardRoleName;
            sectorID = gFactionGamblingPacketHistory.sectorId;
            cashGet = gFactionGamblingPacketHistory.cashGet;
            cashRemained = gFactionGamblingPacketHistory.cashRemained;

            sourceRoleName = sendRoleName;
        }

        /// <summary>
        /// Rebuilds a claim from saved data. awardRoleName is set to the current role's name, so
        /// SortData always treats such entries as the current role's. sourceRoleName is not written
        /// here and keeps its prior value, which is "" on a new object.
        /// </summary>
        public void FromSave(DataSaveFactionGambling.SaveItem item)
        {
            packetID = item.packetId;
            gotTime = item.gotTime;
            awardRoleName = Bean<RoleMan>.Instance.GetRole().name;
            sectorID = item.sectorId;
            cashRemained = item.cashRemained;
            cashGet = item.cashGet;
        }

        public void Set(DataFactionGamblingPacketHistory data)
        {
            packetID = data.packetID;
            gotTime = data.gotTime;
            awardRoleName = data.awardRoleName;
            sectorID = data.sectorID;
            cashGet = data.cashGet;
            cashRemained = data.cashRemained;
            sourceRoleName = data.sourceRoleName;
        }

        public void Clear()
        {
            packetID = 0L;
            gotTime = 0L;
            awardRoleName = "";
            sectorID = 0;
            cashGet = 0;
            cashRemained = 0;
            sourceRoleName = "";
        }
    }

    /// <summary>
    /// Holds every gambling packet the client knows of, plus today's packet count. Reset and Clear
    /// empty the list in place, so the list returned by GamblingPackets stays the same object.
    /// </summary>
    public class DataFactionGamblingRun
    {
        /// <summary>
        /// Starts from the server value in Reset and rises by one for each packet that
        /// InsertNewPacket actually adds.
        /// </summary>
        private int todayFactionPacketCount = 0;
        private List<DataFactionGamblingPacket> gamblingPackets = new List<DataFactionGamblingPacket>();

        public int TodayFactionPacketCount { get { return todayFactionPacketCount; } }

        public List<DataFactionGamblingPacket> GamblingPackets { get { return gamblingPackets; } }

        /// <summary>
        /// Filters by the stored packetState, so packets past deadTime whose state was never
        /// refreshed stay in the list.
        /// </summary>
        public void RemoveAllTimeOut()
        {
            if (gamblingPackets != null)
            {
                gamblingPackets.RemoveAll(x => x.packetState == FactionGamblingPacketState.TimeOut);
            }
        }

        /// <summary>
        /// Rebuilds the list from the server. Every packet gets its state from the same nowTime,
        /// and the list is sorted once after all packets are loaded.
        /// </summary>
        public void Reset(int gTodayFactionPacketCount, List<GFactionGamblingPacket> gGamblingPackets, long myRoleID, long nowTime)
        {
            gamblingPackets.Clear();

            todayFactionPacketCount = gTodayFactionPacketCount;

            var len = gGamblingPackets.Count;
            for (var index = 0; index < len; index++)
            {
                var packet = new DataFactionGamblingPacket();
                packet.FromNet(gGamblingPackets[index], nowTime);
                gamblingPackets.Add(packet);
            }

            SortData();
        }

        /// <summary>
        /// Returns the new packet, or null when a packet with that id already exists; in that case
        /// nothing changes and the day count stays the same.
        /// </summary>
        public DataFactionGamblingPacket InsertNewPacket(GFactionGamblingPacket gFactionGamblingPacket, long myRoleID, long nowTime)
        {
            DataFactionGamblingPacket packet = null;

            if (!HasPacket(gFactionGamblingPacket.id))
            {
                packet = new DataFactionGamblingPacket();
                packet.FromNet(gFactionGamblingPacket, nowTime);

                //Note>新的红包未开启
                packet.opened = false;

                gamblingPackets.Add(packet);

                // Re-sorted on each insert, so the new packet takes its place by state and
                // deadline.
                SortData();

                ++todayFactionPacketCount;
            }

            return packet;
        }

        /// <summary>
        /// Routes a pushed claim to the packet with the matching id; claims for packets not in the
        /// list are dropped. The packet list itself is not re-sorted here.
        /// </summary>
        public void UpdatePacketHistory(GFactionGamblingPacketHistory packetHistory, long nowTime)
        {
            var targetPacket = gamblingPackets.Find((p) =>
            {
                return packetHistory.packetId == p.id;
            });

            if (targetPacket != null)
            {
                targetPacket.UpdateHistory(packetHistory, nowTime);
            }
        }

        /// <summary>
        /// Adds a locally built claim at the front, the position SortData gives the current role's
        /// entry. Any entry already present with the same gotTime blocks it, whatever its name.
        /// opened_count and cashRemained are left alone, and nothing is re-sorted.
        /// </summary>
        public void AddSelfPacketHistory(DataFactionGamblingPacketHistory history)
        {
            var targetPacket = gamblingPackets.Find((p) => p.id == history.packetID);
            if (targetPacket != null)
            {
                if (targetPacket.packetOpenHistories.Find((x) =>
                {
                    return x.gotTime == history.gotTime;
                }) == null)
                {
                    targetPacket.packetOpenHistories.Insert(0, history);
                }
            }
        }

        public bool HasPacket(long packetID)
        {
            return GetPacketByID(packetID) != null;
        }

        /// <summary>
        /// Linear search that returns the first packet with that id in list order, or null.
        /// </summary>
        public DataFactionGamblingPacket GetPacketByID(long packetID)
        {
            return gamblingPackets.Find((packet) =>
            {
                return packetID == packet.id;
            });
        }

        /// <summary>
        /// Order: packets not timed out come before timed-out ones; within each group, packets not
        /// got come before got ones; ties go to the earliest deadTime. Example: CanGet at 500,
        /// CanGet at 400, Got at 300 and TimeOut at 100 sort as 400, 500, 300, 100.
        /// </summary>
        public void SortData()
        {
            gamblingPackets.Sort((DataFactionGamblingPacket l, DataFactionGamblingPacket r) =>
            {
                var lTimeOut = l.packetState == FactionGamblingPacketState.TimeOut;
                var rTimeOut = r.packetState == FactionGamblingPacketState.TimeOut;
                var lGetted = l.packetState == FactionGamblingPacketState.Got;
                var rGetted = r.packetState == FactionGamblingPacketState.Got;

                if (lTimeOut ^ rTimeOut)
                {
                    return lTimeOut ? 1 : -1;
                }
                else if (lGetted ^ rGetted)
                {
                    return lGetted ? 1 : -1;
                }

                return l.deadTime.CompareTo(r.deadTime);
            });
        }

        /// <summary>
        /// Counts packets whose stored state is not TimeOut and whose opened flag is false.
        /// Example: one CanGet, one Got with opened true and one TimeOut give 1.
        /// </summary>
        public int CanGetGamblingPacketCount(long roleID)
        {
            var len = 0;
            for (var index = 0; index < gamblingPackets.Count; index++)
            {
                if (gamblingPackets[index].packetState != FactionGamblingPacketState.TimeOut &&
                    !gamblingPackets[index].opened)
                {
                    len += 1;
                }
            }

            return len;
        }

        /// <summary>
        /// Resets the count and empties the list in place.
        /// </summary>
        public void Clear()
        {
            todayFactionPacketCount = 0;
            gamblingPackets.Clear();
        }
    }
}
