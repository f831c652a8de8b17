/*
 * Applies one character property change, chosen by the descriptor's data type, to the owning
 * battle unit's character, then announces it and finishes in the same call. Each case takes its
 * value from the descriptor's float, string or bool field, or, in template mode, from the NPC
 * template or a fixed default. After the switch a CharacterDataChangedEvent is fired at once for
 * the changed type, and the action completes.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client.Character;
using Unique;
using Unique.StageUnits;
using Metadata;

namespace Client.StageUnits
{
	/// <summary>
	/// One-shot action: all work happens in _OnStart, which either interrupts or completes, so it
	/// never needs ticking.
	/// </summary>
	public class ChangeCharacterData : ActionBase<ChangeCharacterDataDescriptor>
	{
		public override ActionType type
		{
			get { return ActionType.ChangeCharacterData; }
		}

		protected override void _OnStart()
		{
			var owner = _owner as BattleStageUnit;
			// Without a battle unit and character nothing can be changed, so the action is
			// interrupted and no change event is fired.
			if (owner == null || owner.Character == null)
			{
				_Interrupt();
				return;
			}
			var characterData = owner.Character.GetCharacterData();
			var characterBaseData = owner.Character.GetCharacterBaseData();
			// Using Template
			NPCTemplate temp = null;
			NPC npc = null;
			// Template values come only from an NPC; for any other character temp stays null, so
			// the template branches that need it leave the property unchanged.
			if (_descriptor.useTemplate)
			{
				npc = owner.Character as NPC;
				if (npc != null)
					temp = npc.TemplateData;
			}
			// Change value
			switch (_descriptor.characterDataType)
			{
				// shared property
				case ChangeCharacterDataDescriptor.CharacterDataType.Camp:
					// The float value is cast straight to the camp enum, so for example 2.0
					// becomes camp value 2.
					if (!_descriptor.useTemplate)
						characterData.Camp = (EffectCampType)_descriptor.value_float;
					else
					{
						if (temp != null)
							characterData.Camp = (EffectCampType)temp.camp;
					}
					break;
				// base property
				case ChangeCharacterDataDescriptor.CharacterDataType.MoveSpeed:
					if (!_descriptor.useTemplate)
						characterBaseData.MoveSpeed.Redefine(_descriptor.value_float);
					else
					{
						if (temp != null)
						{
							// Move speed is read from the NPC's LogicTemplate rather than from
							// temp, but temp must still be non-null to reach this point.
							if (npc != null && npc.LogicTemplate != null)	// not get data from preset
							{
								characterBaseData.MoveSpeed.Redefine(npc.LogicTemplate.move_speed);
							}
						}
					}
					break;
				// present property
				case ChangeCharacterDataDescriptor.CharacterDataType.MoveAction:
					if (!_descriptor.useTemplate)
						owner.Character.MoveAction = _descriptor.value_string;
					else
					{
						if (temp != null)
							owner.Character.MoveAction = temp.Present.ActionGroup.move_action;
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.ViewFieldRadius:
					if (!_descriptor.useTemplate)
						characterData.ViewFieldRadius.Redefine(_descriptor.value_float);
					else
					{
						if (temp != null)
							characterData.ViewFieldRadius.Redefine(temp.viewFieldRadius);
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.ViewFieldDegree:
					if (!_descriptor.useTemplate)
						characterData.ViewFieldDegree.Redefine(_descriptor.value_float);
					else
					{
						if (temp != null)
							characterData.ViewFieldDegree.Redefine(temp.viewFieldDegree);
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.StandAction:
					if (!_descriptor.useTemplate)
						owner.Character.StandAction = _descriptor.value_string;
					else
					{
						if (temp != null)
							owner.Character.StandAction = temp.Present.ActionGroup.stand_action;
					}
					// The new stand animation takes effect at once only while the character is
					// idle; in any other state it is stored and the running animation is left
					// alone.
					if (owner.Character.GetFSMState() == CharacterFSMStateType.IDLE)
					{
						owner.Character.StopAction();
						// The current action is stopped first so the looping stand animation can
						// fade in over 0.2 seconds.
						owner.Character.PlayAnimation(
							owner.Character.StandAction,
							0,	// Weight
							0.2f,	// Fade in
							1f,	// Speed
							true   // Loop
						);
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.IgnoreCollider:
					if (!_descriptor.useTemplate)
					{
						owner.Character.IgnoreCollider = _descriptor.value_bool;
					}
					else
					{
						// For these flags template mode does not read the template; it restores a
						// fixed value, here false for IgnoreCollider and true for HasGravity
						// below.
						owner.Character.IgnoreCollider = false;
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.HasGravity:
					if (!_descriptor.useTemplate)
					{
						owner.Character.HasGravity = _descriptor.value_bool;
					}
					else
					{
						owner.Character.HasGravity = true;
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.IgnoreDynamicObject:
					// Only an explicit true outside template mode applies the special hit layer;
					// false and template mode both restore the default layer.
					if (!_descriptor.useTemplate && _descriptor.value_bool)
					{
						owner.Character.HitLayer = LayerConstants.IgnoreDynamicObjectMonster;
					}
					else
					{
						owner.Character.ResetHitLayer();
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.HitWithOthers:
					// Collision with others is turned off only by an explicit false; template mode
					// restores true.
					if (!_descriptor.useTemplate && !_descriptor.value_bool)
					{
						owner.Character.HitWithOthers = false;
					}
					else
					{
						owner.Character.HitWithOthers = true;
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.NeverDie:
					if (!_descriptor.useTemplate && _descriptor.value_bool)
					{
						owner.Character.NeverDie = true;
					}
					else
					{
						owner.Character.NeverDie = false;
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.Targetable:
					// The flag is inverted: an explicit true clears STAGE_NOT_TARGETABLE, while
					// false and template mode both set it.
					if (!_descriptor.useTemplate && _descriptor.value_bool)
					{
						owner.Character.SetStatus(StatusType.STAGE_NOT_TARGETABLE, false);
					}
					else
					{
						owner.Character.SetStatus(StatusType.STAGE_NOT_TARGETABLE, true);
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.NotDamageable:
					if (!_descriptor.useTemplate && _descriptor.value_bool)
					{
						owner.Character.StageNotDamagable = true;
					}
					else
					{
						owner.Character.StageNotDamagable = false;
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.DamageAnimation:
					if (!_descriptor.useTemplate)
					{
						owner.Character.DamageAction = _descriptor.value_string;
					}
					else
					{
						if (temp != null)
						{
							owner.Character.DamageAction = temp.Present.ActionGroup.damaged_action;
						}
					}
					break;
				case ChangeCharacterDataDescriptor.CharacterDataType.FootGFXEnable:
					// This case ignores useTemplate and reads only value_bool.
					if (_descriptor.value_bool)
					{
						owner.Character.Enable(CharacterViewFlag.FootGfx);
					}
					else
					{
						owner.Character.Disable(CharacterViewFlag.FootGfx);
					}
					break;
			}
			// The event fires for every type, even when a template branch changed nothing; the
			// using block disposes it once Immediate dispatch returns.
			using (var changedEvent = CharacterDataChangedEvent.Create(owner.Character, _descriptor.characterDataType))
			{
				Singleton<StageEventManager>.Instance.FireEvent(changedEvent, StageEventManager.Usage.Immediate);
			}
			_Complete();
		}

		protected override void _PrepareRecycle()
		{
		}
	}

}
