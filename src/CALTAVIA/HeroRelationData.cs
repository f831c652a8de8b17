
/*
 * Plain holder pairing a hero with one relation config, its relation group and two flags; it has
 * no logic.
 */
namespace CALTAVIA
{
    public class HeroRelationData
    {
        public DataHero Hero;
        public ConfHeroRelation Conf;
        public ConfHero.HeroRelationGroup Group;
        public bool OnlyShowGroupName;
        public bool IsActive;
    }
}
