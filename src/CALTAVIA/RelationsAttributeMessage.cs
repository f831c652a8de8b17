/*
 * Collects attribute bonuses from a troop hero's relations of one requested type into a
 * caller-supplied map, for subclasses of this troop-member attribute message.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public abstract class RelationsAttributeMessage : TroopMemberAttributeMessage
	{
		protected RelationsAttributeMessage(int source, int troopIndex) : base(source, troopIndex)
		{}

		protected void FillRelationAttributes(IDictionary<AttributeType, double> map,
			ConfHeroRelation.HeroRelationType relationType)
		{
			var hero = Bean<HeroMan>.Instance.GetTroopHero(TroopIndex);
			// A troop index with no hero leaves the map unchanged.
			if (hero == null)
				return;

			var relationGroups = hero.Conf.hero_link_groups;
			ConfHeroRelation.RelationAttr attr = null;
			ConfHeroRelation relation = null;
			int[] relations = null;
			var relationId = 0;
			int len = 0;

			foreach (var t in relationGroups)
			{
				relations = t.hero_link_ids;
				if (relations == null)
					continue;

				len = relations.Length;
				for (var j = 0; j < len; j++)
				{
					relationId = relations[j];
					relation = Config.Get<ConfHeroRelation>(relationId, true);
					// Only ids that resolve to a relation config, match the requested type and are
					// active for this hero contribute.
					if (relation == null || relation.type != relationType ||
					    !Bean<HeroMan>.Instance.IsHeroRelationActive(hero, relationId)) continue;
					attr = Bean<HeroMan>.Instance.GetMostMatchedHeroRelationAttr(hero, relationId);
					// Ids are not deduplicated, so an id listed in two groups adds its attributes
					// twice.
					AddAttributes(map, attr.attrs);
				}
			}
		}
	}
}
