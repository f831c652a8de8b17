/*
 * Serializes the tower constants as a presence flag followed by twenty-five fields in fixed order:
 * fourteen integers, three floats, two booleans, four string arrays, one integer array and one
 * string. Read rebuilds them in exactly the order Write emits, and the interface members forward
 * to those two with a cast. No names or lengths of scalar fields are stored, so a field added or
 * moved must change both methods at the same position.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTowerConstSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTowerConst)o); }

        public static ConfTowerConst Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTowerConst)null;
            else
            {
                var d = new ConfTowerConst();
                d.beatBackFactor = o.ReadSingle();
                // ReadBoolean consumes one byte and treats any nonzero byte as true; Write must
                // emit one byte here for the float after it to line up.
                d.cast_eidolon_skill = o.ReadBoolean();
                d.eidolon_damage_factor = o.ReadSingle();
                d.enablePVPDamageFactor = o.ReadBoolean();
                // String arrays are variable length, so an error in their byte count would shift
                // every later field rather than just this one.
                d.point_des_array = ArrayStringSerializer.Read(o);
                d.resetTowerCostCashCount = o.ReadInt32();
                d.rule_des_array = ArrayStringSerializer.Read(o);
                d.towerEidolonAPValue = o.ReadInt32();
                // These integers are read back to back and share one width, so a pair swapped
                // between Read and Write would still consume the right byte count and go
                // unnoticed.
                d.towerFightWinHeroHPFixRecoverValue = o.ReadInt32();
                d.towerFightWinHeroMPFixRecoverValue = o.ReadInt32();
                d.towerHeroBaseHPFixValue = o.ReadInt32();
                d.towerHeroBaseMPFixValue = o.ReadInt32();
                d.towerHeroFixDataScaleRate = o.ReadInt32();
                d.towerHeroHPFixValueMax = o.ReadInt32();
                d.towerHeroMPFixValueMax = o.ReadInt32();
                d.towerHideMainHeroChapterIds = ArrayInt32Serializer.Read(o);
                d.towerResetIntervalSeconds = o.ReadInt32();
                d.tower_chapter_count = o.ReadInt32();
                // Four bytes are consumed here; Write's value for this field must have the same
                // width or every later field shifts.
                d.tower_cleanup_fightpower_spec = o.ReadSingle();
                d.tower_cleanup_openlevel = o.ReadInt32();
                d.tower_max_reset_count_pre_day = o.ReadInt32();
                d.tower_money_des_array = ArrayStringSerializer.Read(o);
                d.tower_point_mission_count = o.ReadInt32();
                // The refresh time is kept as raw text; nothing here parses or checks its format,
                // so a malformed value passes through unchanged.
                d.tower_reset_count_refresh_time = StringSerializer.Read(o);
                // The last field; a present record ends here, and the next bytes on the stream
                // belong to whatever the caller reads next.
                d.tower_reset_times = ArrayStringSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTowerConst d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.beatBackFactor);
            o.Write(d.cast_eidolon_skill);
            o.Write(d.eidolon_damage_factor);
            o.Write(d.enablePVPDamageFactor);
            ArrayStringSerializer.Write(o, d.point_des_array);
            o.Write(d.resetTowerCostCashCount);
            ArrayStringSerializer.Write(o, d.rule_des_array);
            o.Write(d.towerEidolonAPValue);
            o.Write(d.towerFightWinHeroHPFixRecoverValue);
            o.Write(d.towerFightWinHeroMPFixRecoverValue);
            o.Write(d.towerHeroBaseHPFixValue);
            o.Write(d.towerHeroBaseMPFixValue);
            o.Write(d.towerHeroFixDataScaleRate);
            o.Write(d.towerHeroHPFixValueMax);
            o.Write(d.towerHeroMPFixValueMax);
            ArrayInt32Serializer.Write(o, d.towerHideMainHeroChapterIds);
            o.Write(d.towerResetIntervalSeconds);
            o.Write(d.tower_chapter_count);
            o.Write(d.tower_cleanup_fightpower_spec);
            o.Write(d.tower_cleanup_openlevel);
            o.Write(d.tower_max_reset_count_pre_day);
            ArrayStringSerializer.Write(o, d.tower_money_des_array);
            o.Write(d.tower_point_mission_count);
            StringSerializer.Write(o, d.tower_reset_count_refresh_time);
            ArrayStringSerializer.Write(o, d.tower_reset_times);
        }
    }
}
