using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// A hero of another player (or a robot) as the server describes it: owner, names, fight
    /// power, captain grade and skills come with the data instead of from the local managers, and
    /// the server's real attribute values are used as they are.
    /// </summary>
    public class RemotePlayerDataHero : DataHero
    {
        private PlayerId ownerId;
        private bool isMainHero;
        private long fightPower;
        private long potentialScore;
        private int captainGrade;
        private List<int> captainSkills;
        private bool attributeTest;

        public RemotePlayerDataHero(PlayerId ownerId)
        {
            this.ownerId = ownerId;
        }

        public RemotePlayerDataHero(long roleId, int serverId)
            : this(new PlayerId(roleId, serverId))
        {
        }

        public int ChangeNpcId { get; set; }
        public string HeroName { get; set; }
        public string PlayerName { get; set; }

        public override bool IsMainHero
        {
            get { return isMainHero; }
        }

        public override bool IsLocal
        {
            get { return false; }
        }

        public override PlayerId OwnerId
        {
            get { return ownerId; }
        }

        /// <summary>
        /// The main hero goes by its player's hero name; the others by their config name.
        /// </summary>
        public override string Name
        {
            get { return isMainHero && !string.IsNullOrEmpty(HeroName) ? HeroName : Conf.Name; }
        }

        public override string NameWithColor
        {
            get { return Name.GetColoredStrFromQuality(Quality); }
        }

        public override string OwnerName
        {
            get { return PlayerName; }
        }

        public override long FightPower
        {
            get { return fightPower; }
        }

        public override long PotentialScore
        {
            get { return potentialScore; }
        }

        public override int CaptainGrade
        {
            get { return captainGrade; }
        }

        /// <summary>
        /// Server values are taken as they are, unless the attributes were worked out here (robots).
        /// </summary>
        public override bool UseRealAttribute
        {
            get { return !attributeTest; }
        }

        protected override TempList<int> CaptainSkillIds
        {
            get
            {
                if (captainSkills == null)
                    return base.CaptainSkillIds;
                var result = TempList<int>.Alloc();
                result.AddRange(captainSkills);
                return result;
            }
        }

        public void SetPlayerID(PlayerId id)
        {
            ownerId = id;
        }

        public void SetMainHeroFlag(bool flag)
        {
            isMainHero = flag;
        }

        public void SetFightPower(long value)
        {
            fightPower = value;
        }

        public void SetPotentialScore(long value)
        {
            potentialScore = value;
        }

        public void SetCaptainGrade(int grade)
        {
            captainGrade = grade;
        }

        public void SetCaptainSkill(List<int> skills)
        {
            captainSkills = skills;
        }

        /// <summary>
        /// Fills the attributes from the robot tables at this hero's level.
        /// </summary>
        public void SetRobotAttributes()
        {
            ProcessAttributeMessage(RobotAttributeMessage.New(cfgId, level));
            DigestAttributeChanges();
        }

        public void SetRemotePlayerRealAttributeValue(RealAttributeType type, double value)
        {
            RealData.SetRemoteHeroValue(type, value);
        }

        public void SetAttributeTestFlag()
        {
            attributeTest = true;
        }
    }
}
