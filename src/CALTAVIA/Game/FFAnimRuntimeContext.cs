/*
 * Lets game code feed live stage units, demo heroes and models into an animation as keyed input
 * resources. Each one is wrapped in the matching Anim resource with an FF* implementation.
 * GetResourceFromStageUnit chooses the wrapper from the unit's type tag, and GetInputResource
 * looks up a stored resource by its key.
 */
using UnityEngine;
using Client.StageUnits;
using Client.Character;

namespace CALTAVIA.Game
{
	public class FFAnimRuntimeContext : Anim.AnimRuntimeContext
	{
		public void AddInputResource(string key, Unique.StageUnits.StageUnit unit)
		{
			// A unit whose type is unsupported, or whose cast fails, yields null and is not added.
			Anim.AnimResource res = GetResourceFromStageUnit(unit);
			if (res != null) AddInputResource(key, res);
		}

		public void AddInputResource(string key, DemoHero demoHero)
		{
			Anim.AnimHero res = new Anim.AnimHero(new FFAnimHero(demoHero));
			AddInputResource(key, res);
		}

		public void AddInputResource(string key, Unique.Model model)
		{
			Anim.AnimExternalResource res = new Anim.AnimExternalResource(new FFAnimExternalResource(model));
			AddInputResource(key, res);
		}

		public T GetInputResource<T>(string key) where T : Anim.AnimResource
		{
			// Linear scan in which the first entry with a matching key wins. If that entry is not
			// a T, the method returns null instead of searching further.
			for (int i = 0; i < inputResources.Count; ++i)
			{
				if (inputResources[i].Key == key)
				{
					return inputResources[i] as T;
				}
			}
			return null;
		}

		public Anim.AnimResource GetResourceFromStageUnit(Unique.StageUnits.StageUnit unit)
		{
			if (unit == null) return null;

			// Switches on the type tag and then casts. If the cast fails, break falls through to
			// the final null.
			switch (unit.type)
			{
				case Unique.StageUnits.UnitType.UnitTypeMonster:
				{
					Client.StageUnits.Monster monster = unit as Client.StageUnits.Monster;
					if (monster != null) return new Anim.AnimMonster(new FFAnimMonster(monster.Character));
					break;
				}
				case Unique.StageUnits.UnitType.UnitTypeGadget:
				{
					Client.StageUnits.Gadget gadget = unit as Client.StageUnits.Gadget;
					if (gadget != null) return new Anim.AnimGadget(new FFAnimGadget(gadget));
					break;
				}
				case Unique.StageUnits.UnitType.UnitTypeHero:
				{
					Client.StageUnits.HeroUnit heroUnit = unit as Client.StageUnits.HeroUnit;
                    if (heroUnit != null) return new Anim.AnimHero(new FFAnimHero(heroUnit.Character));
					break;
				}
                case Unique.StageUnits.UnitType.UnitTypeTalkingNPC:
                {
                    Client.StageUnits.TalkingNPCUnit talkingNPCUnit = unit as Client.StageUnits.TalkingNPCUnit;
                    if (talkingNPCUnit != null) return new Anim.AnimNPC(new FFAnimNPC(talkingNPCUnit.Character));
                    break;
				}
				case Unique.StageUnits.UnitType.UnitTypeStageProxy:
				{
					Unique.StageUnits.StageProxy stageProxy = unit as Unique.StageUnits.StageProxy;
					if (stageProxy != null) return new Anim.AnimStage(new FFAnimStage(stageProxy.Stage));
					break;
				}
				case Unique.StageUnits.UnitType.UnitTypeArea:
				{
					Unique.StageUnits.AreaUnit areaUnit = unit as Unique.StageUnits.AreaUnit;
					// An area unit becomes a base point at the area's center and rotation, not a
					// wrapped game object.
					if (areaUnit != null) return new Anim.AnimBasePoint(areaUnit.GetCenter(), areaUnit.GetRotation().ToQuaternion());
					break;
				}
			}

			return null;
		}
	}
}
