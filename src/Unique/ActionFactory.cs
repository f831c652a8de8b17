/*
 * Turns action descriptors into runnable action objects, and keeps a lookup from ActionType values
 * to descriptor types. The constructor registers each action class with one shared generic factory
 * held in _factory, together with its descriptor class and that class's ApplyDescriptor method.
 * Create passes a descriptor to that factory, then stores the same descriptor on the returned
 * action so the action carries the data it was built from. The static ActionTypes map is written
 * out by hand apart from those registrations, and neither list is derived from the other.
 */
using System.Collections.Generic;

using CALTAVIA;
using Metadata;


namespace Unique
{
    /// <summary>
    /// Other code is expected to reach this through Singleton&lt;ActionFactory&gt;.Instance, the
    /// same pattern ChangeWave uses for StageEventManager. The constructor is still public, so a
    /// separately constructed factory fills its own _factory with the same registrations.
    /// </summary>
    public class ActionFactory : Singleton<ActionFactory>
    {
        /// <summary>
        /// Static, so it can be read without an instance, and every factory sees the same map. It
        /// returns the live Dictionary, so a caller that adds or removes entries changes it for all
        /// readers.
        /// </summary>
        public static Dictionary<ActionType, System.Type> ActionTypes { get { return _actionTypes; } }

        /// <summary>
        /// Holds every creation method registered in the constructor. readonly only stops the field
        /// from being reassigned. Because the field is public, outside code can still call
        /// AddFactoryMethod or Create on it directly, and a direct Create skips the desc assignment
        /// done in this class's Create.
        /// </summary>
        public readonly Factory<ActionBase, ActionDescriptor> _factory = new Factory<ActionBase, ActionDescriptor>();

        /// <summary>
        /// Runs once per instance, so all pairings are in place before any Create call on that
        /// instance. Each call supplies three things that must agree: the action class, the
        /// descriptor class it is built from, and that class's ApplyDescriptor method group, which
        /// the factory keeps.
        /// </summary>
        public ActionFactory()
        {
            // ChangeAIStrategy, ChangeAIState and ControlTransform are declared in this Unique
            // namespace in the files below, so they need no prefix here.
            _factory.AddFactoryMethod<ControlVisible, ControlVisibleDescriptor>(ControlVisible.ApplyDescriptor);
            _factory.AddFactoryMethod<ControlTransform, ControlTransformDescriptor>(ControlTransform.ApplyDescriptor);
            // ChangeAIStrategy derives from the non-generic ActionBase and casts its descriptor
            // itself. ChangeAIState and ControlTransform derive from ActionBase<T> and get a typed
            // _descriptor. Both shapes register the same way here.
            _factory.AddFactoryMethod<ChangeAIStrategy, ChangeAIStrategyDescriptor>(ChangeAIStrategy.ApplyDescriptor);
            // ChangeAIState's start reads _context.subFSM and sends it an AIStageChangedEvent
            // carrying the descriptor's stateType, then completes.
            _factory.AddFactoryMethod<ChangeAIState, ChangeAIStateDescriptor>(ChangeAIState.ApplyDescriptor);
            _factory.AddFactoryMethod<SpawnStageUnit, SpawnStageUnitDescriptor>(SpawnStageUnit.ApplyDescriptor);
            _factory.AddFactoryMethod<SpawnStageUnitByGroup, SpawnStageUnitByGroupDescriptor>(SpawnStageUnitByGroup.ApplyDescriptor);
            _factory.AddFactoryMethod<ChangeSceneRenderParam, ChangeSceneRenderParamDescriptor>(ChangeSceneRenderParam.ApplyDescriptor);
            _factory.AddFactoryMethod<ChangeCameraState, ChangeCameraStateDescriptor>(ChangeCameraState.ApplyDescriptor);
            // Names in this run are written with their namespace, Client.StageUnits.
            _factory.AddFactoryMethod<Client.StageUnits.ChangeBlackBoardData, ChangeBlackBoardDataDescriptor>(Client.StageUnits.ChangeBlackBoardData.ApplyDescriptor);
            // Move and each related movement or rotation entry below has its own descriptor class,
            // so a MoveDescriptor and a MoveToPositionDescriptor are paired with different action
            // classes.
            _factory.AddFactoryMethod<Client.StageUnits.Move, MoveDescriptor>(Client.StageUnits.Move.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.MoveByIndicator, MoveByIndicatorDescriptor>(Client.StageUnits.MoveByIndicator.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.MoveToCharacter, MoveToCharacterDescriptor>(Client.StageUnits.MoveToCharacter.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.MoveToPosition, MoveToPositionDescriptor>(Client.StageUnits.MoveToPosition.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.RandomMove, RandomMoveDescriptor>(Client.StageUnits.RandomMove.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.RandomMoveTowardUnit, RandomMoveTowardUnitDescriptor>(Client.StageUnits.RandomMoveTowardUnit.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.MoveToIndicator, MoveToIndicatorDescriptor>(Client.StageUnits.MoveToIndicator.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.Rotate, RotateDescriptor>(Client.StageUnits.Rotate.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.RotateToCharacter, RotateToCharacterDescriptor>(Client.StageUnits.RotateToCharacter.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.RotateToPosition, RotateToPositionDescriptor>(Client.StageUnits.RotateToPosition.ApplyDescriptor);
            // Idle is paired with IdleDescriptor here; in ActionTypes, IdleDescriptor sits under
            // the key ActionType.Custom.
            _factory.AddFactoryMethod<Client.StageUnits.Idle, IdleDescriptor>(Client.StageUnits.Idle.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.SearchPlayer, SearchPlayerDescriptor>(Client.StageUnits.SearchPlayer.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.SearchTarget, SearchTargetDescriptor>(Client.StageUnits.SearchTarget.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.RandomSelectSkill, RandomSelectSkillDescriptor>(Client.StageUnits.RandomSelectSkill.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.CastSkill, CastSkillDescriptor>(Client.StageUnits.CastSkill.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.Suicide, SuicideDescriptor>(Client.StageUnits.Suicide.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.BackToBirthPoint, BackToBirthPointDescriptor>(Client.StageUnits.BackToBirthPoint.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.SelectSkill, SelectSkillDescriptor>(Client.StageUnits.SelectSkill.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ChangeBuff, ChangeBuffDescriptor>(Client.StageUnits.ChangeBuff.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ChangePassiveSkill, ChangePassiveSkillDescriptor>(Client.StageUnits.ChangePassiveSkill.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.GadgetChangeState, GadgetChangeStateDescriptor>(Client.StageUnits.GadgetChangeState.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.GadgetChangeStateByDirection, GadgetChangeStateByDirectionDescriptor>(Client.StageUnits.GadgetChangeStateByDirection.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.GadgetEnableChange, GadgetEnableChangeDescriptor>(Client.StageUnits.GadgetEnableChange.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ShowDialogue, ShowDialogueDescriptor>(Client.StageUnits.ShowDialogue.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ShowStageProgress, ShowStageProgressDescriptor>(Client.StageUnits.ShowStageProgress.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ChangeStageProgress, ChangeStageProgressDescriptor>(Client.StageUnits.ChangeStageProgress.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ChangeStageIndicator, ChangeStageIndicatorDescriptor>(Client.StageUnits.ChangeStageIndicator.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.KillAllPlayer, KillAllPlayerDescriptor>(Client.StageUnits.KillAllPlayer.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ChangeFootStepEvent, ChangeFootStepEventDescriptor>(Client.StageUnits.ChangeFootStepEvent.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.PlayAction, PlayActionDescriptor>(Client.StageUnits.PlayAction.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ChangeCharacterData, ChangeCharacterDataDescriptor>(Client.StageUnits.ChangeCharacterData.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.SelectTarget, SelectTargetDescriptor>(Client.StageUnits.SelectTarget.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.LoadPassenger, LoadPassengerDescriptor>(Client.StageUnits.LoadPassenger.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.PlayCutSceneAnim, PlayCutSceneAnimDescriptor>(Client.StageUnits.PlayCutSceneAnim.ApplyDescriptor);
            // The class is ChangeAnimationState, while the ActionTypes map lists the same
            // descriptor under the key ChangeAnimState.
            _factory.AddFactoryMethod<Client.StageUnits.ChangeAnimationState, ChangeAnimationStateDescriptor>(Client.StageUnits.ChangeAnimationState.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.StopCutSceneAnim, StopCutSceneAnimDescriptor>(Client.StageUnits.StopCutSceneAnim.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.IdleMoveShowStealerUnit, IdleMoveShowStealerUnitDescriptor>(Client.StageUnits.IdleMoveShowStealerUnit.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.DoTriggerTutorial, DoTriggerTutorialDescriptor>(Client.StageUnits.DoTriggerTutorial.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.PostStageAudioEvent, PostStageAudioEventDescriptor>(Client.StageUnits.PostStageAudioEvent.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.PlayMovie, PlayMovieDescriptor>(Client.StageUnits.PlayMovie.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.GetRandomPostionAroundTarget, GetRandomPostionAroundTargetDescriptor>(Client.StageUnits.GetRandomPostionAroundTarget.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.GetVector3Distance, GetVector3DistanceDescriptor>(Client.StageUnits.GetVector3Distance.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.FinishStageMission, FinishStageMissionDescriptor>(Client.StageUnits.FinishStageMission.ApplyDescriptor);
            // FinishBattle, IncreaseCountdown, ChangeWave and IncreaseWave are written with
            // Unique, the namespace this class itself lives in. ChangeWave's action fires a
            // FightWaveChangeEvent and completes at once.
            _factory.AddFactoryMethod<Unique.FinishBattle, FinishBattleDescriptor>(Unique.FinishBattle.ApplyDescriptor);
            _factory.AddFactoryMethod<Unique.IncreaseCountdown, IncreaseCountdownDescriptor>(Unique.IncreaseCountdown.ApplyDescriptor);
            _factory.AddFactoryMethod<Unique.ChangeWave, ChangeWaveDescriptor>(Unique.ChangeWave.ApplyDescriptor);
            _factory.AddFactoryMethod<Unique.IncreaseWave, IncreaseWaveDescriptor>(Unique.IncreaseWave.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.CastHealSkill, CastHealSkillDescriptor>(Client.StageUnits.CastHealSkill.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.HandleManuallyMoveSkill, HandleManuallyMoveSkillDescriptor>(Client.StageUnits.HandleManuallyMoveSkill.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.GetCharacterData, GetCharacterDataDescriptor>(Client.StageUnits.GetCharacterData.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ShowWords, ShowWordsDescriptor>(Client.StageUnits.ShowWords.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.KillMonsterGroup, KillMonsterGroupDescriptor>(Client.StageUnits.KillMonsterGroup.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.SpawnRecommendPlayer, SpawnRecommendPlayerDescriptor>(Client.StageUnits.SpawnRecommendPlayer.ApplyDescriptor);
            // SpawnMonster is also written with Unique. ShowWarningTips on the next line and
            // SpawnHero at the end are unqualified.
            _factory.AddFactoryMethod<Unique.SpawnMonster, SpawnMonsterDescriptor>(Unique.SpawnMonster.ApplyDescriptor);
            _factory.AddFactoryMethod<ShowWarningTips, ShowWarningTipsDescriptor>(ShowWarningTips.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.KillStageUnits, KillStageUnitsDescriptor>(Client.StageUnits.KillStageUnits.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.ActiveAreaAnimTrigger, ActiveAreaAnimTriggerDescriptor>(Client.StageUnits.ActiveAreaAnimTrigger.ApplyDescriptor);
            // The class names (StartStagePlayMode, StopStagePlayMode) differ from the descriptor
            // names (StartPlayModeDescriptor, StopPlayModeDescriptor). The pairing comes from the
            // type arguments, not from the names.
            _factory.AddFactoryMethod<Client.StageUnits.StartStagePlayMode, StartPlayModeDescriptor>(Client.StageUnits.StartStagePlayMode.ApplyDescriptor);
            _factory.AddFactoryMethod<Client.StageUnits.StopStagePlayMode, StopPlayModeDescriptor>(Client.StageUnits.StopStagePlayMode.ApplyDescriptor);
            // Last registration: any descriptor class not paired above has no creation method in
            // _factory.
            _factory.AddFactoryMethod<SpawnHero, SpawnHeroDescriptor>(SpawnHero.ApplyDescriptor);
        }

        /// <summary>
        /// Builds one action per call from desc. The factory's result is dereferenced with no null
        /// check, so Create expects desc to be of a type paired in the constructor; a null result
        /// would throw NullReferenceException at the next step.
        /// </summary>
        public ActionBase Create(ActionDescriptor desc)
        {
            ActionBase action = _factory.Create(desc);
            // Set after the factory returns, so every action handed out by this method has desc
            // set, whatever its ApplyDescriptor did.
            action.desc = desc;
            return action;
        }

        /// <summary>
        /// Only clears the caller's variable through ref. The action object is not stopped or
        /// recycled here, and any other reference to it stays usable.
        /// </summary>
        public void Destroy(ref ActionBase a)
        {
            a = null;
        }

        /// <summary>
        /// Maps each listed ActionType to its descriptor's Type, built once by the static
        /// initializer. The collection initializer calls Add per entry, so a repeated key throws
        /// ArgumentException during type initialization, which surfaces as
        /// TypeInitializationException on first use of the class. Keys and descriptor names don't
        /// always match: Custom maps to IdleDescriptor, ChangeAnimState to
        /// ChangeAnimationStateDescriptor, and StartPlayMode to StartPlayModeDescriptor.
        /// </summary>
        private static readonly Dictionary<ActionType, System.Type> _actionTypes = new Dictionary<ActionType, System.Type>()
        {
             { ActionType.ControlVisible, typeof(ControlVisibleDescriptor) },
             { ActionType.ControlTransform, typeof(ControlTransformDescriptor) },
			 { ActionType.ChangeAIStrategy, typeof(ChangeAIStrategyDescriptor) },
             { ActionType.ChangeAIState, typeof(ChangeAIStateDescriptor) },

             { ActionType.SpawnStageUnit, typeof(SpawnStageUnitDescriptor) },
             { ActionType.SpawnStageUnitByGroup, typeof(SpawnStageUnitByGroupDescriptor) },
             { ActionType.ChangeSceneRenderParam, typeof(ChangeSceneRenderParamDescriptor) },
             { ActionType.ChangeCameraState, typeof(ChangeCameraStateDescriptor) },

             { ActionType.Custom, typeof(IdleDescriptor) },
             { ActionType.Move, typeof(MoveDescriptor) },
             { ActionType.MoveToCharacter, typeof(MoveToCharacterDescriptor) },
             { ActionType.MoveToPosition, typeof(MoveToPositionDescriptor) },
             { ActionType.MoveByIndicator, typeof(MoveByIndicatorDescriptor) },
             { ActionType.MoveToIndicator, typeof(MoveToIndicatorDescriptor) },
             { ActionType.RandomMove, typeof(RandomMoveDescriptor) },
             { ActionType.RandomMoveTowardUnit, typeof(RandomMoveTowardUnitDescriptor) },
             { ActionType.Rotate, typeof(RotateDescriptor) },
             { ActionType.RotateToCharacter, typeof(RotateToCharacterDescriptor) },
             { ActionType.RotateToPosition, typeof(RotateToPositionDescriptor) },
             { ActionType.SearchPlayer, typeof(SearchPlayerDescriptor) },
             { ActionType.SearchTarget, typeof(SearchTargetDescriptor) },
             { ActionType.RandomSelectSkill, typeof(RandomSelectSkillDescriptor) },
             { ActionType.CastSkill, typeof(CastSkillDescriptor) },
             { ActionType.Suicide, typeof(SuicideDescriptor) },
             { ActionType.BackToBirthPoint, typeof(BackToBirthPointDescriptor) },
             { ActionType.SelectSkill, typeof(SelectSkillDescriptor) },

             { ActionType.GadgetChangeState, typeof(GadgetChangeStateDescriptor) },
             { ActionType.GadgetChangeStateByDirection, typeof(GadgetChangeStateByDirectionDescriptor) },
             { ActionType.GadgetEnableChange, typeof(GadgetEnableChangeDescriptor) },

             { ActionType.ShowDialogue, typeof(ShowDialogueDescriptor) },

             { ActionType.ShowStageProgress, typeof(ShowStageProgressDescriptor) },
             { ActionType.ChangeStageProgress, typeof(ChangeStageProgressDescriptor) },
             { ActionType.ChangeStageIndicator, typeof(ChangeStageIndicatorDescriptor) },
             { ActionType.PlayAction, typeof(PlayActionDescriptor) },
             { ActionType.ChangeCharacterData, typeof(ChangeCharacterDataDescriptor) },
             { ActionType.SelectTarget, typeof(SelectTargetDescriptor) },
             { ActionType.LoadPassenger, typeof(LoadPassengerDescriptor) },
             { ActionType.PlayCutSceneAnim, typeof(PlayCutSceneAnimDescriptor) },
             { ActionType.ChangeAnimState, typeof(ChangeAnimationStateDescriptor) },
             { ActionType.IdleMoveShowStealerUnit, typeof(IdleMoveShowStealerUnitDescriptor) },
             { ActionType.KillAllPlayer, typeof(KillAllPlayerDescriptor) },
             { ActionType.StopCutSceneAnim, typeof(StopCutSceneAnimDescriptor) },
             { ActionType.ChangeFootStepEvent, typeof(ChangeFootStepEventDescriptor) },
             { ActionType.ChangeBuff, typeof(ChangeBuffDescriptor) },
             { ActionType.DoTriggerTutorial, typeof(DoTriggerTutorialDescriptor) },
             { ActionType.PostStageAudioEvent, typeof(PostStageAudioEventDescriptor) },
             { ActionType.PlayMovie, typeof(PlayMovieDescriptor) },
             { ActionType.ChangeBlackBoardData, typeof(ChangeBlackBoardDataDescriptor) },
             { ActionType.GetRandomPostionAroundTarget, typeof(GetRandomPostionAroundTargetDescriptor) },
             { ActionType.FinishStageMission, typeof(FinishStageMissionDescriptor) },
             { ActionType.FinishBattle, typeof(FinishBattleDescriptor) },
             { ActionType.GetVector3Distance, typeof(GetVector3DistanceDescriptor) },
             { ActionType.IncreaseCountdown, typeof(IncreaseCountdownDescriptor) },
             { ActionType.ChangeWave, typeof(ChangeWaveDescriptor) },
             { ActionType.IncreaseWave, typeof(IncreaseWaveDescriptor) },
             { ActionType.CastHealSkill, typeof(CastHealSkillDescriptor) },
             { ActionType.HandleManuallyMoveSkill, typeof(HandleManuallyMoveSkillDescriptor) },
             { ActionType.GetCharacterData, typeof(GetCharacterDataDescriptor) },
             { ActionType.ChangePassiveSkill, typeof(ChangePassiveSkillDescriptor)},
             { ActionType.ShowWords, typeof(ShowWordsDescriptor)},
             { ActionType.KillMonsterGroup, typeof(KillMonsterGroupDescriptor)},
             { ActionType.SpawnRecommendPlayer, typeof(SpawnRecommendPlayerDescriptor)},
             { ActionType.SpawnMonster, typeof(SpawnMonsterDescriptor)},
             { ActionType.ShowWarningTips, typeof(ShowWarningTipsDescriptor)},
             { ActionType.KillStageUnits, typeof(KillStageUnitsDescriptor)},
             { ActionType.ActiveAreaAnimTrigger, typeof(ActiveAreaAnimTriggerDescriptor)},
             { ActionType.StartPlayMode, typeof(StartPlayModeDescriptor)},
             { ActionType.StopPlayMode, typeof(StopPlayModeDescriptor)},
             { ActionType.SpawnHero, typeof(SpawnHeroDescriptor)},
        };
    }
}
