/*
 * Base for attribute messages aimed at heroes. Subclasses fix the source code and use SelectHeroes
 * to add the heroes that receive the bonus.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public abstract class HeroAttributeMessage : AttributeMessage, IHeroAttributeMessage
	{
		public abstract void SelectHeroes(IList<DataHero> heroList);
		protected HeroAttributeMessage(int source) : base(AttributeTarget.Hero, source) { }
	}
}
