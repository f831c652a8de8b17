/*
 * Keeps the client-side view of the player's heroes. It answers queries over the shared
 * DataHeroRun store (roster, troop slots, assist slots, battle order) and works out relation,
 * destiny, evolve and level-up conditions from config. It also sends hero network tasks and
 * applies their accepted results. OnInit must run before anything else, because it fills net and
 * heroData and hooks the login, logout, role, config and captain events. Each Commit method
 * registers a Recv handler that writes the server result into heroData, posts fight-power and task
 * messages, then raises the matching FFAction event. Relation queries read RemoteHeroData when it
 * is set, so the same code can judge a lineup supplied by a TroopDataProvider, and roster changes
 * mark the assist relation-count cache dirty for a lazy rebuild.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    // Hero manager
    // Manage all hero which owed by player
    public class HeroMan : Bean<HeroMan>
    {

        /// <summary>
        /// These events are raised by the Recv handlers below only after the server accepted the
        /// task and local data was updated. Every raise site checks for null, so having no
        /// subscriber is allowed.
        /// </summary>
        public FFAction OnHeroStarUpSuccess;
        public FFAction<LevelUpEventArgs> OnHeroLevelUp;
        public FFAction<TaskHeroEvolve.Result> OnHeroEvolve;
		public FFAction<TaskHeroExchange.Result> OnHeroExchange;
        public FFAction<TaskHeroSkillLevelUp.Result> OnSkillLevelUp;
        public FFAction<TaskHeroTroopsSwitch.Result> OnHeroTroopsSwitch;
        public FFAction<TaskHeroWarTroopsSwitch.Result> OnHeroWarTroopSwitch;
        /// <summary>
        /// Raised after the reward result is synced and the recommendation id is marked as
        /// obtained, so handlers already read HasTroopRecommemdRewardObatind as true.
        /// </summary>
        public FFAction OnHeroTroopRecommendGetRewardChanged;
        
        public FFAction<DataHero> OnHeroWarTroopLearderChanged;

        public FFAction<TaskHeroOneKeyPutOn.Result> OnHeroOneKeyPutOn;
        public FFAction<TaskHeroOneKeyPutOff.Result> OnHeroOneKeyPutOff;

		public long CurrentViewHeroUUID = 0;

        /// <summary>
        /// Maps the cfgId of an owned hero that is not in the troop to the number of hero relations
        /// of current troop members it would complete. It is rebuilt lazily whenever the dirty flag
        /// below is set.
        /// </summary>
        private Dictionary<int, int> AsssitRelationCountDictionary_ = new Dictionary<int, int>();
        /// <summary>
        /// Starts true so the first GetAssistRelationCountWillBeActive call builds the dictionary.
        /// Roster, level, star, troop and captain changes set it again.
        /// </summary>
        private bool IsAssistRelationCountDictionaryDirty_ = true;
        /// <summary>
        /// Same shape as the assist dictionary, but filled only by
        /// CreateTroopRelationCountWillBeActiveDictionary, which clears it on every call. There is
        /// no dirty flag, so reads return whatever the last build stored.
        /// </summary>
        private Dictionary<int, int> TroopRelationCountDictionary_ = new Dictionary<int, int>();
        /// <summary>
        /// Holds, for each period_id of ConfTroopRecommend, the id of the first entry met while
        /// enumerating config. TroopRecommendNeedShowGroupTitle tests membership here.
        /// </summary>
        private List<int> TroopRecommendShowGroupTitleList = new List<int>();
        /// <summary>
        /// Scratch list shared by OnConfigLoad and GetQualityHeroCountWithSameCfgIdCountsAsOne.
        /// Each clears it first, so neither may run inside the other.
        /// </summary>
        private List<int> TempListForCount = new List<int>();

		private NetworkMan net;
		private DataHeroRun heroData;
		
		/// <summary>
		/// Looked up through SettingsMan on every access, so it follows whatever local save data is
		/// currently loaded rather than a reference taken at init.
		/// </summary>
		private DataNewState newState{
			get{
				return Bean<SettingsMan>.Instance.dataSaveLocal.newState;
			}
		}
		
        #region Hero Original Icon
        /// <summary>
        /// Static cache shared by every read of the property below; it is created once and then
        /// reused.
        /// </summary>
        static HeroIconViewData MainHeroOriginalIconData_;

        public static HeroIconViewData MainHeroOriginalIconData
        {
            get
            {
                // Refresh
                DataHero mainHero = HeroMan.Instance.GetMain();
                DataRoleRun role = Bean<RoleMan>.Instance.GetRole();
                // Identity fields (config id, face, hair, hair colour, VIP level) are read only
                // when the cache is first created. Later gets reuse those stored values.
                if (MainHeroOriginalIconData_ == null)
                {
                    MainHeroOriginalIconData_ = new HeroIconViewData();
                    MainHeroOriginalIconData_.isMain = true;
                    MainHeroOriginalIconData_.heroId = mainHero.realCfgId;
                    MainHeroOriginalIconData_.faceId = role.face_id;
                    MainHeroOriginalIconData_.hairId = role.hair_id;
                    MainHeroOriginalIconData_.hairColorId = role.hair_color_id;
                    MainHeroOriginalIconData_.vipLevel = VIPMan.Instance.GetVIPLevel();
                }

                // The star count is refreshed on every get, so a star-up shows in the icon without
                // rebuilding the cache.
                MainHeroOriginalIconData_.upStar = mainHero.upStar;
                
                return MainHeroOriginalIconData_;
            }
        }
        #endregion // Hero Original Icon

        #region Property

        // 用于阵容推荐
        public TroopDataProvider RemoteHeroData = null;

        public bool IsHostHeroData
        {
            get
            {
                // True when no remote provider is set, or when the provider's main hero has the
                // local main hero's uuid. Viewing one's own lineup through a provider therefore
                // still counts as host data.
                return RemoteHeroData == null || RemoteHeroData.GetMainHero().uuid == GetMainUUID();
            }
        }

        #endregion // Property

		#region Bean Event Method

        /// <summary>
        /// Caches the network manager and the hero store and subscribes the handlers. Every method
        /// that reads net or heroData needs this to have run first.
        /// </summary>
        public override void OnInit()
        {
            net = Bean<NetworkMan>.Instance;
            heroData = Singleton<DataRun>.Instance.heroes;

            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            Bean<UserMan>.Instance.OnDebugCommandSuccess += RecvDebugCommandSuccess;
            Bean<UserMan>.Instance.OnRoleLoginSuccess += RecvRoleLoginSuccess;
            
			Bean<RoleMan>.Instance.OnRoleStatusChange += RecvRoleStatusChange;
            
            // One handler serves both first load and reload. Both paths end in OnConfigLoad, so
            // the title list is rebuilt each time config changes.
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;

            // The captain system signals here that relation counts may change. Only the assist
            // cache is marked; the troop cache is left alone.
            Bean<CaptainMan>.Instance.OnCaptainWillDirtyRelationCount += OnCaptainWillDirtyRelationCount;
        }

        /// <summary>
        /// Rebuilds the group-title list from scratch. Example: entries (id 1, period 10), (id 2,
        /// period 10), (id 3, period 11), enumerated in that order, give [1, 3], because id 2
        /// shares a period already seen.
        /// </summary>
        private void OnConfigLoad()
        {
            TroopRecommendShowGroupTitleList.Clear();
            TempListForCount.Clear();
            var etr = Config.ReadFullDict<ConfTroopRecommend>().Values.GetEnumerator();
            while (etr.MoveNext())
            {
                // Membership is tracked by period_id in the scratch list, while the entry's id is
                // what gets stored.
                if (TempListForCount.Contains(etr.Current.period_id)) continue;
                TempListForCount.Add(etr.Current.period_id);
                TroopRecommendShowGroupTitleList.Add(etr.Current.id);
            }
        }
        private void OnConfigReload()
        {
            OnConfigLoad();
        }
        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            if (isFirstLoad)
                OnConfigLoad();
            else
                OnConfigReload();
        }
        private void OnCaptainWillDirtyRelationCount()
        {
            SetRelationCountDictionaryDirtyFlag();
        }

        /// <summary>
        /// Only the assist cache has a flag; the next GetAssistRelationCountWillBeActive call
        /// rebuilds it.
        /// </summary>
        void SetRelationCountDictionaryDirtyFlag()
        {
            IsAssistRelationCountDictionaryDirty_ = true;
        }

        public void BroadCastChangeEvent()
        {
        }
		#endregion // Bean Event Method

        #region 库的数据变换方式
		/// <summary>
		/// Returns a struct enumerator over the live hero dictionary. Adding or removing heroes
		/// while it is in use makes its next MoveNext throw, as with any Dictionary enumerator.
		/// </summary>
		public Dictionary<long, DataHero>.Enumerator GetHeroEnumerator()
		{
            return heroData.HeroEnumerator;
		}
        #endregion // 库的数据变换方式

        #region Create fake hero
        public DataHero CreateFakeHero(int heroId)
        {
            // Shorthand for a level-1, grade-0, zero-star hero with no augite, with attributes
            // filled.
            return CreateFakeHero(heroId, 0);
        }

        public DataHero CreateFakeHero(int heroId, int augiteId)
        {
            return CreateFakeHero(heroId, augiteId, 1, 0, 0, true);
        }

        /// <summary>
        /// Builds a DataHero that is not added to heroData. With setAttribute true its base
        /// attributes are filled through SetToNakedAttributes; with false they stay as constructed.
        /// </summary>
        public DataHero CreateFakeHero(int heroId, int augiteId, int level, int grade, int upStars, bool setAttribute = true)
        {
            DataHero ret = null;
        
            ret = new DataHero(){
                level = level,
                cfgId = heroId,
                grade = grade,
                upStar = upStars,
                augiteId = augiteId
            };

            if (setAttribute)
                ret.SetToNakedAttributes();

            return ret;
        }

        #endregion // Create fake hero

		#region Some little interface

		/// <summary>
		/// Returns the new-hero count plus one when any troop hero can level up or evolve. Example:
		/// 3 new heroes and one upgradeable troop member give 4; the upgrade part adds at most 1.
		/// </summary>
		public int NumOfNewIndicator()
		{
			int num = GetNewHeroCount();
            num += GetCanHeroLevelUpOrEvolve() ? 1 : 0;
			return num;
		}

        /// <summary>
        /// Only troop members are checked, not the whole roster.
        /// </summary>
        public bool HasHeroWithElement(int element)
        {
            List<DataHero> list = GetTroopCache(false);
            return list.Exists(x => x.Conf.hero_element == element);
        }

        public bool HasHeroAbleToLevelUp()
        {
            List<DataHero> list = GetTroopCache(false);
            return list.Exists(x => CanHeroLevelUp(x.uuid));
        }

        public bool HasHeroAbleToEvolve()
        {
            List<DataHero> list = GetTroopCache(false);
            return list.Exists(x => CanHeroEvolve(x.uuid));
        }

        public bool GetCanHeroLevelUpOrEvolve()
        {
            return HasHeroAbleToLevelUp() || HasHeroAbleToEvolve();
        }
        
        /// <summary>
        /// True only when three things hold: the assist module is unlocked, some owned hero has a
        /// cfgId that is in neither troop nor assist, and some assist index below
        /// hero_assist_count_per_troop is both level-unlocked and empty.
        /// </summary>
        public bool HasAvailableAssistSlot()
        {
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HERO_ASSIST))
                return false;

            // A hero whose cfgId already sits in troop or assist cannot fill another slot, so at
            // least one other cfgId is needed.
            bool canAssist = HasAnyHero(x => !IsInTroopOrAssistByCfgId(x.cfgId));
            if (canAssist)
            {
                int maxCount = Config.heroconst.hero_assist_count_per_troop;
                for (int i = 0; i < maxCount; ++i)
                {
                    // Both parts are needed: the slot must be unlocked at the current role level
                    // and must hold no hero.
                    bool opened = IsAssistSlotUnlocked(i) && IsAssistHeroIndexEmpty(i);
                    if (opened)
                        return true;
                }
            }
            return false;
        }
		
		/// <summary>
		/// 获得当前的英雄个数，判定是否有新拥有英雄
		/// </summary>
		/// <returns></returns>
		public int GetNewHeroCount()
		{
			return heroData.NewHeroCount;
		}
		
		/// <summary>
		/// 获得当前拥有的英雄
		/// </summary>
		/// <returns></returns>
		public int GetTotalHeroCount()
		{
			return heroData.TotalHeroCount;
		}

        /// <summary>
        /// 通过服务器分配的uuid得到英雄
        /// </summary>
        /// <param name="uuid">将领id</param>
        /// <returns>the hero.</returns>
        public DataHero GetHeroFromUUID(long uuid)
        {
            return heroData.GetHeroFromUUID(uuid);
        }
		
		/// <summary>
		/// 得到主角的信息
		/// </summary>
		/// <returns>the main.</returns>
		public DataHero GetMain()
		{
			return heroData.MainHero;
		}

        public long GetMainUUID()
        {
            return heroData.MainHeroUUID;
        }

        /// <summary>
        /// 是否是主将
        /// </summary>
        public bool IsMain(long uuid)
        {
            return this.GetMainUUID() == uuid;
        }

        /// <summary>
        /// 获取队伍的位置
        /// </summary>
        /// <returns>位置</returns>
        public int GetMainIndex()
        {
            // Gives -1 when the main hero is not placed in the troop.
            return GetTroopHeroIndex(GetMainUUID());
        }
		
		#region get attribute sum

        public delegate int AttributeFilter(DataHero hero);

        /// <summary>
        /// Adds the filter result of every non-null hero. Lambdas returning int bind to this
        /// overload, and the sum uses unchecked int arithmetic, so it wraps if it exceeds the int
        /// range.
        /// </summary>
        int GetAttributeSum(List<DataHero> heroes, AttributeFilter function)
        {
            int sum = 0;
            
            foreach (DataHero hero in heroes)
            {
                if (hero != null)
                    sum += function(hero);
            }
            return sum;
        }

        public delegate long AttributeFilterLong(DataHero hero);

        /// <summary>
        /// Long variant, chosen where the per-hero value is long, such as FightPower.
        /// </summary>
        long GetAttributeSum(List<DataHero> heroes, AttributeFilterLong function)
        {
            long sum = 0;

            foreach (DataHero hero in heroes)
            {
                if (hero != null)
                    sum += function(hero);
            }
            return sum;
        }
		
		/// <summary>
		/// Counts over the whole owned roster. Null entries are skipped before the predicate runs,
		/// so predicates need not guard against null.
		/// </summary>
		public int GetHeroCount(Predicate<DataHero> condition) 
		{
			int count = 0;
			
			Dictionary<long, DataHero>.Enumerator etr = GetHeroEnumerator();
            while (etr.MoveNext())
            {
				DataHero hero =  etr.Current.Value;
                if (hero != null && condition(hero))
                {
                    ++count;
                }
            }
			return count;
		}
		
		/// <summary>
		/// Stops at the first hero that matches, so the predicate may not run for every hero.
		/// </summary>
		public bool HasAnyHero(Predicate<DataHero> condition) 
		{
			Dictionary<long, DataHero>.Enumerator etr = GetHeroEnumerator();
            while (etr.MoveNext())
            {
				DataHero hero =  etr.Current.Value;
                if (hero != null && condition(hero))
                {
                    return true;
                }
            }
			return false;
		}
		
		/// <summary>
		/// TempList must be disposed after used 
		/// </summary>
        public TempList<DataHero> GetHeroes(Predicate<DataHero> condition, Comparison<DataHero> comparison = null)
		{ 
			// Heroes are collected in dictionary enumeration order. When comparison is null, that
			// order is returned unchanged.
			TempList<DataHero> heroes = TempList<DataHero>.Alloc();
			
			Dictionary<long, DataHero>.Enumerator etr = GetHeroEnumerator();
            while (etr.MoveNext())
            {
				DataHero hero =  etr.Current.Value;
                if (hero != null && condition(hero))
                    heroes.Add(hero);
            }
			if (comparison != null)
				heroes.Sort(comparison);
			
			return heroes;
		}

        /// <summary>
        /// Counts distinct cfgIds whose Quality is at or above the given value. Example: two copies
        /// of cfg 5 at quality 4 and one cfg 7 at quality 3, queried with quality 3, give 2.
        /// </summary>
        public int GetQualityHeroCountWithSameCfgIdCountsAsOne(int quality)
        {
            TempListForCount.Clear();
            var etr = GetHeroEnumerator();
            while (etr.MoveNext())
            {
                DataHero hero = etr.Current.Value;
                if (hero != null && hero.Quality >= quality && !TempListForCount.Contains(hero.cfgId))
                {
                    TempListForCount.Add(hero.cfgId);
                }
            }
            return TempListForCount.Count;
        }
        #endregion // get attribute
		
		/// <summary>
		/// 队伍内所有武将资质的总和
		/// </summary>
		/// <returns></returns>
		public int GetTroopHeroQualificationSum()
        {
            // The main hero adds 0, so only the other troop members' qualifications are summed.
            return GetAttributeSum(GetTroopCache(false), x => x.IsMainHero ? 0 : x.Qualification);
        }

        /// <summary>
        /// 队伍内所有武将等级的总和
        /// </summary>
        /// <returns></returns>
        public int GetTroopHeroLevelSum()
        {
            // As above, the main hero's level is left out of the sum.
            return GetAttributeSum(GetTroopCache(false), x => x.IsMainHero ? 0 : x.level);
        }

        /// <summary>
        /// 队伍内所有武将技能等级的总和
        /// </summary>
        /// <returns></returns>
        public int GetTroopSkillLevelSum()
        {
            return GetAttributeSum(GetTroopCache(false), x => x.GetSkillLevelSum());
        }

        /// <summary>
        /// 队伍内agent武将的羁绊等级总和
        /// </summary>
        /// <returns></returns>
        public int GetTroopRelationLevelSum()
        {
            // Computes the same value as GetTroopActiveRelationLevelSum below, calling
            // GetActiveRelationLevelSum for each troop member.
            return GetAttributeSum(GetTroopCache(false), x => GetActiveRelationLevelSum(x));
        }
		
		/// <summary>
		/// 队伍内主将和武将军衔的总和
		/// </summary>
		/// <returns></returns>
		public int GetTroopHeroGradeSum()
        {
            return GetAttributeSum(GetTroopCache(false), x => x.grade);
        }

        /// <summary>
        /// 队伍内所有英雄的激活的羁绊等级总和
        /// </summary>
        /// <returns></returns>
        public int GetTroopActiveRelationLevelSum()
        {
            return GetAttributeSum(GetTroopCache(false), x => GetActiveRelationLevelSum(x));
        }

        /// <summary>
        /// 获取武将武将被激活的羁绊等级
        /// </summary>
        /// <returns>羁绊被激活的等级</returns>
        private int GetActiveRelationLevelSum(DataHero hero)
        {
            // For every link id in every relation group of the hero, adds need_lv of the best
            // matching attribute when the link is active. Example: two active links whose matched
            // attributes need levels 3 and 5 give 8. Inactive links, and links with no matching
            // attribute, add 0.
            if (hero == null)
                return 0;

            int lv = 0;
            ConfHero.HeroRelationGroup[] groupList = hero.Conf.hero_link_groups;
            int iMax = groupList.Length;
            for (int i = 0; i < iMax; ++i)
            {
                ConfHero.HeroRelationGroup group = groupList[i];
                int[] linkIdList = group.hero_link_ids;
                int jMax = linkIdList.Length;
                for (int j = 0; j < jMax; ++j)
                {
                    int linkId = linkIdList[j];
                    bool isActive = IsHeroRelationActive(hero, linkId);
                    if (!isActive)
                        continue;

                    // Uses the two-argument overload, so captain-satisfied links count as met for
                    // the simple relation types.
                    ConfHeroRelation.RelationAttr attr = GetMostMatchedHeroRelationAttr(hero, linkId);
                    if (attr == null)
                        continue;

                    lv += attr.need_lv;
                }
            }
            return lv;
        }

        /// <summary>
        /// 获得某位武将的总数
        /// </summary>
        /// <param name="hero_cfgid">将领ｉｄ</param>
        /// <returns>the hero count.</returns>
        public int GetHeroCountByCfgId(int hero_cfgid, int max_hero_grade = 0, bool is_include_troop = false, bool is_include_assist = false)
        {
            // Only logs an error when cfgId belongs to an augite hero; the count is still
            // computed.
            HeroMan.CheckAugiteHero(hero_cfgid, false);
            // Counts copies with this cfgId whose grade is at or below max_hero_grade, leaving out
            // troop and assist members unless their flags are set. Example: with the default
            // arguments, only grade-0 copies outside troop and assist count.
            return GetHeroCount(x => x != null && (is_include_troop || !IsInTroop(x)) && (is_include_assist || !IsInAssists(x)) && x.cfgId == hero_cfgid && (x.grade <= max_hero_grade));
        }
		
		/// <summary>
		/// 是否存在一个给定星级的武将
		/// </summary>
		/// <returns><c>true</c>, if hero with star by cfg identifier was hased, <c>false</c> otherwise.</returns>
		/// <param name="heroCfgId">Hero config identifier.</param>
		/// <param name="star">Star.</param>
		public bool HasHeroWithStarByCfgId(int heroCfgId, int star = 0)
		{
            // Logs only, as in GetHeroCountByCfgId.
            HeroMan.CheckAugiteHero(heroCfgId, false);
            
            var etr = GetHeroEnumerator();
            while (etr.MoveNext())
            {
                DataHero hero = etr.Current.Value;
                // Every copy with this cfgId is checked. Any copy with enough stars matches.
                if (hero.cfgId == heroCfgId && hero.Star >= star)
                    return true;
            }
			
			return false;
		}

        /// <summary>
        /// Returns how many fragments are needed for this fragment item. If a hero with the
        /// fragment's hero_id is owned, the result is the first cost of the best copy's current
        /// star, or 0 when no next star exists. If none is owned, it is the conversion count, and
        /// an unknown fragment id gives 0.
        /// </summary>
        public int GetNeedHeroFragmentCount(int id)
        {
            int count = 0;

            ConfItemHeroFragment confHeroFrag = Config.Get<ConfItemHeroFragment>(id);
            if (confHeroFrag != null)
            {
                if (HasAnyHero(x => x.cfgId == confHeroFrag.hero_id))
                {
                    // The best copy is index 0 of the list sorted by SortInHeroList.
                    DataHero heroData = GetHeroByCfgId(confHeroFrag.hero_id, true);
                    if (heroData != null)
                    {
                        var nextStarConf = heroData.NextConfHeroStar;
                        // Next star exist
                        if(nextStarConf != null)
                        {
                            var confHeroStar = heroData.ConfHeroStar;
                            // Only the first cost entry of the current star config is read.
                            count = confHeroStar != null ? confHeroStar.costs[0].cost_count : 0;
                        }
                    }
                }
                else
                    count = confHeroFrag.req_fragment_count_to_convert;                
            }

            return count;
        }
		#endregion // Some little interface

		#region Public Method about Hero.

		#region Private Collection Operator For Hero

        /// <summary>
        /// List.IndexOf, so -1 when the uuid is absent.
        /// </summary>
        int _FindIndex(List<long> list, long target)
		{
			return list.IndexOf(target);
		}
		
		/// <summary>
		/// Finds the first index whose hero has the cfgId, skipping nulls, and gives -1 for a null
		/// list or no match. The index is a position in the given list, which matters when that
		/// list keeps null slots.
		/// </summary>
		int _FindIndex(List<DataHero> list, int cfgid)
		{
			if (list == null)
				return -1;
			int count = list.Count;
			for (int i = 0; i < count; ++i) {
				DataHero hero = list[i];
				if (hero != null && hero.cfgId == cfgid)
					return i;
			}
			return -1;
		}
		#endregion // Private Collection Operator For Hero

		#region Get Hero Info
        public List<DataHero> GetSortedAll()
        {
            return heroData.GetSortedHeroes();
        }

		/// <summary>
		/// 获得对应英雄所有的Data列表
		/// </summary>
		/// <param name="cfg_id">将领id</param>
		/// <returns>the heroes by cfg identifier.</returns>
		public TempList<DataHero> GetHeroesByCfgId(int cfg_id)
		{
			// Sorted by SortInHeroList, so index 0 is what GetHeroByCfgId treats as the best copy.
			// The caller must dispose the list.
			return GetHeroes(x => x.cfgId == cfg_id, SortMan.Instance.SortInHeroList);
		}

        public DataHero GetHeroByCfgId(int cfg_id)
        {
            // With remote data, only heroes in the remote troop or assist can be found, not the
            // rest of that roster.
            if (IsHostHeroData)
            {
                return GetHeroByCfgId(cfg_id, true);
            }
            else
                return RemoteHeroData.GetHeroInTroopOrAssistByCfgId(cfg_id);
        }

		/// <summary>
		/// Returned list has been sorted with our convention.
		/// TempList must be disposed after used.
		/// </summary>
		/// <returns>the assist able heroes.</returns>
		public TempList<DataHero> GetAssistCandicates(bool should_sort = true)
		{
			Comparison<DataHero> comparison = should_sort ? SortMan.Instance.SortHeroAssistCandidates : null;
			// Excludes every copy whose cfgId is in the troop. For a cfgId in the assist, only the
			// copy actually placed there stays, so it can be swapped out. Example: two copies of
			// cfg 8, one in assist, yield only the placed copy.
			return GetHeroes(x => !IsInTroopByCfgId(x.cfgId) && ( !IsInAssistsByCfgId(x.cfgId) || IsInAssists(x.uuid) ), comparison);
		}

        /// <summary>
        /// 得到可以用来被分解的将领
        /// </summary>
        /// <param name="reborn">reborn mode or not.</param>
        public TempList<DataHero> GetAllHeroesCanBeFurnaced(bool reborn)
        {
            // Non-reborn mode lists heroes outside troop and assist that are not potential heroes
            // and whose initial quality is at most invisible_quality; an invisible_quality of 0 or
            // less turns the quality filter off. Reborn mode lists heroes outside troop and assist
            // above level 1.
            int invisibleQuality = Bean<FurnaceMan>.Instance.GetConfCapability(FurnaceCapability.HeroResolve).invisible_quality;
            // Reborn lists sort ascending and resolve lists descending.
            Comparison<DataHero> comparison = reborn ? SortMan.Instance.DataHeroCompAsend : SortMan.Instance.DataHeroCompDesend;
            var puuids = HeroPotentialMan.Instance.GetPotentialHeroUUIDs();
            return (!reborn) ?
                GetHeroes(x => !IsInTroopOrAssist(x) && !puuids.Contains(x.uuid) && (x.Conf.InitQuality <= invisibleQuality || !(0 < invisibleQuality)), comparison) :
                GetHeroes(x => !IsInTroopOrAssist(x) && (1 < x.level), comparison);
        }

		/// <summary>
		/// 存取该整表得到对应ｉｄ的conf类
		/// </summary>
		/// <param name="id">服务器id</param>
		/// <returns>英雄的conf类</returns>
		public ConfHero GetHeroConfigById(int id)
		{
			return Config.Get<ConfHero>(id);
		}

        /// <summary>
        /// Falls back to the static config when the player owns no copy, so callers also get a
        /// config for unowned heroes.
        /// </summary>
        public ConfHero GetRealHeroConfig(int cfg_id)
        {
            DataHero hero = GetHeroByCfgId(cfg_id);
            return hero != null ? hero.Conf : Config.Get<ConfHero>(cfg_id);
        }
        /// <summary>
        /// 通过配置id直接得到英雄的名字
        /// </summary>
        /// <param name="id">配置id</param>
        /// <returns>名字字符串</returns>
        public string GetHeroNameById(int id)
        {
            ConfHero result = GetHeroConfigById(id);
            return result != null ? result.name : string.Empty;
        }

        // 通过配置id直接得到英雄的描述
        public string GetHeroDescById(int id)
        {
            ConfHero result = GetHeroConfigById(id);
			return result != null ? result.Description1 : string.Empty;
        }

        /// <summary>
        /// is_best_one picks index 0 of the sorted copies; otherwise the last copy is taken. An
        /// unowned cfgId gives null. The using block returns the pooled list, while the hero itself
        /// stays in heroData.
        /// </summary>
        public DataHero GetHeroByCfgId(int cfg_id, bool is_best_one)
        {
            HeroMan.CheckAugiteHero(cfg_id, false);

            using (var list = GetHeroesByCfgId(cfg_id))
            {
                int index = is_best_one ? 0 : list.Count - 1;
                DataHero hero = list.Count > 0 ? list[index] : null;
                return hero;
            }
        }
        #endregion // Get Hero Info
        
        public bool GetCanHeroLevelUpOrEvolve(long heroUuid)
        {
            return CanHeroEvolve(heroUuid) || CanHeroLevelUp(heroUuid);
        }
        
        /// <summary>
        /// 是否可以升阶RefConfHeroGrade中的此条
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public bool CanHeroEvolve(long uuid, bool with_access_control = true)
        {
            if (with_access_control && !Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HERO_EVOLVE))
                return false;

            DataHero hero = GetHeroFromUUID(uuid);
            if (hero == null)
                return false;

            int[] conf_hero_grade_ids = hero.Conf.hero_grade_ids;

            int nextGrade = hero.grade + 1;

            // hero_grade_ids is indexed by grade. Example: with 4 ids, a hero at grade 3 has
            // nextGrade 4 and cannot evolve.
            if (nextGrade >= conf_hero_grade_ids.Length)
            {
                // 配置中指定大于等于此id的将领升级无效。
                return false;
            }

            // The config id of the next grade, which must resolve in ConfHeroGrade for the check
            // to go on.
            int gradeId = conf_hero_grade_ids[nextGrade];

            ConfHeroGrade HeroGradeItem = Config.Get<ConfHeroGrade>(gradeId);
			if (HeroGradeItem == null)
				return false;

            // The level requirement and the costs come from the current grade's config; for the
            // next grade, only its existence is checked above.
            ConfHeroGrade curHeroGradeItem = hero.ConfHeroGrade;
            // 进阶需要英雄的等级满足 + 升阶材料足够
            if (curHeroGradeItem == null || hero.level < curHeroGradeItem.need_lv)
                return false;
            
            ConfCost[] costs = curHeroGradeItem.costs;
            int length = costs != null ? costs.Length : 0;
            for (int i = 0; i < length; ++i)
            {
                ConfCost cost = costs[i];
                int needCount = cost.cost_count;
                long haveCount = 0;

                // Each cost type reads its own stock: bag items, spare copies of a hero, or a
                // currency.
                switch(cost.cost_type)
                {
                    case EGoodsType.GOODS_ITEM:
                        haveCount = ItemMan.Instance.GetCount(BagType.MAIN_PACK, cost.cost_id);
                        break;
                    case EGoodsType.GOODS_HERO:
                        haveCount = GetConsumableHeroCount(cost.cost_id);
                        break;
                    case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                        haveCount = Bean<CurrencyMan>.Instance.GetCurrencyCount(cost.cost_type);
                        break;
                    // An unsupported type only logs a warning and leaves haveCount at 0, so any
                    // positive need fails the check.
                    default:
                        {
                            LogMan.Warning("type = " + cost.cost_type + "，尚未支持的枚举，请程序添加");
                        }
                        break;
                }
                if (haveCount < needCount)
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Only grade-0 copies outside troop and assist count as consumable material.
        /// </summary>
        private int GetConsumableHeroCount(int id)
        {
            return GetHeroCount(x => x != null && x.cfgId == id && x.grade == 0 && !IsInTroop(x) && !IsInAssists(x));
        }

        /// <summary>
        /// 是否可以升级
        /// </summary>
        /// <param name="heroUuid"></param>
        /// <returns></returns>
        public bool CanHeroLevelUp(long heroUuid, bool with_access_control = true)
        {
            if (with_access_control && !Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_HERO_LEVELUP))
                return false;

            if (HeroMan.Instance.IsMain(heroUuid))
                return false;
            
            DataHero hero = GetHeroFromUUID(heroUuid);
            if (hero != null)
            {
                DataHero mainHero =  HeroMan.Instance.GetMain();
                TempList<ConfCost> costs;
                ConfCost costMoney;
                if (hero.level < mainHero.level && GetHeroLevelUpCosts(hero, out costs, out costMoney))
                {
                    // The item list is needed only for the cost calculation here, so it goes back
                    // to the pool at once.
                    if (costs != null) costs.Dispose();
                    if (RoleMan.Instance.Money >= costMoney.cost_count)
                        return true;
                }
            }

            return false;
        }

		/// <summary>
		/// Sorted ascending by exp value, so GetHeroLevelUpCosts uses the smallest items first. The
		/// caller disposes the list.
		/// </summary>
		public TempList<ConfItemEXPMedicine> GetOrderedExpConfItems()
        {
			TempList<ConfItemEXPMedicine> list = TempList<ConfItemEXPMedicine>.Alloc();
			list.AddRange(Config.ReadFullDict<ConfItemEXPMedicine>().Values);
			list.Sort((ConfItemEXPMedicine l, ConfItemEXPMedicine r)=>{
				return l.value - r.value;
			});
			
			return list;
        }

        [NoToLua]
        public bool GetHeroLevelUpCosts(DataHero hero, out TempList<ConfCost> costs, out ConfCost costMoney)
        {
			costs = TempList<ConfCost>.Alloc();
			costMoney = null;

            if (hero == null)
                return false;

			ConfHeroQualityRule qualityRuleConf = Config.Get<ConfHeroQualityRule>(hero.Conf.InitQuality);
			if (qualityRuleConf == null)
				return false;

            // The level cap is the role level, read from RoleMan.
            int mainLv = Bean<RoleMan>.Instance.GetLevel();
			
            int crtLevel = hero.level;
            int lvIdx = crtLevel - 1;
            int exp = (int)hero.exp;
			int expNeeded = 0;

            // Walks level by level toward the role level, paying each step from stored exp.
            // Example: level 5, exp 30, req_exps[4] = 100, role level 20: the hero steps to 6 but
            // 30 < 100, so expNeeded = 70 and the loop stops. When stored exp covers a step, the
            // next step is tried; at the role level, expNeeded stays 0.
            while(lvIdx < qualityRuleConf.req_exps.Length)
            {
                int nextExp = qualityRuleConf.req_exps[lvIdx];
                if (crtLevel < mainLv)
                {
                    ++crtLevel;
                    ++lvIdx;
                    if (exp >= nextExp)
                    {
                        exp -= nextExp;
                        continue;
                    }
					// Only the shortfall of the first step not covered by stored exp is added, so
					// the cost is for reaching one more level.
					expNeeded += nextExp - exp;
                }
                break;
            }
			
            int total_cost_exp = expNeeded;
			{
				using (TempList<ConfItemEXPMedicine> list = GetOrderedExpConfItems()) {
					for (int i = 0; i < list.Count && total_cost_exp > 0; ++i) {
						ConfItemEXPMedicine item = list[i];
						// Each item type covers as much as it can. Example: 70 exp left, items
						// worth 10 (3 in bag) and 50 (5 in bag): the 3 small items leave 40, then
						// ceil(40/50) = 1 large item leaves -10. Overshoot past zero is allowed.
						int need = (int)Math.Ceiling(1.0f * total_cost_exp / item.value);
						ConfCost cost = new ConfCost(){cost_type =EGoodsType.GOODS_ITEM, cost_id = item.id};
						int have = ItemMan.Instance.GetCount(BagType.MAIN_PACK, item.id);
						if (have >= need) {
							total_cost_exp -= need * item.value;
							cost.cost_count = need;
						}
						else {
							total_cost_exp -= have * item.value;
							cost.cost_count = have;
						}
						costs.Add(cost);
					}
				}
				
				// A remaining shortfall means the bag cannot pay. Counts are zeroed instead of
				// removing entries, and costMoney stays null.
				if (total_cost_exp > 0) {
					for (int i = 0, iMax = costs.Count; i < iMax; ++i) {
						ConfCost ii = costs[i];
						ii.cost_count = 0;
					}
					return false;
				}
			}
			
			// spend total money
			int spendExp = expNeeded - total_cost_exp;
			int moneyPerExp = Config.heroconst.exp_spend_money;
			// The money cost is spent exp times exp_spend_money, with overshoot counted as spent:
			// in the example, 70 - (-10) = 80 exp is charged. When expNeeded is 0 the cost is 0
			// and the method returns true.
			costMoney = new ConfCost(){
				cost_type = EGoodsType.GOODS_MONEY,
				cost_count = spendExp * moneyPerExp
			};
			
			return true;
        }

        #region 队伍的相关操作
        /// <summary>
        /// 得到队伍中uuid数组
        /// </summary>
        /// <returns></returns>
        public List<long> GetTroopHeroUUIDs()
        {
            return heroData.GetTroopHeroUUIDs();
        }
		
		/// <summary>
		/// 得到队伍缓存的List
		/// </summary>
		/// <returns>the troop cache.</returns>
        public List<DataHero> GetTroopCache(bool allow_null = true)
        {
            // Callers that index by slot use allow_null true. The false form is used where only
            // placed heroes matter, such as counts and sums.
            return heroData.GetTroopHeroes(allow_null);
        }
        
		/// <summary>
		/// 根据序列编号时候队伍中得到英雄data
		/// </summary>
		/// <param name="index">队伍头像位置指示</param>
		/// <returns>英雄Data</returns>
		public DataHero GetTroopHero(int index)
		{
            // Indexes out of range, or beyond the cache length, give null. Inside the range the
            // entry itself may be null for an empty slot.
            if (0 > index || index >= Config.heroconst.hero_count_per_troop)
                return null;

            List<DataHero> heroes = GetTroopCache();
            if (heroes == null || index >= heroes.Count)
                return null;
            else
				return heroes[index];
		}

        public DataHero GetTroopHeroByCfgId(int cfg_id)
        {
            HeroMan.CheckAugiteHero(cfg_id, false);

            // The compact list is searched and the hero returned directly, so the found index is
            // never used as a slot index.
            List<DataHero> heroes = GetTroopCache(false);
            int index = _FindIndex(heroes, cfg_id);
			return (index >= 0 && index < heroes.Count) ? heroes [index] : null;
        }
		
		/// <summary>
		/// 获得英雄在队伍中的位置，如果出错，则返回-1
		/// </summary>
		/// <param name="hero">Hero.</param>
		public int GetTroopHeroIndex(DataHero hero)
		{
            return hero != null ? GetTroopHeroIndex(hero.uuid) : -1;
		}
		
		/// <summary>
		/// 获得英雄在队伍中的位置，如果出错，则返回-1
		/// </summary>
		public int GetTroopHeroIndex(long uuid)
		{
            var list = GetTroopHeroUUIDs();// Update if dirty
            // A uuid of 0 or below gives -1, so an empty slot never matches.
            return uuid > 0 ? _FindIndex(list, uuid) : -1;
		}


		public int GetTroopHeroIndexByCfgId(int cfg_id)
		{
            // Searches the list that keeps nulls, the same form GetTroopHero indexes, so the
            // result can be passed back to GetTroopHero.
            return _FindIndex(GetTroopCache(true), cfg_id);
		}


        /// <summary>
        /// 队伍头像是否是空的
        /// </summary>
        /// <returns></returns>
        public bool IsTroopHeroIndexEmpty(int index)
        {
            return GetTroopHero(index) == null;
        }
		
		/// <summary>
		/// 是否在队伍中
		/// </summary>
		public bool IsInTroop(long uuid)
		{
            return GetTroopHeroIndex(uuid) >= 0;
		}
		
		/// <summary>
		/// 是否在队伍中
		/// </summary>
		public bool IsInTroop(DataHero hero)
		{
            return GetTroopHeroIndex(hero) >= 0;
		}

		/// <summary>
		/// 是否在队伍中
		/// </summary>
		public bool IsInTroopByCfgId(int cfg_id)
		{
            return GetTroopHeroByCfgId(cfg_id) != null;
		}

        /// <summary>
        /// 碎片武将是否在队伍中
        /// </summary>
        /// <param name="id"></param>
        public bool IsFragmentInTroop(int id)
        {
            ConfItemHeroFragment conf_frag = Config.Get<ConfItemHeroFragment>(id);
            return conf_frag != null && GetTroopHeroByCfgId(conf_frag.hero_id) != null;
        }

        public bool IsTroopSlotUnlocked(int index)
        {
            // Slot modules are consecutive enum values. Example: index 2 checks
            // MODULE_HERO_SLOT_00 + 2.
            ModuleName name = ModuleName.MODULE_HERO_SLOT_00 + index;
            return Bean<ModuleMan>.Instance.IsModuleUnlocked(name);
        }
        public int GetTroopSlotUnlockLevel(int index)
        {
            ModuleName name = ModuleName.MODULE_HERO_SLOT_00 + index;
            return Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(name, 1);
        }

        public bool IsTroopFull()
        {
            List<DataHero> heroes = GetTroopCache(false);
            // Counts placed heroes only, against hero_count_per_troop.
            return heroes.Count >= Config.heroconst.hero_count_per_troop;
        }
        #endregion // 队伍的相关操作

        #region 助阵的相关操作
        /// <summary>
        /// 得到队伍中uuid数组
        /// </summary>
        /// <returns></returns>
        public List<long> GetAssistHeroUUIDs()
        {
            return heroData.GetAssistHeroUUIDs();
        }

        /// <summary>
        /// 得到队伍缓存的List
        /// </summary>
        /// <returns></returns>
        public List<DataHero> GetAssistsCache(bool allow_null = true)
        {
            return heroData.GetAssistHeroes(allow_null);
        }

        /// <summary>
        /// 根据序列编号时候队伍中得到英雄data
        /// </summary>
        /// <param name="index">助阵卡片位置指</param>
        /// <returns>英雄data</returns>
        public DataHero GetAssistHero(int index)
        {
            // An index outside hero_assist_count_per_troop gives null. Inside that range, the
            // assist cache with null slots is indexed directly.
            return (0 > index || index >= Config.heroconst.hero_assist_count_per_troop) ? null : GetAssistsCache()[index];
        }

        public DataHero GetAssistHeroByCfgId(int cfg_id)
        {
            HeroMan.CheckAugiteHero(cfg_id, false);

            // Same compact-list search as GetTroopHeroByCfgId.
            var heroes = GetAssistsCache(false);
            int index = _FindIndex(heroes, cfg_id);
            return (index >= 0 && index < heroes.Count) ? heroes[index] : null;
        }

        /// <summary>
        /// 获得英雄在队伍中的位置，如果出错，则返回-1
        /// </summary>
        public int GetAssistHeroIndex(long uuid)
        {
            var list = GetAssistHeroUUIDs();// Update if dirty
            // A uuid of 0 or below gives -1, as with troop slots.
            return uuid > 0 ? _FindIndex(list, uuid) : -1;
        }

        /// <summary>
        /// 获得英雄在队伍中的位置，如果出错，则返回-1
        /// </summary>
        /// <param name="hero">Hero.</param>
        public int GetAssistHeroIndex(DataHero hero)
        {
            return hero != null ? GetAssistHeroIndex(hero.uuid) : -1;
        }

        public int GetAssistHeroIndexByCfgId(int cfg_id)
        {
            HeroMan.CheckAugiteHero(cfg_id, false);

            var list = GetAssistsCache(true);
            // Searches the list that keeps nulls, so the index matches GetAssistHero positions.
            return _FindIndex(list, cfg_id);
        }


        /// <summary>
        /// 队伍头像是否是空的
        /// </summary>
        /// <returns></returns>
        public bool IsAssistHeroIndexEmpty(int index)
        {
            return GetAssistHero(index) == null;
        }

        /// <summary>
        /// 是否在助阵中
        /// </summary>
        public bool IsInAssists(long uuid)
        {
            return GetAssistHeroIndex(uuid) >= 0;
        }

        /// <summary>
        /// 是否在助阵中
        /// </summary>
        public bool IsInAssists(DataHero hero)
        {
            return GetAssistHeroIndex(hero) >= 0;
        }

        /// <summary>
        /// 是否在助阵中
        /// </summary>
        public bool IsInAssistsByCfgId(int cfg_id)
        {
            return GetAssistHeroByCfgId(cfg_id) != null;
        }

        /// <summary>
        /// 获取第一个空位
        /// </summary>
        /// <returns>第一个空位，如果不存在则返回-1。</returns>
        public int GetNextEmptyAssistIndex()
        {
            var list = GetAssistHeroUUIDs();// Update if dirty
            // Looks for the first uuid 0 in the assist list, which marks an empty slot; -1 means
            // every entry is filled. Slot unlock is not checked here.
            int fisrtEmptyIndex = _FindIndex(list, 0);
            return fisrtEmptyIndex;
        }

        /// <summary>
        /// 助阵卡组是否为空
        /// </summary>
		public bool IsAssistsEmpty()
		{
            var list = GetAssistsCache(false);
            // Uses the compact list, so true means no hero is placed at all.
            return list.Count == 0;
		}

        public bool IsAssistSlotUnlocked(int index)
        {
            // Uses the current role level.
            return IsAssistSlotUnlocked(RoleMan.Instance.GetLevel(), index);
        }

        public bool IsAssistSlotUnlocked(int level, int index)
        {
            int unlockLv = GetAssistSlotUnlockLevel(index);
            // An unlock level of 0 or less counts as locked. Example: with unlock level 30, level
            // 29 gives false and level 30 gives true.
            return unlockLv > 0 && level >= unlockLv;
        }

        public int GetAssistSlotUnlockLevel(int index)
        {
            // Assist slot modules are consecutive enum values from MODULE_HERO_ASSIST_SLOT_00, as
            // with troop slots.
            ModuleName name = ModuleName.MODULE_HERO_ASSIST_SLOT_00 + index;
            return Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(name, 1);
        }
        #endregion // 助阵的相关操作


        #region 队伍和助阵通用接口(多用于显示队伍图标)
        public DataHero GetHeroInTroopOrAssistByCfgId(int cfg_id)
        {
            if (IsHostHeroData)
            {
                // The troop is searched before the assist. With remote data, the provider's own
                // lookup is used instead.
                return GetTroopHeroByCfgId(cfg_id) ?? GetAssistHeroByCfgId(cfg_id);
            }
            else
                return RemoteHeroData.GetHeroInTroopOrAssistByCfgId(cfg_id);
        }

        public bool IsInTroopOrAssistByCfgId(int cfg_id)
        {
            // Matching is by cfgId, so any copy of the hero placed in either list counts.
            return  IsInTroopByCfgId(cfg_id) || IsInAssistsByCfgId(cfg_id);
        }

        public bool IsInTroopOrAssist(long uuid)
        {
            return IsInTroop(uuid) || IsInAssists(uuid);
        }

        public bool IsInTroopOrAssist(DataHero hero)
        {
            return hero != null && IsInTroopOrAssist(hero.uuid);
        }


        /// <summary>
        /// True for a hero outside troop and assist that has grown in any way: level above 1, grade
        /// above 1, any upStar, or quality or qualification above the initial config. Example:
        /// level 1, grade 0, no stars and initial quality and qualification give false.
        /// </summary>
        public bool IsHeroSatisfyReborn(DataHero hero)
        {
            if (hero != null)
            {
                if (IsInTroopOrAssist(hero))
                    return false;

                if (!(1 >= hero.level
                    && 1 >= hero.grade
                    && 0 >= hero.upStar
                    && hero.Conf.InitQuality >= hero.Quality
                    && hero.Conf.InitQualification >= hero.Qualification)
                   )
                    return true;
            }

            return false;
        }
        #endregion

        #region Battle Troop Position
        /// <summary>
        /// 得到对应阵型对应站位的阵型数据编号
        /// </summary>
        /// <param name="t">阵型编号</param>
        /// <returns>阵型数据</returns>
        public TempList<int> GetTroopInBattleIndex(BattlePositionType t)
        {
            // Positions are 1-based. Without stored data for this type, the default order
            // 1..hero_count_per_troop is returned. The caller disposes the list.
            TempList<int> ret = TempList<int>.Alloc();
            
			var etr = heroData.GetTroopInBattle(t);
			if (etr != null) {
				ret.AddRange(etr);
			} else {
				// The default order maps battle position i+1 to troop slot i.
				for(int i = 0, iMax = Config.heroconst.hero_count_per_troop; i < iMax; ++i) {
					ret.Add(i + 1);
				}
			}
            return ret;
        }

        /// <summary>
        /// 得到队伍中的英雄数据用来战场展示
        /// </summary>
        /// <param name="t">阵型编号</param>
        /// <returns>阵型数据</returns>
        public TempList<DataHero> GetTroopInBattleHeroData(BattlePositionType t)
        {
            TempList<DataHero> ret = TempList<DataHero>.Alloc();

			// Reads index[i] for every i below hero_count_per_troop, so stored order lists must be
			// at least that long. Each 1-based position becomes a troop slot, and empty slots
			// appear as null.
			using (TempList<int> index = GetTroopInBattleIndex(t)) {
	            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
	            {
	                int pos = index[i] - 1;
	                ret.Add(GetTroopHero(pos));
	            }
			}
            return ret;
        }

        public DataHero GetTroopInBattleHeroData(BattlePositionType t, int index)
        {
			using (TempList<int> myIndex = GetTroopInBattleIndex(t)) {
				// An out-of-range index gives null instead of reading past the list.
				if (myIndex.Count > index) {
					int pos = myIndex[index] - 1;
					return GetTroopHero(pos);
				}
			}
			return null;
        }
        #endregion // Battle Troop Position
        
        #region 助阵的属性方法
        /// <summary>
        /// 队伍战斗力总和
        /// </summary>
        /// <returns></returns>
        public long GetAssistHeroFightPowerSum()
        {
            // Only placed assist heroes are summed; the long overload is chosen because FightPower
            // is long.
            return GetAttributeSum(GetAssistsCache(false), x => x.FightPower);
        }
        
        /// <summary>
        /// 队伍英雄等级总和
        /// </summary>
        /// <returns></returns>
        public int GetAssistHeroLevelSum()
        {
            return GetAttributeSum(GetAssistsCache(false), x => x.level);
        }
        
        public int GetCurrentAssistFightPowerResonanceLevel()
        {
            // ResonanceMan maps the assist fight-power sum to a resonance level.
            return Bean<ResonanceMan>.Instance.GetAssistTroopFightPowerResonaceLevel(GetAssistHeroFightPowerSum());
        }

        /// <summary>
        /// 得到队伍对应的协同等级
        /// </summary>
        public int GetCurrentAssistResonanceLevel()
        {
            // ResonanceMan maps the assist level sum to a resonance level.
            return Bean<ResonanceMan>.Instance.GetAssistTroopResonanceLevel(GetAssistHeroLevelSum());
        }
        
        #endregion
        
        /// <summary>
        /// Step 1:Holds every hero's target count and id, generated under specific scene.
        /// Step 2:
        /// Holds fake hero, actually a copy of selected_hero, generated under specific scene.
        /// For example :the step of replacing troops is the only valid one.
        /// So the scene is replaceing a troop's hero with another of his potential heroes.
        /// </summary>
        public void CreateTroopRelationCountWillBeActiveDictionary(DataHero selected_hero)
        {
            // Removes selected_hero for a while from the troop list returned by GetTroopCache. For
            // each non-troop cfgId it counts the relations that cfgId would complete with the
            // remaining members, plus its own relations. Afterwards the original entries are
            // copied back into that same list object.
            TroopRelationCountDictionary_.Clear();
            
            List<DataHero> list = GetTroopCache(false);
            // src_list is a pooled copy used to restore the troop list afterwards; it is returned
            // to the pool at the end.
            TempList<DataHero> src_list = TempList<DataHero>.Alloc();
            src_list.Clear();
            src_list.AddRange(list);
            list.Remove(selected_hero);
            
            var etr = GetHeroEnumerator();
            while (etr.MoveNext())
            {
                var hero = etr.Current.Value;
                bool isn_in_troop = hero != null && !IsInTroopByCfgId(hero.cfgId);
                // -1 stands for skipped heroes. The first copy of each cfgId sets the count, and
                // later copies are skipped by the key check.
                int cfg_id = isn_in_troop ? hero.cfgId : -1;
                bool key_exist = TroopRelationCountDictionary_.ContainsKey(cfg_id);
                if (isn_in_troop && !key_exist)
                {
                    int count = GetRelationCountWillBeActive(list, hero);
                    count += GetRelationCountWillBeActive(hero);
                    TroopRelationCountDictionary_.Add(cfg_id, count);
                }
            }
            
            list.Clear();
            list.AddRange(src_list);
            src_list.Clear();
            src_list.Dispose();
        }

        public void CreateAssistRelationCountWillBeActiveDictionary()
        {
            // Returns at once while the cache is valid; the flag is cleared before the rebuild
            // starts.
            if (IsAssistRelationCountDictionaryDirty_ == false)
                return;
            IsAssistRelationCountDictionaryDirty_ = false;

            AsssitRelationCountDictionary_.Clear();

            List<DataHero> list = GetTroopCache(false);
            
            var etr = GetHeroEnumerator();
            while (etr.MoveNext())
            {
                var hero = etr.Current.Value;
                bool isn_in_troop = hero != null && !IsInTroopByCfgId(hero.cfgId);
                int cfg_id = isn_in_troop ? hero.cfgId : -1;
                bool key_exist = AsssitRelationCountDictionary_.ContainsKey(cfg_id);
                if (isn_in_troop && !key_exist)
                {
                    // Unlike the troop build, only relations of troop members are counted, not the
                    // candidate's own relations.
                    int count = GetRelationCountWillBeActive(list, hero);
                    AsssitRelationCountDictionary_.Add(cfg_id, count);
                }
            }
        }

        /// <summary>
        /// Special methold for selcting potential hero.
        /// In this case, the original hero in troop is not the selected one.
        /// </summary>
        public int GetRelationCountWillBeActive(List<DataHero> list, DataHero hero)
        {
            // Sums, over each hero in list, the relations of that hero that the candidate would
            // complete.
            int count = 0;
            foreach (var src in list)
            {
                count += GetRelationCountWillBeActive(src, hero);
            }
            return count;
        }

        public int GetRelationCountWillBeActive(DataHero hero)
        {
            // Counts the hero's own relations, with the hero itself as the candidate.
            return (hero != null && hero.Conf != null)
                ? _GetRelationCountWillBeActive(hero.Conf.hero_link_groups, hero, hero.cfgId) : 0;
        }

        public int GetRelationCountWillBeActive(DataHero target, DataHero hero)
        {
            return (hero != null && target != null && target.Conf != null)
                ? _GetRelationCountWillBeActive(target.Conf.hero_link_groups, hero, target.cfgId) : 0;
        }

        /// <summary>
        /// Counts only HRT_HERO relations; other types fall through the switch. Missing relation
        /// configs are logged and skipped.
        /// </summary>
        private int _GetRelationCountWillBeActive(ConfHero.HeroRelationGroup[] groups, DataHero hero, int target_id)
        {
            int count = 0;
            int iMax = groups.Length;
            for (int i = 0; i < iMax; ++i)
            {
                ConfHero.HeroRelationGroup group = groups[i];
                int[] ids = group.hero_link_ids;
                int jMax = ids.Length;
                for (int j = 0; j < jMax; ++j)
                {
                    int id = ids[j];

                    ConfHeroRelation cfg = Config.Get<ConfHeroRelation>(id);
                    if (cfg == null)
                    {
                        LogMan.Warning("id = {0}, can't get ConfHeroRelation.", id);
                        continue;
                    }

                    switch (cfg.type)
                    {
                        case ConfHeroRelation.HeroRelationType.HRT_HERO:
                            {
                                // A captain-satisfied relation counts only when the candidate is
                                // the relation's owner.
                                if (cfg.IsCaptainConditionSatisfied)
                                {
                                    if (hero.cfgId == target_id)
                                        ++count;
                                    continue;
                                }

                                var list = cfg.ids;
                                int kMax = list.Length;
                                bool init = true;
                                bool cond = false;
                                // A relation counts when every id is either the candidate or
                                // already in troop or assist, and at least one id is the
                                // candidate. Example: ids [A, B] with A in the troop count 1 for
                                // candidate B and 0 for candidate C.
                                for (int k = 0; k < kMax; ++k)
                                {
                                    int hid = list[k];
                                    bool is_target = hero.cfgId == hid;
                                    cond = cond || is_target;
                                    init = init && (is_target || IsInTroopOrAssistByCfgId(hid));

                                    if (!init)
                                        break;
                                }

                                if (init && cond)
                                    ++count;
                            }
                            break;
                    }
                }
            }
            return count;
        }

        public int GetTroopRelationCountWillBeActive(DataHero hero)
        {
            if (hero == null)
                return 0;

            int count = 0;
            // Missing cfgIds leave count at 0.
            TroopRelationCountDictionary_.TryGetValue(hero.cfgId, out count);
            return count;
        }

        public int GetAssistRelationCountWillBeActive(DataHero hero)
        {
            if (hero == null)
                return 0;

            // Rebuilds lazily before reading.
            if (IsAssistRelationCountDictionaryDirty_)
                CreateAssistRelationCountWillBeActiveDictionary();
            
            int count = 0;
            AsssitRelationCountDictionary_.TryGetValue(hero.cfgId, out count);
            return count;
        }

	
        /// <summary>
        /// A group is active when any of its link ids is active. An index outside the group array
        /// gives false.
        /// </summary>
        public bool IsHeroRelationGroupActive(DataHero hero, int index)
        {
            if (hero == null)
                return false;

            ConfHero.HeroRelationGroup[] groups = hero.Conf.hero_link_groups;
            if (index < 0 || index >= groups.Length)
                return false;

            ConfHero.HeroRelationGroup g = hero.Conf.hero_link_groups[index];

            for (int i = 0, iMax = g.hero_link_ids.Length; i < iMax; ++i)
            {
                if (IsHeroRelationActive(hero, g.hero_link_ids[i]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Counts active groups, not active links, so a group with two active links adds 1.
        /// </summary>
        public int GetHeroRelationActivedCount(DataHero hero)
        {
            if (hero == null || hero.Conf.hero_link_groups == null)
                return 0;

            int targets = 0;
            for (int i = 0, iMax = hero.Conf.hero_link_groups.Length; i < iMax; ++i)
            {
                if (IsHeroRelationGroupActive(hero, i))
                    ++targets;
            }
            return targets;
        }

        /// <summary>
        /// A link is active when every id meets the rule of the link's type, and a
        /// captain-satisfied link is active at once. A null ids array gives false; an empty one
        /// gives true because the loop does not run. When RemoteHeroData is set, checks go through
        /// the provider even if it holds host data.
        /// </summary>
        public bool IsHeroRelationActive(DataHero hero, int linkId)
        {
			ConfHeroRelation config = Config.Get<ConfHeroRelation>(linkId);
            if (config == null)
                return false;

            int[] ids = config.ids;
            if (ids == null)
                return false;

            // 图鉴强制激活满足条件的
            if (config.IsCaptainConditionSatisfied)
                return true;

            var type = config.type;
            
            for (int i = 0, iMax = ids.Length; i < iMax; ++i)
            {
                int id = ids[i];
            
                switch (type)
                {
                    case ConfHeroRelation.HeroRelationType.HRT_HERO:
                        {
                            if (RemoteHeroData == null)
                            {
                                if (!IsInTroopOrAssistByCfgId(id))
                                    return false;
                            }
                            else
                            {
                                if (!RemoteHeroData.IsHeroInTroopOrAssist(id))
                                    return false;
                            }
                        } break;
                    case ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT:
                        {
                            if (RemoteHeroData == null)
                            {
                                if (!Bean<EquipmentMan>.Instance.IsEquippedOnHeroById(hero, id))
                                    return false;
                            }
                            else
                            {
                                if (!RemoteHeroData.IsEquipmentOnHero(hero, id))
                                    return false;
                            }
                        } break;
                    case ConfHeroRelation.HeroRelationType.HRT_TREASURE:
                        {
                            if (RemoteHeroData == null)
                            {
                                if (!Bean<TreasureMan>.Instance.IsEquippedOnHeroById(hero, id))
                                    return false;
                            }
                            else
                            {
                                if (!RemoteHeroData.IsTreasureOnHero(hero, id))
                                    return false;
                            }
                        } break;
                    case ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH:
                        {
                            // For this type the id is a skill index. The link is active when the
                            // skill level maps to an attribute index.
                            int skillLv = RemoteHeroData == null ? hero.GetSkillLevelByIndex(id) : RemoteHeroData.GetSkillLevel(hero, id);
                            int attrIndex = config.GetAttributeIndex(skillLv);
                            if (attrIndex == -1)
                                return false;
                        } break;
                    case ConfHeroRelation.HeroRelationType.HRT_EIDOLON:
                        {
                            // Requires the eidolon to exist and its level to map to an attribute
                            // index.
                            DataEidolon eid = RemoteHeroData == null ? Bean<EidolonMan>.Instance.GetEidolonById(id) : RemoteHeroData.GetEidolon(id);
                            if (eid == null)
                                return false;
                            
                            int attrIndex = config.GetAttributeIndex(eid.Level);
                            if (attrIndex == -1)
                                return false;
                        } break;
                    case ConfHeroRelation.HeroRelationType.HRT_GEM:
                        {
                            if (RemoteHeroData == null)
                            {
                                if (!Bean<ItemGemMan>.Instance.IsEquippedOnHeroByIdOrSameSeries(hero, id))
                                    return false;
                            }
                            else
                            {
                                if (!RemoteHeroData.IsGemOnHero(hero, id))
                                    return false;
                            }
                        } break;
                    default:
                        {
                            // for explicit lua version
                            if (RemoteHeroData == null)
                            {
                                // Unknown types go to Lua, and the host path decides on the first
                                // id alone. A Lua number above 0 means active; anything else means
                                // inactive, and the remaining ids are not examined.
                                object[] raw_ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.HeroMan", "_IsRelationActived", type, id, hero);
                                return raw_ret != null && raw_ret.Length > 0 && raw_ret[0] is double && ((double)raw_ret[0]) > 0;
                            }
                            else
                            {
                                // The remote path also decides on the first id: a positive result
                                // returns true, otherwise false.
                                if (LuaExtension.CallLuaReturnNumber(RemoteHeroData, "_IsRelationActived", type, id, hero) > 0)
                                    return true;
                            }
                            return false;
                        }
                }

            }
            return true;
        }

        /// <summary>
        /// 获取武将武将被激活的羁绊等级
        /// </summary>
        /// <returns>羁绊被激活的等级</returns>
        public bool GetHeroRelationLevel(DataHero hero, ConfHeroRelation.HeroRelationType type, int id, int needLv, out int relationLevel, out int linkId)
        {
            linkId = 0;
            relationLevel = 0;
            
            if (!(hero != null && hero.Conf != null) || hero.Conf.hero_link_groups == null)
                return false;

            ConfHero.HeroRelationGroup[] groupList = hero.Conf.hero_link_groups;
			foreach(var group in groupList)
            {
                if (group == null || group.hero_link_ids == null)
                {
                    continue;
                }
				
				int numOfLinkIdsInGroup = group.hero_link_ids.Length;
				for(int i=0; i<numOfLinkIdsInGroup; ++i)
                {
					int theLinkId = group.hero_link_ids[i];
	                ConfHeroRelation cfg = Config.Get<ConfHeroRelation>(theLinkId);
	                if (cfg == null || cfg.type != type)
	                    continue;
					
	                int index = ArrayExtension.IndexOfEx(cfg.ids, id);
	                if(index > -1)
	                {
                        ConfHeroRelation.RelationAttr attr = GetMostMatchedHeroRelationAttr(hero, theLinkId, id, needLv);
                        if (attr != null)
                        {
                            relationLevel = attr.need_lv;
                            linkId = theLinkId;
                            return true;
                        }
	                }
				}// end inner for
            }
            return false;
        }

        /// <summary>
        /// 兼容之前的逻辑
        /// </summary>
        /// <param name="hero">英雄</param>
        /// <param name="linkId">关系ID</param>
        /// <returns>加成属性</returns>
        public ConfHeroRelation.RelationAttr GetMostMatchedHeroRelationAttr(DataHero hero, int linkId, int predictId, int predictLv)
        {
			ConfHeroRelation config = Config.Get<ConfHeroRelation>(linkId);
            if (config != null)
            {
                int[] ids = config.ids;
                if (ids == null)
                    return null;
                
                var type = config.type;
                int index = -1;
                for (int i = 0, iMax = ids.Length; i < iMax; ++i)
                {
                    int id = ids[i];

                    if(type == ConfHeroRelation.HeroRelationType.HRT_HERO)
                    {
                        if (!IsInTroopOrAssistByCfgId(id))
                            return null;

                    }
                    else if(type == ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT)
                    {
                        if (!Bean<EquipmentMan>.Instance.IsEquippedOnHeroById(hero, id))
                            return null;
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_GEM)
                    {
                        if (!Bean<ItemGemMan>.Instance.IsEquippedOnHeroByIdOrSameSeries(hero, id))
                            return null;
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH)
                    {
                        int skillLv = id == predictId ? predictLv : hero.GetSkillLevelByIndex(id);
                        int tmp = config.GetAttributeIndex(skillLv);
                        if (tmp == -1)
                        {
                            return null;
                        }
						if (index < tmp) {
							index = tmp;
						}
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_EIDOLON)
                    {
                        DataEidolon eid = Bean<EidolonMan>.Instance.GetEidolonById(id);
                        // For the predicted id, a missing eidolon is allowed and its level is
                        // predictLv. Every other id needs an existing eidolon.
                        int eidLv = id == predictId ? predictLv : (eid == null ? 0 : eid.Level);
                        if (id != predictId)
                        {
                            if (eid == null)
                            {
                                return null;
                            }                            
                        }                        

                        int tmp = config.GetAttributeIndex(eidLv);
                        if(tmp == -1)
                        {
                            return null;
                        }
                        if (index < tmp)
                        {
                            index = tmp;
                        }
                    }
                }

                if (index != -1)
                {
                    return config.ActivedAttrs[index];
                }
            }
            return null;
        }
		
		/// <summary>
		/// Unlike the other lookups, this does not return null for a valid config: any unmet
		/// condition returns ActivedAttrs[0] as the basic attribute. A config without ids or
		/// attributes is reported through LogMan.Crash and gives null.
		/// </summary>
		public ConfHeroRelation.RelationAttr GetMostMatchedOrBasicHeroRelationAttr(DataHero hero, int linkId)
		{
			ConfHeroRelation config = Config.Get<ConfHeroRelation>(linkId);
            if (config == null 
                || config.ids == null 
                || config.ActivedAttrs == null 
                || config.ActivedAttrs.Length == 0)
            {
                LogMan.Crash("Bad hero relation config,id:{0}", linkId);
                return null;
            }

            int[] ids = config.ids;
            
            var type = config.type;
            int index = -1;
            for (int i = 0, iMax = ids.Length; i < iMax; ++i)
            {
                int id = ids[i];

                if(type == ConfHeroRelation.HeroRelationType.HRT_HERO)
                {
                    if (!IsInTroopOrAssistByCfgId(id))
                        return config.ActivedAttrs[0];

                }
                else if(type == ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT)
                {
                    if (!Bean<EquipmentMan>.Instance.IsEquippedOnHeroById(hero, id))
                        return config.ActivedAttrs[0];
                }
                else if (type == ConfHeroRelation.HeroRelationType.HRT_GEM)
                {
                    if (!Bean<ItemGemMan>.Instance.IsEquippedOnHeroByIdOrSameSeries(hero, id))
                        return config.ActivedAttrs[0];
                }
                else if (type == ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH)
                {
                    int skillLv = hero.GetSkillLevelByIndex(id);
                    int tmp = config.GetAttributeIndex(skillLv);
                    if (tmp == -1)
                    {
                        return config.ActivedAttrs[0];
                    }
                    if (index < tmp)
                    {
                        index = tmp;
                    }
                }
                else if (type == ConfHeroRelation.HeroRelationType.HRT_EIDOLON)
                {
                    DataEidolon eid = Bean<EidolonMan>.Instance.GetEidolonById(id);
                    if (eid == null)
                    {
                        return config.ActivedAttrs[0];
                    }
                    int tmp = config.GetAttributeIndex(eid.Level);
                    if (tmp == -1)
                    {
                        return config.ActivedAttrs[0];
                    }
                    if (index < tmp)
                    {
                        index = tmp;
                    }
                }
                else
                {
                    // for explicit lua version
                    object[] raw_ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.HeroMan", "_IsRelationActived", type, id, hero);
                    // For other types, the first id that Lua reports as active selects the
                    // attribute at that id's position in ids.
                    if (raw_ret != null && raw_ret[0] is double)
                    {
                        double ret = (double)raw_ret[0];
                        if (ret > 0)
                        {
                            index = i;
                            break;
                        }
                    }
                }
            }
            
            if (index != -1)
            {
                return config.ActivedAttrs[index];
            }
            return config.ActivedAttrs[0];
		}
        // 此方法与兼容版本的区别是不要原有属性的羁绊，只管激活最高加成的属性
        public ConfHeroRelation.RelationAttr GetMostMatchedHeroRelationAttr(DataHero hero, int linkId)
        {
			ConfHeroRelation config = Config.Get<ConfHeroRelation>(linkId);
            if (config != null)
            {
                int[] ids = config.ids;
                if (ids == null)
                    return null;

                // A captain-satisfied link lets each simple type pass without checking placement
                // or equipment; those types select index 0.
                bool is_captain_condition_satisfied = config.IsCaptainConditionSatisfied;
                var type = config.type;
                int index = -1;
                for (int i = 0, iMax = ids.Length; i < iMax; ++i)
                {
                    int id = ids[i];

                    if (type == ConfHeroRelation.HeroRelationType.HRT_HERO)
                    {
                        if (!is_captain_condition_satisfied && !IsInTroopOrAssistByCfgId(id))
                            return null;

                        index = 0;
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT)
                    {
                        if (!is_captain_condition_satisfied && !Bean<EquipmentMan>.Instance.IsEquippedOnHeroById(hero, id))
                            return null;

                        index = 0;
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_GEM)
                    {
                        if (!is_captain_condition_satisfied && !Bean<ItemGemMan>.Instance.IsEquippedOnHeroByIdOrSameSeries(hero, id))
                            return null;

                        index = 0;
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_TREASURE)
                    {
                        if (!is_captain_condition_satisfied && !Bean<TreasureMan>.Instance.IsEquippedOnHeroById(hero, id))
                            return null;

                        index = 0;
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_SKILL_BREAKTHROUGH)
                    {
                        int skillLv = hero.GetSkillLevelByIndex(id);
                        int tmp = config.GetAttributeIndex(skillLv);
                        if (!is_captain_condition_satisfied && tmp == -1)
                        {
                            return null;
                        }
                        if (index < tmp)
                        {
                            index = tmp;
                        }
                    }
                    else if (type == ConfHeroRelation.HeroRelationType.HRT_EIDOLON)
                    {
                        DataEidolon eid = Bean<EidolonMan>.Instance.GetEidolonById(id);
                        // A missing eidolon gives null even when the captain condition is met.
                        if (eid == null)
                        {
                            return null;
                        }
                        int tmp = config.GetAttributeIndex(eid.Level);
                        if (!is_captain_condition_satisfied && tmp == -1)
                        {
                            return null;
                        }
                        if (index < tmp)
                        {
                            index = tmp;
                        }
                    }
                    else
                    {
                        // for explicit lua version
                        object[] raw_ret = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.HeroMan", "GetMostHighActivedRelation", linkId, hero);
                        // Lua returns the attribute index as a double, which is converted to int.
                        // A missing or non-numeric result keeps the previous index.
                        if (raw_ret != null && raw_ret.Length > 0 && raw_ret[0] is double)
                        {
                            index = System.Convert.ToInt32((double)raw_ret[0]);
                        }
                    }
                }

                if (index != -1)
                {
                    return config.ActivedAttrs[index];
                }
            }
            return null;
        }
        
		/// <summary>
		/// 队伍中的所有英雄有没有激活关系一说
		/// </summary>
		/// <returns><c>true</c>, if any hero relation active was haased, <c>false</c> otherwise.</returns>
		public bool HasDestinyActive()
		{
			// True when any uuid in the troop list has an active destiny; the scan stops at the
			// first one.
			var list = GetTroopHeroUUIDs();
			int count = list.Count;
			for(int i = 0; i < count; ++i) {
				if (IsHeroDestinyActive(list[i]))
					return true;
			}
			
			return false;
		}

        /// <summary>
        /// Host path: takes the best copy of cfg_id_0 and checks that its destiny partner, found by
        /// the troop/assist rules, has cfg_id_1. Remote path: cfg_id_1 must be the configured
        /// destiny of cfg_id_0. There, a troop hero pairs with a partner in troop or assist, and an
        /// assist hero pairs only with a partner in the troop.
        /// </summary>
        public bool AreHeroesDestinyActive(int cfg_id_0, int cfg_id_1)
        {
            if (IsHostHeroData)
            {
                DataHero hero = GetHeroByCfgId(cfg_id_0, true);
                DataHero destiny = FindDestinyHeroInTroopOrAssist(hero);
                return destiny != null && destiny.cfgId == cfg_id_1;
            }
            else
            {
                ConfHero cfg = Config.Get<ConfHero>(cfg_id_0);
                int destiny_cfg_id = cfg != null ? cfg.destiny_hero_id : -1;
                if (destiny_cfg_id != cfg_id_1)
                    return false;

                return RemoteHeroData.IsHeroInTroop(cfg_id_0) ? RemoteHeroData.IsHeroInTroopOrAssist(destiny_cfg_id)
                     : RemoteHeroData.IsHeroInAssist(cfg_id_0) ? RemoteHeroData.IsHeroInTroop(destiny_cfg_id) : false;
            }
        }

        public bool IsHeroDestinyActive(long heroUUID)
        {
            if (IsHostHeroData)
            {
                return FindDestinyHeroInTroopOrAssist(heroUUID) != null;
            }
            else
            {
                DataHero hero = RemoteHeroData.GetHeroInTroopOrAssist(heroUUID);
                // A remote hero outside the provider's troop and assist, or one without a destiny,
                // is inactive.
                if (hero == null || !hero.HasDestiny)
                    return false;
                int cfg_id = hero.Conf.destiny_hero_id;
                return RemoteHeroData.IsHeroInTroop(hero.cfgId)
                    ? RemoteHeroData.IsHeroInTroopOrAssist(cfg_id) : RemoteHeroData.IsHeroInTroop(cfg_id);
            }
        }

        public DataHero FindDestinyHeroInTroop(DataHero hero)
        {
            return hero != null ? FindDestinyHeroInTroop(hero.Conf) : null;
        }

        public DataHero FindDestinyHeroInTroop(ConfHero hero)
        {
            // -1 stands for no destiny and is then looked up like any other cfgId.
            int did = hero != null && hero.HasDestiny ? hero.destiny_hero_id : -1;
            return GetTroopHeroByCfgId(did);
        }

        private DataHero FindDestinyHeroInAssist(ConfHero hero)
        {
            int did = hero != null && hero.HasDestiny ? hero.destiny_hero_id : -1;
            return GetAssistHeroByCfgId(did);
        }

        private DataHero FindDestinyHeroInTroopOrAssist(long heroUUID)
        {
            DataHero hero = GetHeroFromUUID(heroUUID);
            return FindDestinyHeroInTroopOrAssist(hero);
        }

        /// <summary>
        /// A troop hero's partner is searched in the troop first, then the assist. An assist hero's
        /// partner must be in the troop, and a hero in neither list gets null. Example: a hero in
        /// the assist whose partner is also in the assist gives null.
        /// </summary>
        public DataHero FindDestinyHeroInTroopOrAssist(DataHero hero)
        {
            if (hero == null)
                return null;

            DataHero troop = FindDestinyHeroInTroop(hero);
            return IsInTroopByCfgId(hero.cfgId) ? troop ?? FindDestinyHeroInAssist(hero.Conf)
                 : IsInAssistsByCfgId(hero.cfgId) ? troop : null;
        }

        public long GetTotalFightPower()
        {
            return Bean<FightPowerMan>.Instance.FightPower;
        }

        /// <summary>
        /// 判断武将是否已经收服过
        /// </summary>
        /// <param name="heroCfgId"></param>
        /// <returns></returns>
        public bool OnceOwnedCfgHero(int heroCfgId)
        {
            return heroData.OnceOwnedCfgHero(heroCfgId);
        }
        
        /// <summary>
        /// 判断阵容推荐是否已经领取过奖励
        /// </summary>
        /// <param name="troopRecommendCfgId"></param>
        /// <returns></returns>
        public bool HasTroopRecommemdRewardObatind(int troopRecommendCfgId)
        {
            return heroData.HasTroopRecommemdRewardObatind(troopRecommendCfgId);
        }
        
        /// <summary>
        /// UIViewTroopRecommended3 for troopRecommended use only.
        /// </summary>
        /// <param name="troopRecommendCfgId"></param>
        /// <returns></returns>
        public bool TroopRecommendNeedShowGroupTitle(int troopRecommendCfgId)
        {
            // True for the first entry of each period, as built by OnConfigLoad.
            return TroopRecommendShowGroupTitleList.Contains(troopRecommendCfgId);
        }
        
        public void SetTroopRecommemdRewardObatind(int troopRecommendCfgId)
        {
            heroData.SetTroopRecommemdRewardObatind(troopRecommendCfgId);
        }

        #endregion // Public Method about Hero.

		#region opted by View
        public bool Exists(long uuid)
        {
            return heroData.Exists(uuid);
        }

		/// <summary>
		/// Only a hero the store accepts is marked new and dirties the cache, while the gallery is
		/// told about any non-null hero, even one already stored. The new flag is not saved here;
		/// ClearHeroNewAndSaveIfNeed saves when clearing.
		/// </summary>
		public void Add(DataHero hero)
		{
			if (heroData.Add(hero)) {
				newState.SetHeroNew(hero.uuid);
				SetRelationCountDictionaryDirtyFlag();
				BroadCastChangeEvent();
			}

            if (hero != null) Bean<GalleryMan>.Instance.OnHeroChanged(hero.cfgId);
		}
		
		/// <summary>
		/// In the batch form, the dirty flag and broadcast happen once for the whole batch, and no
		/// gallery notification is sent.
		/// </summary>
		public void Add(DataHero[] heroes)
		{
			if (heroes == null)
				return;
			
			int count = heroes.Length;
			bool is_added = false;
			for (int i = 0; i < count; ++i) {
				DataHero hero = heroes[i];
				if (heroData.Add(hero)) {
					is_added = true;
					newState.SetHeroNew(hero.uuid);
				}
			}

			if (is_added) {
				SetRelationCountDictionaryDirtyFlag();
				BroadCastChangeEvent();
			}
		}
		
		
		public void Remove(long uuid)
		{
            // Only a removal the store reports as done dirties the cache.
            if (heroData.Remove(uuid))
            {
				SetRelationCountDictionaryDirtyFlag();
				BroadCastChangeEvent();
			}
		}

        public void ClearHeroNewAndSaveIfNeed(long heroUuid)
        {
            // Local settings are written only when the flag actually changes.
            if (newState.IsHeroNew(heroUuid))
            {
                newState.ClearHeroNew(heroUuid);
                Bean<SettingsMan>.Instance.SaveLocal();
                BroadCastChangeEvent();
            }
        }

        #region 替换主将id
        public void ChangeMainHeroID(int nextHeroID)
		{
			// Changes only the main hero's cfgId in memory; nothing is sent to the server here.
			heroData.MainHero.cfgId = nextHeroID;
            BroadCastChangeEvent();
        }
        #endregion // 替换主将id

        #region 碎片和武将关系
        public int GetFragmentIdByHeroId(int id)
        {
            // Linear scan over all fragment configs: the first match wins, and 0 means none.
            foreach (var v in Config.ReadFullDict<ConfItemHeroFragment>().Values)
            {
                if (v != null && v.hero_id == id)
                {
                    return v.id;
                }
            }

            return 0;
        }

        public ConfItemHeroFragment GetFragmentByHeroId(int id)
        {
            // Same scan, returning the config itself, or null when none matches.
            foreach (var v in Config.ReadFullDict<ConfItemHeroFragment>().Values)
            {
                if (v != null && v.hero_id == id)
                {
					return v;
                }
            }
            return null;
        }

        #endregion // 碎片和武将关系

        /// <summary>
        /// 得到武将升星的总消耗
        /// </summary>
        /// <param name="hero">英雄wrapper</param>
        /// <returns>资源的列表</returns>
        public TempList<ConfCost> GetTotalUpstarCost(DataHero hero)
        { 
			// Collects the costs of every star step already taken, steps 0 through upStar - 1,
			// without merging duplicates. Example: upStar 2 with steps costing [gold 100] and
			// [gold 200] gives two entries. upStar 0 returns the list empty, and the caller
			// disposes it.
			TempList<ConfCost> ret = TempList<ConfCost>.Alloc();
			ret.Clear();
            if (hero.upStar == 0)
                return ret;
            for(int i = 0; i < hero.upStar;)
            {
                ConfHeroStar star = hero.GetConfHeroStarFromUpStar(i);
                ret.AddRange(star.costs);
                i++;
            }
			ret.TrimExcess();
            return ret;
        }
		#endregion
        
        #region Private Data Control Method
        bool NeedSwitchDefenseTroopWhileSwitchingAttackTroop()
        {
            // True while the player has not changed the defense order separately; without save
            // data it is false.
            return Bean<SettingsMan>.Instance.dataSaveLocal != null &&
				!Bean<SettingsMan>.Instance.dataSaveLocal.isSwitchedDefenseWarTroopPosition;
        }
        #endregion // Private Data Control Method

        #region Heroon Key Pot On
        public bool LuaTroopHeroIndicatorByTroopIndex(int troopIndex)
        {
            // The Lua function returns a number; any value above 0 means the slot shows an
            // indicator.
            int indicatorCount = System.Convert.ToInt32(Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.HeroMan", "_CalcLuaTroopIndexNumOfIndicator", troopIndex));

            if (indicatorCount > 0)
                return true;

            return false;
        }

        public bool LuaNumOfIndicatorOfTroop()
        {
            // Stops at the first troop slot with an indicator.
            for (int index = 0; index < Config.heroconst.hero_count_per_troop; ++index)
            {
                if (LuaTroopHeroIndicatorByTroopIndex(index))
                    return true;
            }

            return false;
        }

        // 判断装备是否为空
        public bool IsHeroNeedOneKeyPutOn(DataHero hero, int heroIndex, TroopDataProvider provider, int type)
        {
            // With type 0, true only when all equipment and treasure slots of heroIndex are empty;
            // with type 1, only when all gem slots are empty. Any other type returns true without
            // checks.
            if (hero == null || provider == null)
                return false;

            if (type == 0)
            {
                for (int index = 0; index < Config.equipconst.equipment_count_per_hero_pos; ++index)
                {
                    DataItemEquipment eqm = provider.FindEquipmentAt(heroIndex, index);
                    if (eqm != null)
                        return false;
                }

                for (int index = 0; index < Config.treasureconst.treasure_count_per_hero_pos; ++index)
                {
                    DataItemTreasure treasure = provider.FindTreasureAt(heroIndex, index);
                    if (treasure != null)
                        return false;
                }
            }
            else if (type == 1)
            {
                for (int index = 0; index < Config.itemgemconst.hero_max_slots; ++index)
                {
                    DataItemGem gem = provider.FindGemAt(heroIndex, index);
                    if (gem != null)
                        return false;
                }
            }

            return true;
        }

        public bool GetCanHeroOneKeyPutOn(DataHero hero, int heroIndex, TroopDataProvider provider, int type, out List<long> uuids, out string msg)
        {
            // A 0 in uuids means no item was found for that slot.
            uuids = GetOneKeyPutOnUuids(hero, heroIndex, provider, type);

            // All zeros, including an empty list, mean nothing can be put on, so the result is
            // false with a message.
            if (uuids.TrueForAll(x => x == 0))
            {
                msg = Locale.L("ui.hero.onekey.put.on.not.enough.equip");
                return false;
            }

            // Some zeros mean a partial put-on, which is allowed, with the same message.
            if (uuids.IndexOf(0) > -1)
            {
                msg = Locale.L("ui.hero.onekey.put.on.not.enough.equip");
                return true;
            }

            msg = null;
            return true;
        }

        /// <summary>
        /// For type 0, equipment uuids come first and treasures after, the order
        /// RecvHeroOneKeyPutOn expects in the reply. Type 0 uses heroIndex and type 1 uses hero. An
        /// unknown type logs an error and returns an empty list.
        /// </summary>
        private List<long> GetOneKeyPutOnUuids(DataHero hero, int heroIndex, TroopDataProvider provider, int type)
        {
            List<long> targetUUids = new List<long>();

            if (type == 0)
            {
                targetUUids.AddRange(Bean<EquipmentMan>.Instance.GetOneKeyPutOnEquipments(heroIndex));
                targetUUids.AddRange(Bean<TreasureMan>.Instance.GetOneKeyPutOnTreasures(heroIndex));
            }
            else if (type == 1)
            {
                targetUUids.AddRange(Bean<ItemGemMan>.Instance.GetOneKeyPutOnGems(hero));
            }
            else
            {
                LogMan.Error("GetOneKeyPutOnUuids with unknown type:{0}", type);
            }

            return targetUUids;
        }
        #endregion

		#region Task Commit

        #region Hero Level Up
        /// <summary>
        /// 切换战斗站位
        /// </summary>
        /// <param name="t"></param>
        public TaskHeroWarTroopsSwitch CommitHeroWarTroopsSwitch(BattlePositionType t, List<int> p)
        {
            // An attack-order change is also sent for ArenaDefense until the player changes the
            // defense order separately; any other type sets that flag and saves it. The defense
            // task is committed before the attack task, and both results go to
            // RecvHeroWarTroopsSwitch.
            TaskHeroWarTroopsSwitch task = new TaskHeroWarTroopsSwitch(t, p);
            if (t == BattlePositionType.Attack)
            {
                if (NeedSwitchDefenseTroopWhileSwitchingAttackTroop())
                {
                    // A separate copy, so the two tasks do not share one list.
                    List<int> clone = new List<int>(p);
                    TaskHeroWarTroopsSwitch defenceTask = new TaskHeroWarTroopsSwitch(BattlePositionType.ArenaDefense, clone);
                    defenceTask.OnFinish(RecvHeroWarTroopsSwitch);
                    net.SyncCommit(defenceTask);
                }
            }
            else
            {
                if (Bean<SettingsMan>.Instance.dataSaveLocal != null)
                {
                    Bean<SettingsMan>.Instance.dataSaveLocal.isSwitchedDefenseWarTroopPosition = true;
                    Bean<SettingsMan>.Instance.SaveLocal();
                }
            }
            task.OnFinish(RecvHeroWarTroopsSwitch);
            net.SyncCommit(task);
            return task;
        }

		/// <summary>
		/// 武将兑换
		/// </summary>
		/// <param name="heroId">兑换到的武将Id</param>
		/// <param name="fragmentId">升将献出的碎片</param>
		public TaskHeroExchange CommitHeroExchange(int heroId, int fragmentId)
        {
			// Follows the same pattern as every Commit method here: build the task, register the
			// Recv handler, then commit it through the network manager. Local data changes only in
			// the handler.
			TaskHeroExchange task = new TaskHeroExchange(heroId, fragmentId);
            task.OnFinish(RecvHeroExchange);
            net.SyncCommit(task);
            return task;
        }

		public TaskHeroTroopsSwitch CommitTroops(long[] troop, long[] assist)
        {
            // A plain troop change without a replacement pair.
            return CommitTroops(troop, assist, false, 0, 0);
        }

        public TaskHeroTroopsSwitch CommitTroops(long[] troop, long[] assist, bool replace, long replacedHero, long replaceHero)
        {
            TaskHeroTroopsSwitch task = new TaskHeroTroopsSwitch(troop, assist, replace, replacedHero, replaceHero);
            task.OnFinish(RecvTroopsSwitch);
            net.SyncCommit(task);
            return task;
        }
        /// <summary>
        /// 请求英雄进阶
        /// </summary>
        public TaskHeroEvolve CommitHeroEvolve(long uuid, int grade)
        {
            TaskHeroEvolve task = new TaskHeroEvolve(uuid, grade);
            task.OnFinish(RecvHeroEvolveRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// 升级将领
        /// </summary>
        public TaskHeroLevelUp CommitHeroLevelUp(long heroUuid, bool isLevelUpToTop = false)
        {
            TaskHeroLevelUp task = new TaskHeroLevelUp(heroUuid, isLevelUpToTop);
            task.OnFinish(RecvHeroLevelUpRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// 升级技能
        /// </summary>
        public TaskHeroSkillLevelUp CommitSkillLevelUp(long heroUuid, int slotIndex)
        {
            // A single slot is wrapped in a list and sent with isLevelUpToTop false.
            List<int> temp = new List<int>();
            temp.Add(slotIndex);
            return CommitSkillLevelUpToTop(heroUuid, temp, false);
        }

        /// <summary>
        /// 升级技能
        /// </summary>
        public TaskHeroSkillLevelUp CommitSkillLevelUpToTop(long heroUuid, List<int> slotIndex, bool isLevelUpToTop)
        {
            TaskHeroSkillLevelUp task = new TaskHeroSkillLevelUp(heroUuid, slotIndex, isLevelUpToTop);
            task.OnFinish(RecvSkillLevelUpRe);
            net.SyncCommit(task);
            return task;
        }

        /// <summary>
        /// 升星
        /// </summary>
        public void CommitHeroStarUp(long uuid)
        {
            TaskHeroStarUp task = new TaskHeroStarUp(uuid);
            task.OnFinish(RecvHeroStarUp);
            net.SyncCommit(task);
        }

        public void CommitHeroTroopRecommendGetReward(int troopRecommendCfgId)
        {
            TaskHeroTroopRecommendGetReward task = new TaskHeroTroopRecommendGetReward(troopRecommendCfgId);
            task.OnFinish(RecvHeroTroopRecommendGetReward);
            net.SyncCommit(task);
        }

        public void CommitOneKeyPutOn(DataHero hero, List<long> uuids, int type)
        {
            TaskHeroOneKeyPutOn task = new TaskHeroOneKeyPutOn(hero.uuid, type, uuids);
            task.OnFinish(RecvHeroOneKeyPutOn);
            net.SyncCommit(task);
        }
        public void CommitOneKeyPutOff(DataHero hero, int type)
        {
            TaskHeroOneKeyPutOff task = new TaskHeroOneKeyPutOff(hero.uuid, type);
            task.OnFinish(RecvHeroOneKeyPutOff);
            net.SyncCommit(task);
        }
        #endregion // Hero Level Up

        #region Receive Task
        private void RecvSkillLevelUpRe(NetworkTask t)
        {
            // Applies each slot level from the result, where slotIdx and level are parallel lists.
            // If levelUpState shows no successful slot afterwards, the handler stops before
            // syncing costs or raising the event.
            TaskHeroSkillLevelUp task = t as TaskHeroSkillLevelUp;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroSkillLevelUp.Result result = task.GetResult() as TaskHeroSkillLevelUp.Result;
                if(result != null)
                {
                    DataHero hero = GetHeroFromUUID(result.heroUuid);
                    hero.levelUpState.Clear();
                    // 技能升级
                    if (hero != null)
                    {
                        for (int i = 0; i < result.slotIdx.Count; i++)
                        {
                            hero.UpdateSkillLevel(result.slotIdx[i], result.level[i]);
                        }
                    }

                    // levelUpState was cleared before the updates, so only this result's slots are
                    // examined here.
                    bool isSuccessLevelUp = false;
                    var ittlup = hero.levelUpState.GetEnumerator();
                    while (ittlup.MoveNext())
                    {
                        if (ittlup.Current.Value) 
                        {
                            isSuccessLevelUp = true; 
                        }
                    }
                    if (!isSuccessLevelUp)
                    {
                        return;
                    }

                    // 其他结果处理
                    ItemMan.Instance.SynGCostOrBonusResultData(result.costResult);

                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_SKILL_LEVEL_UP_NUM);

                    Bean<FightPowerMan>.Instance.PostSkillLevelMessage(hero);
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroBasicAttributeMessage.New(hero));
                    Bean<TaskMan>.Instance.OnHeroSkillUp();

                    // Troop members also refresh relation and troop skill attributes; assist
                    // members refresh assist skill and resonance.
                    int troopIndex = GetTroopHeroIndex(hero);
                    if (troopIndex >= 0)
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(SkillRelationsAttributeMessage.New(troopIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(TroopSkillAttributeMessage.New(troopIndex));
                    }

                    int assistIndex = GetAssistHeroIndex(hero);
                    if(assistIndex >=0)
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(AssistSkillAttributeMessage.New(assistIndex));
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());
                    }

                    if (OnSkillLevelUp != null) OnSkillLevelUp(result);
                }
            }
        }
        private void RecvHeroEvolveRe(NetworkTask t)
        {
            // Sets the grade from the server, syncs costs, then posts aura messages depending on
            // whether the hero sits in the troop, the assist, or both.
            TaskHeroEvolve task = t as TaskHeroEvolve;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroEvolve.Result result = task.GetResult() as TaskHeroEvolve.Result;
                if(result != null)
                {
                    // 进阶操作
                    DataHero hero = GetHeroFromUUID(result.uuid);
                    hero.grade = result.grade;

                    ItemMan.Instance.SynGCostOrBonusResultData(result.costResult);
                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_UPGRADE_NUM);

                    Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroBasicAttributeMessage.New(hero));
                    Bean<TaskMan>.Instance.OnHeroGradeUp();

                    int troopIndex = GetTroopHeroIndex(hero);
                    if(troopIndex >=0)
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroGradeTroopAuraAttributeMessage.New(troopIndex));
                    }

                    int assistIndex = GetAssistHeroIndex(hero);
                    if(assistIndex >=0)
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroGradeAssistAuraAttributeMessage.New(assistIndex));
                    }

                    if (OnHeroEvolve != null) OnHeroEvolve(result);
                }
            }
        }

        private void RecvHeroExchange(NetworkTask t)
        {
            TaskHeroExchange task = t as TaskHeroExchange;
            if (task != null && task.IsAccpeted)
            {
				TaskHeroExchange.Result result = task.GetResult() as TaskHeroExchange.Result;

				// Tracking wraps the item sync and the event, so gains from the exchange are
				// recorded for the tracker display.
				Bean<TrackerMan>.Instance.StartTrack();
				Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result);
				
                if (OnHeroExchange != null) OnHeroExchange(result);



                Bean<TrackerMan>.Instance.StopTrack();

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                // 对英雄相关阵营的影响
                HashSet<HeroElement> elementSet = ObjectPool<HashSet<HeroElement>>.Alloc();
                ConfHero cfg = null;
                int heroId;
                // Each received hero adds its element to the set, so one prestige message is
                // posted per distinct element.
                for (int i = 0, iMax = result.result.heros.Count; i < iMax; ++i)
                {
                    heroId = result.result.heros[i].heroid;
                    cfg = Config.Get<ConfHero>(heroId);
                    if (cfg == null)
                        continue;

                    elementSet.Add(cfg.hero_element.ToElement());
                }

                var etr = elementSet.GetEnumerator();
                while (etr.MoveNext())
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(CaptainPrestigeAttributeMessage.New(etr.Current));
                }
            }
        }

        private void RecvTroopsSwitch(NetworkTask t)
        {
            TaskHeroTroopsSwitch task = t as TaskHeroTroopsSwitch;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroTroopsSwitch.Result result = task.GetResult() as TaskHeroTroopsSwitch.Result;
                // Only a result marked success changes local data.
                if(result.success)
                {
                    // Super weapons follow the slot swap only when both heroes involved are
                    // outside the assist.
                    bool needSwitch = result.replace && !IsInAssists(result.replacedHero) && !IsInAssists(result.replaceHero);
                    
                    if (needSwitch)
                    {
                        // Indexes are read before SetTroop, so they describe the old layout; the
                        // two slots' super weapons are then exchanged through Lua.
                        int troop_index = GetTroopHeroIndex(result.replacedHero);
                        int replace_index = GetTroopHeroIndex(result.replaceHero);

                        long troop_weapon = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.SuperWeaponMan", "GetEquipedSuperWeaponUuidByTroopIndex", troop_index);
                        long replace_weapon = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.SuperWeaponMan", "GetEquipedSuperWeaponUuidByTroopIndex", replace_index);
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.SuperWeaponMan", "SetSuperWeaponEquipSlot", troop_index, replace_weapon);
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.SuperWeaponMan", "SetSuperWeaponEquipSlot", replace_index, troop_weapon);
                    }

                    // The old uuid lists are copied before the store is overwritten, so the
                    // deck-change message can compare old and new.
                    List<long> src_troop_uuids = new List<long>();
                    List<long> src_assist_uuids = new List<long>();
                    src_troop_uuids.AddRange(heroData.GetTroopHeroUUIDs());
                    src_assist_uuids.AddRange(heroData.GetAssistHeroUUIDs());
                    heroData.SetTroop(result.troop);
                    heroData.SetAssist(result.assist);
                    // Runs after both lists are replaced.
                    heroData.UpdateTroopIndex();
					
					SetRelationCountDictionaryDirtyFlag();

                    Bean<FightPowerMan>.Instance.PostDeckChangeMessage(src_troop_uuids, src_assist_uuids, result.troop, result.assist);

                    // The resonance objective and the on/off hook run after local data reflects
                    // the new layout.
                    Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_HERO_ASSIST_RESONANCE_LEVEL, true));
                    Bean<TaskMan>.Instance.OnHeroOnOff();
                    if (OnHeroTroopsSwitch != null) OnHeroTroopsSwitch(result);
                }
            }
        }

        /// <summary>
        /// 升级将领
        /// </summary>
        /// <param name="t">网络任务</param>
        private void RecvHeroLevelUpRe(NetworkTask t)
        {
            TaskHeroLevelUp task = t as TaskHeroLevelUp;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroLevelUp.Result result = (TaskHeroLevelUp.Result)task.GetResult();
                DataHero hero = GetHeroFromUUID(result.uuid);
                // The old level is kept for the event args before the server level overwrites it.
                int oldLevel = hero.level;
                hero.level = result.level;
                hero.exp = result.exp;

                // Level affects sorting, so the sorted roster is marked for rebuild.
                heroData.SetSortedHeroesDirtyFlag();
				SetRelationCountDictionaryDirtyFlag();
                
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_LEVEL_UP_NUM);
                Bean<TaskMan>.Instance.OnHeroLevelUp();
                
                // Money and cash from the result are passed to AddMoney, then bag changes are
                // applied.
                Bean<RoleMan>.Instance.AddMoney(MoneyType.MONEY, result.money);
                Bean<RoleMan>.Instance.AddMoney(MoneyType.CASH, result.cash);
                Bean<ItemMan>.Instance.ProcessBagChanges(result.bags);

                Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroBasicAttributeMessage.New(hero));
                if(IsInAssists(hero))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());
                }

                if (OnHeroLevelUp != null) OnHeroLevelUp(new LevelUpEventArgs(result, oldLevel));
            }
        }

        /// <summary>
        /// Applies a level and exp change from home-land training with the same local updates as a
        /// level-up result, but without the objective refresh and without raising OnHeroLevelUp.
        /// </summary>
        public void OnHomeLandHeroTrainingExpGet(long uuid, int level, long exp)
        {
            DataHero hero = GetHeroFromUUID(uuid);
            int oldLevel = hero.level;
            hero.level = level;
            hero.exp = exp;
            heroData.SetSortedHeroesDirtyFlag();
            SetRelationCountDictionaryDirtyFlag();
            Bean<TaskMan>.Instance.OnHeroLevelUp();
            Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroBasicAttributeMessage.New(hero));
            if (IsInAssists(hero))
            {
                Bean<FightPowerMan>.Instance.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());
            }
        }

        /// <summary>
        /// 接受到战斗站位
        /// </summary>
        /// <param name="t"></param>
        private void RecvHeroWarTroopsSwitch(NetworkTask t)
        {
            TaskHeroWarTroopsSwitch task = t as TaskHeroWarTroopsSwitch;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroWarTroopsSwitch.Result result = (TaskHeroWarTroopsSwitch.Result)task.GetResult();
                // Stores the new order for the result's position type. This handler serves the
                // attack task and the mirrored defense task alike.
                heroData.SetTroopInBattle(result.battlePosType, result.hero_troops);

                if (OnHeroWarTroopSwitch != null) OnHeroWarTroopSwitch(result);
            }
        }

        private void RecvHeroStarUp(NetworkTask t)
        {
            TaskHeroStarUp task = t as TaskHeroStarUp;
            if (task != null && task.IsAccpeted)
            {
                // 升星
                TaskHeroStarUp.Result r = task.GetResult() as TaskHeroStarUp.Result;

                ItemMan.Instance.SynGCostOrBonusResultData(r.costResult);

                // 升星效果处理
                DataHero hero = HeroMan.Instance.GetHeroFromUUID(r.uuid);
                if (hero != null)
                {
                    // 更新武将星级状态
                    var cand = r.costResult.heros.Find(x => x.uuid == r.uuid);
                    // The new star count is taken from the costResult entry with this hero's uuid.
                    // With no such entry, upStar stays as it was.
                    if (cand != null) hero.upStar = cand.upstar;
                }

                // Cached skill data is cleared before the skill messages are posted, so they see
                // the new star level.
                hero.ClearCachedAllSkillData();
                if (IsInTroop(hero))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(TroopSkillAttributeMessage.New(hero));
                }
                else if (IsInAssists(hero))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(AssistSkillAttributeMessage.New(hero));
                }

                hero.SetIntrinsicSkillAttributeFactor();

                Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroBasicAttributeMessage.New(hero));
                Bean<FightPowerMan>.Instance.PostAttributeMessage(TroopSkillAttributeMessage.New(hero));
                Bean<FightPowerMan>.Instance.PostSkillLevelMessage(hero);

                if(hero != null) Bean<GalleryMan>.Instance.OnHeroChanged(hero.cfgId);

                Bean<TaskMan>.Instance.OnHeroStarUp();

                // Star level affects sorting and relation counts, so both caches are marked.
                heroData.SetSortedHeroesDirtyFlag();
				SetRelationCountDictionaryDirtyFlag();

                if (OnHeroStarUpSuccess != null)
                {
                    OnHeroStarUpSuccess();
                }
            }
        }

        private void RecvHeroTroopRecommendGetReward(NetworkTask t)
        {
            TaskHeroTroopRecommendGetReward task = t as TaskHeroTroopRecommendGetReward;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroTroopRecommendGetReward.Result r = task.GetResult() as TaskHeroTroopRecommendGetReward.Result;
                if (r != null)
                {
				    Bean<TrackerMan>.Instance.StartTrack();
				    
                    ItemMan.Instance.SynGCostOrBonusResultData(r.bonus_result);
                    RoleMan.Instance.BroadCastChangeEvent();

                    // Marked before the event, so handlers see the reward as obtained.
                    HeroMan.Instance.SetTroopRecommemdRewardObatind(r.troopRecommendId);
				    
				    Bean<TrackerMan>.Instance.StopTrack();
				    
				    Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                    if (OnHeroTroopRecommendGetRewardChanged != null) OnHeroTroopRecommendGetRewardChanged();
                }
            }
        }

        private void RecvRoleLoginSuccess(NetRoleData income)
        {
            // Compares the local fight power with the server's value from the login data.
            Bean<FightPowerMan>.Instance.CheckFightPower(income.role.fightpower);
            BroadCastChangeEvent();
        }
        
        private void RecvDebugCommandSuccess(NetRoleData income)
        {
            Bean<FightPowerMan>.Instance.CheckFightPower(income.role.fightpower);
        }

        private void RecvRoleLogout()
        {
            // Empties the hero store when the role logs out.
            heroData.Clear();
        }

        private void RecvRoleStatusChange()
        {
            // Keeps the main hero's level equal to the role level. A fight-power message is posted
            // only when the level changed.
            DataRun dataRun = Singleton<DataRun>.Instance;
            DataRoleRun roleData = dataRun != null ? dataRun.role : null;
            if (roleData == null)
            {
                LogMan.Warning("HeroMan.RecvRoleStatusChange(): DataRun instance or instance.role is null.");
                return;
            }

            int level = Singleton<DataRun>.Instance.role.level;
            DataHero mainHero = GetMain();
            if (mainHero == null)
            {
                LogMan.Warning("HeroMan.RecvRoleStatusChange(): mainHero is null.");
                return;
            }

            int lastLevel = mainHero.level;
            mainHero.level = level;

            if(lastLevel != level)
            {
                Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroBasicAttributeMessage.New(mainHero));
            }
			
            BroadCastChangeEvent();
        }

        private void RecvHeroOneKeyPutOn(NetworkTask t)
        {
            TaskHeroOneKeyPutOn task = t as TaskHeroOneKeyPutOn;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroOneKeyPutOn.Result r = task.GetResult() as TaskHeroOneKeyPutOn.Result;
                // The hero must be in the troop, because all slot positions are derived from its
                // troop index; otherwise an error is logged and nothing changes.
                int heroIndex = GetTroopHeroIndex(r.hero_uuid);

                if (heroIndex == -1)
                {
                    LogMan.Error("一键穿装服务器错误！未知英雄uuid:{0}！", r.hero_uuid);
                    return;
                }

                if (r.op_type == 0)
                {
                    int equipCount = Config.equipconst.equipment_count_per_hero_pos;
                    int treasureCount = Config.treasureconst.treasure_count_per_hero_pos;
                    int total = equipCount + treasureCount;
                    // A reply with the wrong count is rejected before any slot changes. Example: 4
                    // equipment and 2 treasure slots expect 6 uuids, with indexes 0..3 for
                    // equipment and 4..5 for treasures.
                    if (r.uuids.Count != total)
                    {
                        LogMan.Error("一键穿装服务器错误！返回装备+饰品数量为：{0}，期望数量：{1}", r.uuids.Count, total);
                        return;
                    }

                    // Changes go through the modifier interfaces, while GetPosIndex is read from
                    // the manager itself.
                    IEquipmentModifier em = Bean<EquipmentMan>.Instance;
                    for (int index = 0; index < equipCount; ++index)
                    {
                        // Each slot becomes a position computed from the troop index and the slot
                        // index.
                        int pos = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, index);
                        em.PutOnEquipment(r.uuids[index], pos);
                    }
                    // The put-on event fires once per category, after all its slots are set.
                    em.TriggerOnEquipmentPutOnEvent(heroIndex);


                    ITreasureModifier tm = Bean<TreasureMan>.Instance;
                    for (int index = 0; index < treasureCount; ++index)
                    {
                        int pos = Bean<TreasureMan>.Instance.GetPosIndex(heroIndex, index);
                        tm.PutOnTreasure(r.uuids[equipCount + index], pos);
                    }
                    tm.TriggerOnTreasurePutOnEvent(heroIndex);
                }
                else if (r.op_type == 1)
                {
                    int gemCount = Config.itemgemconst.hero_max_slots;
                    if (r.uuids.Count != gemCount)
                    {
                        LogMan.Error("一键穿装服务器错误！返回宝石数量为：{0}，期望数量：{1}", r.uuids.Count, gemCount);
                        return;
                    }

                    IGemModifier gm = Bean<ItemGemMan>.Instance;
                    for (int index = 0; index < gemCount; ++index)
                    {
                        int pos = Bean<ItemGemMan>.Instance.GetPosIndex(heroIndex, index);
                        gm.PutOnGem(r.uuids[index], pos);
                    }
                    gm.TriggerOnGemPutOnEvent(heroIndex);
                }
                else
                {
                    LogMan.Error("一键穿装服务器错误！未知操作类型：{0}！", r.op_type);
                    return;
                }

                if (OnHeroOneKeyPutOn != null) OnHeroOneKeyPutOn(r);
            }
        }

        private void RecvHeroOneKeyPutOff(NetworkTask t)
        {
            // Clears every slot of the chosen category for the hero's troop index; the reply's
            // uuids are not read.
            TaskHeroOneKeyPutOff task = t as TaskHeroOneKeyPutOff;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroOneKeyPutOff.Result r = task.GetResult() as TaskHeroOneKeyPutOff.Result;
                int heroIndex = GetTroopHeroIndex(r.hero_uuid);

                if (heroIndex == -1)
                {
                    LogMan.Error("一键脱装服务器错误！未知英雄uuid:{0}！", r.hero_uuid);
                    return;
                }
                
                if (r.op_type == 0)
                {
                    int equipCount = Config.equipconst.equipment_count_per_hero_pos;
                    int treasureCount = Config.treasureconst.treasure_count_per_hero_pos;
                    IEquipmentModifier em = Bean<EquipmentMan>.Instance;
                    for (int index = 0; index < equipCount; ++index)
                    {
                        int pos = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, index);
                        em.PutOffEquipment(pos);
                    }
                    em.TriggerOnEquipmentPutOffEvent(heroIndex);


                    ITreasureModifier tm = Bean<TreasureMan>.Instance;
                    for (int index = 0; index < treasureCount; ++index)
                    {
                        int pos = Bean<TreasureMan>.Instance.GetPosIndex(heroIndex, index);
                        tm.PutOffTreasure(pos);
                    }
                    tm.TriggerOnTreasurePutOffEvent(heroIndex);
                }
                else if (r.op_type == 1)
                {
                    int gemCount = Config.itemgemconst.hero_max_slots;
                    IGemModifier gm = Bean<ItemGemMan>.Instance;
                    for (int index = 0; index < gemCount; ++index)
                    {
                        int pos = Bean<ItemGemMan>.Instance.GetPosIndex(heroIndex, index);
                        gm.PutOffGem(pos);
                    }
                    gm.TriggerOnGemPutOffEvent(heroIndex);
                }
                else
                {
                    LogMan.Error("一键脱装服务器错误！未知操作类型：{0}！", r.op_type);
                    return;
                }

                if (OnHeroOneKeyPutOff != null) OnHeroOneKeyPutOff(r);
            }
        }
        #endregion // Receive Task
        #endregion // Task Commit
		
        [NoToLua]
        public static int GetLinkHeroId(int heroId)
        {
			ConfHero conf = Config.Get<ConfHero>(heroId);
            // Gives 0 when the config is missing.
            return conf != null ? conf.link_hero_id : 0;
        }
        
        [NoToLua]
        public static ConfHero GetConfHero(int cfgId, int augiteId)
        {
            // A valid augite config takes precedence through its hero_id. With augiteId 0, or a
            // failed lookup, the plain cfgId config is returned.
            ConfHero conf = null;

            if (augiteId != 0)
            {
                ConfAugite confAugite = Config.Get<ConfAugite>(augiteId);
                if (confAugite != null)
                {
                    conf = Config.Get<ConfHero>(confAugite.hero_id);
                }
            }
            
            return conf ?? Config.Get<ConfHero>(cfgId);
        }

        [NoToLua]
        public static void CheckAugiteHero(int cfgId, bool expectedResult)
        {
            // A missing config counts as not augite. Only a mismatch with expectedResult logs an
            // error; nothing else is done.
            ConfHero conf = Config.Get<ConfHero>(cfgId, false);
            if (!((conf != null && conf.IsAugiteHero) == expectedResult))
            {
                LogMan.Error("CheckAugiteHero:{0} failed", cfgId);
            }
        }
    }
}
