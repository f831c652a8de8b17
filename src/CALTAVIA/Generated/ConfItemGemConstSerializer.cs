/*
 * Carries a ConfItemGemConst settings record through a binary stream. After a presence flag come
 * seventeen fields: four-byte integers, one float and nested values handled by array serializers
 * and ConfCostSerializer. Read and Write list the fields in the same order. Every later field is
 * found only by its position, so each nested serializer must consume exactly the bytes its Write
 * counterpart emitted.
 */
using CALTAVIA;
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
namespace CALTAVIA.Generated
{
    public class ConfItemGemConstSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfItemGemConst)o); }
        public static ConfItemGemConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfItemGemConst d = new ConfItemGemConst();
            // The first field is a nested array, so any mismatch in
            // ArrayConfGemComposeEffectSerializer shifts every integer that follows it.
            d.compose_effects = ArrayConfGemComposeEffectSerializer.Read(o);
            d.gem_compose_confirm_qualification = (Int32)o.ReadInt32();
            d.gem_compose_max_qualification = (Int32)o.ReadInt32();
            d.gem_compose_min_qualification = (Int32)o.ReadInt32();
            d.gem_dog_food_gift_packages = ArrayInt32Serializer.Read(o);
            d.gem_qualification = ArrayInt32Serializer.Read(o);
            d.gem_slot_main_hero_level = ArrayInt32Serializer.Read(o);
            d.gem_synth_count = (Int32)o.ReadInt32();
            d.gemcomposelevelrestricts = ArrayConfGemComposeLevelRestrictSerializer.Read(o);
            d.gift_package_volume = (Int32)o.ReadInt32();
            d.hero_max_slots = (Int32)o.ReadInt32();
            // This is the only Single in the record: four bytes read with ReadSingle and written
            // through the float overload, so its slot must not be read as an Int32.
            d.indicator_compose_pack_percent = (Single)o.ReadSingle();
            d.levelup_max_gems = (Int32)o.ReadInt32();
            d.min_strength_recommend = (Int32)o.ReadInt32();
            d.recommend_compose_quality = (Int32)o.ReadInt32();
            // The cost object is decoded in place by ConfCostSerializer, between
            // recommend_compose_quality and strengthen_warning_quality.
            d.strength_cost_per_exp = ConfCostSerializer.Read(o);
            d.strengthen_warning_quality = (Int32)o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemGemConst d)
        {
            o.Write(d != null);
            // Null is encoded as the single false byte and nothing more.
            if (d == null) return;
            ArrayConfGemComposeEffectSerializer.Write(o, d.compose_effects);
            o.Write((Int32)d.gem_compose_confirm_qualification);
            o.Write((Int32)d.gem_compose_max_qualification);
            o.Write((Int32)d.gem_compose_min_qualification);
            ArrayInt32Serializer.Write(o, d.gem_dog_food_gift_packages);
            ArrayInt32Serializer.Write(o, d.gem_qualification);
            ArrayInt32Serializer.Write(o, d.gem_slot_main_hero_level);
            o.Write((Int32)d.gem_synth_count);
            ArrayConfGemComposeLevelRestrictSerializer.Write(o, d.gemcomposelevelrestricts);
            o.Write((Int32)d.gift_package_volume);
            o.Write((Int32)d.hero_max_slots);
            o.Write((Single)d.indicator_compose_pack_percent);
            o.Write((Int32)d.levelup_max_gems);
            o.Write((Int32)d.min_strength_recommend);
            o.Write((Int32)d.recommend_compose_quality);
            ConfCostSerializer.Write(o, d.strength_cost_per_exp);
            o.Write((Int32)d.strengthen_warning_quality);
        }
    }
}
