/*
 * Abstract root of every action an AI state or stage script can run. Concrete actions add their
 * parameters as public fields and override GetSimpleInfo to produce a one-line summary for
 * display. Lists typed as ActionDescriptor, such as ActorData.actions, hold these subclasses and
 * are serialized through this base type.
 */
using System;
using CALTAVIA;
using Unique;

using UnityEngine;

namespace Metadata
{
	// XmlSerializer only writes or reads a derived type through a base-typed member if that type
	// is declared here. A new action subclass needs its own XmlInclude line, or serializing a list
	// that contains it throws InvalidOperationException.
	[Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(ControlVisibleDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ControlTransformDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeAIStrategyDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeAIStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SpawnStageUnitDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SpawnStageUnitByGroupDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SearchPlayerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SearchTargetDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RandomSelectSkillDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(CastSkillDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SuicideDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ShowStageProgressDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeStageProgressDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeStageIndicatorDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(IdleDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SelectSkillDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(MoveDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(MoveToCharacterDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(MoveToPositionDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RandomMoveDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RotateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RotateToCharacterDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RotateToCharacterDurationDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RotateToPositionDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(BackToBirthPointDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GadgetChangeStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GadgetChangeStateByDirectionDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GadgetEnableChangeDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeSceneRenderParamDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(PlayActionDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RandomDoActionDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeCharacterDataDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ShowDialogueDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(RandomMoveTowardUnitDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SelectTargetDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeCameraStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(LoadPassengerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(PlayCutSceneAnimDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeAnimationStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(IdleMoveShowStealerUnitDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(KillAllPlayerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(StopCutSceneAnimDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeFootStepEventDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeBuffDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(DoTriggerTutorialDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(PlayMovieDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeBlackBoardDataDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GetRandomPostionAroundTargetDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(FinishStageMissionDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(FinishBattleDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GetVector3DistanceDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(IncreaseCountdownDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangeWaveDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(IncreaseWaveDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(CastHealSkillDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(HandleManuallyMoveSkillDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GetCharacterDataDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(PostStageAudioEventDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ChangePassiveSkillDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ShowWordsDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(KillMonsterGroupDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SpawnRecommendPlayerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SpawnMonsterDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ShowWarningTipsDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(MoveByIndicatorDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(KillStageUnitsDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ActiveAreaAnimTriggerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(StartPlayModeDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(StopPlayModeDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(MoveToIndicatorDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(SpawnHeroDescriptor))]
    public abstract class ActionDescriptor
	{
		public int layer = 0;
        public bool useLuaImpl = false;

		/// <summary>
		/// Default summary is just the short type name; subclasses override it to append their
		/// parameters.
		/// </summary>
		public virtual string GetSimpleInfo()
		{
			return GetSimpleName();
		}

		/// <summary>
		/// GetType returns the runtime type, so a call through an ActionDescriptor reference still
		/// names the concrete subclass. The name is then passed to the TrimRight extension with
		/// "Descriptor" as the suffix.
		/// </summary>
		public string GetSimpleName()
		{
			return GetType().Name.TrimRight("Descriptor");
		}
	}
}
