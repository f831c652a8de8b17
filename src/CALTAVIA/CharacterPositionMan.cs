/*
 * Picks attack positions for characters on a circle around their target so attackers do not
 * overlap, and tracks each character's reserved spot. AllocatePosition first tries the point on
 * the attacker's side of the target, then sweeps alternately left and right around the circle,
 * widening the radius up to five times. Callers record the choice with StartMoveToAlloctedPos and
 * release it with StopMoveToAlloctedPos. Occupancy comes from two dictionaries keyed by character
 * ID: reserved spots for characters walking to one, and current positions for idle ones. Spawn and
 * death events add and remove entries.
 */
using System;
using System.Collections.Generic;

using Unique;
using Client;
using Client.Character;
using Client.StageUnits;
using CALTAVIA.Fight;
using Metadata;

using UnityEngine;

namespace CALTAVIA
{
	public class CharacterPositionMan : Singleton<CharacterPositionMan>
	{
		/// <summary>
		/// Reserved circle for one character at its allocated position.
		/// </summary>
		class PositionData
		{
			public float		radius;
			public FFVector3	position;
			public bool			vaild;
		}

		/// <summary>
		/// Reserved circles by character ID, filled by StartMoveToAlloctedPos and removed on death
		/// or Clear.
		/// </summary>
		Dictionary<int, PositionData> _positionDatas = new Dictionary<int, PositionData>();
		/// <summary>
		/// True while the character walks to a reserved spot; for false entries the character's
		/// current position is used instead.
		/// </summary>
		Dictionary<int, bool> _isCharacterMoving = new Dictionary<int, bool>();

		/// <summary>
		/// Default angular step of 12 degrees between candidate points on the circle.
		/// </summary>
		readonly float RadianStep = Mathf.PI / 15f;

		List<int> _tempList = new List<int>();

		public bool disableGizmo = false;

		/// <summary>
		/// Clear is hooked to the end of a fight only if a FightCoreMan instance exists at
		/// construction; the stage events register spawned characters and remove dead ones.
		/// </summary>
		public CharacterPositionMan()
		{
			if (Singleton<FightCoreMan>.Instance != null)
				Singleton<FightCoreMan>.Instance.OnEndFight += Clear;

			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpwan);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HeroDead, _OnHeroDead);
			Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HeroSpawn, _OnHeroSpwan);
		}

		//判断目标是否可移动
		public bool NeedReApplyPosition(Character target, Character attacker, FFVector3 alloctedPos, float stopDistance)
		{
			// Refreshes the attacker's stored radius. A new spot is needed when the reserved one
			// is farther than stopDistance from the target, lies on the other side of the target
			// from the attacker (negative dot product), or is blocked or unreachable.
			var dir = alloctedPos - target.Position;

			var pd = _positionDatas.GetEx(attacker.ID);
			if (pd != null)
			{
				pd.radius = attacker.VisualRadius;
			}

			if (dir.magnitude > stopDistance) // 攻击半径变化了
				return true;

			if (FFVector3.Dot(dir, attacker.Position - target.Position) < 0) // 怪物移动
				return true;

			return !_IsPositionAvailable(target, attacker.ID, alloctedPos, attacker.VisualRadius);
		}
		
		/// <summary>
		/// With a null character this returns false and allocatedPos stays zero; otherwise
		/// _ApplyPosition fills allocatedPos even when it fails.
		/// </summary>
		public bool AllocatePosition(Character attacker, Character target, float stopDistance, out FFVector3 allocatedPos, bool awayFromOrgPos = false)
		{
			allocatedPos = FFVector3.zero;
			if (attacker == null || target == null) return false;

			return _ApplyPosition(attacker, target, stopDistance, awayFromOrgPos, ref allocatedPos);
		}

		public void StopMoveToAlloctedPos(int characterID)
		{
			// The character stays in _isCharacterMoving as idle, so others avoid its current spot
			// whenever it is not in the MOVE state.
			_isCharacterMoving[characterID] = false;

			var pd = _positionDatas.GetEx(characterID);
			if (pd != null)
			{
				pd.vaild = false;
			}
		}

		public void StartMoveToAlloctedPos(Character character, FFVector3 alloctedPos, bool valid)
		{
			_isCharacterMoving[character.ID] = true;

			var pd = _positionDatas.GetEx(character.ID);
			if (pd == null)
			{
				pd = new PositionData();
				_positionDatas.Add(character.ID, pd);
			}

			pd.radius = character.VisualRadius;
			pd.position = alloctedPos;
			pd.vaild = valid;
		}

		public void Clear()
		{
			_positionDatas.Clear();
			_isCharacterMoving.Clear();
		}

		bool _IsPositionAvailable(Character target, int attackerID, FFVector3 pos, float radius)
		{
			if (_IsPositionReachable(target, pos, radius) && !_IsPositionOccupied(attackerID, pos, radius))
				return true;

			return false;
		}


		bool _IsPositionOccupied(int attackerID, FFVector3 pos, float radius)
		{
			// The attacker itself is skipped, and so are missing or inactive characters. Idle
			// characters in the MOVE state are also ignored, as are moving ones with no
			// reservation.
			foreach (var movingCharacter in _isCharacterMoving)
			{
				if (movingCharacter.Key == attackerID) continue;

				var character = Character.GetCharacter(movingCharacter.Key);

				if (character == null || !character.IsActive())
					continue;

				if (!movingCharacter.Value)
				{
					if (character.GetFSMState() != CharacterFSMStateType.MOVE)
						if (_IsCircleIntersect(character.Position, character.VisualRadius, pos, radius))
							return true;
				}
				else
				{
					if (_positionDatas.ContainsKey(movingCharacter.Key))
					{
						var positionData = _positionDatas[movingCharacter.Key];

						if (_IsCircleIntersect(positionData.position, character.VisualRadius, pos, radius))
							return true;
					}
				}
			}

			return false;
		}

		bool _IsPositionReachable(Character target, FFVector3 pos, float radius)
		{
			if (target == null) return false;

			FFVector3 targetPos = target.Position;

			// Checks with StageManager from the target's position along the offset to pos, using
			// the given radius.
			var ok = StageManager.IsReachable(targetPos, pos - targetPos, radius);
			return ok;
		}

		bool _IsCircleIntersect(FFVector3 center1, float radius1, FFVector3 center2, float radius2)
		{
			var dis = (center1 - center2).magnitude;
			// Circles that exactly touch do not count as intersecting.
			return dis < radius1 + radius2;
		}

		bool _ApplyPosition(Character attacker, Character target, float stopDistance, bool awayFromOrgPos, ref FFVector3 result)
		{
			#region 确定最佳点

			// The direction is flattened to the ground plane. posOfOptimal, the point on it at the
			// original stopDistance, is the fallback if every search fails.
			FFVector3 dir = attacker.Position - target.Position;
			dir.y = 0;
			dir.Normalize();

			float optimalRadian = _GetOptimalRadian(dir);

			if (awayFromOrgPos)
			{
				// Shifts the start angle to a random side by asin(1/stopDistance), capped at 0.5
				// radians; for example, stopDistance 4 gives about 0.25 radians.
				optimalRadian += _GetRandomSymbol() * Math.Min(0.5f, (float)Math.Asin(Math.Min(1f / stopDistance, 1f)));
			}

			FFVector3 posOfOptimal = dir * stopDistance + target.Position;

			#endregion

			bool ok = GetAvailablePosition(optimalRadian, attacker, target, stopDistance, ref posOfOptimal);

			int tryTimes = 0;
			// Each retry adds 0.5 to the radius, up to 2.5 in total. If all fail, result keeps the
			// straight-line point computed above, because a failed search leaves it untouched.
			while (!ok && tryTimes < 5)
			{
				tryTimes++;
				stopDistance += 0.5f;
				ok = GetAvailablePosition(optimalRadian, attacker, target, stopDistance, ref posOfOptimal);
			}

			result = posOfOptimal;
			return ok;
		}


		/// <summary>
		/// The angle turns from forward toward right, matching the angles built by
		/// _GetOptimalRadian.
		/// </summary>
		public FFVector3 GetDirection(float radian)
		{
			return FFVector3.forward * (float)Math.Cos(radian) + FFVector3.right * (float)Math.Sin(radian);
		}

		void _OnMonsterDead(StageEvent e)
		{
			var monsterDeadEvent = e as MonsterDeadEvent;
			if (monsterDeadEvent != null)
			{
				var instanceID = UnitTypeHelper.EncodeInstanceId(monsterDeadEvent.Info.MonsterType, monsterDeadEvent.Info.MonsterID);
				_RemoveAttacker(instanceID);
			}
		}

		void _OnMonsterSpwan(StageEvent e)
		{
			var monsterSpawnEvent = e as MonsterSpawnEvent;
			if(monsterSpawnEvent != null)
			{
				_isCharacterMoving[monsterSpawnEvent.monster.Character.ID] = false;
			}
		}

		void _OnHeroSpwan(StageEvent e)
		{
			var heroSpawnEvent = e as HeroSpawnEvent;
			if(heroSpawnEvent != null)
			{
				_isCharacterMoving[heroSpawnEvent.hero.hero.ID] = false;
			}
		}

		void _OnHeroDead(StageEvent e)
		{
			var heroDeadEvent = e as HeroDeadEvent;
			if(heroDeadEvent != null)
			{
				_RemoveAttacker(heroDeadEvent.HeroID);
			}
		}

		void _RemoveAttacker(int attackerID)
		{
			_positionDatas.Remove(attackerID);
			_isCharacterMoving.Remove(attackerID);
		}

		float _GetOptimalRadian(FFVector3 dir)
		{
			// Angle is 0 to 180 degrees; a negative x mirrors it to 360 minus that, so the result
			// spans the full circle. For example, 90 degrees with negative x becomes 270 degrees,
			// which is 3π/2 radians.
			float angle = FFVector3.Angle(FFVector3.forward, dir);
			if (dir.x < 0) angle = 360 - angle;

			return angle * Mathf.Deg2Rad;
		}

		int _GetRandomSymbol()
		{
			// Returns +1 or -1 from the fight's random source.
			return Singleton<FightRandomMan>.Instance.RandomSingle() > 0.5 ? 1 : -1;
		}

		public bool GetAvailablePosition(float optimalRadian, Character attacker, Character target, float stopDistance, ref FFVector3 result)
		{
			if (attacker == null || target == null) return false;

			_tempList.Clear();

			var radian = optimalRadian;

			int loopTime = 0;
			var symbol = _GetRandomSymbol();

			// The step is at most π/15 and shrinks on larger circles so neighbouring candidates
			// stay about 0.4 apart. For example, stopDistance 2 gives asin(0.2) ≈ 0.201 radians
			// and maxLoopTime 15, covering nearly π on each side.
			float radianStep = Math.Min(RadianStep, FFMathf.Asin(0.4f / stopDistance));

			int maxLoopTime = (int)(Mathf.PI / radianStep);

			var alloctedPos = FFVector3.zero;
			while (loopTime < maxLoopTime)
			{
				// Tries the randomly chosen side first, then the mirrored angle; loop 0 checks
				// only the optimal angle itself.
				radian = optimalRadian + symbol * loopTime * radianStep;
				alloctedPos = target.Position + GetDirection(radian) * stopDistance;

				if (_IsPositionAvailable(target, attacker.ID, alloctedPos, attacker.VisualRadius))
				{
					break;
				}

				if (loopTime != 0)
				{
					radian = optimalRadian - symbol * loopTime * radianStep;
					alloctedPos = target.Position + GetDirection(radian) * stopDistance;

					if (_IsPositionAvailable(target, attacker.ID, alloctedPos, attacker.VisualRadius))
					{
						break;
					}
				}
				loopTime += 1;
			}

			// On failure, result is left untouched.
			if (loopTime >= maxLoopTime)
				return false;

			result = alloctedPos;

			return true;
		}

		public void OnDrawGizmos()
		{
			if (disableGizmo) return;

			var oldColor = Gizmos.color;
			foreach (var positionData in _positionDatas)
			{
				// Green marks characters walking to their reservation, gray marks idle ones.
				Gizmos.color = _isCharacterMoving[positionData.Key] ? Color.green : Color.gray;
				Gizmos.DrawSphere(positionData.Value.position, positionData.Value.radius);
			}
			Gizmos.color = oldColor;
		}
	}
}
