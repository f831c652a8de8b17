/*
 * Gathers skill receivers for a caster. It considers the caster itself and then every hero and
 * every NPC, dropping those that fail the target-type, camp or activity checks. Each survivor is
 * tested against a circle or rectangle area and a targetability rule before it is added to the
 * caller's collection. Collect drives the scan, Intersects picks the shape and _OnCollect applies
 * the final admission rules. Body sizes come from the actor radius, widened to the character's
 * Radius when its data sets CollideWithCollisionBox, and the geometry is delegated to
 * SkillIntersector.
 */
using System;
using System.Collections.Generic;

using Client.Character;


namespace CALTAVIA.Fight
{
	// 技能碰撞收集器
	public static class SkillCollisionCollector
	{
		// 收集碰撞对象
		public static void Collect(FFVector3 center, FFVector3 dst, ISkillCaster caster, EffectTargetType targetType, EffectAreaType areaType, float radius, float range
			, ICollection<ISkillReceiver> receivers)
		{
			// A null caster adds nothing, and receivers is only appended to, never cleared.
			if (caster != null)
			{
				int casterInstanceID = caster.GetID();

				if (EffectData.IsTargetType(targetType, EffectTargetType.Self))
				{
					// A null result here is rejected by the receiver check in Intersects, so
					// nothing is added for the self case.
					Character character = Character.GetCharacter(casterInstanceID);

					if (Intersects(center, dst, caster, character, areaType, radius, range))
					{
						_OnCollect(caster, character, receivers);
					}
				}

                if (EffectData.IsTargetType(targetType, EffectTargetType.Partner) ||
                    EffectData.IsTargetType(targetType, EffectTargetType.Enemy))
				{
					foreach (KeyValuePair<int, Hero> item in HeroManager.Instance)
					{
						Hero hero = item.Value;

						// Skipping the caster's own ID keeps it from being added a second time
						// when the target type also includes Self.
						if (casterInstanceID == hero.GetID())
							continue;

						if (!EffectData.IsTarget(targetType, caster.GetCampType(), hero.GetCampType()))
							continue;

						if (Intersects(center, dst, caster, hero, areaType, radius, range))
						{
							_OnCollect(caster, hero, receivers);
						}
					}

					foreach (KeyValuePair<int, NPC> item in NPCManager.Instance)
					{
						NPC npc = item.Value;

						if (casterInstanceID == npc.GetID())
							continue;

						if (!EffectData.IsTarget(targetType, caster.GetCampType(), npc.GetCampType()))
							continue;

						if (Intersects(center, dst, caster, npc, areaType, radius, range))
						{
							_OnCollect(caster, npc, receivers);
						}
					}
				}
			}
		}

		// 是否相交
		public static bool Intersects(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver, EffectAreaType areaType
			, float radius, float range)
		{
			// Inactive receivers, and NPCs that opt out of skill processing, never intersect
			// whatever the shape.
			if (receiver == null || !receiver.IsActive())
				return false;

			if (receiver is NPC)
			{
				if (!((NPC)receiver).ParticipateSkillProcessing)
					return false;
			}

			// Only Circle and Rectangle are tested; None, Sector, Ring and any other value return
			// false here.
			switch (areaType)
			{
				case EffectAreaType.None:
					break;
				case EffectAreaType.Circle:
					return IntersectsCircle(center, dst, caster, receiver);
				case EffectAreaType.Sector:
					break;
				case EffectAreaType.Rectangle:
					return IntersectsRectangle(center, dst, caster, receiver, radius, range);
				case EffectAreaType.Ring:
					break;
			}
			return false;
		}

		private static void _OnCollect(ISkillCaster caster, ISkillReceiver receiver, ICollection<ISkillReceiver> receivers)
		{
            // An untargetable character is dropped if it has the stage-not-targetable status, and
            // otherwise is kept only when its ID is non-negative and it is a partner of the
            // caster's camp, so allies can still be hit while they cannot be selected.
            if (receiver is Character)
			{
                Character c = (Character)receiver;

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
            // Receivers whose GetID is zero or below are never added, even if every earlier check
            // passed.
            if (receiver != null && receiver.GetID() > 0) receivers.Add(receiver);
		}

		#region -- 圆形碰撞

        // 圆形碰撞
        // 需要碰撞体，不考虑朝向
        private static bool IntersectsCircle(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver)
        {
            // 获取碰撞信息
            FFVector3 pos = receiver.GetActorPosition();
            // Each side's body radius is its actor radius, raised to Character.Radius when
            // CollideWithCollisionBox is set and that value is larger; e.g. actor radius 0.5 with
            // Radius 1.2 gives 1.2.
            float radius = caster.GetActorRadius();
            if (caster is Character)
            {
                if (((Character)caster).GetCharacterData().CollideWithCollisionBox)
                {
                    radius = Math.Max(caster.GetActorRadius(), ((Character)caster).Radius);
                }
            }
            float receiverRadius = receiver.GetActorRadius();
            if (receiver is Character)
            {
                if (((Character)receiver).GetCharacterData().CollideWithCollisionBox)
                {
                    receiverRadius = Math.Max(receiver.GetActorRadius(), ((Character)receiver).Radius);
                }
            }

            // The width is only the sum of the two body radii, because the effect's radius and
            // range are not passed for circles; e.g. caster 0.5 plus receiver 0.8 sweeps a 1.3
            // capsule from center to dst.
            return SkillIntersector.IntersectsCircle(center, dst, pos, radius + receiverRadius);
        }

		#endregion

        #region -- 矩形碰撞

        // 矩形碰撞
        // 需要碰撞体，需要朝向
        private static bool IntersectsRectangle(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver, float length, float range)
		{
			// 获取碰撞信息
			FFVector3 pos = receiver.GetActorPosition();
            float radius = caster.GetActorRadius();
            if (caster is Character)
            {
                if (((Character)caster).GetCharacterData().CollideWithCollisionBox)
                {
                    radius = Math.Max(caster.GetActorRadius(), ((Character)caster).Radius);
                }
            }
            float receiverRadius = receiver.GetActorRadius();
            if (receiver is Character)
            {
                if (((Character)receiver).GetCharacterData().CollideWithCollisionBox)
                {
                    receiverRadius = Math.Max(receiver.GetActorRadius(), ((Character)receiver).Radius);
                }
            }
			// The effect's radius argument arrives here as the rectangle length, range widens its
			// sides, and the caster's facing orients it.
			float radiusTotal = radius + receiverRadius;
			FFRotation1 rot = caster.GetActorRotation();

			// 判定位置是否在矩形内
			return SkillIntersector.IntersectsRectangle(center, dst, length, range, rot, pos, radiusTotal);
		}

		#endregion
	}
}
