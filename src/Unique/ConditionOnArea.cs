/*
 * Condition that tests whether target actors stand inside or outside a stage area, requiring
 * either any one or all of them to match. The area shape is built once after construction from the
 * current stage's metadata. If that lookup fails, a warning is logged and every calculation
 * returns false. The check covers the descriptor's listed targets, then the host's leader hero and
 * eligible partner heroes when the descriptor asks for them.
 */
namespace Unique
{
	using Metadata;
	using UnityEngine;
	using Unique.StageUnits;
	using Client;
	using Client.Character;
	using Client.StageUnits;
	using CALTAVIA;
	using CALTAVIA.Fight;

	public class ConditionOnArea : Condition<OnAreaDescriptor> 
	{
		MathUtility.IShape _area;

		protected override void _OnBuildCompleted()
		{
			AreaUnitMetadata meta = StageManager.Instance.CurrentStage.template.GetStageUnitMetadata(StageUnitMetadataType.AreaUnit, _descriptor.areaObject.id) as AreaUnitMetadata;

			if(meta == null)
			{
				LogMan.Warning("@关卡策划，Area(id={0}) 不存在, ai id={1}", _descriptor.areaObject.id, _context.subFSM.stageUnit.AITemplateID);
				return;
			}
			else 
			{
				_area = meta.shape.CreateInstance();
			}
		}

		protected override bool _CalculateImpl()
		{						
			if(_area == null)
				return false;

			// The position result each unit must give: true for In, false for Out.
			bool inside_or_outside = _descriptor.in_or_out == Area_In_Or_Out.In;
			bool any = _descriptor.any_or_all == Area_Any_Or_All.Any;

			for(int i = 0; i < _descriptor.targets.Count; ++i)
			{
				ObjectData obj = _descriptor.targets[i];
				IActor actor = _finder.GetActor(obj);
				// Actors that cannot be found are skipped in both modes. A missing transform below
				// is handled differently: it fails All mode at once.
				if(actor == null)
				{					
					continue;
				}						

				ITransformObject transform = StageUnitManager.Instance.GetSimpleTransformObject(actor.GetObjectData());

				if(transform == null)
				{   
					LogMan.WarningOnce("AI id = {0}, 找不到ConditionOnArea的目标物体{1}", _context.subFSM.stageUnit.AITemplateID, obj.ToString () );
					if(!any)  // 全部满足时, 找不到目标, 直接返回Fasle
						return false;
					
					continue;
				}

				if(any)
				{
					if(_CheckInShape(transform) == inside_or_outside)
					{
						return true;
					}
				}
				else
				{
					if(_CheckInShape(transform) != inside_or_outside)
					{
						// 至少有一个不满足，直接返回
						return false;
					}
				}

			}

			using(TempList<ITransformObject> comps = TempList<ITransformObject>.Alloc())
			{
				if(_descriptor.includeLeaderHero)
				{
					Hero host_leader_hero =  HeroManager.Instance.GetHostLeader();
					if(host_leader_hero.stageUnit != null)
					{
						comps.Add(host_leader_hero.stageUnit.GetTransformObject());
					}
				}

				if(_descriptor.includePartners)
				{
					HostPlayer current_host_player = PlayerManager.Instance.GetHostPlayer();
					for(int i = 0; i < Player.HeroNum; ++i)
					{
						Hero hero = current_host_player.GetHero(i);
						if(hero == null || hero.IsLeader() || hero.IsOffBattle() || hero.HPIsZero())
							continue;

						if(hero.stageUnit == null)
							continue;

						comps.Add(hero.stageUnit.GetTransformObject());	
					}
				}

				for(int j = 0; j < comps.Count; ++j)
				{
					ITransformObject c = comps[j];

					if(any)
					{
						if(_CheckInShape(c) == inside_or_outside)
						{
							return true;
						}
					}
					else
					{
						if(_CheckInShape(c) != inside_or_outside)
						{
							// 至少有一个不满足，直接返回
							return false;
						}
					}				
				}			
			}

			// Reached only when no unit decided the result early. Any found no match and returns
			// false; All found no mismatch and returns true, including when there were no units at
			// all.
			return !any;
		}

		protected override void _Stop()
		{
		}

		private bool _CheckInShape( ITransformObject transform )
		{
			FFVector3 pos = transform.GetPosition();
			return MathUtility.PointInRegion(pos, _area );			
		}
	}
}
