/*
 * Identifies a player by role id and server id. Equality and hashing use roleId only, while
 * CompareTo orders by roleId and then serverId. Self, IsHostPlayer and IsSameServer compare an id
 * against the local user and server held by UserMan and ServerMan.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	/// <summary>
	/// 玩家id
	/// </summary>
	[Serializable]
    public struct PlayerId : IComparable<PlayerId>, IEquatable<PlayerId>, IEqualityComparer<PlayerId>
    {
        /// <summary>
        /// 当前玩家的PlayerId
        /// </summary>
        public static PlayerId Self { get { return new PlayerId(Bean<UserMan>.Instance.GetRoleId()); } }

        /// <summary> 只有id为0 </summary>
        public static PlayerId Empty = new PlayerId(0, 0);
        /// <summary>
        /// roleId cannot change after construction; serverId can.
        /// </summary>
        public readonly long roleId;
        public int serverId;

        /// <summary> 该玩家是否为本地玩家 </summary>
        public bool IsHostPlayer { get { return this == Self; } }

        /// <summary> 是否是同一服 </summary>
        public bool IsSameServer { get { return (Bean<ServerMan>.Instance!=null &&(this.serverId == 0 || this.serverId== Bean<ServerMan>.Instance.GetCurrentServerId())); } }

        /// <summary>
        /// Takes the current server id, or 0 when ServerMan has no instance yet.
        /// </summary>
        public PlayerId(long roleId)
        {
            this.roleId = roleId;
            this.serverId = 0;
            if (Bean<ServerMan>.Instance != null)
            {
                this.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
            }
        }

        public PlayerId(long roleId, int serverId)
        {
            this.roleId = roleId;
            this.serverId = serverId;
        }
        /// <summary> 重写相等判断 </summary>
        public override bool Equals(Object obj)
        {
            if (obj is PlayerId)
            {
                PlayerId other = (PlayerId)obj;
                return Equals(other);
            }
            return false;
        }
        /// <summary> 重写字符串输出 </summary>
        public override string ToString()
        {
            return string.Format("playerId:roleid {0} serverid:{1}", roleId, serverId);
        }
        /// <summary> equals判断回调函数 </summary>
        public bool Equals(PlayerId other)
        {
            // serverId is ignored, so the same role id on two servers compares equal and hashes
            // the same.
            return other.roleId == this.roleId;
        }
        /// <summary>  生成Hash码 </summary>
        public override int GetHashCode()
        {
            return roleId.GetHashCode();
        }
        /// <summary> Hash码生成回调 </summary>
        public int GetHashCode(PlayerId obj)
        {
            return obj.roleId.GetHashCode();
        }
        /// <summary> 相等运算符 </summary>
        public static bool operator ==(PlayerId id1, PlayerId id2)
        {
            // Routes through the IEqualityComparer overload, which ends at Equals(PlayerId), so ==
            // also compares roleId only.
            return id1.Equals(id1, id2);
        }
        /// <summary> 不等运算符 </summary>
        public static bool operator !=(PlayerId id1, PlayerId id2)
        {
            return !id1.Equals(id1, id2);
        }
        /// <summary> Compare比较方法 </summary>
        public int CompareTo(PlayerId other)
        {
            // Ordering includes serverId, so two ids can be equal under == yet compare as
            // different here.
            int res = this.roleId.CompareTo(other.roleId);
            if (res == 0)
            {
                return this.serverId.CompareTo(other.serverId);
            }
            else
            {
                return res;
            }
        }
        /// <summary> equals判断回调函数 </summary>
        public bool Equals(PlayerId x, PlayerId y)
        {
            return x.Equals(y);
        }

        /// <summary> 获取一个只有roleId属性的简易字符串 </summary>
        public string ToSimpleString()
        {
            // Ids on the local server print only the role id; others print roleId@serverId.
            return Bean<ServerMan>.Instance.IsSameServer(this) ? string.Format("{0}", roleId) : string.Format("{0}@{1}", roleId, serverId);
        }
    }
}
