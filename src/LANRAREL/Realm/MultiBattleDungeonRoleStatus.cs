/*
 * Defines a role status protocol, a per-entity status record and a status broadcast.
 * MultiBattleDungeonRoleStatus holds a list of base-typed MarshalData, each decoded with
 * unmarshal_MarshalData, so its entries can be of mixed subclasses. The notify instead holds a
 * typed list of MultiBattleDungeonRoleStatusData, and each element is decoded into a new instance
 * of that class. Lists go on the wire as a compact count followed by the elements, and a null list
 * is written as a zero count. Every class handles its fields by name and renders a brace-delimited
 * text form.
 */
namespace LANRAREL.Realm
{
 //扩展角色状态结构
 public class MultiBattleDungeonRoleStatus : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e8b;

  public long roleId = 0;
  /// <summary>
  /// The element type is the base MarshalData, so entries can be any subclass, for instance the
  /// status data class below.
  /// </summary>
  public System.Collections.Generic.List<LANRAREL.Common.MarshalData> status = new System.Collections.Generic.List<LANRAREL.Common.MarshalData>();

  public MultiBattleDungeonRoleStatus() : base(PROTOCOL_TYPE, 1024) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "roleId")
   {
    __os__.marshal(roleId);
    return true;
   }
   if (fieldName == "status")
   {
    if (status != null)
    {
     // Three entries produce a compact count of 3 followed by three nested records in list order;
     // a null list writes just a count of 0.
     __os__.compact_uint32((uint)status.Count);
     for (int __i2 = 0; __i2 < status.Count; ++__i2)
     {
      __os__.marshal((LANRAREL.Common.MarshalData)status[__i2]);
     }
    }
    else __os__.compact_uint32(0);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "roleId")
   {
    roleId = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "status")
   {
    uint SIZE_2 = __os__.uncompact_uint32();
    // Builds a new list every time, so a list that was null on the sending side comes back empty
    // here.
    status = new System.Collections.Generic.List<LANRAREL.Common.MarshalData>((int)SIZE_2);
    for (uint __i2 = 0; __i2 < SIZE_2; ++__i2)
    {
     LANRAREL.Common.MarshalData __v2 = null;
     // Each entry is decoded polymorphically; the stream decides which MarshalData subclass is
     // created.
     __v2 = __os__.unmarshal_MarshalData();;
     status.Add(__v2);
    }
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleStatus:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",roleId:").Append(roleId);
   sb.Append(",status:");
   // Null prints as null and an empty list as [], unlike the wire form, where both become a zero
   // count.
   if (status != null)
   {
    sb.Append('[');
    for (int __i7 = 0; __i7 < status.Count; ++__i7)
    {
     if (__i7 != 0) sb.Append(',');
     LANRAREL.IO.ProtocolExtension.AppendEx(sb, status[__i7]);
    }
    sb.Append(']');
   }
   else sb.Append("null");
   return sb.Append("}}");
  }
 }

 // 角色状态数据
 public class MultiBattleDungeonRoleStatusData : LANRAREL.Common.MarshalData
 {
  public int serverId = 0;
  public long heroUid = 0; //角色状态协议带上主角，怪物状态协议带上怪物id
  /// <summary>
  /// hp is a long while anger is an int, and UnmarshalField reads the same widths back.
  /// </summary>
  public long hp = 0;
  public int anger = 0;
  /// <summary>
  /// Starts as an empty GPosition so UnmarshalField has an instance to hand to unmarshal; the
  /// returned object then replaces it.
  /// </summary>
  public GPosition pos = new GPosition();

  public MultiBattleDungeonRoleStatusData() { }

  /// <summary>
  /// Returns the fixed number 111, which differs from the 108 and 109 of the operation payload
  /// classes.
  /// </summary>
  public override int GetDataType()
  {
   return 111;
  }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "serverId")
   {
    __os__.marshal(serverId);
    return true;
   }
   if (fieldName == "heroUid")
   {
    __os__.marshal(heroUid);
    return true;
   }
   if (fieldName == "hp")
   {
    __os__.marshal(hp);
    return true;
   }
   if (fieldName == "anger")
   {
    __os__.marshal(anger);
    return true;
   }
   if (fieldName == "pos")
   {
    __os__.marshal((LANRAREL.Common.MarshalData)pos);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "serverId")
   {
    serverId = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "heroUid")
   {
    heroUid = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "hp")
   {
    hp = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "anger")
   {
    anger = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "pos")
   {
    pos = (GPosition)__os__.unmarshal(pos);
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleStatusData:{");
   sb.Append("serverId:").Append(serverId);
   sb.Append(",heroUid:").Append(heroUid);
   sb.Append(",hp:").Append(hp);
   sb.Append(",anger:").Append(anger);
   LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",pos:"), pos);
   return sb.Append("}}");
  }
 }

 //角色状态广播
 public class MultiBattleDungeonRoleStatusNotify : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e8c;

  public int serverId = 0;
  public long roleId = 0;
  public int damageSerial = 0; //这次技能产生的伤害包序列,暂时未用
  /// <summary>
  /// A typed list: unlike in MultiBattleDungeonRoleStatus, elements are always read as
  /// MultiBattleDungeonRoleStatusData rather than decoded polymorphically.
  /// </summary>
  public System.Collections.Generic.List<MultiBattleDungeonRoleStatusData> status = new System.Collections.Generic.List<MultiBattleDungeonRoleStatusData>();

  /// <summary>
  /// Passes 1024 to the base, as the other list-carrying status protocol does, instead of the 128
  /// used by the fixed-field ones.
  /// </summary>
  public MultiBattleDungeonRoleStatusNotify() : base(PROTOCOL_TYPE, 1024) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "serverId")
   {
    __os__.marshal(serverId);
    return true;
   }
   if (fieldName == "roleId")
   {
    __os__.marshal(roleId);
    return true;
   }
   if (fieldName == "damageSerial")
   {
    __os__.marshal(damageSerial);
    return true;
   }
   if (fieldName == "status")
   {
    if (status != null)
    {
     __os__.compact_uint32((uint)status.Count);
     for (int __i4 = 0; __i4 < status.Count; ++__i4)
     {
      __os__.marshal((LANRAREL.Common.MarshalData)status[__i4]);
     }
    }
    else __os__.compact_uint32(0);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "serverId")
   {
    serverId = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "roleId")
   {
    roleId = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "damageSerial")
   {
    damageSerial = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "status")
   {
    uint SIZE_5 = __os__.uncompact_uint32();
    status = new System.Collections.Generic.List<MultiBattleDungeonRoleStatusData>((int)SIZE_5);
    for (uint __i5 = 0; __i5 < SIZE_5; ++__i5)
    {
     // A new record is passed to unmarshal, and the returned object, cast back to the data class,
     // is what gets stored.
     var __v5 = new MultiBattleDungeonRoleStatusData();
     __v5 = (MultiBattleDungeonRoleStatusData)__os__.unmarshal(__v5);
     status.Add(__v5);
    }
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleStatusNotify:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",serverId:").Append(serverId);
   sb.Append(",roleId:").Append(roleId);
   sb.Append(",damageSerial:").Append(damageSerial);
   sb.Append(",status:");
   if (status != null)
   {
    sb.Append('[');
    for (int __i12 = 0; __i12 < status.Count; ++__i12)
    {
     if (__i12 != 0) sb.Append(',');
     LANRAREL.IO.ProtocolExtension.AppendEx(sb, status[__i12]);
    }
    sb.Append(']');
   }
   else sb.Append("null");
   return sb.Append("}}");
  }
 }
}
