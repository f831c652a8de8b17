/*
 * Serializes any of the 71 ActionDescriptor subtypes listed here through a single entry point by
 * prefixing each payload with an integer type tag. The stream layout is a boolean presence flag,
 * then, when present, a 32-bit tag from 0 to 70, then the bytes written by that subtype's own
 * serializer. Read switches on the tag to pick the subtype reader, and Write walks a chain of
 * exact runtime-type checks to pick the tag and the subtype writer. Both methods hold the same
 * tag-to-type table, so a change to one must be made to the other.
 */
using System;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Holds no instance state. The interface members let this serializer be used through
    /// IConfigSerializer, and the static Read and Write can also be called directly without an
    /// instance.
    /// </summary>
    public class Poli_ActionDescriptorSerializer : IConfigSerializer
    {
        /// <summary>
        /// Returns null, so no per-field description is available for this polymorphic type; the
        /// layout is defined entirely by Read and Write below.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        /// <summary>
        /// Boxes the static Read's result as object for callers that work through
        /// IConfigSerializer; a stream whose flag is false yields null here, so such callers must
        /// handle a null result.
        /// </summary>
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException when the object is not an ActionDescriptor, while a
        /// null object passes the cast and is written as a false flag.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (Metadata.ActionDescriptor)o); }
        /// <summary>
        /// Consumes the flag, the tag and the subtype payload in that order, leaving the reader
        /// just past the descriptor so the next field can be read.
        /// </summary>
        public static Metadata.ActionDescriptor Read(BinaryReader o)
        {
            // A false flag means Write received null, so only this one byte is consumed and no tag
            // is read.
            if (!o.ReadBoolean()) return null;
            // Starts as null only so the variable is definitely assigned; every case that does not
            // throw replaces it with the subtype reader's result.
            Metadata.ActionDescriptor d = null;
            // The tag is a four-byte little-endian Int32 produced by Write's o.Write((int)n)
            // calls, so it must be read here before any payload bytes.
            int type = o.ReadInt32();
            // Worked example: the bytes 01, 2C 00 00 00 give a true flag and tag 44, so control
            // goes to PlayMovieDescriptorSerializer, which reads the rest of the descriptor from
            // the same reader.
            switch (type)
            {
                // Tags follow the ordinal alphabetical order of the type names, from
                // ActiveAreaAnimTriggerDescriptor at 0 to SuicideDescriptor at 70; inserting a new
                // type in its alphabetical place would renumber every later tag, so any stream
                // written with the old numbers would be decoded as the wrong subtypes.
                case 0: d = ActiveAreaAnimTriggerDescriptorSerializer.Read(o); break;
                case 1: d = BackToBirthPointDescriptorSerializer.Read(o); break;
                case 2: d = CastHealSkillDescriptorSerializer.Read(o); break;
                case 3: d = CastSkillDescriptorSerializer.Read(o); break;
                case 4: d = ChangeAIStateDescriptorSerializer.Read(o); break;
                case 5: d = ChangeAIStrategyDescriptorSerializer.Read(o); break;
                case 6: d = ChangeAnimationStateDescriptorSerializer.Read(o); break;
                case 7: d = ChangeBlackBoardDataDescriptorSerializer.Read(o); break;
                case 8: d = ChangeBuffDescriptorSerializer.Read(o); break;
                case 9: d = ChangeCameraStateDescriptorSerializer.Read(o); break;
                case 10: d = ChangeCharacterDataDescriptorSerializer.Read(o); break;
                case 11: d = ChangeFootStepEventDescriptorSerializer.Read(o); break;
                case 12: d = ChangePassiveSkillDescriptorSerializer.Read(o); break;
                case 13: d = ChangeSceneRenderParamDescriptorSerializer.Read(o); break;
                case 14: d = ChangeStageIndicatorDescriptorSerializer.Read(o); break;
                case 15: d = ChangeStageProgressDescriptorSerializer.Read(o); break;
                case 16: d = ChangeWaveDescriptorSerializer.Read(o); break;
                case 17: d = ControlTransformDescriptorSerializer.Read(o); break;
                case 18: d = ControlVisibleDescriptorSerializer.Read(o); break;
                case 19: d = DoTriggerTutorialDescriptorSerializer.Read(o); break;
                case 20: d = FinishBattleDescriptorSerializer.Read(o); break;
                case 21: d = FinishStageMissionDescriptorSerializer.Read(o); break;
                // Under that ordering GadgetChangeStateByDirectionDescriptor comes before
                // GadgetChangeStateDescriptor, because after the shared prefix the ordinal
                // comparison reaches 'B' before 'D'.
                case 22: d = GadgetChangeStateByDirectionDescriptorSerializer.Read(o); break;
                case 23: d = GadgetChangeStateDescriptorSerializer.Read(o); break;
                case 24: d = GadgetEnableChangeDescriptorSerializer.Read(o); break;
                case 25: d = GetCharacterDataDescriptorSerializer.Read(o); break;
                case 26: d = GetRandomPostionAroundTargetDescriptorSerializer.Read(o); break;
                case 27: d = GetVector3DistanceDescriptorSerializer.Read(o); break;
                case 28: d = HandleManuallyMoveSkillDescriptorSerializer.Read(o); break;
                // IdleDescriptor at 29 and IdleMoveShowStealerUnitDescriptor at 30 are separate
                // cases; a stream tag of 30 never falls back to the plain idle reader.
                case 29: d = IdleDescriptorSerializer.Read(o); break;
                case 30: d = IdleMoveShowStealerUnitDescriptorSerializer.Read(o); break;
                case 31: d = IncreaseCountdownDescriptorSerializer.Read(o); break;
                case 32: d = IncreaseWaveDescriptorSerializer.Read(o); break;
                // The Kill-prefixed types take 33 to 35 in name order. The stream records only the
                // tag and not the type name, so a renamed type still reads back from existing
                // streams as long as its tag is unchanged.
                case 33: d = KillAllPlayerDescriptorSerializer.Read(o); break;
                case 34: d = KillMonsterGroupDescriptorSerializer.Read(o); break;
                case 35: d = KillStageUnitsDescriptorSerializer.Read(o); break;
                case 36: d = LoadPassengerDescriptorSerializer.Read(o); break;
                case 37: d = MoveByIndicatorDescriptorSerializer.Read(o); break;
                // Only the exact tag 38 selects MoveDescriptorSerializer; the Move-prefixed
                // descriptors around it have tags of their own and are not read as MoveDescriptor.
                case 38: d = MoveDescriptorSerializer.Read(o); break;
                case 39: d = MoveToCharacterDescriptorSerializer.Read(o); break;
                case 40: d = MoveToIndicatorDescriptorSerializer.Read(o); break;
                case 41: d = MoveToPositionDescriptorSerializer.Read(o); break;
                case 42: d = PlayActionDescriptorSerializer.Read(o); break;
                case 43: d = PlayCutSceneAnimDescriptorSerializer.Read(o); break;
                case 44: d = PlayMovieDescriptorSerializer.Read(o); break;
                case 45: d = PostStageAudioEventDescriptorSerializer.Read(o); break;
                case 46: d = RandomDoActionDescriptorSerializer.Read(o); break;
                case 47: d = RandomMoveDescriptorSerializer.Read(o); break;
                case 48: d = RandomMoveTowardUnitDescriptorSerializer.Read(o); break;
                case 49: d = RandomSelectSkillDescriptorSerializer.Read(o); break;
                // The four Rotate-prefixed types take 50 to 53 in name order, so RotateDescriptor
                // comes first.
                case 50: d = RotateDescriptorSerializer.Read(o); break;
                case 51: d = RotateToCharacterDescriptorSerializer.Read(o); break;
                case 52: d = RotateToCharacterDurationDescriptorSerializer.Read(o); break;
                case 53: d = RotateToPositionDescriptorSerializer.Read(o); break;
                case 54: d = SearchPlayerDescriptorSerializer.Read(o); break;
                case 55: d = SearchTargetDescriptorSerializer.Read(o); break;
                case 56: d = SelectSkillDescriptorSerializer.Read(o); break;
                case 57: d = SelectTargetDescriptorSerializer.Read(o); break;
                case 58: d = ShowDialogueDescriptorSerializer.Read(o); break;
                case 59: d = ShowStageProgressDescriptorSerializer.Read(o); break;
                case 60: d = ShowWarningTipsDescriptorSerializer.Read(o); break;
                case 61: d = ShowWordsDescriptorSerializer.Read(o); break;
                case 62: d = SpawnHeroDescriptorSerializer.Read(o); break;
                case 63: d = SpawnMonsterDescriptorSerializer.Read(o); break;
                case 64: d = SpawnRecommendPlayerDescriptorSerializer.Read(o); break;
                // SpawnStageUnitByGroupDescriptor takes 65, ahead of SpawnStageUnitDescriptor at
                // 66, for the same 'B' before 'D' reason.
                case 65: d = SpawnStageUnitByGroupDescriptorSerializer.Read(o); break;
                case 66: d = SpawnStageUnitDescriptorSerializer.Read(o); break;
                case 67: d = StartPlayModeDescriptorSerializer.Read(o); break;
                case 68: d = StopCutSceneAnimDescriptorSerializer.Read(o); break;
                case 69: d = StopPlayModeDescriptorSerializer.Read(o); break;
                // 70 is the highest tag Write produces; a new subtype needs a case here and a
                // matching branch in Write that uses the same number.
                case 70: d = SuicideDescriptorSerializer.Read(o); break;
                // Any tag outside 0 to 70, such as 71 or -1, throws with a message like "type:
                // 71"; the flag and tag have already been consumed, so the reader then sits five
                // bytes past where this call started.
                default: throw new NotImplementedException("type: " + type);
            }
            // Returns whatever the chosen subtype reader produced, typed as the shared
            // ActionDescriptor base; callers that need the concrete subtype have to test or cast
            // it themselves.
            return d;
        }
        /// <summary>
        /// Mirrors Read: writes the flag, then, for a non-null descriptor, the tag for its exact
        /// runtime type, then that subtype's payload.
        /// </summary>
        public static void Write(BinaryWriter o, Metadata.ActionDescriptor d)
        {
            // True is written as a single byte 1 and false as 0, which Read's ReadBoolean
            // reverses.
            o.Write(d != null);
            // For null nothing follows the flag, matching the early return in Read.
            if (d == null) return;
            // GetType gives the most derived runtime type, and each branch compares it with Equals
            // rather than an assignability test. A class derived from a listed type but not listed
            // itself therefore falls through to the final else and throws, instead of being
            // written under its base type's tag.
            System.Type dt = d.GetType();
            // Because the checks are exact, their order does not change the output; the chain is
            // linear, so a SuicideDescriptor is matched only after 71 comparisons and an
            // ActiveAreaAnimTriggerDescriptor after one.
            if (dt.Equals(typeof(Metadata.ActiveAreaAnimTriggerDescriptor)))
            {
                // The Int32 overload writes four bytes, the width Read's ReadInt32 expects, and
                // the tag must precede the payload because Read chooses the reader from it.
                o.Write((int)0);
                // The as-cast cannot yield null here, since the runtime type was just matched
                // exactly; the subtype serializer appends its own bytes after the tag.
                ActiveAreaAnimTriggerDescriptorSerializer.Write(o, d as Metadata.ActiveAreaAnimTriggerDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.BackToBirthPointDescriptor)))
            {
                // Each branch takes the same two steps, tag then payload; writing the payload
                // first would make Read take its first four bytes as a tag.
                o.Write((int)1);
                BackToBirthPointDescriptorSerializer.Write(o, d as Metadata.BackToBirthPointDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.CastHealSkillDescriptor)))
            {
                o.Write((int)2);
                CastHealSkillDescriptorSerializer.Write(o, d as Metadata.CastHealSkillDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.CastSkillDescriptor)))
            {
                o.Write((int)3);
                CastSkillDescriptorSerializer.Write(o, d as Metadata.CastSkillDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeAIStateDescriptor)))
            {
                o.Write((int)4);
                ChangeAIStateDescriptorSerializer.Write(o, d as Metadata.ChangeAIStateDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeAIStrategyDescriptor)))
            {
                o.Write((int)5);
                ChangeAIStrategyDescriptorSerializer.Write(o, d as Metadata.ChangeAIStrategyDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeAnimationStateDescriptor)))
            {
                o.Write((int)6);
                ChangeAnimationStateDescriptorSerializer.Write(o, d as Metadata.ChangeAnimationStateDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeBlackBoardDataDescriptor)))
            {
                o.Write((int)7);
                ChangeBlackBoardDataDescriptorSerializer.Write(o, d as Metadata.ChangeBlackBoardDataDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeBuffDescriptor)))
            {
                o.Write((int)8);
                ChangeBuffDescriptorSerializer.Write(o, d as Metadata.ChangeBuffDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeCameraStateDescriptor)))
            {
                o.Write((int)9);
                ChangeCameraStateDescriptorSerializer.Write(o, d as Metadata.ChangeCameraStateDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeCharacterDataDescriptor)))
            {
                // Tag 10 here and case 10 in Read both name ChangeCharacterDataDescriptor; keeping
                // such pairs aligned is what lets a written descriptor come back as the same
                // subtype.
                o.Write((int)10);
                ChangeCharacterDataDescriptorSerializer.Write(o, d as Metadata.ChangeCharacterDataDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeFootStepEventDescriptor)))
            {
                o.Write((int)11);
                ChangeFootStepEventDescriptorSerializer.Write(o, d as Metadata.ChangeFootStepEventDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangePassiveSkillDescriptor)))
            {
                o.Write((int)12);
                ChangePassiveSkillDescriptorSerializer.Write(o, d as Metadata.ChangePassiveSkillDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeSceneRenderParamDescriptor)))
            {
                o.Write((int)13);
                ChangeSceneRenderParamDescriptorSerializer.Write(o, d as Metadata.ChangeSceneRenderParamDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeStageIndicatorDescriptor)))
            {
                o.Write((int)14);
                ChangeStageIndicatorDescriptorSerializer.Write(o, d as Metadata.ChangeStageIndicatorDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeStageProgressDescriptor)))
            {
                o.Write((int)15);
                ChangeStageProgressDescriptorSerializer.Write(o, d as Metadata.ChangeStageProgressDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ChangeWaveDescriptor)))
            {
                o.Write((int)16);
                ChangeWaveDescriptorSerializer.Write(o, d as Metadata.ChangeWaveDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ControlTransformDescriptor)))
            {
                o.Write((int)17);
                ControlTransformDescriptorSerializer.Write(o, d as Metadata.ControlTransformDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ControlVisibleDescriptor)))
            {
                o.Write((int)18);
                ControlVisibleDescriptorSerializer.Write(o, d as Metadata.ControlVisibleDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.DoTriggerTutorialDescriptor)))
            {
                o.Write((int)19);
                DoTriggerTutorialDescriptorSerializer.Write(o, d as Metadata.DoTriggerTutorialDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.FinishBattleDescriptor)))
            {
                o.Write((int)20);
                FinishBattleDescriptorSerializer.Write(o, d as Metadata.FinishBattleDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.FinishStageMissionDescriptor)))
            {
                o.Write((int)21);
                FinishStageMissionDescriptorSerializer.Write(o, d as Metadata.FinishStageMissionDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.GadgetChangeStateByDirectionDescriptor)))
            {
                // Tag 22 here must equal case 22 in Read; this by-direction type and
                // GadgetChangeStateDescriptor are distinct exact types, so neither branch catches
                // the other.
                o.Write((int)22);
                GadgetChangeStateByDirectionDescriptorSerializer.Write(o, d as Metadata.GadgetChangeStateByDirectionDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.GadgetChangeStateDescriptor)))
            {
                o.Write((int)23);
                GadgetChangeStateDescriptorSerializer.Write(o, d as Metadata.GadgetChangeStateDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.GadgetEnableChangeDescriptor)))
            {
                o.Write((int)24);
                GadgetEnableChangeDescriptorSerializer.Write(o, d as Metadata.GadgetEnableChangeDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.GetCharacterDataDescriptor)))
            {
                o.Write((int)25);
                GetCharacterDataDescriptorSerializer.Write(o, d as Metadata.GetCharacterDataDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.GetRandomPostionAroundTargetDescriptor)))
            {
                o.Write((int)26);
                GetRandomPostionAroundTargetDescriptorSerializer.Write(o, d as Metadata.GetRandomPostionAroundTargetDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.GetVector3DistanceDescriptor)))
            {
                o.Write((int)27);
                GetVector3DistanceDescriptorSerializer.Write(o, d as Metadata.GetVector3DistanceDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.HandleManuallyMoveSkillDescriptor)))
            {
                o.Write((int)28);
                HandleManuallyMoveSkillDescriptorSerializer.Write(o, d as Metadata.HandleManuallyMoveSkillDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.IdleDescriptor)))
            {
                o.Write((int)29);
                IdleDescriptorSerializer.Write(o, d as Metadata.IdleDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.IdleMoveShowStealerUnitDescriptor)))
            {
                o.Write((int)30);
                IdleMoveShowStealerUnitDescriptorSerializer.Write(o, d as Metadata.IdleMoveShowStealerUnitDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.IncreaseCountdownDescriptor)))
            {
                o.Write((int)31);
                IncreaseCountdownDescriptorSerializer.Write(o, d as Metadata.IncreaseCountdownDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.IncreaseWaveDescriptor)))
            {
                o.Write((int)32);
                IncreaseWaveDescriptorSerializer.Write(o, d as Metadata.IncreaseWaveDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.KillAllPlayerDescriptor)))
            {
                o.Write((int)33);
                KillAllPlayerDescriptorSerializer.Write(o, d as Metadata.KillAllPlayerDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.KillMonsterGroupDescriptor)))
            {
                o.Write((int)34);
                KillMonsterGroupDescriptorSerializer.Write(o, d as Metadata.KillMonsterGroupDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.KillStageUnitsDescriptor)))
            {
                o.Write((int)35);
                KillStageUnitsDescriptorSerializer.Write(o, d as Metadata.KillStageUnitsDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.LoadPassengerDescriptor)))
            {
                o.Write((int)36);
                LoadPassengerDescriptorSerializer.Write(o, d as Metadata.LoadPassengerDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.MoveByIndicatorDescriptor)))
            {
                o.Write((int)37);
                MoveByIndicatorDescriptorSerializer.Write(o, d as Metadata.MoveByIndicatorDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.MoveDescriptor)))
            {
                // Tag 38 matches only an object whose runtime type is exactly MoveDescriptor, in
                // line with Read's case 38.
                o.Write((int)38);
                MoveDescriptorSerializer.Write(o, d as Metadata.MoveDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.MoveToCharacterDescriptor)))
            {
                o.Write((int)39);
                MoveToCharacterDescriptorSerializer.Write(o, d as Metadata.MoveToCharacterDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.MoveToIndicatorDescriptor)))
            {
                o.Write((int)40);
                MoveToIndicatorDescriptorSerializer.Write(o, d as Metadata.MoveToIndicatorDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.MoveToPositionDescriptor)))
            {
                o.Write((int)41);
                MoveToPositionDescriptorSerializer.Write(o, d as Metadata.MoveToPositionDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.PlayActionDescriptor)))
            {
                o.Write((int)42);
                PlayActionDescriptorSerializer.Write(o, d as Metadata.PlayActionDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.PlayCutSceneAnimDescriptor)))
            {
                // PlayCutSceneAnimDescriptor is 43 here while StopCutSceneAnimDescriptor is 68;
                // their tags are far apart because the full names alone decide the order.
                o.Write((int)43);
                PlayCutSceneAnimDescriptorSerializer.Write(o, d as Metadata.PlayCutSceneAnimDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.PlayMovieDescriptor)))
            {
                o.Write((int)44);
                PlayMovieDescriptorSerializer.Write(o, d as Metadata.PlayMovieDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.PostStageAudioEventDescriptor)))
            {
                o.Write((int)45);
                PostStageAudioEventDescriptorSerializer.Write(o, d as Metadata.PostStageAudioEventDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RandomDoActionDescriptor)))
            {
                // RandomDoActionDescriptor through RandomSelectSkillDescriptor take 46 to 49, the
                // four Random-prefixed types in name order.
                o.Write((int)46);
                RandomDoActionDescriptorSerializer.Write(o, d as Metadata.RandomDoActionDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RandomMoveDescriptor)))
            {
                o.Write((int)47);
                RandomMoveDescriptorSerializer.Write(o, d as Metadata.RandomMoveDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RandomMoveTowardUnitDescriptor)))
            {
                o.Write((int)48);
                RandomMoveTowardUnitDescriptorSerializer.Write(o, d as Metadata.RandomMoveTowardUnitDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RandomSelectSkillDescriptor)))
            {
                o.Write((int)49);
                RandomSelectSkillDescriptorSerializer.Write(o, d as Metadata.RandomSelectSkillDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RotateDescriptor)))
            {
                o.Write((int)50);
                RotateDescriptorSerializer.Write(o, d as Metadata.RotateDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RotateToCharacterDescriptor)))
            {
                o.Write((int)51);
                RotateToCharacterDescriptorSerializer.Write(o, d as Metadata.RotateToCharacterDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RotateToCharacterDurationDescriptor)))
            {
                // RotateToCharacterDurationDescriptor gets 52 and RotateToCharacterDescriptor 51;
                // the exact-type test keeps them apart.
                o.Write((int)52);
                RotateToCharacterDurationDescriptorSerializer.Write(o, d as Metadata.RotateToCharacterDurationDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.RotateToPositionDescriptor)))
            {
                o.Write((int)53);
                RotateToPositionDescriptorSerializer.Write(o, d as Metadata.RotateToPositionDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SearchPlayerDescriptor)))
            {
                o.Write((int)54);
                SearchPlayerDescriptorSerializer.Write(o, d as Metadata.SearchPlayerDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SearchTargetDescriptor)))
            {
                o.Write((int)55);
                SearchTargetDescriptorSerializer.Write(o, d as Metadata.SearchTargetDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SelectSkillDescriptor)))
            {
                o.Write((int)56);
                SelectSkillDescriptorSerializer.Write(o, d as Metadata.SelectSkillDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SelectTargetDescriptor)))
            {
                o.Write((int)57);
                SelectTargetDescriptorSerializer.Write(o, d as Metadata.SelectTargetDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ShowDialogueDescriptor)))
            {
                o.Write((int)58);
                ShowDialogueDescriptorSerializer.Write(o, d as Metadata.ShowDialogueDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ShowStageProgressDescriptor)))
            {
                o.Write((int)59);
                ShowStageProgressDescriptorSerializer.Write(o, d as Metadata.ShowStageProgressDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ShowWarningTipsDescriptor)))
            {
                o.Write((int)60);
                ShowWarningTipsDescriptorSerializer.Write(o, d as Metadata.ShowWarningTipsDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.ShowWordsDescriptor)))
            {
                o.Write((int)61);
                ShowWordsDescriptorSerializer.Write(o, d as Metadata.ShowWordsDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SpawnHeroDescriptor)))
            {
                // The Spawn-prefixed types run from 62 to 66 in both methods.
                o.Write((int)62);
                SpawnHeroDescriptorSerializer.Write(o, d as Metadata.SpawnHeroDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SpawnMonsterDescriptor)))
            {
                o.Write((int)63);
                SpawnMonsterDescriptorSerializer.Write(o, d as Metadata.SpawnMonsterDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SpawnRecommendPlayerDescriptor)))
            {
                o.Write((int)64);
                SpawnRecommendPlayerDescriptorSerializer.Write(o, d as Metadata.SpawnRecommendPlayerDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SpawnStageUnitByGroupDescriptor)))
            {
                o.Write((int)65);
                SpawnStageUnitByGroupDescriptorSerializer.Write(o, d as Metadata.SpawnStageUnitByGroupDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SpawnStageUnitDescriptor)))
            {
                // SpawnStageUnitDescriptor is written as 66 and the ByGroup variant as 65, the
                // same pairing Read uses.
                o.Write((int)66);
                SpawnStageUnitDescriptorSerializer.Write(o, d as Metadata.SpawnStageUnitDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.StartPlayModeDescriptor)))
            {
                o.Write((int)67);
                StartPlayModeDescriptorSerializer.Write(o, d as Metadata.StartPlayModeDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.StopCutSceneAnimDescriptor)))
            {
                o.Write((int)68);
                StopCutSceneAnimDescriptorSerializer.Write(o, d as Metadata.StopCutSceneAnimDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.StopPlayModeDescriptor)))
            {
                o.Write((int)69);
                StopPlayModeDescriptorSerializer.Write(o, d as Metadata.StopPlayModeDescriptor);
            }
            else if (dt.Equals(typeof(Metadata.SuicideDescriptor)))
            {
                // 70 is the last tag in the table, matching Read's final case.
                o.Write((int)70);
                // After this branch the method returns with flag, tag and payload written, the
                // same sequence Read consumes.
                SuicideDescriptorSerializer.Write(o, d as Metadata.SuicideDescriptor);
            }
            else
            {
                // An unlisted runtime type throws with only its Name; the true flag written above
                // stays in the stream with no tag after it, so a reader would take the next bytes
                // written to this writer as the tag.
                throw new NotImplementedException(dt.Name);
            }
        }
    }
}
