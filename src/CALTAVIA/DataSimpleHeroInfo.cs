/*
 * Describes one hero in a line-up, built either from another instance or from a live DataHero plus
 * its slot index, and duplicated through Clone.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	[System.Serializable]
    public class DataSimpleHeroInfo : System.ICloneable
    {
		public long uuid = 0;
		public int heroId = 0;
		public int heroLevel = 0;
		public int heroGrade = 0;
		public bool isMainHero = false;
		public int fightIndex = 0;
		public int heroUpStars = 0;
        public long fightPower = 0;
		public int augiteId = 0;

		public List<int> features = new List<int>();

        public DataSimpleHeroInfo() {}
        /// <summary>
        /// Copies the scalar fields only; features keeps the new empty list from its field
        /// initializer.
        /// </summary>
        public DataSimpleHeroInfo( DataSimpleHeroInfo copy )
	    {
			uuid = copy.uuid;
			heroId = copy.heroId;
			heroLevel = copy.heroLevel;
			heroGrade = copy.heroGrade;
            isMainHero = copy.isMainHero;
			fightIndex = copy.fightIndex;
			heroUpStars = copy.heroUpStars;
            fightPower = copy.fightPower;
            augiteId = copy.augiteId;
	    }

		/// <summary>
		/// isMainHero comes from asking HeroMan about this uuid, and fightIndex takes the slot
		/// index passed in by the caller.
		/// </summary>
		public DataSimpleHeroInfo(DataHero data, int idx)
		{
		    uuid = data.uuid;
			heroId = data.cfgId;
			heroLevel = data.level;
			heroGrade = data.grade;
			heroUpStars = data.upStar;
			isMainHero = Bean<HeroMan>.Instance.IsMain(data.uuid);
			fightIndex = idx;
            fightPower = data.FightPower; 
            augiteId = data.augiteId;
		}

		/// <summary>
		/// Gives the clone its own features list, so changes to one list do not show in the other.
		/// </summary>
		public object Clone()
		{
			var newObj = (DataSimpleHeroInfo)MemberwiseClone();
			if (features != null)
				newObj.features = new List<int>(features);
			return newObj;
		}
    }
}
