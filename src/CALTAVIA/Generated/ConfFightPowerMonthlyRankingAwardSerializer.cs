/*
 * Serializes a monthly fight-power ranking award (bonuses array, id and max_rank) in two ways with
 * the same field order. Write pairs with Read through IConfigSerializer. LuaWrite passes the
 * bonuses to ArrayConfBonusSerializer.LuaWrite instead of its Write.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFightPowerMonthlyRankingAwardSerializer : IConfigSerializer {
        /// <summary>
        /// Writes the flag, bonuses, id and max_rank; only the array encoder differs from Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfFightPowerMonthlyRankingAward d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.max_rank);
        }

        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFightPowerMonthlyRankingAward)(o)));
        }
        public static ConfFightPowerMonthlyRankingAward Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFightPowerMonthlyRankingAward d = new ConfFightPowerMonthlyRankingAward();
                d.bonuses = ArrayConfBonusSerializer.Read(o);
                d.id = o.ReadInt32();
                // max_rank is read as stored, and no ordering against other awards is checked
                // here.
                d.max_rank = o.ReadInt32();
                return d;
            }
        }
        /// <summary>
        /// Must match Read's order: bonuses, then id, then max_rank.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFightPowerMonthlyRankingAward d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayConfBonusSerializer.Write(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.max_rank);
        }
    }
}
