/*
 * Gathers skill receivers like the collision collector, but every area test goes to
 * SkillIntersector and candidates are filtered by element as well as camp. The activity and
 * targetability checks can be skipped, and a selector can be notified for each receiver added. The
 * TempList overload allocates and returns the list, while the ICollection overloads fill one the
 * caller passes in. Every path ends in _RealCollect, which adds the receiver and then calls the
 * selector.
 */
using System.Collections.Generic;

using Client.Character;


namespace CALTAVIA.Fight
{
	// 技能碰撞收集器
	public static class SkillReceiverCollector
	{
        // 收集碰撞对象
        public static TempList<ISkillReceiver> Collect(FFVector3 center, FFVector3 dst, ISkillCaster caster, EffectTargetType targetType, EffectAreaType areaType
            , float radius, float range, HeroElement requireElements = HeroElement.Everything, bool ignoreTargetable = false)
        {
            // The list comes from TempList.Alloc and is returned filled, with no selector
            // involved.
            TempList<ISkillReceiver> res = TempList<ISkillReceiver>.Alloc();
            Collect(center, dst, caster, targetType, areaType, radius, range, res, requireElements, ignoreTargetable, null);
            return res;
        }

        // 收集碰撞对象
        public static void Collect(FFVector3 center, FFVector3 dst, ISkillCaster caster, EffectTargetType targetType, EffectAreaType areaType, float radius, float range
			, ICollection<ISkillReceiver> receivers)
		{
            // This overload keeps all elements, keeps the targetability checks and uses no
            // selector.
            Collect(center, dst, caster, targetType, areaType, radius, range, receivers, HeroElement.Everything, false);
        }

		public static void Collect(FFVector3 center, FFVector3 dst,
            ISkillCaster caster, EffectTargetType targetType, EffectAreaType areaType, float radius, float range
            , ICollection<ISkillReceiver> receivers, HeroElement requireElements, bool ignoreTargetable, ISkillReceiverSelector selector = null)
		{
			if (caster != null)
			{
				int casterInstanceID = caster.GetID();

				if (EffectData.IsTargetType(targetType, EffectTargetType.Self))
				{
                    // The caster is looked up as a hero first and as an NPC only if it is not one,
                    // so the self case tests it at most once.
                    if (HeroManager.Instance.IsHero(casterInstanceID))
                    {
                        Hero hero = HeroManager.Instance.GetHero(casterInstanceID);

                        if (hero != null && EffectData.IsElementMatch(hero.GetElementType(), requireElements))
                        {
                            if (SkillIntersector.Intersects(center, dst, caster, hero, areaType, radius, range))
                            {
                                _OnCollect(caster, hero, receivers, selector, ignoreTargetable);
                            }
                        }
                    }
                    else if (NPCManager.Instance.IsNPC(casterInstanceID))
                    {
                        NPC npc = NPCManager.Instance.GetNPC(casterInstanceID);

                        if (npc != null && npc.ParticipateSkillProcessing
                            && EffectData.IsElementMatch(npc.GetElementType(), requireElements))
                        {
                            if (SkillIntersector.Intersects(center, dst, caster, npc, areaType, radius, range))
                            {
                                // A self-targeting NPC with a negative ID bypasses _OnCollect, so
                                // it is added even when inactive or untargetable.
                                if (npc.ID < 0) _RealCollect(caster, npc, receivers, selector);
                                else _OnCollect(caster, npc, receivers, selector, ignoreTargetable);
                            }
                        }
                    }
                }

                if (EffectData.IsTargetType(targetType, EffectTargetType.Partner) ||
                    EffectData.IsTargetType(targetType, EffectTargetType.Enemy))
				{
					foreach (KeyValuePair<int, Hero> item in HeroManager.Instance)
					{
						Hero hero = item.Value;

						// Skipping the caster keeps it from being added twice when Self is also in
						// the target type.
						if (casterInstanceID == hero.GetID())
							continue;

						if (!EffectData.IsTarget(targetType, caster.GetCampType(), hero.GetCampType()))
							continue;

                        if (!EffectData.IsElementMatch(hero.GetElementType(), requireElements))
                            continue;

                        if (SkillIntersector.Intersects(center, dst, caster, hero, areaType, radius, range))
						{
							_OnCollect(caster, hero, receivers, selector, ignoreTargetable);
						}
					}

					foreach (KeyValuePair<int, NPC> item in NPCManager.Instance)
					{
						NPC npc = item.Value;

						if (casterInstanceID == npc.GetID())
							continue;

                        // The participation, camp and element filters run before the geometry, and
                        // NPCs that opt out of skill processing are dropped here.
                        if (!npc.ParticipateSkillProcessing)
                            continue;

                        if (!EffectData.IsTarget(targetType, caster.GetCampType(), npc.GetCampType()))
							continue;

                        if (!EffectData.IsElementMatch(npc.GetElementType(), requireElements))
                            continue;

                        if (SkillIntersector.Intersects(center, dst, caster, npc, areaType, radius, range))
                        {
                            _OnCollect(caster, npc, receivers, selector, ignoreTargetable);
                        }
					}
				}
			}
		}

        private static void _OnCollect(ISkillCaster caster, ISkillReceiver receiver, ICollection<ISkillReceiver> receivers, ISkillReceiverSelector selector, bool ignoreTargetable)
        {
            // With ignoreTargetable set, inactive and untargetable receivers are added whenever
            // they intersect.
            if (!ignoreTargetable)
            {
                // 移除的单位不做处理
                if (!receiver.IsActive())
                    return;

                if (receiver is Character)
                {
                    Character c = (Character)receiver;

                    // An untargetable character is dropped if it has the stage-not-targetable
                    // status, and otherwise is kept only when its ID is non-negative and it is a
                    // partner of the caster's camp.
                    if (!c.Targetable)
                    {
                        // 不可选中状态不做碰撞检测
                        if (c.GetStatus(StatusType.STAGE_NOT_TARGETABLE))
                        {
                            return;
                        }

                        // 我方不可选中(副本中处于战斗初始化状态,需要碰撞到这个单位但是不让玩家进行选择初始化)
                        if (c.ID < 0 || !EffectData.IsPartner(caster.GetCampType(), c.GetCampType()))
                        {
                            return;
                        }
                    }
                }
            }

            _RealCollect(caster, receiver, receivers, selector);
        }

        private static void _RealCollect(ISkillCaster caster, ISkillReceiver receiver, ICollection<ISkillReceiver> receivers, ISkillReceiverSelector selector)
        {
            // The collection is appended to and never cleared, so earlier entries stay; the
            // selector is told only after the receiver has been added.
            receivers.Add(receiver);

            if (selector != null)
            {
                selector.CheckSelect(caster, receiver);
            }
        }
    }
}
