/*
 * Routes server-reported version changes to registered sync units and sends their network tasks.
 * VersionSyncMan keeps the units in a dictionary keyed by UnitIdentifier and compares the server's
 * version string with the one UserMan has stored for that identifier. On a mismatch, the unit
 * replays the server's operations and, if it is aggressive, commits its task through NetworkMan.
 * SyncLayer online, offline and logout events are passed on to every registered unit.
 * SimpleVersionSyncUnit is a unit built from just a key and a task factory.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using UnityEngine;
using CALTAVIA.Net;
using LANRAREL.IO;

namespace CALTAVIA
{
    /// <summary>
    /// Only the identifier and task members of this unit do anything: ProtocolType and
    /// GetSendProtocol throw NotSupportedException, and ReceiveProtocol discards its input.
    /// </summary>
    public class SimpleVersionSyncUnit : VersionSyncUnit
    {
        private readonly string key;
        private readonly Func<NetworkTask> getTask;

        public SimpleVersionSyncUnit(string key, Func<NetworkTask> getTask)
        {
            // Null arguments are rejected here, so UnitIdentifier and GetTask never hold null.
            if (key == null) throw new ArgumentException("key");
            if (getTask == null) throw new ArgumentException("getTask");

            this.key = key;
            this.getTask = getTask;
        }

        public override int ProtocolType
        {
            get { throw new NotSupportedException(); }
        }

        public override string UnitIdentifier
        {
            get { return key; }
        }

        public override NetworkTask GetTask()
        {
            // The factory is called again on every sync, and it may return null; SyncUnit treats
            // null as nothing to send.
            return getTask();
        }

        public override Protocol GetSendProtocol()
        {
            throw new NotSupportedException();
        }

        public override void ReceiveProtocol(Protocol p)
        {
        }
    }

    /// <summary>
    /// Carries the server state of one unit. UpdateIfNecessary ignores the value when Identifier or
    /// LatestVersion is null or empty.
    /// </summary>
    public struct VersionSyncParams
    {
        public string Identifier { get; set; }
        public string LatestVersion { get; set; }
        public List<VersionSyncOperationRecord> Operations { get; set; }
    }

    public struct VersionSyncOperationRecord
    {
        public long ID { get; set; }
        public VersionSyncOperation Operation { get; set; }
    }

    public class VersionSyncMan : Bean<VersionSyncMan>
    {
        /// <summary>
        /// Keyed by UnitIdentifier. Registering a second unit with the same identifier replaces the
        /// first one without any error.
        /// </summary>
        private readonly Dictionary<string, VersionSyncUnit> units;

        public VersionSyncMan()
        {
            units = new Dictionary<string, VersionSyncUnit>();
        }

        /// <summary>
        /// The three handlers loop over units, so a unit registered later still receives these
        /// events.
        /// </summary>
        public override void OnInit()
        {
            base.OnInit();

            var sl = Bean<SyncLayer>.Instance;
            sl.OnUserOnline += OnUserOnline;
            sl.OnUserOffline += OnUserOffline;
            sl.OnUserLogout += OnUserLogout;
        }

        public void RegisterUnit(VersionSyncUnit unit)
        {
            if (unit == null) return;
            units[unit.UnitIdentifier] = unit;
        }

        /// <summary>
        /// Unknown unit names are ignored. The unit itself decides, from the version UserMan
        /// stored, whether a sync is needed.
        /// </summary>
        public void CheckShouldSync(string unitName)
        {
            VersionSyncUnit unit = FindUnit(unitName);
            if (unit == null) return;

            var v = Bean<UserMan>.Instance.GetSyncVersion(unit.UnitIdentifier);
            if (unit.ShouldSync(v))
            {
                SyncUnit(unit);
            }
        }

        /// <summary>
        /// Turning aggressive on runs a check at once; turning it off only stores the flag.
        /// </summary>
        public void SetSyncPolicy(string unitName, bool aggressive)
        {
            VersionSyncUnit unit = FindUnit(unitName);
            if (unit == null) return;

            unit.Aggressive = aggressive;
            if (aggressive)
            {
                CheckShouldSync(unitName);
            }
        }

        /// <summary>
        /// For example, a server version of "6" against a stored "5" leads to Update. An equal
        /// version, or an empty identifier or version, does nothing.
        /// </summary>
        public void UpdateIfNecessary(VersionSyncParams serverVersion)
        {
            if (string.IsNullOrEmpty(serverVersion.Identifier) || string.IsNullOrEmpty(serverVersion.LatestVersion))
                return;

            // The stored version is not changed here; SetLocalVersion is the only method in this
            // class that writes it.
            if (serverVersion.LatestVersion == Bean<UserMan>.Instance.GetSyncVersion(serverVersion.Identifier))
                return;

            Update(serverVersion);
        }

        public void SetLocalVersion(string identifier, string latestVersion)
        {
            if (string.IsNullOrEmpty(identifier) || string.IsNullOrEmpty(latestVersion))
                return;

            // Without a role, the version is silently dropped.
            if (!Bean<UserMan>.Instance.HasRole()) return;

            Bean<UserMan>.Instance.SetSyncVersion(identifier, latestVersion);
        }

        /// <summary>
        /// Lua units are removed from the registry, so later server updates for their identifiers
        /// find no unit.
        /// </summary>
        public void ClearLuaUnit()
        {
            using (var tempList = TempList<string>.Alloc())
            {
                foreach (var kv in units)
                {
                    if (kv.Value != null && kv.Value.IsLuaSyncUnit)
                        tempList.Add(kv.Key);
                }
                // Keys are collected first and removed afterwards, because removing entries from a
                // Dictionary while enumerating it throws InvalidOperationException.
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (units.ContainsKey(tempList[i]))
                        units.Remove(tempList[i]);
                }
            }
        }

        private void OnUserOnline()
        {
            foreach (var unit in units.Values)
            {
                unit.OnUserOnline();
            }
        }

        private void OnUserOffline(RejectReason reason)
        {
            foreach (var unit in units.Values)
            {
                unit.OnUserOffline();
            }
        }

        private void OnUserLogout(RejectReason reason)
        {
            foreach (var unit in units.Values)
            {
                unit.OnUserLogout();
            }
        }

        /// <summary>
        /// The server operations are always replayed first. A network sync follows only for
        /// aggressive units; the others wait for CheckShouldSync or SetSyncPolicy.
        /// </summary>
        private void Update(VersionSyncParams p)
        {
            VersionSyncUnit unit = FindUnit(p.Identifier);
            if (unit == null) return;

            unit.PlayBackOperations(p);
            // For a non-aggressive unit, an update from the server changes local state only.
            if (unit.Aggressive)
            {
                SyncUnit(unit);
            }
        }

        /// <summary>
        /// Shared by CheckShouldSync and Update. Unit null checks happen before the task is
        /// requested.
        /// </summary>
        private void SyncUnit(VersionSyncUnit unit)
        {
            if (unit == null) return;
            var task = unit.GetTask();
            if (task == null)
            {
                return;
            }
            // The finish callback is attached before the commit, so the unit receives the result
            // of its own task.
            task.OnFinish(unit.ReceiveTask);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// TryGetValue leaves unit null when the name is missing. A null name throws
        /// ArgumentNullException from Dictionary.
        /// </summary>
        private VersionSyncUnit FindUnit(string unitName)
        {
            VersionSyncUnit unit = null;
            units.TryGetValue(unitName, out unit);
            return unit;
        }
    }
}
