/*
 * Tracks one captain by its hero config id: the config-backed properties are looked up on every
 * read, while status, uuid, grade, level and exp are written only through the two refresh methods.
 * A captain starts unobtained. RefreshContent marks it obtained and sets its uuid along with its
 * progress, whereas RefreshParticalContent updates grade, level and exp and leaves status and uuid
 * as they were. NumOfNewIndicator combines these fields with CaptainTool checks to tell whether an
 * action is available now.
 */
namespace CALTAVIA
{
    public class DataCaptain
    {
        public int CaptainId; // hero config id

        public ConfCaptainUpgrade UpgradeConf { get { return Config.Get<ConfCaptainUpgrade>(CaptainId, true); } }
        public ConfHero HeroConf { get { return Config.Get<ConfHero>(CaptainId, true); } }
        /// <summary>
        /// HeroElement and Quality fall back to 0, and the name to an empty string, when no
        /// ConfHero exists for CaptainId.
        /// </summary>
        public int HeroElement { get { return HeroConf?.hero_element ?? 0; } }
        public string HeroNameWithColor { get { return HeroConf?.NameWithColor ?? ""; } }
        public int Quality { get { return HeroConf?.InitQuality ?? 0; } }
        /// <summary>
        /// When HeroMan holds no hero with this config id, the getter returns a fake hero created
        /// from CaptainId instead, and it does so again on each read.
        /// </summary>
        public DataHero Hero
        {
            get
            {
                DataHero hero = Bean<HeroMan>.Instance.GetHeroByCfgId(CaptainId, true);
                if (hero != null) return hero;
                else { return Bean<HeroMan>.Instance.CreateFakeHero(CaptainId); }
            }
        }
        public string DataHeroNameWithColor { get { return Hero?.NameWithColor ?? ""; } }

        public CaptainStatus CaptainStatus = CaptainStatus.CAPTAIN_UNOBTAINED;

        public long uuid = 0;   //captain unique id
        public int level = 0;   //level

        public long exp = 0;    //exp
        public int grade = 0;   //grade

        public DataCaptain(int captainId)
        {
            CaptainId = captainId;
            CaptainStatus = CaptainStatus.CAPTAIN_UNOBTAINED;
        }

        public void RefreshContent(long uuid, int grade, int level, long exp)
        {
            CaptainStatus = CaptainStatus.CAPTAIN_OBTAINED;

            this.uuid = uuid;
            this.grade = grade;
            this.level = level;
            this.exp = exp;
        }

        public void RefreshParticalContent(int grade, int level, long exp)
        {
            this.grade = grade;
            this.level = level;
            this.exp = exp;
        }

        /// <summary>
        /// Result is 0 or 1. An obtained captain not yet at max grade and level counts when it can
        /// upgrade and both the upgrade cost and conditions are met, or, when it cannot upgrade,
        /// when the level-up cost is enough; unobtained captains always give 0.
        /// </summary>
        public int NumOfNewIndicator()
        {
            int numOfNewIndicator = 0;

            if (CaptainStatus == CaptainStatus.CAPTAIN_OBTAINED)
            {
                if (!CaptainTool.CaptainGradeAndLevelMax(this))
                {
                    if (CaptainTool.CaptainCanUpgrade(this))
                    {
                        if (CaptainTool.CaptainUpgradeCostEnough(this) && CaptainTool.CaptainUpgradeConditionsSatisfied(this))
                            ++numOfNewIndicator;
                    }
                    else
                    {
                        if (CaptainTool.CaptainLevelUpCostEnough(this))
                            ++numOfNewIndicator;
                    }
                }
            }

            return numOfNewIndicator;
        }
    }
}
