/*
 * Converts a ConfTitle record between objects and a binary stream, and separately writes it for
 * the Lua side. Read and Write are exact mirrors: a presence flag, then the fields in alphabetical
 * order. Strings, the attribute pack arrays and the path-find record go to their serializers, and
 * expired_time passes through TimeUtil. LuaWrite keeps the same order but calls the LuaWrite form
 * of each nested serializer.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTitleSerializer : IConfigSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfTitle d)
    {
      o.Write(d != null);
      if (d == null) return;
        o.Write(d.animator_interval);
        ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.attrs);
        StringSerializer.LuaWrite(o, d.bundle_name);
        StringSerializer.LuaWrite(o, d.desc);
        o.Write(d.duration_time);
        o.Write(d.expired);
        // expired_time is written as the TimeUtil.DateToCTime value, the same 64-bit form that
        // Read turns back with CTimeToDate.
        o.Write(TimeUtil.DateToCTime(d.expired_time));
        StringSerializer.LuaWrite(o, d.icon_frame_path);
        StringSerializer.LuaWrite(o, d.icon_path);
        o.Write(d.id);
        StringSerializer.LuaWrite(o, d.name);
        ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.passive_attrs);
        ConfPathFindSerializer.LuaWrite(o, d.path_find);
        o.Write(d.quality);
        o.Write((int)d.show_type);
        o.Write(d.tab_id);
        o.Write(d.ui_show);
    }

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTitle) o);
  
    public static ConfTitle Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTitle d = new ConfTitle();
      // animator_interval is a four-byte float, the only non-integer number in the record.
      d.animator_interval = o.ReadSingle();
      d.attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
      d.bundle_name = StringSerializer.Read(o);
      d.desc = StringSerializer.Read(o);
      d.duration_time = o.ReadInt64();
      // expired is a one-byte flag, and expired_time follows it whatever the flag holds, because
      // Write always emits both.
      d.expired = o.ReadBoolean();
      d.expired_time = TimeUtil.CTimeToDate(o.ReadInt64());
      d.icon_frame_path = StringSerializer.Read(o);
      d.icon_path = StringSerializer.Read(o);
      d.id = o.ReadInt32();
      d.name = StringSerializer.Read(o);
      d.passive_attrs = ArrayConfCommonAttrSetPackSerializer.Read(o);
      // path_find is a nested record whose framing is handled entirely by ConfPathFindSerializer.
      d.path_find = ConfPathFindSerializer.Read(o);
      d.quality = o.ReadInt32();
      d.show_type = (TitleShowType)o.ReadInt32();
      d.tab_id = o.ReadInt32();
      d.ui_show = o.ReadBoolean();
      return d;
    }

    public static void Write(BinaryWriter o, ConfTitle d)
    {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.animator_interval);
      ArrayConfCommonAttrSetPackSerializer.Write(o, d.attrs);
      StringSerializer.Write(o, d.bundle_name);
      StringSerializer.Write(o, d.desc);
      o.Write(d.duration_time);
      o.Write(d.expired);
      o.Write(TimeUtil.DateToCTime(d.expired_time));
      StringSerializer.Write(o, d.icon_frame_path);
      StringSerializer.Write(o, d.icon_path);
      o.Write(d.id);
      StringSerializer.Write(o, d.name);
      ArrayConfCommonAttrSetPackSerializer.Write(o, d.passive_attrs);
      ConfPathFindSerializer.Write(o, d.path_find);
      o.Write(d.quality);
      o.Write((int)d.show_type);
      o.Write(d.tab_id);
      o.Write(d.ui_show);
    }
  }
}
