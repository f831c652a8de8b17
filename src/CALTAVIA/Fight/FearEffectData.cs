/*
 * Applies fear to another character. When the receiver lacks RESIST_FEAR, it replaces any running
 * fear effect with a new one. When the receiver resists, it fires an immediate ResistEvent
 * instead. This class adds no fields of its own, so it serializes only through the base class.
 */
using System.IO;
using CALTAVIA.Fight;
using Unique.Xml;
using Client;
using Client.Character;
using Unique;

namespace CALTAVIA.Fight
{
    public class FearEffectData : FxEffectData
    {
		#region param
		#endregion
		public FearEffectData()
		: base(EffectType.Fear)
		{
		}
		
		#region func
		public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
		{
			// A caster targeting itself is rejected.
			if(caster == receiver)
				return false;
				
			// The explicit cast throws InvalidCastException for a non-null receiver that is not a
			// Character, so the null check below only catches a null receiver.
			Character chr =(Character) receiver;
			if(null != chr)
			{
				// Immediate fear data does nothing and returns false.
				if(IsImmediately == false)
				{
					if (!chr.GetStatus(StatusType.RESIST_FEAR))
					{
						EffectProcessor ep = receiver.GetEffectProcessor();
						if(null != ep)
						{
							ep.DisperseEffects(this.EffectType);
							
							Effect effect=(EffectFactory.Create(this, skill, caster, receiver) as Effect);
							effect.EffectGFX = receiver.PlayGFXSFX(GFXPath, GFXTime, GFXTimeToDisapper, GFXAttachBone, SFXPath);
							ep.StartEffect(effect);
							return true;
						}
					}
					else
					{
						// The event is disposed by the using block right after it is fired
						// immediately; the resist path returns false.
						using (ResistEvent resistEvent = ResistEvent.Create(false, ControlType.FEAR, caster.GetID(), receiver.GetID(), DamageAttribute.NONE))
						{
							Singleton<StageEventManager>.Instance.FireEvent(resistEvent, StageEventManager.Usage.Immediate);
						}
					}
				}
			}
			return false;
		}
		#endregion
    }
}
