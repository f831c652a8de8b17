/*
 * Serializes the crystal transport settings in three layers. The top-level record holds a quality
 * array, which is handled by an array serializer. The Quality serializer below encodes one
 * ConfCrystalTransportQuality, and its Read and Write call the PvP serializer directly for
 * pvpFactor. Each layer writes its own presence byte, so a null at any level costs one byte and
 * ends that branch. Each Read must keep the exact field order of its Write.
 */
namespace CALTAVIA.Generated
{
  /// <summary>
  /// The top-level record has 37 fields mixing ints, floats, a bool, strings, an enum and arrays.
  /// Because strings and arrays vary in length, offsets aren't fixed, and Read has to decode every
  /// earlier field to reach any later one.
  /// </summary>
  public class ConfCrystalTransportConstSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCrystalTransportConst)o);
    }
    public static ConfCrystalTransportConst Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCrystalTransportConst();
      r.compensateFactionIncome = o.ReadInt32();
      r.compensateSelfIncome = ArrayConfBonusSerializer.Read(o);
      r.daily_snatch_count = o.ReadInt32();
      r.daily_transport_count = o.ReadInt32();
      r.dungeonID = o.ReadInt32();
      // Times such as endTime, startTime and reset_time are kept as raw strings with no parsing
      // here, so a malformed time loads without error.
      r.endTime = Metadata.StringSerializer.Read(o);
      r.extraIncomeEndTime1 = Metadata.StringSerializer.Read(o);
      r.extraIncomeEndTime2 = Metadata.StringSerializer.Read(o);
      r.extraIncomeFactor = o.ReadSingle();
      r.extraIncomeStartTime1 = Metadata.StringSerializer.Read(o);
      r.extraIncomeStartTime2 = Metadata.StringSerializer.Read(o);
      // The two float arrays go through ArraySingleSerializer. Their encoded size depends on their
      // contents, which shifts every field after them.
      r.factionExtraIncomeFactor = ArraySingleSerializer.Read(o);
      r.max_log_num = o.ReadInt32();
      // This is a single bool byte between two ints. Reading it with ReadInt32 would swallow three
      // bytes of the pushList data that follows.
      r.needPositionDifferent = o.ReadBoolean();
      r.pushList = ArrayInt32Serializer.Read(o);
      r.quality = ArrayConfCrystalTransportConst_ConfCrystalTransportQualitySerializer.Read(o);
      r.rankAwardTime = Metadata.StringSerializer.Read(o);
      r.redShipEffectTime = o.ReadInt32();
      r.redShipTipInterval = o.ReadInt32();
      r.rescanTime = o.ReadInt32();
      r.reset_time = Metadata.StringSerializer.Read(o);
      r.revengeDungeonID = o.ReadInt32();
      r.revengeIncomeFactor = o.ReadSingle();
      r.revengeTime = o.ReadInt32();
      r.robberFightpowerRatio = o.ReadSingle();
      r.robberfactionExtraIncomeFactor = ArraySingleSerializer.Read(o);
      r.shippingTime = o.ReadInt32();
      r.showAirshipMaxCount = o.ReadInt32();
      // Max is stored before Min. Both are 4-byte floats, so swapping them in one method would
      // raise no error but would invert the range on load.
      r.showAirshipRandFloatMax = o.ReadSingle();
      r.showAirshipRandFloatMin = o.ReadSingle();
      r.showAirshipTimeSpanSeconds = o.ReadInt32();
      r.snatchCost = ArrayConfCostSerializer.Read(o);
      // special_color is written as its int value and cast back with no range check.
      r.special_color = (RaffleColorType)o.ReadInt32();
      r.special_color_local = Metadata.StringSerializer.Read(o);
      r.special_income_factor = o.ReadSingle();
      r.startTime = Metadata.StringSerializer.Read(o);
      r.teamMemberMinCount = o.ReadInt32();
      return r;
    }
    
    /// <summary>
    /// Mirrors Read field for field. A null d writes one false byte and nothing else.
    /// </summary>
    public static void Write(System.IO.BinaryWriter o, ConfCrystalTransportConst d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.compensateFactionIncome);
      ArrayConfBonusSerializer.Write(o, d.compensateSelfIncome);
      o.Write(d.daily_snatch_count);
      o.Write(d.daily_transport_count);
      o.Write(d.dungeonID);
      Metadata.StringSerializer.Write(o, d.endTime);
      Metadata.StringSerializer.Write(o, d.extraIncomeEndTime1);
      Metadata.StringSerializer.Write(o, d.extraIncomeEndTime2);
      o.Write(d.extraIncomeFactor);
      Metadata.StringSerializer.Write(o, d.extraIncomeStartTime1);
      Metadata.StringSerializer.Write(o, d.extraIncomeStartTime2);
      ArraySingleSerializer.Write(o, d.factionExtraIncomeFactor);
      o.Write(d.max_log_num);
      o.Write(d.needPositionDifferent);
      ArrayInt32Serializer.Write(o, d.pushList);
      ArrayConfCrystalTransportConst_ConfCrystalTransportQualitySerializer.Write(o, d.quality);
      Metadata.StringSerializer.Write(o, d.rankAwardTime);
      o.Write(d.redShipEffectTime);
      o.Write(d.redShipTipInterval);
      o.Write(d.rescanTime);
      Metadata.StringSerializer.Write(o, d.reset_time);
      o.Write(d.revengeDungeonID);
      o.Write(d.revengeIncomeFactor);
      o.Write(d.revengeTime);
      o.Write(d.robberFightpowerRatio);
      ArraySingleSerializer.Write(o, d.robberfactionExtraIncomeFactor);
      o.Write(d.shippingTime);
      o.Write(d.showAirshipMaxCount);
      o.Write(d.showAirshipRandFloatMax);
      o.Write(d.showAirshipRandFloatMin);
      o.Write(d.showAirshipTimeSpanSeconds);
      ArrayConfCostSerializer.Write(o, d.snatchCost);
      o.Write((int)d.special_color);
      Metadata.StringSerializer.Write(o, d.special_color_local);
      o.Write(d.special_income_factor);
      Metadata.StringSerializer.Write(o, d.startTime);
      o.Write(d.teamMemberMinCount);
    }
      
  }
  /// <summary>
  /// Encodes the pvpFactor part of a quality entry: a presence byte, the attributeBuff array, the
  /// beatBackFactor float and the enablePVPDamageFactor bool.
  /// </summary>
  public class ConfCrystalTransportConst_ConfCrystalTransportPvPSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCrystalTransportConst.ConfCrystalTransportPvP)o);
    }
    public static ConfCrystalTransportConst.ConfCrystalTransportPvP Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCrystalTransportConst.ConfCrystalTransportPvP();
      r.attributeBuff = ArrayConfRealFightAttributeBuffSerializer.Read(o);
      r.beatBackFactor = o.ReadSingle();
      r.enablePVPDamageFactor = o.ReadBoolean();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCrystalTransportConst.ConfCrystalTransportPvP d)
    {
      o.Write(d != null);
      if(d == null) return;
      ArrayConfRealFightAttributeBuffSerializer.Write(o, d.attributeBuff);
      o.Write(d.beatBackFactor);
      o.Write(d.enablePVPDamageFactor);
    }
      
  }
  /// <summary>
  /// Encodes one ConfCrystalTransportQuality: ints, floats, a description string, two bonus arrays
  /// and a nested PvP block.
  /// </summary>
  public class ConfCrystalTransportConst_ConfCrystalTransportQualitySerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCrystalTransportConst.ConfCrystalTransportQuality)o);
    }
    public static ConfCrystalTransportConst.ConfCrystalTransportQuality Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCrystalTransportConst.ConfCrystalTransportQuality();
      r.factionIncome = o.ReadInt32();
      r.incomeDesc = Metadata.StringSerializer.Read(o);
      // pvpFactor carries its own presence byte from the PvP serializer. A quality with no PvP
      // settings therefore costs one extra false byte and reads back as null.
      r.pvpFactor = ConfCrystalTransportConst_ConfCrystalTransportPvPSerializer.Read(o);
      r.robberFactionIncome = o.ReadSingle();
      r.robberIncome = o.ReadSingle();
      r.selfIncome = ArrayConfBonusSerializer.Read(o);
      r.selfIncomeExtra = ArrayConfBonusSerializer.Read(o);
      r.weight = o.ReadSingle();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCrystalTransportConst.ConfCrystalTransportQuality d)
    {
      o.Write(d != null);
      if(d == null) return;
      o.Write(d.factionIncome);
      Metadata.StringSerializer.Write(o, d.incomeDesc);
      ConfCrystalTransportConst_ConfCrystalTransportPvPSerializer.Write(o, d.pvpFactor);
      o.Write(d.robberFactionIncome);
      o.Write(d.robberIncome);
      ArrayConfBonusSerializer.Write(o, d.selfIncome);
      ArrayConfBonusSerializer.Write(o, d.selfIncomeExtra);
      o.Write(d.weight);
    }
      
  }
}
