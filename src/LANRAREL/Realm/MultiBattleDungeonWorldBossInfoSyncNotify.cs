/*
 * Syncs world boss state: boss id, remaining blood, level, total damage, myRank, a damage ranking
 * and a list of new actors. Scalars are written and read with fixed int or long widths. Both lists
 * use a compact count followed by nested records, with null written as a zero count. On read, each
 * list is replaced by a new one whose elements are decoded into fresh GServerRoleDamage or
 * GRoleIdName instances.
 */
namespace LANRAREL.Realm
{
 //世界Boss伤害排名 //不放在DungeonSyncNotify是因为，会导致DungeonSyncNotify中的包浪费(玩家不挑战世界Boss就收不到)
 public class MultiBattleDungeonWorldBossInfoSyncNotify : LANRAREL.IO.Protocol
 {
  public const int PROTOCOL_TYPE = 0x4e9d;

  public long bossId = 0;
  /// <summary>
  /// Remaining blood and total damage are longs, and level and rank are ints; UnmarshalField reads
  /// them with the matching widths.
  /// </summary>
  public long bossRemainBlood = 0;
  public int bossLevel = 0;
  public long totalDamage = 0;
  public int myRank = 0;
  public System.Collections.Generic.List<GServerRoleDamage> damageRank = new System.Collections.Generic.List<GServerRoleDamage>();
  /// <summary>
  /// Both lists default to empty instances, so a freshly constructed notify marshals two zero
  /// counts.
  /// </summary>
  public System.Collections.Generic.List<GRoleIdName> newActors = new System.Collections.Generic.List<GRoleIdName>();

  public MultiBattleDungeonWorldBossInfoSyncNotify() : base(PROTOCOL_TYPE, 128) { }

  protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "bossId")
   {
    __os__.marshal(bossId);
    return true;
   }
   if (fieldName == "bossRemainBlood")
   {
    __os__.marshal(bossRemainBlood);
    return true;
   }
   if (fieldName == "bossLevel")
   {
    __os__.marshal(bossLevel);
    return true;
   }
   if (fieldName == "totalDamage")
   {
    __os__.marshal(totalDamage);
    return true;
   }
   if (fieldName == "myRank")
   {
    __os__.marshal(myRank);
    return true;
   }
   if (fieldName == "damageRank")
   {
    // damageRank and newActors are written the same way: a compact count, then each entry as a
    // nested record, so two ranking entries give count 2 and two records.
    if (damageRank != null)
    {
     __os__.compact_uint32((uint)damageRank.Count);
     for (int __i8 = 0; __i8 < damageRank.Count; ++__i8)
     {
      __os__.marshal((LANRAREL.Common.MarshalData)damageRank[__i8]);
     }
    }
    else __os__.compact_uint32(0);
    return true;
   }
   if (fieldName == "newActors")
   {
    if (newActors != null)
    {
     __os__.compact_uint32((uint)newActors.Count);
     // Reuses the loop variable name from the ranking loop, which is allowed because each loop
     // scopes its own variable.
     for (int __i8 = 0; __i8 < newActors.Count; ++__i8)
     {
      __os__.marshal((LANRAREL.Common.MarshalData)newActors[__i8]);
     }
    }
    else __os__.compact_uint32(0);
    return true;
   }
   return false;
  }

  protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
  {
   if (fieldName == "bossId")
   {
    bossId = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "bossRemainBlood")
   {
    bossRemainBlood = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "bossLevel")
   {
    bossLevel = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "totalDamage")
   {
    totalDamage = __os__.unmarshal_long();
    return true;
   }
   if (fieldName == "myRank")
   {
    myRank = __os__.unmarshal_int();
    return true;
   }
   if (fieldName == "damageRank")
   {
    uint SIZE_9 = __os__.uncompact_uint32();
    // The decoded count only sets the starting capacity; the list ends up with exactly that many
    // decoded entries.
    damageRank = new System.Collections.Generic.List<GServerRoleDamage>((int)SIZE_9);
    for (uint __i9 = 0; __i9 < SIZE_9; ++__i9)
    {
     var __v9 = new GServerRoleDamage();
     __v9 = (GServerRoleDamage)__os__.unmarshal(__v9);
     damageRank.Add(__v9);
    }
    return true;
   }
   if (fieldName == "newActors")
   {
    uint SIZE_10 = __os__.uncompact_uint32();
    newActors = new System.Collections.Generic.List<GRoleIdName>((int)SIZE_10);
    for (uint __i10 = 0; __i10 < SIZE_10; ++__i10)
    {
     var __v10 = new GRoleIdName();
     // The returned object, not necessarily the fresh instance passed in, is what gets added to
     // the list.
     __v10 = (GRoleIdName)__os__.unmarshal(__v10);
     newActors.Add(__v10);
    }
    return true;
   }
  return false;
  }

  public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
  {
   sb.Append("{MultiBattleDungeonWorldBossInfoSyncNotify:{");
   sb.Append("type:").Append(GetProtocolType());
   sb.Append(",serial:").Append(GetSerial());
   sb.Append(",bossId:").Append(bossId);
   sb.Append(",bossRemainBlood:").Append(bossRemainBlood);
   sb.Append(",bossLevel:").Append(bossLevel);
   sb.Append(",totalDamage:").Append(totalDamage);
   sb.Append(",myRank:").Append(myRank);
   sb.Append(",damageRank:");
   // Each list prints as null when it is null, or otherwise as bracketed entries separated by
   // commas, each rendered through AppendEx.
   if (damageRank != null)
   {
    sb.Append('[');
    for (int __i18 = 0; __i18 < damageRank.Count; ++__i18)
    {
     if (__i18 != 0) sb.Append(',');
     LANRAREL.IO.ProtocolExtension.AppendEx(sb, damageRank[__i18]);
    }
    sb.Append(']');
   }
   else sb.Append("null");
   sb.Append(",newActors:");
   if (newActors != null)
   {
    sb.Append('[');
    for (int __i19 = 0; __i19 < newActors.Count; ++__i19)
    {
     if (__i19 != 0) sb.Append(',');
     LANRAREL.IO.ProtocolExtension.AppendEx(sb, newActors[__i19]);
    }
    sb.Append(']');
   }
   else sb.Append("null");
   return sb.Append("}}");
  }
 }
}
