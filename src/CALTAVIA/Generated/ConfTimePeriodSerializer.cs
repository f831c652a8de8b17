/*
 * Stores a ConfTimePeriod as a presence flag and two 64-bit values. Each date goes through
 * TimeUtil: converted before writing and converted back after reading.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTimePeriodSerializer : IConfigSerializer
  {

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTimePeriod) o);
  
    public static ConfTimePeriod Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTimePeriod d = new ConfTimePeriod();
      // begin_time is read before end_time, matching Write. Each Int64 is passed to
      // TimeUtil.CTimeToDate rather than stored raw.
      d.begin_time = TimeUtil.CTimeToDate(o.ReadInt64());
      d.end_time = TimeUtil.CTimeToDate(o.ReadInt64());
      return d;
    }

    public static void Write(BinaryWriter o, ConfTimePeriod d)
    {
      o.Write(d != null);
      if (d == null) return;
      o.Write(TimeUtil.DateToCTime(d.begin_time));
      o.Write(TimeUtil.DateToCTime(d.end_time));
    }
  }
}
