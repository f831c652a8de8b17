/*
 * Exposes a hero fragment's config and the hero config whose id that fragment config names.
 */
namespace CALTAVIA
{
	using System;
	
	[Serializable]
	public class DataItemHeroFragment : DataItem
	{
		public ConfItemHeroFragment ConfFragment {
			get{ return Config.Get<ConfItemHeroFragment>(id); }
		}
		
        public ConfHero ComposedConfHero {
            get {
                return Config.Get<ConfHero>(ConfFragment.hero_id);
            }
        }

	}

}
