/*
 * HeroFinder cycles through the troop's hero slots to find the next or previous hero that holds a
 * matching item. The public FindHero sets the step direction and the filter as fields, then the
 * private overload walks the other slots with wrap-around. For each occupied slot it tries the
 * preferred position before the rest. ItemGetter supplies the item for a given slot and position.
 */
using System;

namespace CALTAVIA.Game
{
	public static class EquipmentAndTreasureCommonTool
	{
		public class HeroFinder<T> where T : DataItem
		{
			private Func<int, int> GenIndex;
			private Func<T, bool> filter;
			private Func<int, int, T> ItemGetter;
			/// <summary>
			/// Number of item positions tried per hero, 0 up to countPerHero - 1.
			/// </summary>
			private int countPerHero;

			public HeroFinder(Func<int, int, T> itemGetter, int countPerHero)
			{
				this.countPerHero = countPerHero;
				ItemGetter = itemGetter;
			}

			/// <summary>
			/// Every slot except the current one is visited, e.g. 4 steps when there are 5 heroes
			/// per troop.
			/// </summary>
			private int NoNeedCountSelf(int heroPerTroop)
			{
				return heroPerTroop - 1;
			}

			/// <summary>
			///     寻找英雄
			/// </summary>
			public bool FindHero(bool isNextHero, int currHeroIndex, ref int retHeroIndex, ref long uuId, int priorPosition,
				Func<T, bool> filter)
			{
				if (isNextHero)
					GenIndex = FindNextIndexFunc;
				else
					GenIndex = FindPreIndexFunc;

				this.filter = filter;

				return FindHero(currHeroIndex, ref retHeroIndex, ref uuId, priorPosition);
			}

			private bool FindHero(int currHeroIndex, ref int retHeroIndex, ref long uuId, int priorPosition)
			{
				var heroPerTroop = Config.heroconst.hero_count_per_troop;
				// Adding heroPerTroop keeps the index non-negative when stepping back. With 5 per
				// troop and current slot 3, next visits 4, 0, 1, 2 and previous visits 2, 1, 0, 4.
				var heroIndex = currHeroIndex + heroPerTroop;
				var countLoop = NoNeedCountSelf(heroPerTroop);
				for (var i = 0; i < countLoop; ++i)
				{
					heroIndex = GenIndex(heroIndex);
					var index = heroIndex % heroPerTroop;
					if (DoesHeroHaveItemWeRequired(index, priorPosition, ref uuId))
					{
						retHeroIndex = index;
						return true;
					}
				}
				return false;
			}

			public static int FindPreIndexFunc(int num)
			{
				return --num;
			}

			public static int FindNextIndexFunc(int num)
			{
				return ++num;
			}

			/// <summary>
			/// A null filter accepts any item that ItemGetter returns.
			/// </summary>
			private bool MapFilter(T item)
			{
				if (filter == null)
				{
					return true;
				}
				return filter(item);
			}

			private bool FilterOnPosition(int heroIndex, int priorPosition, ref long itemUUid)
			{
				var item = ItemGetter(heroIndex, priorPosition);

				if (item == null)
				{
					return false;
				}
				if (MapFilter(item))
				{
					itemUUid = item.uuid;
					return true;
				}
				return false;
			}

			/// <summary>
			/// The uuid is cleared first, so a checked slot without a match leaves it 0, and empty
			/// troop slots are skipped. The prior position is tried before every other position.
			/// </summary>
			public bool DoesHeroHaveItemWeRequired(int heroIndex, int priorPosition, ref long itemUUid)
			{
				itemUUid = 0;
				if (Bean<HeroMan>.Instance.IsTroopHeroIndexEmpty(heroIndex))
				{
					return false;
				}
				if (FilterOnPosition(heroIndex, priorPosition, ref itemUUid))
				{
					return true;
				}
				for (var position = 0; position < countPerHero; ++position)
				{
					if (position == priorPosition)
					{
						continue;
					}
					if (FilterOnPosition(heroIndex, position, ref itemUUid))
					{
						return true;
					}
				}
				return false;
			}
		}
	}
}
