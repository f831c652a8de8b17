/*
 * Value key that identifies a faction across servers by pairing its faction id with a server id,
 * with equality and hashing so it can key dictionaries. The singleton comparer delegates to the
 * struct's own Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CALTAVIA
{
    /// <summary>
    /// 增强型的FactionId，包含factionId和serverId, 正常情况下，serverId应为factionId所在的server
    /// </summary>
    public struct EnhancedFactionId : IEquatable<EnhancedFactionId>
    {
        /// <summary>
        /// 势力Id
        /// </summary>
        public readonly Int64 factionId;

        /// <summary>
        /// 势力Id所在的服务器ID
        /// </summary>
        public readonly int serverId;

        public EnhancedFactionId(Int64 factionId, int serverId)
        {
            this.factionId = factionId;
            this.serverId = serverId;
        }

        /// <summary>
        /// Falls back to the current server id from ServerMan when one is available; otherwise
        /// serverId stays 0.
        /// </summary>
        public EnhancedFactionId(Int64 factionId)
        {
            this.factionId = factionId;
            this.serverId = 0;
            
            if (Bean<ServerMan>.Instance != null)
            {
                this.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
            }
        }

        public override bool Equals(object obj)
        {
            if (obj is EnhancedFactionId)
            {
                var enhanced = (EnhancedFactionId)obj;
                return Equals(enhanced);
            }

            return false;
        }

        public bool Equals(EnhancedFactionId other)
        {
            // Both fields must match, so the same faction id on two servers gives two distinct
            // keys.
            return this.factionId == other.factionId && this.serverId == other.serverId;
        }

        public static bool operator ==(EnhancedFactionId lhv, EnhancedFactionId rhv)
        {
            return lhv.Equals(rhv);
        }

        public static bool operator !=(EnhancedFactionId lhv, EnhancedFactionId rhv)
        {
            return !lhv.Equals(rhv);
        }

        public override string ToString()
        {
            return string.Format("EnhancedFactionId: factionId {0} serverId {1}", this.factionId, this.serverId);
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes: factionId 5 and serverId 5 hash to 5 ^ 5 = 0, and Equals
            // separates keys whose hashes are equal.
            return factionId.GetHashCode() ^ serverId.GetHashCode();
        }

        /// <summary>
        /// The Conditional attribute drops calls outside editor builds; it logs when exactly one of
        /// the two ids is zero.
        /// </summary>
        [Conditional("UNITY_EDITOR")]
        private void CheckLegality()
        {
            if (this.factionId != 0 && this.serverId == 0 ||
                this.factionId == 0 && this.serverId != 0)
            {
                LogMan.Error("factiondId is {0}, while serverId is {1}", factionId, serverId);
            }
        }
    }

    /// <summary>
    /// Gives hashed collections an explicit comparer that applies the struct's own equality and
    /// hash.
    /// </summary>
    public class EnhancedFactionIdEqualityComparer : Singleton<EnhancedFactionIdEqualityComparer>, IEqualityComparer<EnhancedFactionId> 
    {
        public bool Equals(EnhancedFactionId lhv, EnhancedFactionId rhv)
        {
            return lhv.Equals(rhv);
        }

        public int GetHashCode(EnhancedFactionId obj)
        {
            return obj.GetHashCode();
        }
    }
}
