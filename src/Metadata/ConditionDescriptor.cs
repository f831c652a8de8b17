/*
 * Abstract root of every condition that guards an AI target state. Each condition carries an id
 * and two flags. Its summary text may draw on the StageTemplate passed in. Lists typed as
 * ConditionDescriptor, as in TargetStateDescriptor and ComplexConditionData, hold the concrete
 * subclasses.
 */
using System;
using CALTAVIA;

using Unique.StageUnits;
using Unique;

namespace Metadata
{
	// XmlSerializer needs every concrete condition listed here to handle it through the base type.
	// An unlisted subclass makes serialization of a list that contains it throw.
	[Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(AnyPlayerInViewFieldDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(AnyTargetInViewFieldDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(BirthPointDistanceExceedDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(CharacterDataDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(CharacterFSMStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GadgetStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GroupMonsterStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(MonsterStateDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnAreaDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnDistanceExceedDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnTimerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ReceiveDamageDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ReceiveDamageFromPlayerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(TriggerMultiEventFiredDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnInteractDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OtherTargetTooCloseDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(CharacterBuffDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(BlackBoardDataDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(AnyTargetInSkillRangeDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnRecieveStageEventDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(IsTaskFinishedDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnPositionDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnHostPlayerInFightingDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(GroupMonsterDisappearDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(HasRecommendPlayerDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(OnDialogChooseDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(IsDungeonFinishedDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(MonsterDeadCountDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(NewAnyTargetInSkillRangeDescriptor))]
    [System.Xml.Serialization.XmlInclude(typeof(ConditionHostPlayerDeadDescriptor))]
    public abstract class ConditionDescriptor
    {
        public int     id = 0;
        public bool    completeWhenError = false;
        public bool    expectResult = true;
		// The base version ignores the stage argument and returns only the short type name;
		// overrides receive the stage so they can describe the condition in its context.
		public virtual string GetSimpleInfo(StageTemplate stage)
		{
			return GetSimpleName();
		}

        // Uses the runtime type, so the concrete subclass name is passed to the TrimRight
        // extension with "Descriptor" as the suffix.
        public string GetSimpleName()
        {
            return GetType().Name.TrimRight("Descriptor");
        }
    }
}
