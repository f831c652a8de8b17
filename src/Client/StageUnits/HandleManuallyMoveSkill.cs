/*
 * Drives a character toward its target while its active skill needs manual movement. Each tick it
 * takes the skill's receiver or searches for an enemy, and when the target is out of skill range
 * it steers with a navigation helper. The action completes once the skill ends or the helper
 * reaches the target, and the helper is disposed on completion or interruption.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Unique;
using Unique.StageUnits;
using Metadata;
using Client.Character;

namespace Client.StageUnits
{
	public class HandleManuallyMoveSkill : ActionBase<HandleManuallyMoveSkillDescriptor>
	{
		private Character.Character _actor;
		/// <summary>
		/// Created lazily on the first out-of-range tick and reused until the action ends.
		/// </summary>
		private MoveToAllocatedPos _moveHelper;

		public override ActionType type
		{
			get { return ActionType.HandleManuallyMoveSkill; }
		}

		protected override void _OnStart()
		{
			var owner = _owner as BattleStageUnit;
			_actor = owner.Character;
		}

		protected override void _Tick(float deltaTime)
		{
			var skill = _actor.GetEffectingSkill();
			// Once no skill is running, or the skill no longer needs manual movement, the action
			// completes.
			if (skill != null && skill.IsManuallyMove == true)
			{
				var target = skill.Receiver as Character.Character;
				// With no receiver, the nearest enemy search writes into the shared context
				// target, so later actions see that result too.
				if (target == null)
				{
					StageUnits.SearchTarget.Search(
						_actor, UnitTypeHelper.PlayerAndNPC,
						EffectTargetType.Enemy, _context.targetObject
					);
					if (_context.targetObject.IsInvaild() == false)
					{
						target = ActionHelper.GetCharacter(_context.targetObject);
					}
				}
				if (target != null)
				{
					// While the target is in range nothing is done and the action keeps ticking;
					// it also keeps ticking when no target is found.
					if (_actor.TargetInSkillRange(skill, target) == false)
					{
						if (_moveHelper == null)
							_moveHelper = MoveToAllocatedPos.Create();
						if (_moveHelper.Finished)
						{
							// The helper is restarted only when it reports Finished; it is aimed
							// at 89% of skill radius, so for radius 5 it stops at 4.45, inside
							// range.
							_moveHelper.SetData(_actor, target, skill.Radius * 0.89f);
							_moveHelper.Start(MoveToTargetStrategy.Navigation);
						}
						// The tick position sets only a facing toward it, and the character's
						// manual move uses that direction.
						FFVector3 tickPos = _moveHelper.Tick(deltaTime);
						if (_moveHelper.Finished == false)
						{
							_actor.StartManuallyMove();
							_actor.SetManuallyMoveDirection(
								FFRotation1.LookFromTo(_actor.Position, tickPos, _actor.Rotation)
							);
						}
						else
						{
							_moveHelper.Stop();
							_Complete();
						}
					}
				}
			}
			else
			{
				_Complete();
			}
		}

		protected override void _OnCompleted()
		{
			if (_moveHelper != null)
			{
				_moveHelper.Dispose();
				_moveHelper = null;
			}
		}

		protected override void _OnInterrupt()
		{
			if (_moveHelper != null)
			{
				_moveHelper.Dispose();
				_moveHelper = null;
			}
		}

		protected override void _PrepareRecycle()
		{
			_actor = null;
		}
	}
}
