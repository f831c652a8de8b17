/*
 * Converts whole arrays of configuration records and enum values to and from a
 * BinaryWriter/BinaryReader stream. Every Write and LuaWrite emits the same header: a presence
 * bool (false for null, after which nothing more is written), then an Int32 element count, then
 * each element in index order. Record elements are handed to the element type's own serializer,
 * while enum elements are written directly as Int32. Classes that implement IConfigSerializer
 * forward the object-typed interface members to their static Read and Write, and each Read undoes
 * its paired Write byte for byte. The LuaWrite-only classes have no reader here.
 */
namespace CALTAVIA.Generated {
 /// <summary>
 /// Exposes DeviceRecord arrays through IConfigSerializer. The explicit interface members cast and
 /// forward to the static methods, so callers holding only the interface get the same byte layout
 /// as direct static calls.
 /// </summary>
 public class ArrayConfUIPanelOffset_DeviceRecordSerializer : IConfigSerializer {
    /// <summary>
    /// Reports null rather than field metadata for this array type, so a caller that enumerates
    /// Fields without a null check would throw NullReferenceException.
    /// </summary>
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    /// <summary>
    /// The cast throws InvalidCastException when o is not a DeviceRecord[]. A null o passes the
    /// cast and is written as a lone false flag.
    /// </summary>
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfUIPanelOffset.DeviceRecord[])o); }
 /// <summary>
 /// Consumes exactly what Write produced: the presence bool, the Int32 count, then count records.
 /// Each record is decoded by the element serializer, which must read exactly the bytes its Write
 /// emitted, or every later element is misaligned.
 /// </summary>
 public static ConfUIPanelOffset.DeviceRecord[] Read(System.IO.BinaryReader o) {
      // A false flag means Write was given null, so null is returned. An empty array is not null
      // here: it comes back as a zero-length array read after a count of 0.
      if(!o.ReadBoolean()) return null;
      ConfUIPanelOffset.DeviceRecord[] val1 = null;
      // The count is taken from the stream without a range check. A negative value makes the
      // allocation below throw OverflowException, and a truncated stream makes ReadInt32 throw
      // EndOfStreamException.
      int n1 = o.ReadInt32();
      val1 = new ConfUIPanelOffset.DeviceRecord[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfUIPanelOffset_DeviceRecordSerializer.Read(o);
      }
      return val1;
    }

    /// <summary>
    /// Worked layout: a two-record array gives one byte for true, four little-endian bytes holding
    /// 2, then each record's bytes. Null gives a single 0 byte, and an empty array gives 1 + 4 = 5
    /// bytes with a count of 0.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfUIPanelOffset.DeviceRecord[] d) {
      // The flag comes before the count so that Read can tell null from empty before it tries to
      // read a length.
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      // Elements go out in index order, which Read depends on to refill the same positions.
      for(int i1 = 0; i1 < n1; i1++) {
        ConfUIPanelOffset_DeviceRecordSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Array adapter for ConfUiLight with the same null flag, count and per-element layout, and the
 /// same interface forwarding as the DeviceRecord adapter above.
 /// </summary>
 public class ArrayConfUiLightSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfUiLight[])o); }
 public static ConfUiLight[] Read(System.IO.BinaryReader o) {
      // Returns null only when the stored flag is false. Otherwise it returns an array of exactly
      // the stored length, filled by ConfUiLightSerializer.Read.
      if(!o.ReadBoolean()) return null;
      ConfUiLight[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ConfUiLight[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfUiLightSerializer.Read(o);
      }
      return val1;
    }

    /// <summary>
    /// Pairs with Read above. If the element routines are changed, this method and Read have to
    /// stay symmetric, or streams written by one become unreadable by the other.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfUiLight[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfUiLightSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Write-only helper: it has no Read and does not implement IConfigSerializer, so it cannot be
 /// reached through the interface. It only produces bytes, led by the usual flag and Int32 count.
 /// </summary>
 public class ArrayConfVIPInheritConst_ActivityBindEffectTimeSerializer {
 public static void LuaWrite(System.IO.BinaryWriter o, ConfVIPInheritConst.ActivityBindEffectTime[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        // Each element goes to the element type's LuaWrite rather than Write, so the per-element
        // bytes are whatever that routine defines.
        ConfVIPInheritConst_ActivityBindEffectTimeSerializer.LuaWrite(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Carries both LuaWrite and Write. The two emit an identical flag and count header and differ
 /// only in which element routine they call. The interface routes only to Write, so LuaWrite is
 /// reached solely through direct static calls.
 /// </summary>
 public class ArrayConfVIP_PrivilegeSerializer : IConfigSerializer { 
 public static void LuaWrite(System.IO.BinaryWriter o, ConfVIP.Privilege[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfVIP_PrivilegeSerializer.LuaWrite(o, d[i1]);
      }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfVIP.Privilege[])o); }
 /// <summary>
 /// Pairs with Write, not LuaWrite. Feeding it LuaWrite output is only correct where the element's
 /// LuaWrite and Write produce the same bytes.
 /// </summary>
 public static ConfVIP.Privilege[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ConfVIP.Privilege[] val1 = null;
      // For n1 = 3, this reads three Privilege records in turn from the current stream position. A
      // count larger than the data remaining ends in EndOfStreamException partway through the
      // loop.
      int n1 = o.ReadInt32();
      val1 = new ConfVIP.Privilege[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfVIP_PrivilegeSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, ConfVIP.Privilege[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfVIP_PrivilegeSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Same dual-output shape for ConfWeddingCeremony arrays: LuaWrite for direct callers, and
 /// Read/Write plus the interface members for everything else.
 /// </summary>
 public class ArrayConfWeddingConst_ConfWeddingCeremonySerializer : IConfigSerializer { 
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingConst.ConfWeddingCeremony[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingConst_ConfWeddingCeremonySerializer.LuaWrite(o, d[i1]);
      }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfWeddingConst.ConfWeddingCeremony[])o); }
 /// <summary>
 /// A stream holding 0x00 yields null, and one holding 0x01 followed by a count of 0 yields an
 /// empty array. Callers must handle both results separately.
 /// </summary>
 public static ConfWeddingConst.ConfWeddingCeremony[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ConfWeddingConst.ConfWeddingCeremony[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ConfWeddingConst.ConfWeddingCeremony[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfWeddingConst_ConfWeddingCeremonySerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, ConfWeddingConst.ConfWeddingCeremony[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingConst_ConfWeddingCeremonySerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Dual-output array serializer for ConfWeddingDrawBonus, with a header layout identical to the
 /// other classes here.
 /// </summary>
 public class ArrayConfWeddingDrawBonusSerializer : IConfigSerializer { 
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingDrawBonus[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingDrawBonusSerializer.LuaWrite(o, d[i1]);
      }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfWeddingDrawBonus[])o); }
 /// <summary>
 /// Read draws elements one at a time from the shared reader, so the stream position after return
 /// sits just past the last element. A following field can then be read directly.
 /// </summary>
 public static ConfWeddingDrawBonus[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ConfWeddingDrawBonus[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ConfWeddingDrawBonus[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfWeddingDrawBonusSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, ConfWeddingDrawBonus[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingDrawBonusSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Dual-output array serializer for ConfWeddingGift. Its Write and LuaWrite headers match byte for
 /// byte.
 /// </summary>
 public class ArrayConfWeddingGiftSerializer : IConfigSerializer { 
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingGift[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingGiftSerializer.LuaWrite(o, d[i1]);
      }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfWeddingGift[])o); }
 public static ConfWeddingGift[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ConfWeddingGift[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ConfWeddingGift[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfWeddingGiftSerializer.Read(o);
      }
      return val1;
    }

    /// <summary>
    /// Writes the header even for an empty array, so even a zero-length array always occupies five
    /// bytes.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfWeddingGift[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingGiftSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Dual-output array serializer for ConfWeddingHostBonus, built on the same pattern as the wedding
 /// serializers above.
 /// </summary>
 public class ArrayConfWeddingHostBonusSerializer : IConfigSerializer { 
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingHostBonus[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingHostBonusSerializer.LuaWrite(o, d[i1]);
      }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfWeddingHostBonus[])o); }
 /// <summary>
 /// The length read from the stream fixes the array size up front. There is no resizing, so a
 /// corrupt count either throws or allocates the full size before any element is read.
 /// </summary>
 public static ConfWeddingHostBonus[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ConfWeddingHostBonus[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ConfWeddingHostBonus[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfWeddingHostBonusSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, ConfWeddingHostBonus[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingHostBonusSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// LuaWrite-only serializer for ConfWeddingRingLevel arrays. It has no matching reader and no
 /// interface implementation.
 /// </summary>
 public class ArrayConfWeddingRingLevelSerializer {
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingRingLevel[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingRingLevelSerializer.LuaWrite(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// LuaWrite-only serializer for ConfWeddingRingResonance arrays. Its output starts with the
 /// presence flag and count like every other writer here.
 /// </summary>
 public class ArrayConfWeddingRingResonanceSerializer {
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWeddingRingResonance[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWeddingRingResonanceSerializer.LuaWrite(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// IConfigSerializer adapter for ConfWindow arrays, with no LuaWrite variant.
 /// </summary>
 public class ArrayConfWindowSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfWindow[])o); }
 public static ConfWindow[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ConfWindow[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ConfWindow[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfWindowSerializer.Read(o);
      }
      return val1;
    }

    /// <summary>
    /// Null and empty arrays stay distinguishable after a round trip through Read, because the flag
    /// is written separately from the count.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfWindow[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWindowSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// LuaWrite-only serializer for the nested LotteryAward type of ConfWishingBottleLotteryItem.
 /// </summary>
 public class ArrayConfWishingBottleLotteryItem_LotteryAwardSerializer {
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWishingBottleLotteryItem.LotteryAward[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWishingBottleLotteryItem_LotteryAwardSerializer.LuaWrite(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// LuaWrite-only serializer for the nested UnlockCondition type of ConfWishingItem.
 /// </summary>
 public class ArrayConfWishingItem_UnlockConditionSerializer {
 public static void LuaWrite(System.IO.BinaryWriter o, ConfWishingItem.UnlockCondition[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfWishingItem_UnlockConditionSerializer.LuaWrite(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for arrays of the nested ConfigHeader.FieldLayout type. Its own Fields still
 /// reports null.
 /// </summary>
 public class ArrayConfigHeader_FieldLayoutSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ConfigHeader.FieldLayout[])o); }
 /// <summary>
 /// Each FieldLayout entry is decoded by ConfigHeader_FieldLayoutSerializer, so this class only
 /// controls the flag, the count and the element order.
 /// </summary>
 public static ConfigHeader.FieldLayout[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ConfigHeader.FieldLayout[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ConfigHeader.FieldLayout[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ConfigHeader_FieldLayoutSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, ConfigHeader.FieldLayout[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ConfigHeader_FieldLayoutSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Enum array serializer: each element is stored as a plain Int32 instead of going through an
 /// element serializer. Both LuaWrite and Write cast to int, so they produce identical bytes.
 /// </summary>
 public class ArrayDailyPlayTypeSerializer : IConfigSerializer {
 public static void LuaWrite(System.IO.BinaryWriter o, DailyPlayType[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        // Worked example: two values whose integers are 4 and 7 give 0x01, then 02 00 00 00, then
        // 04 00 00 00 and 07 00 00 00, for 13 bytes in total.
        o.Write((int)d[i1]);
      }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (DailyPlayType[])o); }
 public static DailyPlayType[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      DailyPlayType[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new DailyPlayType[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        // The cast back from Int32 does not check that the value is a defined enum member. Any
        // stored integer becomes a DailyPlayType value, whether or not it is named.
        val1[i1] = (DailyPlayType)o.ReadInt32();
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, DailyPlayType[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        o.Write((int)d[i1]);
      }
    }
 }
 /// <summary>
 /// Dual-output serializer for DataSource arrays. Here LuaWrite and Write delegate to different
 /// element routines.
 /// </summary>
 public class ArrayDataSourceSerializer : IConfigSerializer {
 public static void LuaWrite(System.IO.BinaryWriter o, DataSource[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        DataSourceSerializer.LuaWrite(o, d[i1]);
      }
    }
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (DataSource[])o); }
 /// <summary>
 /// Pairs with Write. It reads elements through DataSourceSerializer.Read in the order Write
 /// emitted them.
 /// </summary>
 public static DataSource[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      DataSource[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new DataSource[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = DataSourceSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, DataSource[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        DataSourceSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for DialogueContent arrays, with no LuaWrite variant.
 /// </summary>
 public class ArrayDialogueContentSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (DialogueContent[])o); }
 public static DialogueContent[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      DialogueContent[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new DialogueContent[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = DialogueContentSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, DialogueContent[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        DialogueContentSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for DialogueModelOffset arrays, using the standard flag, count and element
 /// layout.
 /// </summary>
 public class ArrayDialogueModelOffsetSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (DialogueModelOffset[])o); }
 public static DialogueModelOffset[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      DialogueModelOffset[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new DialogueModelOffset[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = DialogueModelOffsetSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, DialogueModelOffset[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        DialogueModelOffsetSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Enum array serializer for DungeonPlayType, with each element stored directly as Int32. Unlike
 /// DailyPlayType, it has no LuaWrite.
 /// </summary>
 public class ArrayDungeonPlayTypeSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (DungeonPlayType[])o); }
 public static DungeonPlayType[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      DungeonPlayType[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new DungeonPlayType[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        // Undefined integers are accepted here too. The cast only reinterprets the four bytes and
        // does not check them.
        val1[i1] = (DungeonPlayType)o.ReadInt32();
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, DungeonPlayType[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        // Each element takes exactly four bytes, so the total size is 5 + 4 × length for a
        // non-null array.
        o.Write((int)d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for DungeonRole arrays. Elements are delegated to DungeonRoleSerializer.
 /// </summary>
 public class ArrayDungeonRoleSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (DungeonRole[])o); }
 public static DungeonRole[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      DungeonRole[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new DungeonRole[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = DungeonRoleSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, DungeonRole[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        DungeonRoleSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for ElementConditionPair arrays.
 /// </summary>
 public class ArrayElementConditionPairSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (ElementConditionPair[])o); }
 public static ElementConditionPair[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      ElementConditionPair[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new ElementConditionPair[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = ElementConditionPairSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, ElementConditionPair[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ElementConditionPairSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Handles Metadata.ExpectEventType arrays. The element serializer is referenced without the
 /// Metadata prefix, so it lives in a scope visible from this namespace.
 /// </summary>
 public class ArrayExpectEventTypeSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (Metadata.ExpectEventType[])o); }
 public static Metadata.ExpectEventType[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      Metadata.ExpectEventType[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new Metadata.ExpectEventType[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        // Unlike the enum arrays above, elements here are decoded through
        // ExpectEventTypeSerializer.Read, so their byte width is set by that serializer rather
        // than fixed at four bytes.
        val1[i1] = ExpectEventTypeSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, Metadata.ExpectEventType[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        ExpectEventTypeSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for FFColor arrays. The element layout is set by FFColorSerializer.
 /// </summary>
 public class ArrayFFColorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (FFColor[])o); }
 public static FFColor[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      FFColor[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new FFColor[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = FFColorSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, FFColor[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        FFColorSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for FFVector3 arrays. The element layout is set by FFVector3Serializer.
 /// </summary>
 public class ArrayFFVector3Serializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (FFVector3[])o); }
 public static FFVector3[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      FFVector3[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new FFVector3[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = FFVector3Serializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, FFVector3[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        FFVector3Serializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for FactionWarFactionColor arrays.
 /// </summary>
 public class ArrayFactionWarFactionColorSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (FactionWarFactionColor[])o); }
 public static FactionWarFactionColor[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      FactionWarFactionColor[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new FactionWarFactionColor[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = FactionWarFactionColorSerializer.Read(o);
      }
      return val1;
    }

    public static void Write(System.IO.BinaryWriter o, FactionWarFactionColor[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        FactionWarFactionColorSerializer.Write(o, d[i1]);
      }
    }
 }
 /// <summary>
 /// Interface adapter for FeatureBag arrays, following the same flag, count and per-element order
 /// as every other writer in this namespace.
 /// </summary>
 public class ArrayFeatureBagSerializer : IConfigSerializer {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) { Write(writer, (FeatureBag[])o); }
 public static FeatureBag[] Read(System.IO.BinaryReader o) {
      if(!o.ReadBoolean()) return null;
      FeatureBag[] val1 = null;
      int n1 = o.ReadInt32();
      val1 = new FeatureBag[n1];
      for(int i1 = 0; i1 < n1; i1++) {
        val1[i1] = FeatureBagSerializer.Read(o);
      }
      return val1;
    }

    /// <summary>
    /// Any change to this layout must also be made in Read above, because stored data written here
    /// is decoded only by that method in this class.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, FeatureBag[] d) {
      o.Write(d != null);
      if(d == null) return;
      int n1 = d.Length;
      o.Write(n1);
      for(int i1 = 0; i1 < n1; i1++) {
        FeatureBagSerializer.Write(o, d[i1]);
      }
    }
 }
}
