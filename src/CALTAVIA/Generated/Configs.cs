/*
 * Reads and writes arrays of configuration records on a binary stream, with one wrapper class per
 * element type that hands each element to a matching per-element serializer. Every array uses the
 * same framing: a one-byte presence flag, then, only when the flag is true, a four-byte element
 * count followed by the elements in index order. Classes that implement IConfigSerializer expose
 * Read and Write twice: as typed static methods that do the work, and as boxed explicit interface
 * members that forward to them. Classes that offer only LuaWrite are write-only here and put the
 * same framing around the element serializer's LuaWrite. A reader must consume the bytes in
 * exactly the order the matching writer produced them.
 */
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Adapts ConfFactionWarFactionBonus arrays to IConfigSerializer. The static members hold the
    /// logic, and the interface members only box, cast and forward to them.
    /// </summary>
    public class ArrayConfFactionWarFactionBonusSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null rather than an empty array, so any code that reads field metadata through
        /// the interface must handle null for these array wrappers.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            // This explicit interface member lets generic code reach the typed static reader
            // through IConfigSerializer. The result is boxed as object, and null
            // means the list was absent.
            return Read(reader);
        }
        /// <summary>
        /// The cast throws InvalidCastException when o is not a ConfFactionWarFactionBonus array. A
        /// null o stays null after the cast and is written as an absent list.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFactionWarFactionBonus[])o);
        }
        /// <summary>
        /// Reverses Write. A stream holding true, the count 2 and two element records yields a
        /// two-element array. A stream holding false yields null after consuming a single byte.
        /// </summary>
        public static ConfFactionWarFactionBonus[] Read(System.IO.BinaryReader o)
        {
            // ReadBoolean consumes one byte, and any nonzero byte counts as true. False means
            // Write was given null and wrote nothing more for this array, so reading stops here.
            if (o.ReadBoolean() == false) return null;
            ConfFactionWarFactionBonus[] d = null;
            // The count is a little-endian Int32. A negative value makes the array allocation
            // throw OverflowException, and a stream that ends early makes BinaryReader throw
            // EndOfStreamException.
            int A = o.ReadInt32();
            d = new ConfFactionWarFactionBonus[A];
            // Elements are read strictly in index order. Each call must consume exactly the bytes
            // the element writer emitted, or every later field in the stream is misread.
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFactionWarFactionBonusSerializer.Read(o);
            }
            return d;
        }
        /// <summary>
        /// Layout for a three-element array: the byte 1, four bytes holding 3, then three element
        /// records. Null produces only the byte 0, and an empty array produces 1 followed by a zero
        /// count.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfFactionWarFactionBonus[] d)
        {
            // The flag is written before the null check, so the reader always finds its leading
            // byte, even for null.
            o.Write(d != null);
            if (d == null) return;
            int A;
            // The length is read once. The count written next and the loop bound come from this
            // same value, so Read always reads back as many records as were written.
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                // Each entry is handed over unchanged, so a null entry reaches the element
                // serializer as null, and that serializer decides what is written for it.
                ConfFactionWarFactionBonusSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Applies the same flag, count and elements framing to ConfFactionWarPersonalBonus arrays,
    /// with each element delegated to ConfFactionWarPersonalBonusSerializer.
    /// </summary>
    public class ArrayConfFactionWarPersonalBonusSerializer : IConfigSerializer
    {
        /// <summary>
        /// Null here tells interface callers that the array wrapper describes no fields of its own.
        /// </summary>
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Boxes the typed result so that code working only through IConfigSerializer can load this
        /// array type.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFactionWarPersonalBonus[])o);
        }
        public static ConfFactionWarPersonalBonus[] Read(System.IO.BinaryReader o)
        {
            // One byte decides between null and a real array. An empty array was written with a
            // true flag, so it comes back empty, not null.
            if (o.ReadBoolean() == false) return null;
            ConfFactionWarPersonalBonus[] d = null;
            // A count of zero skips the loop and returns a zero-length array.
            int A = o.ReadInt32();
            d = new ConfFactionWarPersonalBonus[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFactionWarPersonalBonusSerializer.Read(o);
            }
            return d;
        }
        /// <summary>
        /// Writes in the order that Read expects: flag, count, then elements by ascending index.
        /// </summary>
        public static void Write(System.IO.BinaryWriter o, ConfFactionWarPersonalBonus[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            // A is an int, so this call writes four bytes; Read's ReadInt32 relies on that width.
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFactionWarPersonalBonusSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames ConfFactionWarRound arrays and delegates each round to ConfFactionWarRoundSerializer.
    /// </summary>
    public class ArrayConfFactionWarRoundSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Forwards to the static Read; the stream position advances exactly as it does for a
        /// direct typed call.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // An object of any other type throws InvalidCastException here, before a single byte
            // is written.
            Write(writer, (ConfFactionWarRound[])o);
        }
        public static ConfFactionWarRound[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFactionWarRound[] d = null;
            // The whole array is allocated before any element is read, so a large count in a
            // damaged stream allocates memory before reading can fail.
            int A = o.ReadInt32();
            d = new ConfFactionWarRound[A];
            for (int a = 0; a < A; a++)
            {
                // Elements are stored at the index they were read in, which keeps the order the
                // writer used.
                d[a] = ConfFactionWarRoundSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFactionWarRound[] d)
        {
            // The presence byte comes first whether or not d is null.
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                // Element records follow one another with no separators, so each element writer
                // alone determines where the next record begins.
                ConfFactionWarRoundSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only: this class has no Read and does not implement IConfigSerializer, so these arrays
    /// cannot be loaded through the interface path shown in the other classes.
    /// </summary>
    public class ArrayConfFaqItemGroupSerializer
    {
        /// <summary>
        /// Keeps the same outer framing but calls LuaWrite on each element, so the element bytes
        /// follow the layout of ConfFaqItemGroupSerializer.LuaWrite.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFaqItemGroup[] d)
        {
            // A null array still emits its one-byte false flag, so a consumer of this output can
            // tell absent from empty.
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFaqItemGroupSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only counterpart for ConfFaqItem arrays, with the same framing around each element's
    /// LuaWrite.
    /// </summary>
    public class ArrayConfFaqItemSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFaqItem[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            // The count precedes the elements, so a consumer learns how many LuaWrite records
            // follow before reading any of them.
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFaqItemSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Handles ConfFarmAssistant, a type nested in ConfFarmArea. The element serializer it calls
    /// joins the outer and inner names with an underscore.
    /// </summary>
    public class ArrayConfFarmArea_ConfFarmAssistantSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // The cast names the nested type in full, so only ConfFarmArea.ConfFarmAssistant
            // arrays get past it.
            Write(writer, (ConfFarmArea.ConfFarmAssistant[])o);
        }
        public static ConfFarmArea.ConfFarmAssistant[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFarmArea.ConfFarmAssistant[] d = null;
            // A zero count gives an empty array, keeping the difference from the null case decided
            // by the flag byte.
            int A = o.ReadInt32();
            d = new ConfFarmArea.ConfFarmAssistant[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFarmArea_ConfFarmAssistantSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFarmArea.ConfFarmAssistant[] d)
        {
            // A null array costs one byte; a non-null array costs at least five bytes, the flag
            // plus the count.
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFarmArea_ConfFarmAssistantSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames arrays of the nested ConfFarmArea.ConfFarmAward type, with each award going through
    /// ConfFarmArea_ConfFarmAwardSerializer.
    /// </summary>
    public class ArrayConfFarmArea_ConfFarmAwardSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFarmArea.ConfFarmAward[])o);
        }
        public static ConfFarmArea.ConfFarmAward[] Read(System.IO.BinaryReader o)
        {
            // A false flag ends the read here and leaves the stream at the next field of the
            // enclosing record.
            if (o.ReadBoolean() == false) return null;
            ConfFarmArea.ConfFarmAward[] d = null;
            int A = o.ReadInt32();
            d = new ConfFarmArea.ConfFarmAward[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFarmArea_ConfFarmAwardSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFarmArea.ConfFarmAward[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            // Example: two awards produce the byte 1, the Int32 2, then two award records written
            // one after the other.
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFarmArea_ConfFarmAwardSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames arrays of the nested ConfFarmArea.ConfFarmHeroFragment type, with the same null,
    /// empty and count rules as the other wrappers.
    /// </summary>
    public class ArrayConfFarmArea_ConfFarmHeroFragmentSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFarmArea.ConfFarmHeroFragment[])o);
        }
        public static ConfFarmArea.ConfFarmHeroFragment[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFarmArea.ConfFarmHeroFragment[] d = null;
            // An invalid negative count surfaces as OverflowException when the array is allocated.
            int A = o.ReadInt32();
            d = new ConfFarmArea.ConfFarmHeroFragment[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFarmArea_ConfFarmHeroFragmentSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFarmArea.ConfFarmHeroFragment[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFarmArea_ConfFarmHeroFragmentSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames arrays of the nested ConfFarmArea.ConfFarmItem type and delegates each item to its
    /// element serializer.
    /// </summary>
    public class ArrayConfFarmArea_ConfFarmItemSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFarmArea.ConfFarmItem[])o);
        }
        public static ConfFarmArea.ConfFarmItem[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFarmArea.ConfFarmItem[] d = null;
            int A = o.ReadInt32();
            d = new ConfFarmArea.ConfFarmItem[A];
            for (int a = 0; a < A; a++)
            {
                // Reads must stay in lockstep with the loop in Write; reading fewer records would
                // leave element bytes unread in the stream.
                d[a] = ConfFarmArea_ConfFarmItemSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFarmArea.ConfFarmItem[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFarmArea_ConfFarmItemSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames ConfFestivalRewardRatio arrays and delegates each ratio record to
    /// ConfFestivalRewardRatioSerializer.
    /// </summary>
    public class ArrayConfFestivalRewardRatioSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFestivalRewardRatio[])o);
        }
        public static ConfFestivalRewardRatio[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFestivalRewardRatio[] d = null;
            // The count is trusted as read; nothing checks it against the bytes remaining in the
            // stream.
            int A = o.ReadInt32();
            d = new ConfFestivalRewardRatio[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFestivalRewardRatioSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFestivalRewardRatio[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFestivalRewardRatioSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames arrays of the nested ConfFightPowerGrade.Grade type.
    /// </summary>
    public class ArrayConfFightPowerGrade_GradeSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFightPowerGrade.Grade[])o);
        }
        public static ConfFightPowerGrade.Grade[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFightPowerGrade.Grade[] d = null;
            int A = o.ReadInt32();
            d = new ConfFightPowerGrade.Grade[A];
            for (int a = 0; a < A; a++)
            {
                // The grades come back in stored order, exactly as Write emitted them.
                d[a] = ConfFightPowerGrade_GradeSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFightPowerGrade.Grade[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFightPowerGrade_GradeSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// The element type is reached through Metadata.ConfFight, while its element serializer is
    /// named without that prefix inside this namespace.
    /// </summary>
    public class ArrayConfFight_ComboDeductionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            // The cast requires an array of Metadata.ConfFight.ComboDeduction, and any other
            // object throws InvalidCastException.
            Write(writer, (Metadata.ConfFight.ComboDeduction[])o);
        }
        public static Metadata.ConfFight.ComboDeduction[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            Metadata.ConfFight.ComboDeduction[] d = null;
            int A = o.ReadInt32();
            d = new Metadata.ConfFight.ComboDeduction[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFight_ComboDeductionSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.ComboDeduction[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFight_ComboDeductionSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames arrays of Metadata.ConfFight.DeadEffectKeyFrame, delegating each key frame to
    /// ConfFight_DeadEffectKeyFrameSerializer.
    /// </summary>
    public class ArrayConfFight_DeadEffectKeyFrameSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (Metadata.ConfFight.DeadEffectKeyFrame[])o);
        }
        public static Metadata.ConfFight.DeadEffectKeyFrame[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            Metadata.ConfFight.DeadEffectKeyFrame[] d = null;
            int A = o.ReadInt32();
            d = new Metadata.ConfFight.DeadEffectKeyFrame[A];
            // The loop reads exactly A key frames; the stream gives no other marker of where the
            // array ends.
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFight_DeadEffectKeyFrameSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, Metadata.ConfFight.DeadEffectKeyFrame[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFight_DeadEffectKeyFrameSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames ConfFlopAward arrays, with each award going through ConfFlopAwardSerializer.
    /// </summary>
    public class ArrayConfFlopAwardSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFlopAward[])o);
        }
        public static ConfFlopAward[] Read(System.IO.BinaryReader o)
        {
            // Mirrors the first write in Write: one byte, with false meaning the array was null.
            if (o.ReadBoolean() == false) return null;
            ConfFlopAward[] d = null;
            int A = o.ReadInt32();
            d = new ConfFlopAward[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFlopAwardSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFlopAward[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFlopAwardSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames ConfFlopAwardUnit arrays; it is a separate class from the ConfFlopAward wrapper and
    /// uses its own element serializer.
    /// </summary>
    public class ArrayConfFlopAwardUnitSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFlopAwardUnit[])o);
        }
        public static ConfFlopAwardUnit[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFlopAwardUnit[] d = null;
            int A = o.ReadInt32();
            d = new ConfFlopAwardUnit[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFlopAwardUnitSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFlopAwardUnit[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            // The Int32 count written here is the value Read passes to its array allocation.
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFlopAwardUnitSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Offers two write paths for the same array type. LuaWrite and Write produce the same framing
    /// and differ only in the element method they call, so bytes from LuaWrite can be read back by
    /// Read only if the element LuaWrite and Write layouts agree.
    /// </summary>
    public class ArrayConfFlowerSerializer : IConfigSerializer
    {
        /// <summary>
        /// Uses the element serializer's LuaWrite for each flower; the flag and count bytes match
        /// those written by Write.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFlower[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFlowerSerializer.LuaWrite(o, d[a]);
            }
        }
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Only the Write path has a matching reader; LuaWrite output has no reader in this class.
        /// </summary>
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFlower[])o);
        }
        public static ConfFlower[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFlower[] d = null;
            int A = o.ReadInt32();
            d = new ConfFlower[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFlowerSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFlower[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                // Calls the element Write, the layout that ConfFlowerSerializer.Read is paired
                // with in Read.
                ConfFlowerSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for the nested ConfFortuneCatWave.Magnification type, with no reader and
    /// no interface implementation.
    /// </summary>
    public class ArrayConfFortuneCatWave_MagnificationSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneCatWave.Magnification[] d)
        {
            // As in every wrapper, a null array writes only the false flag and returns.
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneCatWave_MagnificationSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneDiscountShop.Discount arrays, using each element's
    /// LuaWrite.
    /// </summary>
    public class ArrayConfFortuneDiscountShop_DiscountSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneDiscountShop.Discount[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneDiscountShop_DiscountSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneDoubleAward.DoubleAward arrays.
    /// </summary>
    public class ArrayConfFortuneDoubleAward_DoubleAwardSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneDoubleAward.DoubleAward[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneDoubleAward_DoubleAwardSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneDoubleAward.FortuneDoubleInfo, the second nested type of
    /// ConfFortuneDoubleAward handled in this namespace.
    /// </summary>
    public class ArrayConfFortuneDoubleAward_FortuneDoubleInfoSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneDoubleAward.FortuneDoubleInfo[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneDoubleAward_FortuneDoubleInfoSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneDrawHeroConst.WordActiveBonus arrays.
    /// </summary>
    public class ArrayConfFortuneDrawHeroConst_WordActiveBonusSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneDrawHeroConst.WordActiveBonus[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneDrawHeroConst_WordActiveBonusSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneDrawHeroWordExp.WordExpRange arrays, with the same flag,
    /// count and elements layout.
    /// </summary>
    public class ArrayConfFortuneDrawHeroWordExp_WordExpRangeSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneDrawHeroWordExp.WordExpRange[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneDrawHeroWordExp_WordExpRangeSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneFestivalTask.FestivalTask arrays.
    /// </summary>
    public class ArrayConfFortuneFestivalTask_FestivalTaskSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneFestivalTask.FestivalTask[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneFestivalTask_FestivalTaskSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneFestival.Tab arrays.
    /// </summary>
    public class ArrayConfFortuneFestival_TabSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneFestival.Tab[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            // The count is written before the tabs, so the output holds the tab count ahead of the
            // tab records.
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneFestival_TabSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneGroupBuyingItemDiscount arrays, a top-level element type
    /// with no nesting.
    /// </summary>
    public class ArrayConfFortuneGroupBuyingItemDiscountSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneGroupBuyingItemDiscount[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneGroupBuyingItemDiscountSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for the nested ConfFortuneLuckyBoardGrid.GridChangeSituation type.
    /// </summary>
    public class ArrayConfFortuneLuckyBoardGrid_GridChangeSituationSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuckyBoardGrid.GridChangeSituation[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneLuckyBoardGrid_GridChangeSituationSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneLuxurySignIn.BonusInfo arrays.
    /// </summary>
    public class ArrayConfFortuneLuxurySignIn_BonusInfoSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneLuxurySignIn.BonusInfo[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneLuxurySignIn_BonusInfoSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneMonthlySignIn.DailyBonus arrays; entries are written in
    /// array index order.
    /// </summary>
    public class ArrayConfFortuneMonthlySignIn_DailyBonusSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneMonthlySignIn.DailyBonus[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneMonthlySignIn_DailyBonusSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneOnlineAwardWeight arrays.
    /// </summary>
    public class ArrayConfFortuneOnlineAwardWeightSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneOnlineAwardWeight[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneOnlineAwardWeightSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Write-only wrapper for ConfFortuneSignInHeroModelParam arrays.
    /// </summary>
    public class ArrayConfFortuneSignInHeroModelParamSerializer
    {
        public static void LuaWrite(System.IO.BinaryWriter o, ConfFortuneSignInHeroModelParam[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneSignInHeroModelParamSerializer.LuaWrite(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames arrays of the nested ConfFortuneTipsConst.Tips type and supports both reading and
    /// writing through IConfigSerializer.
    /// </summary>
    public class ArrayConfFortuneTipsConst_TipsSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneTipsConst.Tips[])o);
        }
        public static ConfFortuneTipsConst.Tips[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFortuneTipsConst.Tips[] d = null;
            // Tips are read only after the flag and count, the same order in which Write emitted
            // them.
            int A = o.ReadInt32();
            d = new ConfFortuneTipsConst.Tips[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFortuneTipsConst_TipsSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFortuneTipsConst.Tips[] d)
        {
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFortuneTipsConst_TipsSerializer.Write(o, d[a]);
            }
        }
    }
    /// <summary>
    /// Frames arrays of the nested ConfFriendDungeonBonus.Step type, delegating each step to
    /// ConfFriendDungeonBonus_StepSerializer.
    /// </summary>
    public class ArrayConfFriendDungeonBonus_StepSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFriendDungeonBonus.Step[])o);
        }
        public static ConfFriendDungeonBonus.Step[] Read(System.IO.BinaryReader o)
        {
            if (o.ReadBoolean() == false) return null;
            ConfFriendDungeonBonus.Step[] d = null;
            // For a stream holding true, the count 4 and four step records, this returns a
            // four-step array and leaves the stream just past the last step.
            int A = o.ReadInt32();
            d = new ConfFriendDungeonBonus.Step[A];
            for (int a = 0; a < A; a++)
            {
                d[a] = ConfFriendDungeonBonus_StepSerializer.Read(o);
            }
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFriendDungeonBonus.Step[] d)
        {
            // Writes the presence byte first, then returns at once for null, so a null step list
            // occupies exactly one byte.
            o.Write(d != null);
            if (d == null) return;
            int A;
            A = d.Length;
            o.Write(A);
            for (int a = 0; a < A; a++)
            {
                ConfFriendDungeonBonus_StepSerializer.Write(o, d[a]);
            }
        }
    }
}
