/*
 * Keeps one unit of client data in step with the server by version number. Subclasses supply the
 * protocol type, the identifier, the outgoing protocol and the task. An accepted VersionSyncTask
 * has its version stored through UserMan before its protocol goes to ReceiveProtocol.
 * PlayBackOperations records the latest notified version and gathers per-ID update or delete
 * results in a shared dictionary. FillIdLists later drains that dictionary into two ID lists.
 * ShouldSync compares the notified version with a caller-supplied one.
 */
using System;
using System.Collections.Generic;
using LANRAREL.IO;

namespace CALTAVIA
{
    public abstract class VersionSyncUnit
    {
        /// <summary>
        /// 协议类型
        /// </summary>
        public abstract int ProtocolType { get; }
        /// <summary>
        /// 单元标识符
        /// </summary>
        public abstract string UnitIdentifier { get; }

        /// <summary>
        /// 获取客户端要发送的协议
        /// </summary>
        public abstract Protocol GetSendProtocol();
        public abstract void ReceiveProtocol(Protocol p);
        public abstract NetworkTask GetTask();

        public VersionSyncUnit()
        {
            // Keyed by record ID, where true means the last operation seen was an update and false
            // means any other operation.
            operationResults = new Dictionary<long, bool>(Singleton<Int64EqualityComparer>.Instance);
            // Units check versions on login by default; subclasses or callers can turn this off.
            Aggressive = true;
        }

        #region 属性

        /// <summary>
        /// 最近一次通知的数据版本
        /// </summary>
        public string LastNotifiedVersion { get; protected set; }

        /// <summary>
        /// 用户登陆上线时是否主动检测版本同步
        /// 默认为true
        /// </summary>
        public bool Aggressive { get; set; }

        /// <summary>
        /// 是否是Lua服务端的同步数据结构
        /// </summary>
        public bool IsLuaSyncUnit { get; set; }

        /// <summary>
        /// 保存在本地存储的版本号
        /// </summary>
        public string LastSyncedVersion { get { return Bean<UserMan>.Instance.GetSyncVersion(UnitIdentifier); } }

        /// <summary>
        /// 本地存储的版本号
        /// </summary>
        protected long LastSyncedVersionValue
        {
            // A missing or non-numeric stored version yields 0, because TryParse sets the out
            // value to 0 when it fails; for example "abc" gives 0.
            get
            {
                long value = 0;
                long.TryParse(LastSyncedVersion, out value);
                return value;
            }
        }
        #endregion

        #region 函数

        public virtual void OnUserOnline()
        {

        }

        public virtual void OnUserOffline()
        {

        }

        public virtual void OnUserLogout()
        {

        }

        public virtual void ReceiveTask(NetworkTask t)
        {
            var taskVersionSync = t as VersionSyncTask;
            // Other task types and tasks that were not accepted are dropped, so neither the stored
            // version nor the protocol handler changes.
            if (null == taskVersionSync || !taskVersionSync.IsAccpeted)
            {
                return;
            }
            // The version is saved before the protocol is delivered, so handlers reading
            // LastSyncedVersion already see the new value.
            Bean<UserMan>.Instance.SetSyncVersion(UnitIdentifier, taskVersionSync.Version);
            ReceiveProtocol(taskVersionSync.ReceiveProtocol);
        }

        /// <summary>
        /// 记录最近通知的版本，并保存更新和删除操作
        /// </summary>
        /// <param name="p">版本同步参数</param>
        public virtual void PlayBackOperations(VersionSyncParams p)
        {
            // The notified version is recorded even when there are no operations, so ShouldSync
            // can still react to it.
            LastNotifiedVersion = p.LatestVersion;
            if (null == p.Operations)
            {
                return;
            }
            int operationCount = p.Operations.Count;
            for (int i = 0; i < operationCount; i++)
            {
                // A later entry for the same ID overwrites an earlier one: Update then Delete for
                // ID 5 leaves false, so 5 ends up only in the delete list.
                operationResults[p.Operations[i].ID] = p.Operations[i].Operation == VersionSyncOperation.Update;
            }
        }

        /// <summary>
        /// 是否检测数据刷新
        /// </summary>
        public virtual bool ShouldSync(string currentVersion)
        {
            if (string.IsNullOrEmpty(LastNotifiedVersion))
            {
                return false;
            }
            if (string.IsNullOrEmpty(currentVersion))
            {
                return true;
            }
            // Numeric versions are compared as numbers; anything else falls back to a string
            // comparison.
            long notifiedValue, currentValue;
            if (long.TryParse(LastNotifiedVersion, out notifiedValue) && long.TryParse(currentVersion, out currentValue))
            {
                // Numeric comparison makes "10" newer than "9", where a string comparison would
                // rank "9" higher.
                return notifiedValue > currentValue;
            }
            // string.Compare here uses the current culture's ordering.
            return string.Compare(LastNotifiedVersion, currentVersion) > 0;
        }
        #endregion
        
        #region 内存管理

        /// <summary>
        /// Null lists are created, but existing lists are appended to and not emptied. The results
        /// are cleared afterwards, so each recorded ID is reported once per playback. Order follows
        /// dictionary enumeration.
        /// </summary>
        protected void FillIdLists(ref List<long> updateIds, ref List<long> deleteIds)
        {
            updateIds = updateIds ?? new List<long>();
            deleteIds = deleteIds ?? new List<long>();
            var iter = operationResults.GetEnumerator();
            while (iter.MoveNext())
            {
                if (iter.Current.Value)
                {
                    updateIds.Add(iter.Current.Key);
                }
                else
                {
                    deleteIds.Add(iter.Current.Key);
                }
            }
            ClearOperationResults();
        }

        protected void ClearOperationResults()
        {
            operationResults.Clear();
        }

        private Dictionary<long, bool> operationResults;

        #endregion
    }


    /// <summary>
    /// Narrows received protocols to TR: ReceiveProtocol forwards only instances of TR to
    /// OnReceiveProtocol and silently ignores all others.
    /// </summary>
    public abstract class VersionSyncUnit<TR> : VersionSyncUnit
        where TR : Protocol
    {
        public abstract void OnReceiveProtocol(TR pr);
        public override void ReceiveProtocol(Protocol p)
        {
            TR pur = p as TR;
            if (null != pur)
            {
                OnReceiveProtocol(pur);
            }
        }
    }
}
