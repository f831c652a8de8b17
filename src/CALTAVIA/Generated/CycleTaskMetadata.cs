/*
 * Serializes ConfCycleTask and its two nested element types. The task record holds two arrays, and
 * their elements go through array serializers named after Sub_Cycle_Bonuses and Show_Type_Weight.
 * The element serializers below each write a presence byte and then their fields. Show_Type_Weight
 * in turn hands count_range to ConfRangeSerializer. Each Read mirrors its Write field for field.
 */
namespace CALTAVIA.Generated
{
  public class ConfCycleTaskSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCycleTask)o);
    }
    public static ConfCycleTask Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCycleTask();
      // cycle_bonuses is read first, so everyday_count, id and level sit after a variable-length
      // block and have no fixed offset.
      r.cycle_bonuses = ArrayConfCycleTask_Sub_Cycle_BonusesSerializer.Read(o);
      r.everyday_count = o.ReadInt32();
      r.id = o.ReadInt32();
      r.level = o.ReadInt32();
      r.show_type_weights = ArrayConfCycleTask_Show_Type_WeightSerializer.Read(o);
      r.sub_cycle_tasks = ArrayInt32Serializer.Read(o);
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCycleTask d)
    {
      o.Write(d != null);
      if(d == null) return;
      ArrayConfCycleTask_Sub_Cycle_BonusesSerializer.Write(o, d.cycle_bonuses);
      o.Write(d.everyday_count);
      o.Write(d.id);
      o.Write(d.level);
      ArrayConfCycleTask_Show_Type_WeightSerializer.Write(o, d.show_type_weights);
      ArrayInt32Serializer.Write(o, d.sub_cycle_tasks);
    }
      
  }
  /// <summary>
  /// One show_type_weights element: the count range, the TaskShowType as an int, then an int
  /// weight.
  /// </summary>
  public class ConfCycleTask_Show_Type_WeightSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCycleTask.Show_Type_Weight)o);
    }
    public static ConfCycleTask.Show_Type_Weight Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCycleTask.Show_Type_Weight();
      // ConfRangeSerializer consumes its bytes before show_type, so the size of its encoding
      // decides where show_type starts.
      r.count_range = ConfRangeSerializer.Read(o);
      r.show_type = (TaskShowType)o.ReadInt32();
      r.weight = o.ReadInt32();
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCycleTask.Show_Type_Weight d)
    {
      o.Write(d != null);
      if(d == null) return;
      ConfRangeSerializer.Write(o, d.count_range);
      o.Write((int)d.show_type);
      o.Write(d.weight);
    }
      
  }
  /// <summary>
  /// Wraps a single bonus array behind a presence byte. A null element (one false byte) is
  /// therefore distinct in the stream from an element whose bonuses array is null (a true byte
  /// followed by whatever the array serializer writes for null).
  /// </summary>
  public class ConfCycleTask_Sub_Cycle_BonusesSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields { get { return null; } }
    object IConfigSerializer.Read(System.IO.BinaryReader reader)
    {
      return Read(reader);
    }
    void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
    {
      Write(writer, (ConfCycleTask.Sub_Cycle_Bonuses)o);
    }
    public static ConfCycleTask.Sub_Cycle_Bonuses Read(System.IO.BinaryReader o)
    {
      if(!o.ReadBoolean()) return null;
      var r = new ConfCycleTask.Sub_Cycle_Bonuses();
      r.bonuses = ArrayConfBonusSerializer.Read(o);
      return r;
    }
    
    public static void Write(System.IO.BinaryWriter o, ConfCycleTask.Sub_Cycle_Bonuses d)
    {
      o.Write(d != null);
      if(d == null) return;
      ArrayConfBonusSerializer.Write(o, d.bonuses);
    }
      
  }
}
