/*
 * Keeps the client-side hero-trial state: a reward calculator per chapter, the cleanout and round
 * counters, the current level, the awarded chapter ids and the assist data. Init builds the
 * chapters from HeroTrialMan's chapter-to-level table. SetData then copies the counters from a
 * received instance and resets a stored local-settings flag when the round has changed. Clear
 * empties the collections but leaves the counters and the partner untouched.
 */
namespace CALTAVIA
{
    using LANRAREL.Realm;
    using System.Collections.Generic;

    public class DataHeroTrialRun
    {
        private List<AssistData> assistApplicantDatas = new List<AssistData>();
        private AssistData partnerAssistData;
        /// <summary>
        /// Keyed by chapter id and filled by Init.
        /// </summary>
        public Dictionary<int, DataHeroTrialChapter> chapterStatus = new Dictionary<int, DataHeroTrialChapter>();
        private int heroTrialBuyCleanoutCount;
        private int heroTrialCleanoutCount;
        private int heroTrialLevelId;
        private int heroTrialRoundCount;
        private List<int> awardedChapterId = new List<int>();

        public void Clear()
        {
            this.chapterStatus.Clear();
            this.awardedChapterId.Clear();
            this.AssistApplicantDatas.Clear();
        }

        /// <summary>
        /// Returns null for an unknown chapter id. Otherwise it returns a list recomputed on every
        /// call.
        /// </summary>
        public List<ConfBonus> GetChapterRewards(int chapId)
        {
            if (this.chapterStatus.ContainsKey(chapId))
            {
                return this.chapterStatus[chapId].GetRewards();
            }
            return null;
        }

        /// <summary>
        /// Run this before GetChapterRewards, because chapterStatus is empty until Init fills it.
        /// </summary>
        public void Init()
        {
            this.chapterStatus.Clear();
            Dictionary<int, List<HeroTrialMan.HeroTrialNumericalData>>.Enumerator enumerator = Bean<HeroTrialMan>.Instance.dicChapIdToNumDatas.GetEnumerator();
            // One scratch list serves all chapters. Clearing it each pass is safe because the
            // DataHeroTrialChapter constructor copies the ids.
            List<int> levelIds = new List<int>();
            while (enumerator.MoveNext())
            {
                levelIds.Clear();
                if (!this.chapterStatus.ContainsKey(enumerator.Current.Key))
                {
                    List<HeroTrialMan.HeroTrialNumericalData> chapterLevels = enumerator.Current.Value;
                    for (int i = 0; i < chapterLevels.Count; i++)
                    {
                        levelIds.Add(chapterLevels[i].levelId);
                    }
                    this.chapterStatus.Add(enumerator.Current.Key, new DataHeroTrialChapter(levelIds));
                }
            }
        }

        /// <summary>
        /// Takes the awarded-chapter list by reference from income, so later changes to either
        /// object are seen by both.
        /// </summary>
        public void SetData(DataHeroTrialRun income)
        {
            this.heroTrialCleanoutCount = income.heroTrialCleanoutCount;
            this.heroTrialBuyCleanoutCount = income.heroTrialBuyCleanoutCount;
            this.awardedChapterId = income.AwardedChapterId;
            // The round is stored before the comparison below, so it is checked against the new
            // round.
            this.HeroTrialRoundCount = income.HeroTrialRoundCount;
            if (Bean<SettingsMan>.Instance.dataSaveLocal != null)
            {
                bool roundChanged = Bean<SettingsMan>.Instance.dataSaveLocal.heroTrialLastRount != this.HeroTrialRoundCount;
                bool openedHeroTrialWindow = Bean<SettingsMan>.Instance.dataSaveLocal.openedHeroTrialWindow;
                // The stored window-opened flag is reset and saved only when the round differs
                // from the saved last round and the flag is set.
                if (roundChanged && openedHeroTrialWindow)
                {
                    Bean<SettingsMan>.Instance.dataSaveLocal.openedHeroTrialWindow = false;
                    Bean<SettingsMan>.Instance.SaveLocal();
                }
            }
            this.HeroTrialLevelId = income.HeroTrialLevelId;
        }

        public List<AssistData> AssistApplicantDatas
        {
            get
            {
                return this.assistApplicantDatas;
            }
        }

        public AssistData PartnerAssistData
        {
            get
            {
                return this.partnerAssistData;
            }
            set
            {
                this.partnerAssistData = value;
            }
        }

        public int PlayingLevelId { get; set; }

        public int HeroTrialBuyCleanoutCount
        {
            get
            {
                return this.heroTrialBuyCleanoutCount;
            }
            set
            {
                this.heroTrialBuyCleanoutCount = value;
            }
        }
        public List<int> AwardedChapterId
        {
            get
            {
                return this.awardedChapterId;
            }
            set
            {
                this.awardedChapterId = value;
            }
        }

        public int HeroTrialCleanoutCount
        {
            get
            {
                return this.heroTrialCleanoutCount;
            }
            set
            {
                this.heroTrialCleanoutCount = value;
            }
        }

        public int HeroTrialRoundCount
        {
            get
            {
                return this.heroTrialRoundCount;
            }
            set
            {
                this.heroTrialRoundCount = value;
            }
        }

        public int HeroTrialLevelId
        {
            get
            {
                return this.heroTrialLevelId;
            }
            set
            {
                this.heroTrialLevelId = value;
            }
        }

        /// <summary>
        /// One assist candidate: a role uuid, a level id, an online flag and optional server assist
        /// info.
        /// </summary>
        public class AssistData
        {
            private bool isOnline;
            public long uuid;
            public int levelId;
            private GHeroTrialAssistInfo gInfo;

            public AssistData(long uuid, int levelId = 0)
            {
                this.uuid = uuid;
                this.levelId = levelId;
                // Online is derived from levelId at construction, so levelId 0 gives offline. The
                // IsOnline setter can change it later.
                this.isOnline = levelId != 0;
            }

            /// <summary>
            /// Chains to the first constructor, then stores the info.
            /// </summary>
            public AssistData(long uuid, GHeroTrialAssistInfo info, int levelId = 0)
                : this(uuid, levelId)
            {
                this.gInfo = info;
            }
            public bool IsOnline
            {
                get
                {
                    return this.isOnline;
                }
                set
                {
                    this.isOnline = value;
                }
            }
            public GHeroTrialAssistInfo GInfo
            {
                get
                {
                    return this.gInfo;
                }
                set
                {
                    this.gInfo = value;
                }
            }

        }
        
        /// <summary>
        /// Holds the uuid of an assisting role.
        /// </summary>
        public class DataHeroTrialAssistantInfo
        {
            /// <summary>
            /// 协助者uuid
            /// </summary>
            public long roleUUid;
        }



        /// <summary>
        /// Possible states of an assistant, named by the enum members.
        /// </summary>
        public enum AssistantState
        {
            NotAssistant,
            AssistingOther,
            NotOnline
        }
    }
}
