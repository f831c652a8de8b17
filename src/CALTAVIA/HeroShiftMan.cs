/*
 * Supports shifting an owned hero into another configured hero. Shiftable hero configs are grouped
 * once by initial quality and ordered for display. The cost is looked up by the hero's grade and
 * quality, then chosen by comparing qualifications. The skill-upgrade costs that would be returned
 * are totalled. CommitHeroShift queues a network task. When the task is accepted, RecvHeroShift
 * applies the server result while the tracker records changes, then raises onHeroShiftSuccess with
 * those changed bonuses.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class HeroShiftMan : Bean<HeroShiftMan>
	{
		/// <summary>
		/// Raised only from RecvHeroShift, after the result has been applied, with the bonuses the
		/// tracker recorded.
		/// </summary>
		public FFAction<List<ConfBonus>> onHeroShiftSuccess = null;
		public int[] AllQualitys
		{
			get
			{
				return Config.Get<ConfHeroConst>().heroShiftQualitys;
			}
		}

		/// <summary>
		/// Built lazily on first access and never rebuilt. Keys are InitQuality values, and only
		/// configs with can_shift set are included.
		/// </summary>
		Dictionary<int, List<ConfHero>> optionalHeros = null;
		Dictionary<int, List<ConfHero>> AllOptionalHeros
		{
			get
			{
				if (optionalHeros == null)
				{
					optionalHeros = new Dictionary<int, List<ConfHero>>();
					IEnumerable<ConfHero> heroList = Config.ReadFullDict<ConfHero>().Values;
					foreach (ConfHero confHero in heroList)
					{
						if (confHero.can_shift)
						{
							if (optionalHeros.ContainsKey(confHero.InitQuality) == true)
							{
								optionalHeros[confHero.InitQuality].Add(confHero);
							}
							else
							{
								optionalHeros.Add(confHero.InitQuality, new List<ConfHero> { confHero });
							}
						}
					}
				}

				return optionalHeros;
			}
		}

		public List<ConfHero> GetOptionalHeroList(int quality)
		{
			List<ConfHero> list;
			if (AllOptionalHeros.TryGetValue(quality, out list) == true)
			{
				// Sorts the cached list in place and returns that same instance, so every caller
				// shares it. Troop status is read again each time the list is sorted.
				list.Sort(OptionalHeroSort);
				return list;
			}
			return null;
		}

		//返回1 left排在right后
		private static int OptionalHeroSort(ConfHero left, ConfHero right)
		{
			// Heroes in a troop come first. Ties are broken by higher InitQualification, then by
			// higher id. For example, two heroes outside a troop with qualifications 5 and 3 sort
			// with the 5 first.
			bool isLeftTroop = Bean<HeroMan>.Instance.IsInTroopByCfgId(left.id);
			bool isRightTroop = Bean<HeroMan>.Instance.IsInTroopByCfgId(right.id);

			if (isLeftTroop == isRightTroop)
			{
				if (left.InitQualification != right.InitQualification)
				{
					return right.InitQualification.CompareTo(left.InitQualification);
				}
				else
				{
					return right.id.CompareTo(left.id);
				}
				
			}
			else if (isLeftTroop)
			{
				return -1;
			}
			else
			{
				return 1;
			}
			
		}

		public ConfCost[] GetHeroShiftCost(DataHero hero, ConfHero dest)
		{
			// The config is keyed by the hero's grade, and the entry is picked by the hero's
			// InitQuality. The result is null when either the config or the entry is missing.
			var confShift = Config.Get<ConfHeroShift>(hero.grade, true);
			if (confShift != null)
			{
				foreach (var item in confShift.hero_shift_costs)
				{
					if (item.quality == hero.Conf.InitQuality)
					{
						// The destination's qualification picks the cost: equal_shift when it is
						// the same as the hero's, upper_shift when higher, lower_shift when lower.
						if (dest.InitQualification == hero.Conf.InitQualification)
						{
							return item.equal_shift;
						}
						else if (dest.InitQualification > hero.Conf.InitQualification)
						{
							return item.upper_shift;
						}
						else
						{
							return item.lower_shift;
						}
					}
				}
			}
			return null;
		}

		public static TempList<ConfBonus> GetHeroShiftReturn(DataHero hero)
		{
			TempList<ConfBonus> result = TempList<ConfBonus>.Alloc();
			for (int i = 0; i < hero.AllSkillIds.Length; i++)
			{
				int level = hero.GetSkillLevelByIndex(i);
				int skillId = hero.GetSkillId(i, true);
				ConfHeroSkillLevelUp confSkillCost = Config.Get<ConfHeroSkillLevelUp>(skillId, false);
				if (confSkillCost != null)
				{
					foreach (var confSkillData in confSkillCost.skillDatas)
					{
						// Only level entries below the hero's current skill level count. At skill
						// level 3, the entries for levels 1 and 2 are included.
						if (level > confSkillData.level)
						{
							foreach (ConfCost conf in confSkillData.costs)
							{
								// Costs with the same type and id are merged into one bonus by
								// adding their counts.
								var bonus = result.Find(x => x.bonus_type == conf.cost_type && conf.cost_id == x.bonus_id);
								if (bonus != null)
								{
									bonus.bonus_count += conf.cost_count;
								}
								else
								{
									result.Add(new ConfBonus { bonus_type = conf.cost_type, bonus_id = conf.cost_id, bonus_count = conf.cost_count });
								}
							}
						}
					}
				}
			}
		
			return result;
		}

		public void CommitHeroShift(long heroUuid, int destHeroId)
		{
			TaskHeroShift heroShift = new TaskHeroShift
			{
				destHeroId = destHeroId,
				originHeroUuid = heroUuid,
			};

			// The callback is registered before the task is queued.
			heroShift.OnFinish(RecvHeroShift);
			Bean<CALTAVIA.Net.TaskLayer>.Instance.AddTask(heroShift);
		}

		public void RecvHeroShift(NetworkTask t)
		{
			TaskHeroShift heroShift = t as TaskHeroShift;
			// Rejected tasks or missing results end here without raising onHeroShiftSuccess.
			if (heroShift != null && heroShift.IsAccpeted)
			{
				var _result = heroShift.GetResult() as TaskHeroShift.Result;
				if (_result != null)
				{
					// Tracking brackets the result application, so GetChangedBonuses reports the
					// changes made by this result.
					Bean<TrackerMan>.Instance.StartTrack();

					Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(_result.result, false, TrackingType.TRACKING_NONE, false, 0f);

					Bean<TrackerMan>.Instance.StopTrack();

					if (onHeroShiftSuccess != null) onHeroShiftSuccess(Bean<TrackerMan>.Instance.GetChangedBonuses());
				}
			}
		}
	}
}
