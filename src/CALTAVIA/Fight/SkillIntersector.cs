/*
 * Decides whether a receiver lies inside a skill's area on the horizontal plane, treating each
 * shape as swept from the effect center to the destination point. The public Intersects dispatches
 * by area type to private wrappers, which read the receiver's position and pad the effect size
 * with body radii before calling the point tests. Circles become a capsule, and sectors become a
 * wedge at both ends plus a band between them. Rectangles are a box aligned to the caster's facing
 * at one or both ends, and rings are an annulus at both ends plus two side strips. When center and
 * dst coincide horizontally, only the shape at center counts.
 */
using System;
using Client.Character;


namespace CALTAVIA.Fight
{
	// 技能效果碰撞判定器
	public static class SkillIntersector
	{
		#region -- 圆形相交

		// 判定点是否在圆内
		public static bool IntersectsCircle(FFVector3 center, FFVector3 dst, FFVector3 pos, float radius)
		{
			// 直接判定是否圆相交
			FFVector3 deltaPos = pos - center;
			FFVector2 pos2D = new FFVector2(deltaPos.x, deltaPos.z);
			// Squared distances on x and z avoid a square root, and height is ignored.
			if (pos2D.sqrMagnitude <= radius * radius) // 索引敌人碰撞体和中心
			{
				return true;
			}

			// 直接判定是否圆相交
			deltaPos = pos - dst;
			pos2D = new FFVector2(deltaPos.x, deltaPos.z);
			if (pos2D.sqrMagnitude <= radius * radius) // 索引敌人碰撞体和中心
			{
				return true;
			}

			// 判定是否圆与矩形相交
			FFVector3 delta = dst - center;
			delta.y = 0;
			float length = delta.magnitude;
			if (!Unique.ExtendedFloat.IsZero(length))
			{
				FFRotation1 qAngle = FFRotation1.LookAt(delta);

				// 判定位置是否在矩形内
				FFVector3 deltaPos2 = pos - center;
				deltaPos2.y = 0;

				// 计算旋转后的坐标
				FFVector3 deltaX = qAngle * FFVector3.forward;
				FFVector3 deltaY = qAngle * FFVector3.right;
				float magnitudeX = FFVector3.Dot(deltaPos2, deltaX.normalized);
				float magnitudeY = FFVector3.Dot(deltaPos2, deltaY.normalized);

				// The band runs from center to dst along the forward axis and radius to either
				// side, which together with the two end circles forms a capsule; e.g. on a 10-long
				// segment with radius 2, a point 5 along and 1.5 aside misses both end circles
				// (about 5.2 away) but lies in the band.
				if (magnitudeX >= 0 && magnitudeX <= length && magnitudeY >= -radius && magnitudeY <= radius)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region -- 矩形相交

		public static bool IntersectsRectangle(FFVector3 center, FFVector3 dst, float length, float range, FFRotation1 q, FFVector3 pos, float radius)
		{
			// 判定是否圆与矩形相交
			FFVector3 delta = dst - center;
			delta.y = 0;
			// len only decides whether the box is repeated at dst; the box length comes from
			// length and its orientation from q, not from the center-to-dst direction.
			float len = delta.magnitude;
			if (IntersectsRectangle(center, length, range, q, pos, radius))
			{
				return true;
			}

			if (!Unique.ExtendedFloat.IsZero(len))
			{
				if (IntersectsRectangle(dst, length, range, q, pos, radius))
				{
					return true;
				}
			}

			return false;
		}

		private static bool IntersectsRectangle(FFVector3 center, float length, float range, FFRotation1 q, FFVector3 pos, float radius)
		{
			// 判定位置是否在矩形内
			FFVector3 deltaPos = pos - center;

			// The bounds are strict and padded by radius on every side, plus range sideways; e.g.
			// length 5, range 1 and radius 0.5 accept forward offsets in (-0.5, 5.5) and side
			// offsets in (-1.5, 1.5).
			FFVector3 deltaX = q * FFVector3.forward;
			FFVector3 deltaY = q * FFVector3.right;
			float magnitudeX = FFVector3.Dot(deltaPos, deltaX.normalized);
			float magnitudeY = FFVector3.Dot(deltaPos, deltaY.normalized);

			// 取圆和矩形的交集（效果向前和向左右偏移radius）
			return (magnitudeX > -radius && magnitudeX < length + radius)
				&& (magnitudeY > -radius - range && magnitudeY < radius + range);
		}

		#endregion

		/// <summary>
		/// 判断是否相交
		/// </summary>
		/// <param name="center">效果中心点位置</param>
		/// <param name="dst">效果目标点位置</param>
		/// <param name="caster">效果释放者</param>
		/// <param name="receiver">效果承受者</param>
		/// <param name="areaType">效果的范围类型</param>
		/// <param name="radius">效果范围半径</param>
		/// <param name="range">效果作用边框范围</param>
		/// <returns>是否相交</returns>
		public static bool Intersects(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver, EffectAreaType areaType
			, float radius, float range)
		{
			// The receiver is dereferenced without a null check, so callers must pass a non-null
			// one; None and any unlisted type return false.
			switch (areaType)
			{
				case EffectAreaType.Circle:
					return IntersectsCircle(center, dst, caster, receiver, radius);
				case EffectAreaType.Sector:
					return IntersectsSector(center, dst, caster, receiver, radius, range);
				case EffectAreaType.Rectangle:
					return IntersectsRectangle(center, dst, caster, receiver, radius, range);
				case EffectAreaType.Ring:
					return IntersectsRing(center, dst, caster, receiver, radius, range);
			}
			return false;
		}

		#region -- 圆形碰撞

		private static bool IntersectsCircle(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver, float radius)
		{
			// 获取碰撞信息
			FFVector3 pos = receiver.GetActorPosition();
            // A Character caster contributes no body radius, while other casters add theirs; e.g.
            // radius 3 with a receiver of 0.5 gives 4.5 for a non-character caster of 1 and 3.5
            // for a character.
            float sradius = caster.GetActorRadius();
            if (caster is Character)
            {
                sradius = 0;
            }
			float radiusTotal = radius + sradius + receiver.GetActorRadius();

			return IntersectsCircle(center, dst, pos, radiusTotal);
		}

		#endregion

		#region -- 扇形碰撞

		private static bool IntersectsSector(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver, float radius, float angle)
		{
			// 获取碰撞信息
			FFVector3 pos = receiver.GetActorPosition();
			// angle is a fraction of π giving the wedge's half-angle: 0.25 is 45° to each side,
			// 0.5 a half circle, and 1 accepts every direction since cos π is -1.
			angle = Math.Max(0, Math.Min(angle, 1));			// 约束0-1
            float sradius = caster.GetActorRadius();
            if (caster is Character)
            {
                sradius = 0;
            }
			float radiusTotal = radius + sradius + receiver.GetActorRadius();

			// 效果中心点位置
			FFVector3 delta = dst - center;
			delta.y = 0;
			float len = delta.magnitude;
            // The wedge faces the caster's rotation, replaced by the center-to-dst direction when
            // the two points differ.
            FFRotation1 qAngle = caster.GetActorRotation();
			if (!Unique.ExtendedFloat.IsZero(len))
			{
				qAngle = FFRotation1.LookAt(delta);
			}

			// 和刷新中心点位置相交(左)
			FFVector3 deltaPos1 = pos - center;
			FFVector2 pos2D1 = new FFVector2(deltaPos1.x, deltaPos1.z);
			FFVector3 forward1 = qAngle * FFVector3.forward;
			FFVector2 forward2D1 = new FFVector2(forward1.x, forward1.z);
			forward2D1.Normalize();
			double cos1 = FFVector2.Dot(pos2D1.normalized, forward2D1);
			// A point passes when it is within the padded radius and its direction is within the
			// half-angle of forward; the same wedge, with the same facing, is then tried at dst.
			if (pos2D1.sqrMagnitude <= radiusTotal * radiusTotal && cos1 >= Math.Cos(angle * Math.PI)) // 索引敌人碰撞体和中心
			{
				return true;
			}

			// 和攻击方目标位置相交(右)
			FFVector3 deltaPos2 = pos - dst;
			FFVector2 pos2D2 = new FFVector2(deltaPos2.x, deltaPos2.z);
			FFVector3 forward2 = qAngle * FFVector3.forward;
			FFVector2 forward2D2 = new FFVector2(forward2.x, forward2.z);
			forward2D2.Normalize();
			float cosTheta2 = FFVector2.Dot(pos2D2.normalized, forward2D2);
			if (pos2D2.sqrMagnitude <= radiusTotal * radiusTotal && cosTheta2 >= Math.Cos(angle * Math.PI)) // 索引敌人碰撞体和中心
			{
				return true;
			}

			// 判定位置是否在矩形内(中间)
			if (!Unique.ExtendedFloat.IsZero(len))
			{
				FFVector3 deltaPos = pos - center;
				deltaPos.y = 0;

				// 计算旋转后的坐标
				FFVector3 forward = qAngle * FFVector3.forward;
				FFVector3 right = qAngle * FFVector3.right;
				float magnitudeX = FFVector3.Dot(deltaPos, forward.normalized);
				float magnitudeY = FFVector3.Dot(deltaPos, right.normalized);

				// 取圆和扇形的交集
				float r = radiusTotal * (float)Math.Cos(angle * Math.PI);
				float w = radiusTotal * (float)Math.Sin(angle * Math.PI);
				if (magnitudeX >= r && magnitudeX <= len + r && magnitudeY >= -w && magnitudeY <= w)
				{
					return true;
				}
			}

			return false;
		}

		#endregion

		#region -- 矩形碰撞

		private static bool IntersectsRectangle(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver, float length, float range)
		{
			// 获取碰撞信息
			FFVector3 pos = receiver.GetActorPosition();
            float radius = caster.GetActorRadius();
            if (caster is Character)
            {
                radius = 0;
            }
			float radiusTotal = radius + receiver.GetActorRadius();
            FFRotation1 rot = caster.GetActorRotation();

			// 判定位置是否在矩形内
			return IntersectsRectangle(center, dst, length, range, rot, pos, radiusTotal);
		}

		#endregion

		#region -- 环形碰撞

		private static bool IntersectsRing(FFVector3 center, FFVector3 dst, ISkillCaster caster, ISkillReceiver receiver, float radius1, float radius2)
		{
			// 获取碰撞信息
			FFVector3 pos = receiver.GetActorPosition();
			// The inner radius is capped at the outer one, so an inverted pair collapses to a ring
			// that accepts only points exactly at the padded outer distance.
			if (radius2 > radius1)
			{
				radius2 = radius1;
			}
            
            float radius = caster.GetActorRadius();
            if (caster is Character)
            {
                radius = 0;
            }
            // Both radii get the same padding; e.g. radius1 5, radius2 3 and 0.5 total padding
            // give 5.5 and 3.5, so a point 4 from an end passes and one 2 away does not.
            float radiusTotal1 = radius1 + radius + receiver.GetActorRadius();
            float radiusTotal2 = radius2 + radius + receiver.GetActorRadius();

			// 和刷新中心点位置相交(左)
			FFVector3 deltaPos1 = pos - center;
			FFVector2 pos2D1 = new FFVector2(deltaPos1.x, deltaPos1.z);
			if (pos2D1.sqrMagnitude <= radiusTotal1 * radiusTotal1
				&& pos2D1.sqrMagnitude >= radiusTotal2 * radiusTotal2) // 索引敌人碰撞体和中心
			{
				return true;
			}

			// 和攻击方目标位置相交(右)
			FFVector3 deltaPos2 = pos - dst;
			FFVector2 pos2D2 = new FFVector2(deltaPos2.x, deltaPos2.z);
			if (pos2D2.sqrMagnitude <= radiusTotal1 * radiusTotal1 
				&& pos2D2.sqrMagnitude >= radiusTotal2 * radiusTotal2) // 索引敌人碰撞体和中心
			{
				return true;
			}

			// 判定位置是否在矩形内(中间)
			FFVector3 delta = dst - center;
			delta.y = 0;
			float len = delta.magnitude;
			if (!Unique.ExtendedFloat.IsZero(len))
			{
				FFRotation1 qAngle = FFRotation1.LookAt(delta);

				// 判定位置是否在矩形内
				FFVector3 deltaPos = pos - center;
				deltaPos.y = 0;

				// 计算旋转后的坐标
				FFVector3 forward = qAngle * FFVector3.forward;
				FFVector3 right = qAngle * FFVector3.right;
				// Between the ends only the two side strips from the inner to the outer padded
				// radius count, so the ring's hollow is carried along the segment.
				float magnitudeX = FFVector3.Dot(deltaPos, forward.normalized);
				float magnitudeY = FFVector3.Dot(deltaPos, right.normalized);

				// 取圆和矩形的交集
				if (magnitudeX >= 0 && magnitudeX <= len 
					&& ((magnitudeY >= -radiusTotal1 && magnitudeY <= -radiusTotal2)
					|| (magnitudeY <= radiusTotal1 && magnitudeY >= radiusTotal2)))
				{
					return true;
				}
			}

			return false;
		}

        #endregion
    }
}
