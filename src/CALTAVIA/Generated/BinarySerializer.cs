/*
 * Converts arrays of configuration records to and from a length-prefixed binary form, handing each
 * element to a per-element serializer. On the write side, a bool presence flag comes first, then
 * an Int32 element count, then each element in index order. Read consumes that same sequence, so
 * an array must be read back with the matching array type at the same stream position. Classes
 * implementing IConfigSerializer expose object-typed Read and Write that cast and forward to their
 * static typed methods. Classes with LuaWrite emit the same flag and count header but route
 * elements to the element type's LuaWrite, and the LuaWrite-only classes have no reader at all.
 */
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Handles arrays of ConfItemMagic.MagicAttribute. The flag, count and element layout used here
    /// is the one every IConfigSerializer class below repeats; only the element type and element
    /// serializer change.
    /// </summary>
    public class ArrayConfItemMagic_MagicAttributeSerializer : IConfigSerializer
    {
        /// <summary>
        /// Reports no field descriptions for the array itself. The value is null rather than an
        /// empty array, so a caller enumerating Fields must test for null first or a foreach over
        /// it throws.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        /// <summary>
        /// Explicit interface member, reachable only through an IConfigSerializer reference. It
        /// boxes nothing extra: the typed array returned by the static Read is handed back as
        /// object.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException when o is any other type. A null o passes the cast
        /// and ends up writing a single false flag.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfItemMagic.MagicAttribute[])o); }
        /// <summary>
        /// Worked example: the bytes 01, then 03 00 00 00, then three element records produce an
        /// array of length 3. Element i is filled from the i-th record.
        /// </summary>
        public static ConfItemMagic.MagicAttribute[] Read(System.IO.BinaryReader reader)
        {
            // A false flag means the writer had a null array, so no count follows; returning here
            // leaves the reader one byte further on.
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfItemMagic.MagicAttribute[])null;
            // BinaryReader takes four bytes as a little-endian Int32, matching what Write emits
            // for Length.
            var count = reader.ReadInt32();
            // A zero count yields an empty, non-null array, so null and empty round-trip as
            // different values. A negative count makes this allocation throw OverflowException
            // before any element is read.
            items = new ConfItemMagic.MagicAttribute[count];
            // Elements are read strictly in index order because that is the order Write emits
            // them. If the stream ends early, the element read throws EndOfStreamException and no
            // partial array is returned.
            for(var i = 0; i < count; ++i)
            {
                var item = ConfItemMagic_MagicAttributeSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// A null array costs one byte, 00; an empty array costs five, 01 followed by 00 00 00 00;
        /// any other array is followed by its elements' bytes.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfItemMagic.MagicAttribute[] items)
        {
            // The flag goes first so Read knows whether a count follows at all; dropping it would
            // shift every later field by one byte.
            writer.Write(items != null);
            if(items == null)
                return;
            // The count is taken from Length, so the number written always equals the number of
            // loop iterations below.
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                // The element serializer writes into the same writer, so its bytes follow this
                // array's header and earlier elements with no separator.
                ConfItemMagic_MagicAttributeSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Write-only helper for ConfItemSuperWeapon.SuperWeaponGradeInfo arrays. It does not implement
    /// IConfigSerializer and has no Read, so it is reached only by calling LuaWrite directly.
    /// </summary>
    public class ArrayConfItemSuperWeapon_SuperWeaponGradeInfoSerializer
    {
        /// <summary>
        /// The header is a presence flag plus an Int32 count, laid out as in the IConfigSerializer
        /// classes. Each element then goes through the element serializer's LuaWrite rather than
        /// Write.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfItemSuperWeapon.SuperWeaponGradeInfo[] items)
        {
            // The flag is written even for a null array, so a null input still emits one byte.
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                // Elements keep their array order, which any consumer of this output must rely on
                // to match records to indices.
                ConfItemSuperWeapon_SuperWeaponGradeInfoSerializer.LuaWrite(writer, item);
            }
        }
    }
    /// <summary>
    /// Write-only helper for ConfItemSuperWeapon.SuperWeaponHeroInfo arrays, with no reading
    /// counterpart in this class.
    /// </summary>
    public class ArrayConfItemSuperWeapon_SuperWeaponHeroInfoSerializer
    {
        /// <summary>
        /// Example: a two-element array becomes 01, 02 00 00 00, then the two element LuaWrite
        /// outputs in order.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfItemSuperWeapon.SuperWeaponHeroInfo[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfItemSuperWeapon_SuperWeaponHeroInfoSerializer.LuaWrite(writer, item);
            }
        }
    }
    /// <summary>
    /// Write-only helper for ConfItemSuperWeapon.SuperWeaponModelInfo arrays; like its two siblings
    /// above, it offers only LuaWrite.
    /// </summary>
    public class ArrayConfItemSuperWeapon_SuperWeaponModelInfoSerializer
    {
        /// <summary>
        /// A null array stops after the false flag; an empty array writes the flag and a zero count
        /// and then no element data.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfItemSuperWeapon.SuperWeaponModelInfo[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfItemSuperWeapon_SuperWeaponModelInfoSerializer.LuaWrite(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfItemTreasure.Attribute, following the flag, count and element
    /// layout described above.
    /// </summary>
    public class ArrayConfItemTreasure_AttributeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfItemTreasure.Attribute[])o); }
        /// <summary>
        /// Returns null only when the leading flag is false; otherwise the returned array has
        /// exactly as many slots as the stored count.
        /// </summary>
        public static ConfItemTreasure.Attribute[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfItemTreasure.Attribute[])null;
            var count = reader.ReadInt32();
            // Slots are filled in the loop below; if an element read throws, the half-filled array
            // is discarded with the exception.
            items = new ConfItemTreasure.Attribute[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfItemTreasure_AttributeSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Write order here must stay in step with Read above; changing either one alone breaks
        /// every stored ConfItemTreasure.Attribute array.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfItemTreasure.Attribute[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfItemTreasure_AttributeSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfItemTreasure.RefineAttrPack; it has the same header and per-element
    /// delegation as the other IConfigSerializer classes.
    /// </summary>
    public class ArrayConfItemTreasure_RefineAttrPackSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfItemTreasure.RefineAttrPack[])o); }
        /// <summary>
        /// Consumes the flag byte, then the four-byte count, then one RefineAttrPack record per
        /// count.
        /// </summary>
        public static ConfItemTreasure.RefineAttrPack[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfItemTreasure.RefineAttrPack[])null;
            var count = reader.ReadInt32();
            // A count of 0 gives an empty array rather than null, keeping the distinction Write
            // encoded in the flag.
            items = new ConfItemTreasure.RefineAttrPack[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfItemTreasure_RefineAttrPackSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Example: a one-element array writes 01, 01 00 00 00, then that element's record.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfItemTreasure.RefineAttrPack[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfItemTreasure_RefineAttrPackSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfItemTreasure.StrengthenAttrPack.
    /// </summary>
    public class ArrayConfItemTreasure_StrengthenAttrPackSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfItemTreasure.StrengthenAttrPack[])o); }
        /// <summary>
        /// Mirrors Write below byte for byte: the flag, then the count, then the elements in index
        /// order.
        /// </summary>
        public static ConfItemTreasure.StrengthenAttrPack[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfItemTreasure.StrengthenAttrPack[])null;
            var count = reader.ReadInt32();
            items = new ConfItemTreasure.StrengthenAttrPack[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfItemTreasure_StrengthenAttrPackSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// The count is written before any element, so Read can size its array before reading the
        /// first record.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfItemTreasure.StrengthenAttrPack[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfItemTreasure_StrengthenAttrPackSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Serializer for ConfKeyAndSecret arrays. It is one of the classes that carries both a
    /// LuaWrite path and the IConfigSerializer Read and Write path.
    /// </summary>
    public class ArrayConfKeyAndSecretSerializer : IConfigSerializer
    {
        /// <summary>
        /// Emits the same flag and count header as Write below; only the per-element call differs,
        /// going to the element serializer's LuaWrite.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfKeyAndSecret[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                // This is the only place the two write paths diverge, so header changes must be
                // made in both methods to keep them aligned.
                ConfKeyAndSecretSerializer.LuaWrite(writer, item);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfKeyAndSecret[])o); }
        /// <summary>
        /// Reads the header and then elements through the element serializer's Read; the shown code
        /// pairs this method with Write in the same class.
        /// </summary>
        public static ConfKeyAndSecret[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfKeyAndSecret[])null;
            var count = reader.ReadInt32();
            items = new ConfKeyAndSecret[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfKeyAndSecretSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Null input writes a single false byte and nothing else, which Read turns back into null.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfKeyAndSecret[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfKeyAndSecretSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfLocalRollMsgItem, with the standard flag, count and element layout.
    /// </summary>
    public class ArrayConfLocalRollMsgItemSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfLocalRollMsgItem[])o); }
        /// <summary>
        /// Each loop iteration consumes exactly one element record, so the stream ends up
        /// positioned just past the last element.
        /// </summary>
        public static ConfLocalRollMsgItem[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfLocalRollMsgItem[])null;
            var count = reader.ReadInt32();
            items = new ConfLocalRollMsgItem[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfLocalRollMsgItemSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Elements are written in index order, so Read rebuilds them at the same indices.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfLocalRollMsgItem[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfLocalRollMsgItemSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfLongPress.
    /// </summary>
    public class ArrayConfLongPressSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfLongPress[])o); }
        /// <summary>
        /// When the flag is false, the result is null and only one byte is consumed; when it is
        /// true, at least the four count bytes follow.
        /// </summary>
        public static ConfLongPress[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfLongPress[])null;
            var count = reader.ReadInt32();
            items = new ConfLongPress[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfLongPressSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// An empty array still writes a true flag and a zero count, so it comes back as empty
        /// rather than null.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfLongPress[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfLongPressSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Write-only helper for ConfLuhanWhisper arrays; no Read exists in this class and it does not
    /// implement IConfigSerializer.
    /// </summary>
    public class ArrayConfLuhanWhisperSerializer
    {
        /// <summary>
        /// Elements are handed to the element serializer's LuaWrite in index order, after the flag
        /// and count header.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfLuhanWhisper[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfLuhanWhisperSerializer.LuaWrite(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfMovieIntroPage.
    /// </summary>
    public class ArrayConfMovieIntroPageSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfMovieIntroPage[])o); }
        /// <summary>
        /// Example: the bytes 01 and 00 00 00 00 return an empty ConfMovieIntroPage array and read
        /// no element data.
        /// </summary>
        public static ConfMovieIntroPage[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfMovieIntroPage[])null;
            var count = reader.ReadInt32();
            items = new ConfMovieIntroPage[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfMovieIntroPageSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// The writer advances by one byte for the flag and four for the count before the first
        /// page record.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfMovieIntroPage[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfMovieIntroPageSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfMultiDrop.Drop. That type is a distinct nested type from
    /// ConfMultiGroupDrop.Drop below, so the two array serializers are not interchangeable.
    /// </summary>
    public class ArrayConfMultiDrop_DropSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfMultiDrop.Drop[])o); }
        /// <summary>
        /// The allocated array length comes straight from the stored count; no upper limit is
        /// applied before allocation.
        /// </summary>
        public static ConfMultiDrop.Drop[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfMultiDrop.Drop[])null;
            var count = reader.ReadInt32();
            items = new ConfMultiDrop.Drop[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfMultiDrop_DropSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        public static void Write(System.IO.BinaryWriter writer, ConfMultiDrop.Drop[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfMultiDrop_DropSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfMultiGroupDrop.Drop; it delegates to its own element serializer
    /// rather than the ConfMultiDrop one.
    /// </summary>
    public class ArrayConfMultiGroupDrop_DropSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfMultiGroupDrop.Drop[])o); }
        /// <summary>
        /// Reads elements with ConfMultiGroupDrop_DropSerializer, so the stream must have been
        /// written by the matching Write below.
        /// </summary>
        public static ConfMultiGroupDrop.Drop[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfMultiGroupDrop.Drop[])null;
            var count = reader.ReadInt32();
            items = new ConfMultiGroupDrop.Drop[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfMultiGroupDrop_DropSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        public static void Write(System.IO.BinaryWriter writer, ConfMultiGroupDrop.Drop[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfMultiGroupDrop_DropSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfNameValidate.CharWidth.
    /// </summary>
    public class ArrayConfNameValidate_CharWidthSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfNameValidate.CharWidth[])o); }
        /// <summary>
        /// Returns null, an empty array, or a fully filled array; a failing element read throws
        /// instead of returning a partial result.
        /// </summary>
        public static ConfNameValidate.CharWidth[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfNameValidate.CharWidth[])null;
            var count = reader.ReadInt32();
            items = new ConfNameValidate.CharWidth[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfNameValidate_CharWidthSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Each element is written with ConfNameValidate_CharWidthSerializer.Write directly after
        /// the count.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfNameValidate.CharWidth[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfNameValidate_CharWidthSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Write-only helper for ConfPetPanningAttrs.MaxValue arrays, exposing only LuaWrite.
    /// </summary>
    public class ArrayConfPetPanningAttrs_MaxValueSerializer
    {
        /// <summary>
        /// Example: a null array writes just 00; a three-element array writes 01, 03 00 00 00, then
        /// three element LuaWrite outputs.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfPetPanningAttrs.MaxValue[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfPetPanningAttrs_MaxValueSerializer.LuaWrite(writer, item);
            }
        }
    }
    /// <summary>
    /// Write-only helper for ConfPetPanningTransition.Transition arrays, exposing only LuaWrite.
    /// </summary>
    public class ArrayConfPetPanningTransition_TransitionSerializer
    {
        /// <summary>
        /// The layout is a presence flag, then a count, then transitions in index order through the
        /// element LuaWrite.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfPetPanningTransition.Transition[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfPetPanningTransition_TransitionSerializer.LuaWrite(writer, item);
            }
        }
    }
    /// <summary>
    /// Serializer for ConfPetStar.ExtraGfx arrays, carrying both a LuaWrite path and the
    /// IConfigSerializer path.
    /// </summary>
    public class ArrayConfPetStar_ExtraGfxSerializer : IConfigSerializer
    {
        /// <summary>
        /// Its header matches Write below; each element is written by
        /// ConfPetStar_ExtraGfxSerializer.LuaWrite instead of Write.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfPetStar.ExtraGfx[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfPetStar_ExtraGfxSerializer.LuaWrite(writer, item);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfPetStar.ExtraGfx[])o); }
        /// <summary>
        /// Sizes the array from the stored count, then fills slots 0 through count minus 1 in
        /// order.
        /// </summary>
        public static ConfPetStar.ExtraGfx[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfPetStar.ExtraGfx[])null;
            var count = reader.ReadInt32();
            items = new ConfPetStar.ExtraGfx[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfPetStar_ExtraGfxSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// This is the counterpart of Read above; keep the flag, count and element order identical
        /// in both.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfPetStar.ExtraGfx[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfPetStar_ExtraGfxSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfPrestigeLevelInfo.
    /// </summary>
    public class ArrayConfPrestigeLevelInfoSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfPrestigeLevelInfo[])o); }
        /// <summary>
        /// Level records come back in the same index order they were written, so any meaning
        /// carried by position is preserved.
        /// </summary>
        public static ConfPrestigeLevelInfo[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfPrestigeLevelInfo[])null;
            var count = reader.ReadInt32();
            items = new ConfPrestigeLevelInfo[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfPrestigeLevelInfoSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Writing Length as the count guarantees Read allocates exactly enough slots for the
        /// records that follow.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfPrestigeLevelInfo[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfPrestigeLevelInfoSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfProbableDrops.
    /// </summary>
    public class ArrayConfProbableDropsSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfProbableDrops[])o); }
        /// <summary>
        /// A false flag yields null; a true flag with count 0 yields an empty array.
        /// </summary>
        public static ConfProbableDrops[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfProbableDrops[])null;
            var count = reader.ReadInt32();
            items = new ConfProbableDrops[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfProbableDropsSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Example: a two-element array writes 01, 02 00 00 00, then two ConfProbableDrops records.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfProbableDrops[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfProbableDropsSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Element type lives in LANRAREL.Common. The header layout is the same as the other array
    /// serializers.
    /// </summary>
    public class ArrayConfProtocolDataSerializer : IConfigSerializer
    {
        /// <summary>
        /// The value is null for this array type, as for every other array serializer here that
        /// implements IConfigSerializer.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// A non-null object that is not a LANRAREL.Common.ConfProtocolData array makes this cast
        /// throw before anything is written.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (LANRAREL.Common.ConfProtocolData[])o); }
        /// <summary>
        /// Consumes the flag, then the count, then one record per count through
        /// ConfProtocolDataSerializer.Read.
        /// </summary>
        public static LANRAREL.Common.ConfProtocolData[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (LANRAREL.Common.ConfProtocolData[])null;
            var count = reader.ReadInt32();
            items = new LANRAREL.Common.ConfProtocolData[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfProtocolDataSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// A null array writes only the false flag, so Read returns null without touching the
        /// element serializer.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, LANRAREL.Common.ConfProtocolData[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfProtocolDataSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Serializes LANRAREL.Common.ConfProtocol arrays. This is distinct from ConfProtocolData, which
    /// has its own serializer.
    /// </summary>
    public class ArrayConfProtocolSerializer : IConfigSerializer
    {
        /// <summary>
        /// The value is null, and callers must handle that instead of expecting an empty field
        /// list.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (LANRAREL.Common.ConfProtocol[])o); }
        /// <summary>
        /// The array length equals the stored count, and each slot is filled by
        /// ConfProtocolSerializer.Read in index order.
        /// </summary>
        public static LANRAREL.Common.ConfProtocol[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (LANRAREL.Common.ConfProtocol[])null;
            var count = reader.ReadInt32();
            items = new LANRAREL.Common.ConfProtocol[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfProtocolSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Writes the flag, the count from Length, and then each ConfProtocol record in order.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, LANRAREL.Common.ConfProtocol[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfProtocolSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for the nested ConfRaffle.ConfRaffleSection type.
    /// </summary>
    public class ArrayConfRaffle_ConfRaffleSectionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfRaffle.ConfRaffleSection[])o); }
        /// <summary>
        /// Sections are read in stored order; a negative count throws at allocation before any
        /// section is read.
        /// </summary>
        public static ConfRaffle.ConfRaffleSection[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfRaffle.ConfRaffleSection[])null;
            var count = reader.ReadInt32();
            items = new ConfRaffle.ConfRaffleSection[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfRaffle_ConfRaffleSectionSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// An empty section array writes five bytes, 01 and 00 00 00 00, and comes back as an empty
        /// array rather than null.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfRaffle.ConfRaffleSection[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfRaffle_ConfRaffleSectionSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfRandomBonus.
    /// </summary>
    public class ArrayConfRandomBonusSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfRandomBonus[])o); }
        /// <summary>
        /// Returns null only for a false flag; every other outcome is an array of exactly the
        /// stored length.
        /// </summary>
        public static ConfRandomBonus[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfRandomBonus[])null;
            var count = reader.ReadInt32();
            items = new ConfRandomBonus[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfRandomBonusSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Each bonus is written through ConfRandomBonusSerializer.Write in index order after the
        /// header.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfRandomBonus[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfRandomBonusSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Serializer for ConfRankingListItem arrays, with both a LuaWrite path and the
    /// IConfigSerializer path.
    /// </summary>
    public class ArrayConfRankingListItemSerializer : IConfigSerializer
    {
        /// <summary>
        /// Has the same flag and count header as Write below; elements go through
        /// ConfRankingListItemSerializer.LuaWrite instead.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter writer, ConfRankingListItem[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfRankingListItemSerializer.LuaWrite(writer, item);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfRankingListItem[])o); }
        /// <summary>
        /// Reads elements through ConfRankingListItemSerializer.Read, in the order Write emitted
        /// them.
        /// </summary>
        public static ConfRankingListItem[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfRankingListItem[])null;
            var count = reader.ReadInt32();
            items = new ConfRankingListItem[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfRankingListItemSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Null, empty and filled arrays are written as 00, as 01 00 00 00 00, and as 01 plus count
        /// plus records, respectively.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfRankingListItem[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfRankingListItemSerializer.Write(writer, item);
            }
        }
    }
    /// <summary>
    /// Array serializer for ConfRealFightAttributeBuff, the last class in this namespace, using the
    /// same flag, count and element layout.
    /// </summary>
    public class ArrayConfRealFightAttributeBuffSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }

        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfRealFightAttributeBuff[])o); }
        /// <summary>
        /// Example: 01, 01 00 00 00, then one buff record gives a one-element array; a leading 00
        /// gives null.
        /// </summary>
        public static ConfRealFightAttributeBuff[] Read(System.IO.BinaryReader reader)
        {
            if(!reader.ReadBoolean())
                return null;
            var items = (ConfRealFightAttributeBuff[])null;
            var count = reader.ReadInt32();
            items = new ConfRealFightAttributeBuff[count];
            for(var i = 0; i < count; ++i)
            {
                var item = ConfRealFightAttributeBuffSerializer.Read(reader);
                items[i]=item;
            }
            return items;
        }
        /// <summary>
        /// Keeps the buffs in index order so that Read above restores each one to its original
        /// slot.
        /// </summary>
        public static void Write(System.IO.BinaryWriter writer, ConfRealFightAttributeBuff[] items)
        {
            writer.Write(items != null);
            if(items == null)
                return;
            var count = items.Length;
            writer.Write(count);
            for(var i = 0; i < count; ++i)
            {
                var item = items[i];
                ConfRealFightAttributeBuffSerializer.Write(writer, item);
            }
        }
    }
}
