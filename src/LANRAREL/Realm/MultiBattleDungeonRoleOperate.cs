/*
 * Defines a role-operation request and its notify counterpart, plus two payload classes, one for
 * casting a skill and one for switching heroes. The request and the notify each carry an operation
 * byte and an operDetail typed as the base MarshalData. That payload is written through the
 * generic marshal and read back with unmarshal_MarshalData, so the stream, not the field's
 * declared type, settles which concrete class comes back. The notify adds the acting role's server
 * id ahead of the same fields. Each class handles its fields by name in MarshalField and
 * UnmarshalField and renders itself in AppendTo.
 */
namespace LANRAREL.Realm
{
 //角色操作
 public class MultiBattleDungeonRoleOperate : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e87;

  public long roleId = 0;
  /// <summary>
  /// The operation code is a single byte, so only values 0 to 255 fit; it is written and read with
  /// the byte overloads.
  /// </summary>
  public byte oper = 0;
  /// <summary>
  /// Declared as the base type so any MarshalData subclass, such as the skill-cast or hero-switch
  /// payloads below, can be attached; it starts out null.
  /// </summary>
  public LANRAREL.Common.MarshalData operDetail = null;

  public MultiBattleDungeonRoleOperate() : base(PROTOCOL_TYPE, 10240) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "roleId")
   {
    __os__.marshal(roleId);
    return true;
   }
   if (fieldName == "oper")
   {
    __os__.marshal(oper);
    return true;
   }
   if (fieldName == "operDetail")
   {
    __os__.marshal((LANRAREL.Common.MarshalData)operDetail);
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
   if (fieldName == "oper")
   {
    oper = __os__.unmarshal_byte();
    return true;
   }
   if (fieldName == "operDetail")
   {
    // Reads a polymorphic value: the runtime type of the returned object comes from the stream,
    // not from the null default held here.
    operDetail = __os__.unmarshal_MarshalData();;
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleOperate:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",roleId:").Append(roleId);
   sb.Append(",oper:").Append(oper);
   // The nested payload goes through AppendEx instead of Append, the same helper used for every
   // MarshalData-typed member in these classes.
   LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",operDetail:"), operDetail);
   return sb.Append("}}");
  }
 }

 //角色施放技能
 public class MultiBattleDungeonRoleOperateCastSkill : LANRAREL.Common.MarshalData
 {
  public int casterServerId = 0;
  public long casterId = 0;
  public int skillId = 0;
  public int targetServerId = 0;
  public long targetId = 0;
  /// <summary>
  /// Starts as an empty GPosition so the read path below has an instance to pass into unmarshal.
  /// </summary>
  public GPosition position = new GPosition();

  public MultiBattleDungeonRoleOperateCastSkill() { }

  /// <summary>
  /// Returns the fixed number 108; the hero-switch payload returns 109, so each of these payload
  /// classes reports its own value.
  /// </summary>
  public override int GetDataType()
  {
   return 108;
  }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "casterServerId")
   {
    __os__.marshal(casterServerId);
    return true;
   }
   if (fieldName == "casterId")
   {
    __os__.marshal(casterId);
    return true;
   }
   if (fieldName == "skillId")
   {
    __os__.marshal(skillId);
    return true;
   }
   if (fieldName == "targetServerId")
   {
    __os__.marshal(targetServerId);
    return true;
   }
   if (fieldName == "targetId")
   {
    __os__.marshal(targetId);
    return true;
   }
   if (fieldName == "position")
   {
    __os__.marshal((LANRAREL.Common.MarshalData)position);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "casterServerId")
   {
    casterServerId = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "casterId")
   {
    casterId = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "skillId")
   {
    skillId = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "targetServerId")
   {
    targetServerId = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "targetId")
   {
    targetId = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "position")
   {
    // The current instance is handed to unmarshal, and the returned object, cast to GPosition,
    // replaces the field.
    position = (GPosition)__os__.unmarshal(position);
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleOperateCastSkill:{");
   sb.Append("casterServerId:").Append(casterServerId);
   sb.Append(",casterId:").Append(casterId);
   sb.Append(",skillId:").Append(skillId);
   sb.Append(",targetServerId:").Append(targetServerId);
   sb.Append(",targetId:").Append(targetId);
   LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",position:"), position);
   return sb.Append("}}");
  }
 }

 /// <summary>
 /// Same shape as the request, plus the server id of the acting role; both pass 10240 to the base
 /// constructor, more than the 128 used by the small fixed-field protocols.
 /// </summary>
 public class MultiBattleDungeonRoleOperateNotify : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e88;

  public int serverId = 0;
  public long roleId = 0;
  public byte oper = 0;
  public LANRAREL.Common.MarshalData operDetail = null;

  public MultiBattleDungeonRoleOperateNotify() : base(PROTOCOL_TYPE, 10240) { }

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
   if (fieldName == "oper")
   {
    __os__.marshal(oper);
    return true;
   }
   if (fieldName == "operDetail")
   {
    __os__.marshal((LANRAREL.Common.MarshalData)operDetail);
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
   if (fieldName == "oper")
   {
    oper = __os__.unmarshal_byte();
    return true;
   }
   if (fieldName == "operDetail")
   {
    operDetail = __os__.unmarshal_MarshalData();;
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleOperateNotify:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",serverId:").Append(serverId);
   sb.Append(",roleId:").Append(roleId);
   sb.Append(",oper:").Append(oper);
   LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",operDetail:"), operDetail);
   return sb.Append("}}");
  }
 }

 //角色操作切换英雄
 public class MultiBattleDungeonRoleOperateSwitchHero : LANRAREL.Common.MarshalData
 {
  /// <summary>
  /// Both lists default to empty. A null list is written as a zero count, so after a round trip it
  /// arrives as an empty list, never as null.
  /// </summary>
  public System.Collections.Generic.List<GServerRoleId> leaveStageHero = new System.Collections.Generic.List<GServerRoleId>();
  public System.Collections.Generic.List<GServerRoleId> enterStageHero = new System.Collections.Generic.List<GServerRoleId>();

  public MultiBattleDungeonRoleOperateSwitchHero() { }

  public override int GetDataType()
  {
   return 109;
  }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "leaveStageHero")
   {
    // Writes a compact count and then each element in list order; two heroes produce count 2
    // followed by two GServerRoleId records.
    if (leaveStageHero != null)
    {
     __os__.compact_uint32((uint)leaveStageHero.Count);
     for (int __i2 = 0; __i2 < leaveStageHero.Count; ++__i2)
     {
      __os__.marshal((LANRAREL.Common.MarshalData)leaveStageHero[__i2]);
     }
    }
    else __os__.compact_uint32(0);
    return true;
   }
   if (fieldName == "enterStageHero")
   {
    if (enterStageHero != null)
    {
     __os__.compact_uint32((uint)enterStageHero.Count);
     for (int __i2 = 0; __i2 < enterStageHero.Count; ++__i2)
     {
      __os__.marshal((LANRAREL.Common.MarshalData)enterStageHero[__i2]);
     }
    }
    else __os__.compact_uint32(0);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "leaveStageHero")
   {
    uint SIZE_3 = __os__.uncompact_uint32();
    // Always replaces the field with a new list sized to the decoded count, discarding whatever
    // was there, and fills it with freshly decoded elements.
    leaveStageHero = new System.Collections.Generic.List<GServerRoleId>((int)SIZE_3);
    for (uint __i3 = 0; __i3 < SIZE_3; ++__i3)
    {
     var __v3 = new GServerRoleId();
     // Each element starts as a fresh GServerRoleId handed to unmarshal; the returned object is
     // what gets added, not necessarily the instance created.
     __v3 = (GServerRoleId)__os__.unmarshal(__v3);
     leaveStageHero.Add(__v3);
    }
    return true;
   }
   if (fieldName == "enterStageHero")
   {
    uint SIZE_4 = __os__.uncompact_uint32();
    enterStageHero = new System.Collections.Generic.List<GServerRoleId>((int)SIZE_4);
    for (uint __i4 = 0; __i4 < SIZE_4; ++__i4)
    {
     var __v4 = new GServerRoleId();
     __v4 = (GServerRoleId)__os__.unmarshal(__v4);
     enterStageHero.Add(__v4);
    }
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonRoleOperateSwitchHero:{");
   sb.Append("leaveStageHero:");
   // Null prints as null while an empty list prints as [], so the text form still tells the two
   // apart even though the wire form does not.
   if (leaveStageHero != null)
   {
    sb.Append('[');
    for (int __i10 = 0; __i10 < leaveStageHero.Count; ++__i10)
    {
     if (__i10 != 0) sb.Append(',');
     LANRAREL.IO.ProtocolExtension.AppendEx(sb, leaveStageHero[__i10]);
    }
    sb.Append(']');
   }
   else sb.Append("null");
   sb.Append(",enterStageHero:");
   if (enterStageHero != null)
   {
    sb.Append('[');
    for (int __i11 = 0; __i11 < enterStageHero.Count; ++__i11)
    {
     if (__i11 != 0) sb.Append(',');
     LANRAREL.IO.ProtocolExtension.AppendEx(sb, enterStageHero[__i11]);
    }
    sb.Append(']');
   }
   else sb.Append("null");
   return sb.Append("}}");
  }
 }
}
