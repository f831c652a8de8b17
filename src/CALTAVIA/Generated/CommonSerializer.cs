/*
 * Converts item configuration records to and from a binary stream: pet exp medicine, pet
 * fragments, super weapons with their nested hero, grade and model info, supplement
 * recommendations, and treasures with their attribute packs. Every record starts with a one-byte
 * presence flag. Its fields follow in alphabetical field-name order as 32-bit ints, one-byte
 * booleans and enums cast to int, while strings, arrays and nested records are handed to sibling
 * serializers. Static Read and Write mirror each other and must consume exactly the bytes the
 * other produces, because nothing in the stream marks where a field ends. LuaWrite is a separate
 * output path built on the helpers' LuaWrite methods. Classes implementing IConfigSerializer
 * expose Read and Write through untyped explicit members, so callers holding only the interface
 * can use them.
 */
using System;
using System.Net.Sockets;
using System.IO;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;


namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializes ConfItemPetExpMedicine. Its layout is the common item field block followed by a
    /// trailing int value, which comes last because it sorts after use_btn_desc.
    /// </summary>
    public class ConfItemPetExpMedicineSerializer : IConfigSerializer
    {
        /// <summary>
        /// Emits the same field sequence as Write, but strings and int arrays go through the
        /// helpers' LuaWrite methods instead of Write. Do not assume bytes from this path can be
        /// parsed by Read, which is paired with Write.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemPetExpMedicine d)
        {
            // BinaryWriter stores a bool as a single 0 or 1 byte. A null record therefore costs
            // exactly one byte, 0x00, and nothing follows it for this record.
            o.Write(d != null);
            // Returning here means d is never dereferenced when null. The reader sees the false
            // flag and stops in the same place.
            if (d == null)return;
            StringSerializer.LuaWrite(o, d.desc1);
            StringSerializer.LuaWrite(o, d.desc2);
            StringSerializer.LuaWrite(o, d.desc3);
            StringSerializer.LuaWrite(o, d.desc4);
            StringSerializer.LuaWrite(o, d.icon_footnote_path);
            StringSerializer.LuaWrite(o, d.icon_frame_path);
            StringSerializer.LuaWrite(o, d.icon_path);
            // id and the later ints are fixed-width 4-byte little-endian values, so id occupies
            // the four bytes right after the icon_path string.
            o.Write(d.id);
            // The enum is stored as its underlying int. For example, a jump_type whose value is 3
            // becomes the bytes 03 00 00 00.
            o.Write((int)d.jump_type);
            StringSerializer.LuaWrite(o, d.name);
            // How the array's length and elements are encoded is up to ArrayInt32Serializer. This
            // method only fixes where that block sits in the sequence.
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            // This bool is again one byte. ReadBoolean on the other side treats any nonzero byte
            // as true.
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.LuaWrite(o, d.use_btn_desc);
            o.Write(d.value);
        }
        
        /// <summary>
        /// Returns null instead of field metadata, so anything reading Fields on this serializer
        /// has to cope with a null array.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        /// <summary>
        /// Lets code holding only an IConfigSerializer read this record type. The result is null
        /// when the presence flag is false.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            // The cast throws InvalidCastException if o is any other type. A null o passes the
            // cast and is written as the single false flag.
            Write(writer, (ConfItemPetExpMedicine)o);
        }
        
        /// <summary>
        /// Rebuilds a record by reading fields in exactly the order Write emitted them. Reordering
        /// either side shifts every later read, so values land in the wrong fields or the reader
        /// runs past the end of the stream.
        /// </summary>
        public static ConfItemPetExpMedicine Read(BinaryReader o)
        {
            // Consumes the one-byte presence flag. A false flag yields null without reading
            // further bytes, matching Write's null case.
            if (!o.ReadBoolean())return null;
            ConfItemPetExpMedicine d = new ConfItemPetExpMedicine();
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            // Casting an int back to an enum does no range check in C#. A number the enum does not
            // define is kept as-is rather than rejected.
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            // ArrayInt32Serializer.Read must consume exactly what ArrayInt32Serializer.Write
            // produced at this position, or every field after it is misread.
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);
            // value is the final field. After it the reader sits at the first byte of whatever the
            // caller stored next.
            d.value = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// The order of writes here is the stored format and must only change together with Read.
        /// The null handling matches LuaWrite.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemPetExpMedicine d)
        { 
            o.Write(d != null);
            if (d == null)return;
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
            o.Write(d.value);
        }

    }
    
    /// <summary>
    /// Serializes ConfItemPetFragment. Alphabetical ordering puts compose_count and decompose_bonus
    /// ahead of the shared descriptive fields, and pet_id between obtain_way_ids and pile_limit.
    /// </summary>
    public class ConfItemPetFragmentSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfItemPetFragment d)
        {
            o.Write(d != null);
            if (d == null)return;
            o.Write(d.compose_count);
            // The bonus list uses ArrayConfBonusSerializer's LuaWrite, which keeps the whole
            // record on the Lua path.
            ArrayConfBonusSerializer.LuaWrite(o, d.decompose_bonus);
            StringSerializer.LuaWrite(o, d.desc1);
            StringSerializer.LuaWrite(o, d.desc2);
            StringSerializer.LuaWrite(o, d.desc3);
            StringSerializer.LuaWrite(o, d.desc4);
            StringSerializer.LuaWrite(o, d.icon_footnote_path);
            StringSerializer.LuaWrite(o, d.icon_frame_path);
            StringSerializer.LuaWrite(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.LuaWrite(o, d.name);
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            // pet_id is written between obtain_way_ids and pile_limit, and Read expects it at
            // exactly that point.
            o.Write(d.pet_id);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.LuaWrite(o, d.use_btn_desc);
        }
        
        /// <summary>
        /// No field metadata is provided; the property returns null, as in the other serializers
        /// here.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            // Forwards to the static Read, so the interface and typed entry points share one byte
            // layout.
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            // A non-ConfItemPetFragment argument makes the cast throw. Null is written as a lone
            // false flag.
            Write(writer, (ConfItemPetFragment)o);
        }
        
        /// <summary>
        /// Reads compose_count and decompose_bonus first, then the shared block with pet_id
        /// inserted, mirroring Write.
        /// </summary>
        public static ConfItemPetFragment Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemPetFragment d = new ConfItemPetFragment();
            // compose_count is the first payload value after the flag, read as a 4-byte int.
            d.compose_count = o.ReadInt32();
            // The bonus array's byte length depends on ArrayConfBonusSerializer, so the offset of
            // every later field depends on it as well.
            d.decompose_bonus = ArrayConfBonusSerializer.Read(o);
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pet_id = o.ReadInt32();
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Mirror of Read. Its order of writes fixes the byte layout Read consumes.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemPetFragment d)
        { 
            o.Write(d != null);
            if (d == null)return;
            o.Write(d.compose_count);
            ArrayConfBonusSerializer.Write(o, d.decompose_bonus);
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pet_id);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }

    }
    
    /// <summary>
    /// ConfItemSuperWeaponConst has only a Lua output method. The class does not implement
    /// IConfigSerializer and has no Read.
    /// </summary>
    public class ConfItemSuperWeaponConstSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfItemSuperWeaponConst d)
        {
            o.Write(d != null);
            if (d == null)return;
            // After the presence flag, the entire payload is the recommen_ids int array.
            ArrayInt32Serializer.LuaWrite(o, d.recommen_ids);
        }
    }
    
    /// <summary>
    /// Serializes ConfItemSuperWeaponFragment. Its Read and Write carry the shared item block plus
    /// super_weapon_id.
    /// </summary>
    public class ConfItemSuperWeaponFragmentSerializer : IConfigSerializer
    {
        /// <summary>
        /// After the presence flag, this emits exactly three values: compose_need_count, the
        /// decompose_bonuses array and super_weapon_id.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemSuperWeaponFragment d)
        {
            o.Write(d != null);
            if (d == null)return;
            o.Write(d.compose_need_count);
            ArrayConfBonusSerializer.LuaWrite(o, d.decompose_bonuses);
            o.Write(d.super_weapon_id);
        }
        
        /// <summary>
        /// Returns null, so no per-field metadata is available for this type.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            // The cast throws for a non-ConfItemSuperWeaponFragment argument. Null becomes a
            // single false byte.
            Write(writer, (ConfItemSuperWeaponFragment)o);
        }
        
        /// <summary>
        /// Reads the shared item fields, with super_weapon_id placed where it falls alphabetically.
        /// </summary>
        public static ConfItemSuperWeaponFragment Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemSuperWeaponFragment d = new ConfItemSuperWeaponFragment();
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            // super_weapon_id sits between show_on_dungeon_first_complete and type. Write emits it
            // in the same slot.
            d.super_weapon_id = o.ReadInt32();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Write counterpart of Read. Both must list the same fields in the same order.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemSuperWeaponFragment d)
        { 
            o.Write(d != null);
            if (d == null)return;
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write(d.super_weapon_id);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }

    }
    
    /// <summary>
    /// Serializes ConfItemSuperWeapon. Its Lua path writes a deeper structure that reaches down
    /// through hero, grade and model info.
    /// </summary>
    public class ConfItemSuperWeaponSerializer : IConfigSerializer
    {
        /// <summary>
        /// Array fields go through dedicated array serializers. Hero infos use the array helper
        /// named for SuperWeaponHeroInfo, and the element serializers further down write hero,
        /// grade and model info with the same flag-then-fields pattern.
        /// </summary>
        public static void LuaWrite(BinaryWriter o, ConfItemSuperWeapon d)
        {
            o.Write(d != null);
            if (d == null)return;
            ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.basic_attrs);
            StringSerializer.LuaWrite(o, d.desc1);
            StringSerializer.LuaWrite(o, d.desc2);
            StringSerializer.LuaWrite(o, d.desc3);
            StringSerializer.LuaWrite(o, d.desc4);
            o.Write(d.fragment_id);
            ArrayInt32Serializer.LuaWrite(o, d.grade_ids);
            // Hero infos come between grade_ids and icon_footnote_path. Their variable size shifts
            // the offsets of every field after them.
            ArrayConfItemSuperWeapon_SuperWeaponHeroInfoSerializer.LuaWrite(o, d.hero_infos);
            StringSerializer.LuaWrite(o, d.icon_footnote_path);
            StringSerializer.LuaWrite(o, d.icon_frame_path);
            StringSerializer.LuaWrite(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            // main_partner is written with whichever BinaryWriter.Write overload matches its
            // declared type, so its byte width follows that type.
            o.Write(d.main_partner);
            StringSerializer.LuaWrite(o, d.name);
            ArrayInt32Serializer.LuaWrite(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            // qualification, like main_partner, takes its width from the Write overload chosen for
            // its declared type.
            o.Write(d.qualification);
            o.Write(d.quality);
            ArrayConfBonusSerializer.LuaWrite(o, d.resolve_bonus);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.LuaWrite(o, d.use_btn_desc);
        }
        
        /// <summary>
        /// Fields is null for this serializer as well.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemSuperWeapon)o);
        }
        
        /// <summary>
        /// Restores the shared item block from the stream. Fields not listed keep whatever value
        /// the ConfItemSuperWeapon constructor gives them.
        /// </summary>
        public static ConfItemSuperWeapon Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemSuperWeapon d = new ConfItemSuperWeapon();
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Emits the same field list as Read, in the same order.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemSuperWeapon d)
        { 
            o.Write(d != null);
            if (d == null)return;
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }

    }
    
    /// <summary>
    /// GradeInfo layout: presence flag, feature_id, grade, then the array of model infos.
    /// </summary>
    public class ConfItemSuperWeapon_SuperWeaponGradeInfoSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfItemSuperWeapon.SuperWeaponGradeInfo d)
        {
            o.Write(d != null);
            if (d == null)return;
            o.Write(d.feature_id);
            o.Write(d.grade);
            // The model info array is the last value, so its length determines where the enclosing
            // hero info continues.
            ArrayConfItemSuperWeapon_SuperWeaponModelInfoSerializer.LuaWrite(o, d.super_weapon_model_infos);
        }
    }
    
    /// <summary>
    /// HeroInfo layout: the grade info array comes before hero_id because of alphabetical ordering,
    /// so hero_id follows a variable-length block.
    /// </summary>
    public class ConfItemSuperWeapon_SuperWeaponHeroInfoSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfItemSuperWeapon.SuperWeaponHeroInfo d)
        {
            o.Write(d != null);
            if (d == null)return;
            ArrayConfItemSuperWeapon_SuperWeaponGradeInfoSerializer.LuaWrite(o, d.grade_model_infos);
            o.Write(d.hero_id);
        }
    }
    
    /// <summary>
    /// ModelInfo layout: presence flag, bundle string, two FFVector3 values and scale_offset.
    /// </summary>
    public class ConfItemSuperWeapon_SuperWeaponModelInfoSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfItemSuperWeapon.SuperWeaponModelInfo d)
        {
            o.Write(d != null);
            if (d == null)return;
            StringSerializer.LuaWrite(o, d.bundle);
            // Both vectors are encoded by FFVector3Serializer, position offset first and then
            // rotation offset.
            FFVector3Serializer.LuaWrite(o, d.pos_offset);
            FFVector3Serializer.LuaWrite(o, d.rot_offset);
            // scale_offset uses the BinaryWriter overload that matches its declared type.
            o.Write(d.scale_offset);
        }
    }
    
    /// <summary>
    /// Serializes ConfItemSupplementRecommendation: two int arrays and a goods-type enum, with no
    /// Lua path.
    /// </summary>
    public class ConfItemSupplementRecommendationSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemSupplementRecommendation)o);
        }
        
        public static ConfItemSupplementRecommendation Read(BinaryReader o)
        {
            // A false flag returns null after consuming one byte.
            if (!o.ReadBoolean())return null;
            ConfItemSupplementRecommendation d = new ConfItemSupplementRecommendation();
            d.shop_item_ids = ArrayInt32Serializer.Read(o);
            d.supplement_item_ids = ArrayInt32Serializer.Read(o);
            // EGoodsType is restored from its int without validation, so undefined numbers survive
            // the cast.
            d.type = (EGoodsType)o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes the arrays and then the enum as an int, in the order Read expects.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemSupplementRecommendation d)
        { 
            o.Write(d != null);
            if (d == null)return;
            ArrayInt32Serializer.Write(o, d.shop_item_ids);
            ArrayInt32Serializer.Write(o, d.supplement_item_ids);
            o.Write((int)d.type);
        }

    }
    
    /// <summary>
    /// Serializes ConfItemTreasureFragment: the shared item block plus target_treasure_id.
    /// </summary>
    public class ConfItemTreasureFragmentSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemTreasureFragment)o);
        }
        
        public static ConfItemTreasureFragment Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemTreasureFragment d = new ConfItemTreasureFragment();
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            // target_treasure_id falls between show_on_dungeon_first_complete and type, the same
            // slot Write uses.
            d.target_treasure_id = o.ReadInt32();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Mirror of Read. Any field added to the record must be inserted at the same position in
        /// both.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemTreasureFragment d)
        { 
            o.Write(d != null);
            if (d == null)return;
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write(d.target_treasure_id);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }

    }
    
    /// <summary>
    /// Serializes ConfItemTreasureMapFragment: just the shared item block, ending with
    /// use_btn_desc.
    /// </summary>
    public class ConfItemTreasureMapFragmentSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemTreasureMapFragment)o);
        }
        
        /// <summary>
        /// A null result means the flag byte was false; otherwise all shared fields are read in
        /// order.
        /// </summary>
        public static ConfItemTreasureMapFragment Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemTreasureMapFragment d = new ConfItemTreasureMapFragment();
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            d.quality = o.ReadInt32();
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Writes the shared block in the order Read consumes it.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemTreasureMapFragment d)
        { 
            o.Write(d != null);
            if (d == null)return;
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.quality);
            o.Write(d.show_on_dungeon_first_complete);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }

    }
    
    /// <summary>
    /// Serializes ConfItemTreasure, the largest layout here. Strengthening and refining fields are
    /// interleaved alphabetically with the shared item fields, and three nested array serializers
    /// are involved.
    /// </summary>
    public class ConfItemTreasureSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemTreasure)o);
        }
        
        public static ConfItemTreasure Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemTreasure d = new ConfItemTreasure();
            // base_strengthen_exp and can_equip come before the descriptive strings because of
            // alphabetical ordering.
            d.base_strengthen_exp = o.ReadInt32();
            d.can_equip = o.ReadBoolean();
            d.compose_fragments = ArrayInt32Serializer.Read(o);
            d.desc1 = StringSerializer.Read(o);
            d.desc2 = StringSerializer.Read(o);
            d.desc3 = StringSerializer.Read(o);
            d.desc4 = StringSerializer.Read(o);
            d.icon_footnote_path = StringSerializer.Read(o);
            d.icon_frame_path = StringSerializer.Read(o);
            d.icon_path = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.jump_type = (ConfObtainWay.WayType)o.ReadInt32();
            // level sits between jump_type and name.
            d.level = o.ReadInt32();
            d.name = StringSerializer.Read(o);
            d.obtain_way_ids = ArrayInt32Serializer.Read(o);
            d.pile_limit = o.ReadInt32();
            // qualification is read as a 4-byte int here, just before quality.
            d.qualification = o.ReadInt32();
            d.quality = o.ReadInt32();
            // Refine attribute packs are read by the array helper for RefineAttrPack. Each element
            // is then parsed by ConfItemTreasure_RefineAttrPackSerializer's layout.
            d.refine_attrs = ArrayConfItemTreasure_RefineAttrPackSerializer.Read(o);
            // refine_attrs_extra holds Attribute entries, each with its own attrs array, desc and
            // req_refine_level.
            d.refine_attrs_extra = ArrayConfItemTreasure_AttributeSerializer.Read(o);
            d.refine_max_level = o.ReadInt32();
            d.show_on_dungeon_first_complete = o.ReadBoolean();
            // Strengthening packs come after show_on_dungeon_first_complete, following
            // alphabetical order.
            d.strengthen_attrs = ArrayConfItemTreasure_StrengthenAttrPackSerializer.Read(o);
            d.strengthen_max_level = o.ReadInt32();
            d.treasure_package_id = o.ReadInt32();
            // treasure_position is stored as an int and cast back without range checking.
            d.treasure_position = (ConfItemTreasure.TreasurePosition)o.ReadInt32();
            d.type = (ConfItem.Type)o.ReadInt32();
            d.use_btn_desc = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Must emit the same 28 fields, in the same order, as Read consumes them.
        /// </summary>
        public static void Write(BinaryWriter o, ConfItemTreasure d)
        { 
            o.Write(d != null);
            if (d == null)return;
            o.Write(d.base_strengthen_exp);
            o.Write(d.can_equip);
            ArrayInt32Serializer.Write(o, d.compose_fragments);
            StringSerializer.Write(o, d.desc1);
            StringSerializer.Write(o, d.desc2);
            StringSerializer.Write(o, d.desc3);
            StringSerializer.Write(o, d.desc4);
            StringSerializer.Write(o, d.icon_footnote_path);
            StringSerializer.Write(o, d.icon_frame_path);
            StringSerializer.Write(o, d.icon_path);
            o.Write(d.id);
            o.Write((int)d.jump_type);
            o.Write(d.level);
            StringSerializer.Write(o, d.name);
            ArrayInt32Serializer.Write(o, d.obtain_way_ids);
            o.Write(d.pile_limit);
            o.Write(d.qualification);
            o.Write(d.quality);
            ArrayConfItemTreasure_RefineAttrPackSerializer.Write(o, d.refine_attrs);
            ArrayConfItemTreasure_AttributeSerializer.Write(o, d.refine_attrs_extra);
            o.Write(d.refine_max_level);
            o.Write(d.show_on_dungeon_first_complete);
            ArrayConfItemTreasure_StrengthenAttrPackSerializer.Write(o, d.strengthen_attrs);
            o.Write(d.strengthen_max_level);
            o.Write(d.treasure_package_id);
            o.Write((int)d.treasure_position);
            o.Write((int)d.type);
            StringSerializer.Write(o, d.use_btn_desc);
        }

    }
    
    /// <summary>
    /// Serializes ConfItemTreasure.Attribute as presence flag, attribute-set array, description
    /// string and required refine level.
    /// </summary>
    public class ConfItemTreasure_AttributeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemTreasure.Attribute)o);
        }
        
        public static ConfItemTreasure.Attribute Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemTreasure.Attribute d = new ConfItemTreasure.Attribute();
            // The attribute-set array is read first. Its size determines where desc begins.
            d.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
            d.desc = StringSerializer.Read(o);
            // req_refine_level is the last 4-byte value of this entry.
            d.req_refine_level = o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemTreasure.Attribute d)
        { 
            o.Write(d != null);
            if (d == null)return;
            ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
            StringSerializer.Write(o, d.desc);
            o.Write(d.req_refine_level);
        }

    }
    
    /// <summary>
    /// Serializes RefineAttrPack as one nested ConfCommonAttrSetPack followed by the int
    /// every_level_add.
    /// </summary>
    public class ConfItemTreasure_RefineAttrPackSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemTreasure.RefineAttrPack)o);
        }
        
        public static ConfItemTreasure.RefineAttrPack Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemTreasure.RefineAttrPack d = new ConfItemTreasure.RefineAttrPack();
            // The single nested pack is parsed by ConfCommonAttrSetPackSerializer, which must
            // leave the stream positioned at every_level_add.
            d.attr_set_pack = ConfCommonAttrSetPackSerializer.Read(o);
            d.every_level_add = o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemTreasure.RefineAttrPack d)
        { 
            o.Write(d != null);
            if (d == null)return;
            // The nested pack is written before every_level_add, matching Read's order.
            ConfCommonAttrSetPackSerializer.Write(o, d.attr_set_pack);
            o.Write(d.every_level_add);
        }

    }
    
    /// <summary>
    /// StrengthenAttrPack has the same byte layout as RefineAttrPack: one nested attribute-set pack
    /// followed by every_level_add.
    /// </summary>
    public class ConfItemTreasure_StrengthenAttrPackSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        
        object IConfigSerializer.Read(System.IO.BinaryReader reader)
        {
            return Read(reader);
        }
        
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
        {
            Write(writer, (ConfItemTreasure.StrengthenAttrPack)o);
        }
        
        public static ConfItemTreasure.StrengthenAttrPack Read(BinaryReader o)
        {
            if (!o.ReadBoolean())return null;
            ConfItemTreasure.StrengthenAttrPack d = new ConfItemTreasure.StrengthenAttrPack();
            // The nested pack comes first, and every_level_add is read directly after it as a
            // 4-byte int.
            d.attr_set_pack = ConfCommonAttrSetPackSerializer.Read(o);
            d.every_level_add = o.ReadInt32();
            return d;
        }
        public static void Write(BinaryWriter o, ConfItemTreasure.StrengthenAttrPack d)
        { 
            o.Write(d != null);
            if (d == null)return;
            // Writes the nested pack and then the int, in the order Read consumes them.
            ConfCommonAttrSetPackSerializer.Write(o, d.attr_set_pack);
            o.Write(d.every_level_add);
        }

    }

}
