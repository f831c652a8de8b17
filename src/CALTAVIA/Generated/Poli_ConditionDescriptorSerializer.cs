/*
 * Serializes the polymorphic ConditionDescriptor hierarchy in the Metadata namespace with one
 * layout for all 30 known descriptor classes: a bool that is false for null, an Int32 tag from 0
 * to 29 naming the class, and then the payload that the class's own serializer writes. Read
 * switches on the tag to pick the reader, and Write walks an if-else chain of exact type
 * comparisons to pick the tag and writer. Each tag number appears once in each method, and both
 * lists pair the same class with the same number, which is what lets data written by one be read
 * by the other.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class Poli_ConditionDescriptorSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields
    {
      get
      {
        // Returns null, so no per-field table is offered, since the content depends on the tag
        // read at run time.
        return null;
      }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
      return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
      // The cast throws InvalidCastException for a non-null object that is not a
      // ConditionDescriptor, while a null is accepted and written as a single false byte.
      Write(writer, (global::Metadata.ConditionDescriptor) o);
    }

    public static global::Metadata.ConditionDescriptor Read(BinaryReader o)
    {
      // For a null descriptor the stream holds only one byte, 00, and no tag.
      if (!o.ReadBoolean()) return null;
      global::Metadata.ConditionDescriptor r = null;
      // The tag decides which serializer reads the bytes that follow; it is a four-byte
      // little-endian Int32, so 0A 00 00 00 selects GroupMonsterDisappearDescriptor.
      var t = o.ReadInt32();
      switch (t)
      {
        case 0:
          // Each case hands the same reader to the chosen serializer, which reads that
          // descriptor's payload from the current position.
          r = AnyPlayerInViewFieldDescriptorSerializer.Read(o);
          break;
        case 1:
          r = AnyTargetInSkillRangeDescriptorSerializer.Read(o);
          break;
        case 2:
          r = AnyTargetInViewFieldDescriptorSerializer.Read(o);
          break;
        case 3:
          r = BirthPointDistanceExceedDescriptorSerializer.Read(o);
          break;
        case 4:
          r = BlackBoardDataDescriptorSerializer.Read(o);
          break;
        case 5:
          r = CharacterBuffDescriptorSerializer.Read(o);
          break;
        case 6:
          r = CharacterDataDescriptorSerializer.Read(o);
          break;
        case 7:
          r = CharacterFSMStateDescriptorSerializer.Read(o);
          break;
        case 8:
          r = ConditionHostPlayerDeadDescriptorSerializer.Read(o);
          break;
        case 9:
          r = GadgetStateDescriptorSerializer.Read(o);
          break;
        case 10:
          r = GroupMonsterDisappearDescriptorSerializer.Read(o);
          break;
        case 11:
          r = GroupMonsterStateDescriptorSerializer.Read(o);
          break;
        case 12:
          r = HasRecommendPlayerDescriptorSerializer.Read(o);
          break;
        case 13:
          r = IsDungeonFinishedDescriptorSerializer.Read(o);
          break;
        case 14:
          r = IsTaskFinishedDescriptorSerializer.Read(o);
          break;
        case 15:
          r = MonsterDeadCountDescriptorSerializer.Read(o);
          break;
        case 16:
          r = MonsterStateDescriptorSerializer.Read(o);
          break;
        case 17:
          // Tags are positions, not names: NewAnyTargetInSkillRangeDescriptor uses 17 while
          // AnyTargetInSkillRangeDescriptor uses 1, and each has its own serializer and payload.
          r = NewAnyTargetInSkillRangeDescriptorSerializer.Read(o);
          break;
        case 18:
          r = OnAreaDescriptorSerializer.Read(o);
          break;
        case 19:
          r = OnDialogChooseDescriptorSerializer.Read(o);
          break;
        case 20:
          r = OnDistanceExceedDescriptorSerializer.Read(o);
          break;
        case 21:
          r = OnHostPlayerInFightingDescriptorSerializer.Read(o);
          break;
        case 22:
          r = OnInteractDescriptorSerializer.Read(o);
          break;
        case 23:
          r = OnPositionDescriptorSerializer.Read(o);
          break;
        case 24:
          r = OnRecieveStageEventDescriptorSerializer.Read(o);
          break;
        case 25:
          // Example: an OnTimerDescriptor is stored as 01, then 19 00 00 00 for tag 25, then the
          // bytes from OnTimerDescriptorSerializer.
          r = OnTimerDescriptorSerializer.Read(o);
          break;
        case 26:
          r = OtherTargetTooCloseDescriptorSerializer.Read(o);
          break;
        case 27:
          r = ReceiveDamageDescriptorSerializer.Read(o);
          break;
        case 28:
          r = ReceiveDamageFromPlayerDescriptorSerializer.Read(o);
          break;
        case 29:
          r = TriggerMultiEventFiredDescriptorSerializer.Read(o);
          break;
        default:
          // Any tag outside 0 to 29 throws NotImplementedException with the tag in its message,
          // and since no payload length is stored, the unknown payload cannot be skipped.
          throw new System.NotImplementedException("type: " + t);
      }
      return r;
    }

    public static void Write(BinaryWriter o, global::Metadata.ConditionDescriptor d)
    {
      // The flag is written before any type check, so a null descriptor produces exactly one byte
      // and stops.
      o.Write(d != null);
      if (d == null) return;
      // GetType gives the runtime class and each branch compares it with ==, so only exact matches
      // are accepted; a subclass of, say, OnAreaDescriptor would not take the OnAreaDescriptor
      // branch.
      var t = d.GetType();
      if (t == typeof(global::Metadata.AnyPlayerInViewFieldDescriptor))
      {
        o.Write(0);
        // The as cast cannot yield null here because the exact type has already been checked.
        AnyPlayerInViewFieldDescriptorSerializer.Write(o, d as global::Metadata.AnyPlayerInViewFieldDescriptor);
      }
      else if (t == typeof(global::Metadata.AnyTargetInSkillRangeDescriptor))
      {
        o.Write(1);
        AnyTargetInSkillRangeDescriptorSerializer.Write(o, d as global::Metadata.AnyTargetInSkillRangeDescriptor);
      }
      else if (t == typeof(global::Metadata.AnyTargetInViewFieldDescriptor))
      {
        o.Write(2);
        AnyTargetInViewFieldDescriptorSerializer.Write(o, d as global::Metadata.AnyTargetInViewFieldDescriptor);
      }
      else if (t == typeof(global::Metadata.BirthPointDistanceExceedDescriptor))
      {
        o.Write(3);
        BirthPointDistanceExceedDescriptorSerializer.Write(o, d as global::Metadata.BirthPointDistanceExceedDescriptor);
      }
      else if (t == typeof(global::Metadata.BlackBoardDataDescriptor))
      {
        // BlackBoardDataDescriptor takes tag 4. The branch order does not affect the result, since
        // each test is an exact type match and at most one can succeed.
        o.Write(4);
        BlackBoardDataDescriptorSerializer.Write(o, d as global::Metadata.BlackBoardDataDescriptor);
      }
      else if (t == typeof(global::Metadata.CharacterBuffDescriptor))
      {
        o.Write(5);
        CharacterBuffDescriptorSerializer.Write(o, d as global::Metadata.CharacterBuffDescriptor);
      }
      else if (t == typeof(global::Metadata.CharacterDataDescriptor))
      {
        o.Write(6);
        CharacterDataDescriptorSerializer.Write(o, d as global::Metadata.CharacterDataDescriptor);
      }
      else if (t == typeof(global::Metadata.CharacterFSMStateDescriptor))
      {
        o.Write(7);
        CharacterFSMStateDescriptorSerializer.Write(o, d as global::Metadata.CharacterFSMStateDescriptor);
      }
      else if (t == typeof(global::Metadata.ConditionHostPlayerDeadDescriptor))
      {
        o.Write(8);
        ConditionHostPlayerDeadDescriptorSerializer.Write(o, d as global::Metadata.ConditionHostPlayerDeadDescriptor);
      }
      else if (t == typeof(global::Metadata.GadgetStateDescriptor))
      {
        o.Write(9);
        GadgetStateDescriptorSerializer.Write(o, d as global::Metadata.GadgetStateDescriptor);
      }
      else if (t == typeof(global::Metadata.GroupMonsterDisappearDescriptor))
      {
        // Tag 10 written here is read back by case 10 in Read, and changing one side alone would
        // make Read hand these bytes to a different serializer.
        o.Write(10);
        GroupMonsterDisappearDescriptorSerializer.Write(o, d as global::Metadata.GroupMonsterDisappearDescriptor);
      }
      else if (t == typeof(global::Metadata.GroupMonsterStateDescriptor))
      {
        o.Write(11);
        GroupMonsterStateDescriptorSerializer.Write(o, d as global::Metadata.GroupMonsterStateDescriptor);
      }
      else if (t == typeof(global::Metadata.HasRecommendPlayerDescriptor))
      {
        o.Write(12);
        HasRecommendPlayerDescriptorSerializer.Write(o, d as global::Metadata.HasRecommendPlayerDescriptor);
      }
      else if (t == typeof(global::Metadata.IsDungeonFinishedDescriptor))
      {
        o.Write(13);
        IsDungeonFinishedDescriptorSerializer.Write(o, d as global::Metadata.IsDungeonFinishedDescriptor);
      }
      else if (t == typeof(global::Metadata.IsTaskFinishedDescriptor))
      {
        o.Write(14);
        IsTaskFinishedDescriptorSerializer.Write(o, d as global::Metadata.IsTaskFinishedDescriptor);
      }
      else if (t == typeof(global::Metadata.MonsterDeadCountDescriptor))
      {
        o.Write(15);
        MonsterDeadCountDescriptorSerializer.Write(o, d as global::Metadata.MonsterDeadCountDescriptor);
      }
      else if (t == typeof(global::Metadata.MonsterStateDescriptor))
      {
        o.Write(16);
        MonsterStateDescriptorSerializer.Write(o, d as global::Metadata.MonsterStateDescriptor);
      }
      else if (t == typeof(global::Metadata.NewAnyTargetInSkillRangeDescriptor))
      {
        o.Write(17);
        NewAnyTargetInSkillRangeDescriptorSerializer.Write(o, d as global::Metadata.NewAnyTargetInSkillRangeDescriptor);
      }
      else if (t == typeof(global::Metadata.OnAreaDescriptor))
      {
        o.Write(18);
        OnAreaDescriptorSerializer.Write(o, d as global::Metadata.OnAreaDescriptor);
      }
      else if (t == typeof(global::Metadata.OnDialogChooseDescriptor))
      {
        o.Write(19);
        OnDialogChooseDescriptorSerializer.Write(o, d as global::Metadata.OnDialogChooseDescriptor);
      }
      else if (t == typeof(global::Metadata.OnDistanceExceedDescriptor))
      {
        o.Write(20);
        OnDistanceExceedDescriptorSerializer.Write(o, d as global::Metadata.OnDistanceExceedDescriptor);
      }
      else if (t == typeof(global::Metadata.OnHostPlayerInFightingDescriptor))
      {
        o.Write(21);
        OnHostPlayerInFightingDescriptorSerializer.Write(o, d as global::Metadata.OnHostPlayerInFightingDescriptor);
      }
      else if (t == typeof(global::Metadata.OnInteractDescriptor))
      {
        o.Write(22);
        OnInteractDescriptorSerializer.Write(o, d as global::Metadata.OnInteractDescriptor);
      }
      else if (t == typeof(global::Metadata.OnPositionDescriptor))
      {
        o.Write(23);
        OnPositionDescriptorSerializer.Write(o, d as global::Metadata.OnPositionDescriptor);
      }
      else if (t == typeof(global::Metadata.OnRecieveStageEventDescriptor))
      {
        o.Write(24);
        OnRecieveStageEventDescriptorSerializer.Write(o, d as global::Metadata.OnRecieveStageEventDescriptor);
      }
      else if (t == typeof(global::Metadata.OnTimerDescriptor))
      {
        // The tag goes out before the payload because Read consumes it first to choose the
        // serializer.
        o.Write(25);
        OnTimerDescriptorSerializer.Write(o, d as global::Metadata.OnTimerDescriptor);
      }
      else if (t == typeof(global::Metadata.OtherTargetTooCloseDescriptor))
      {
        o.Write(26);
        OtherTargetTooCloseDescriptorSerializer.Write(o, d as global::Metadata.OtherTargetTooCloseDescriptor);
      }
      else if (t == typeof(global::Metadata.ReceiveDamageDescriptor))
      {
        o.Write(27);
        ReceiveDamageDescriptorSerializer.Write(o, d as global::Metadata.ReceiveDamageDescriptor);
      }
      else if (t == typeof(global::Metadata.ReceiveDamageFromPlayerDescriptor))
      {
        o.Write(28);
        ReceiveDamageFromPlayerDescriptorSerializer.Write(o, d as global::Metadata.ReceiveDamageFromPlayerDescriptor);
      }
      else if (t == typeof(global::Metadata.TriggerMultiEventFiredDescriptor))
      {
        // 29 is the highest tag in use, so a new descriptor class needs a new number on both
        // sides, with 30 as the next free value.
        o.Write(29);
        TriggerMultiEventFiredDescriptorSerializer.Write(o, d as global::Metadata.TriggerMultiEventFiredDescriptor);
      }
      else
      {
        // Reached by any runtime class not among the 30 listed, including ConditionDescriptor
        // itself. The message holds only the short type name, and the true flag byte has already
        // been written to the stream.
        throw new System.NotImplementedException(t.Name);
      }
    }
  }
}
