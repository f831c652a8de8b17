/*
 * Singleton registry that pairs each condition descriptor type with the condition class built from
 * it. The protected constructor registers all pairs once, when the static Instance is initialised.
 * Each registration passes the same ApplyDescriptor callback from ProductBase, so every condition
 * is set up from its descriptor the same way. Create hands a descriptor to the generic factory and
 * returns whatever condition the factory builds.
 */
namespace Unique
{
	using Metadata;
	using Client;

	public class ConditionFactory
	{
		/// <summary>
		/// Readonly only fixes the reference. Since the field is public, other code can still reach
		/// the factory and register further pairs after construction.
		/// </summary>
		public readonly Factory<Condition, Metadata.ConditionDescriptor> factory = new Factory<Condition, Metadata.ConditionDescriptor>();

		#region instance
		/// <summary>
		/// Static readonly, so construction and all registrations happen once, when the type is
		/// first initialised. The protected constructor stops outside code from making other
		/// instances, though a subclass could still make its own.
		/// </summary>
		public static readonly ConditionFactory Instance = new ConditionFactory();
		protected ConditionFactory()
		{
			// Each line pairs a condition class with its descriptor type, for example
			// ConditionOnTimer with OnTimerDescriptor. A new condition type needs a line here, or
			// this factory has no method registered for its descriptor type.
			factory.AddFactoryMethod<ConditionOnTimer, OnTimerDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionOnArea, OnAreaDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionOnDistanceExceed, OnDistanceExceedDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionAnyPlayerInViewField, AnyPlayerInViewFieldDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionAnyTargetInViewField, AnyTargetInViewFieldDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionCharacterFSMState, CharacterFSMStateDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionBirthPointDistanceExceed, BirthPointDistanceExceedDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionReceiveDamage, ReceiveDamageDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionReceiveDamageFromPlayer, ReceiveDamageFromPlayerDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionCharacterData, CharacterDataDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionGadgetState, GadgetStateDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionGroupMonsterState, GroupMonsterStateDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionMonsterState, MonsterStateDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionOnInteract, OnInteractDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionOtherTargetTooClose, OtherTargetTooCloseDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionCharacterBuff, CharacterBuffDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionBlackBoardData, BlackBoardDataDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionAnyTargetInSkillRange, AnyTargetInSkillRangeDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionOnRecieveStageEvent, OnRecieveStageEventDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionIsTaskFinished, IsTaskFinishedDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionOnPosition, OnPositionDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionHostPlayerInFighting, OnHostPlayerInFightingDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);			
			factory.AddFactoryMethod<ConditionGroupMonsterDisappear, GroupMonsterDisappearDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionHasRecommendPlayer, HasRecommendPlayerDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionOnDialogChoose, OnDialogChooseDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionIsDungeonFinished, IsDungeonFinishedDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionMonsterDeadCount, MonsterDeadCountDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionNewAnyTargetInSkillRange, NewAnyTargetInSkillRangeDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
			factory.AddFactoryMethod<ConditionHostPlayerDead, ConditionHostPlayerDeadDescriptor>(ProductBase<Metadata.ConditionDescriptor>.ApplyDescriptor);
		}
		#endregion


		/// <summary>
		/// Delegates straight to the generic factory. Which concrete condition comes back depends
		/// on the registration the factory matches to the descriptor.
		/// </summary>
		public Condition Create(Metadata.ConditionDescriptor desc)
		{
			return factory.Create(desc);
		}

		
	}
}
