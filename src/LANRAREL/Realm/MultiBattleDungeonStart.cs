/*
 * Requests the start of a dungeon challenge for a dungeon id and a list of role ids. The list is
 * written as a compact count plus one long per role and is rebuilt as a new list on read.
 */
namespace LANRAREL.Realm
{
 //挑战副本
 public class MultiBattleDungeonStart : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e86;

  public int dungeonid = 0;
  public System.Collections.Generic.List<long> roles = new System.Collections.Generic.List<long>();

  public MultiBattleDungeonStart() : base(PROTOCOL_TYPE, 1024) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "dungeonid")
   {
    __os__.marshal(dungeonid);
    return true;
   }
   if (fieldName == "roles")
   {
    // Roles [5, 9] go out as count 2 followed by the longs 5 and 9; a null list goes out as count
    // 0 and arrives as an empty list.
    if (roles != null)
    {
     __os__.compact_uint32((uint)roles.Count);
     for (int __i2 = 0; __i2 < roles.Count; ++__i2)
     {
      __os__.marshal(roles[__i2]);
     }
    }
    else __os__.compact_uint32(0);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "dungeonid")
   {
    dungeonid = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "roles")
   {
    uint SIZE_2 = __os__.uncompact_uint32();
    // The capacity is set from the decoded count before the loop fills the list.
    roles = new System.Collections.Generic.List<long>((int)SIZE_2);
    for (uint __i2 = 0; __i2 < SIZE_2; ++__i2)
    {
     long __v2 = 0;
     __v2 = __os__.unmarshal_long();
     roles.Add(__v2);
    }
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonStart:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",dungeonid:").Append(dungeonid);
   sb.Append(",roles:");
   if (roles != null)
   {
    sb.Append('[');
    for (int __i4 = 0; __i4 < roles.Count; ++__i4)
    {
     if (__i4 != 0) sb.Append(',');
     // Role ids are plain longs, so they are appended directly instead of through AppendEx.
     sb.Append(roles[__i4]);
    }
    sb.Append(']');
   }
   else sb.Append("null");
   return sb.Append("}}");
  }
 }
}
