/*
 * Serializes ConfWorldBossConst, which mixes ints, nested arrays (levels, boss dungeon ids, two
 * reward lists) and three SerializableTimeSpan values. Each time span is stored as whole seconds
 * in an 8-byte long and rebuilt by multiplying back to ticks, so Write and Read must apply the
 * matching division and multiplication. LuaWrite produces the same layout using the Lua variants
 * of the nested serializers.
 */
namespace CALTAVIA.Generated
{
    using System;
    using System.IO;

    public class ConfWorldBossConstSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWorldBossConst d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.add_challenge_times_hideitem_id);
            o.Write(d.basic_challenge_times);
            ArrayInt32Serializer.LuaWrite(o, d.bossLevel);
            ArrayBossDungeonIdSerializer.LuaWrite(o, d.bossdungeonids);
            ArrayConfBonusSerializer.LuaWrite(o, d.challenge_rewards);
            o.Write(d.damage_rank_data_count);
            // Integer division truncates toward zero, so a 90.5-second duration (905,000,000
            // ticks) is written as 90 and reads back as exactly 90 seconds; the sub-second part is
            // lost.
            o.Write(d.duration.Ticks / TimeSpan.TicksPerSecond);
            o.Write(d.end_time.Ticks / TimeSpan.TicksPerSecond);
            ArrayConfBonusSerializer.LuaWrite(o, d.last_shot_rewards);
            o.Write(d.mail);
            o.Write(d.open_week_days);
            o.Write(d.start_time.Ticks / TimeSpan.TicksPerSecond);
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfWorldBossConst)o);
        }

        public static ConfWorldBossConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWorldBossConst ret = new ConfWorldBossConst();
            ret.add_challenge_times_hideitem_id = o.ReadInt32();
            ret.basic_challenge_times = o.ReadInt32();
            ret.bossLevel = ArrayInt32Serializer.Read(o);
            ret.bossdungeonids = ArrayBossDungeonIdSerializer.Read(o);
            ret.challenge_rewards = ArrayConfBonusSerializer.Read(o);
            ret.damage_rank_data_count = o.ReadInt32();
            // ReadInt64 matches the long produced by Ticks / TimeSpan.TicksPerSecond on the write
            // side; reading an int here would split that value and misalign every later field.
            ret.duration = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
            ret.end_time = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
            ret.last_shot_rewards = ArrayConfBonusSerializer.Read(o);
            ret.mail = o.ReadInt32();
            ret.open_week_days = o.ReadInt32();
            // start_time comes after open_week_days as the last field, so it fills the final eight
            // bytes of a non-null record.
            ret.start_time = new SerializableTimeSpan(o.ReadInt64() * TimeSpan.TicksPerSecond);
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWorldBossConst d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.add_challenge_times_hideitem_id);
            o.Write(d.basic_challenge_times);
            ArrayInt32Serializer.Write(o, d.bossLevel);
            ArrayBossDungeonIdSerializer.Write(o, d.bossdungeonids);
            ArrayConfBonusSerializer.Write(o, d.challenge_rewards);
            o.Write(d.damage_rank_data_count);
            o.Write(d.duration.Ticks / TimeSpan.TicksPerSecond);
            o.Write(d.end_time.Ticks / TimeSpan.TicksPerSecond);
            ArrayConfBonusSerializer.Write(o, d.last_shot_rewards);
            o.Write(d.mail);
            o.Write(d.open_week_days);
            o.Write(d.start_time.Ticks / TimeSpan.TicksPerSecond);
        }
    }
}
