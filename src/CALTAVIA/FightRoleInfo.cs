/*
 * Builds the snapshot of one side's lineup for a fight: role identity, looks, fight power, pet,
 * heroes, per-hero passive skill lists, assist heroes, eidolon and feature ids. The private
 * constructors fill it from one of three sources: another player's or a robot's network GRoleInfo,
 * the local player's own run data, or another player's snapshot rehired under the local identity.
 * The static Create methods choose among them. Every path runs ReplaceHero on each lineup hero
 * (other players' heroes excepted), keeps passiveSkills index-aligned with dataHeros, and ends
 * with CacheHeroes, which snapshots dataHeros into cacheDataHeros.
 */
using System.Collections.Generic;
using LANRAREL;

namespace CALTAVIA
{
    /// <summary>
    /// 战斗时对应的角色信息，主要用于在多人玩法或者盗贼团(复仇玩法)使用,可代表机器人和玩家 
    /// </summary>
    public class FightRoleInfo
    {

        /// <summary>
        /// The enum values are compared against the plain int field roleType, so new values must
        /// match the numbers the server sends.
        /// </summary>
        public enum RoleType
        {
            Player = 1,
            Robot = 3,
        } 

        /// <summary>
        /// Used only by CloneRoleInfo, which assigns every field itself; the lineup lists stay null
        /// until it copies them.
        /// </summary>
        private FightRoleInfo()
        {
        }

        /// <summary> 构建其他玩家(机器人或非机器人)数据 </summary>
        private FightRoleInfo(LANRAREL.Realm.GRoleInfo inRoleInfo, int serverId, bool keepEmptyPosition = false)
        {
            // Builds another player's or a robot's side from network data; heroes become remote
            // hero objects tied to playerId, and the role is registered with RemotePlayerMan
            // before CacheHeroes runs.
            isMainPlayer = false;

            playerId = new PlayerId(inRoleInfo.roleid, serverId);
            level = inRoleInfo.level;
            careerId = inRoleInfo.career;
            vipLevel = inRoleInfo.vip;
            voiceId = inRoleInfo.voiceId;

            // If the career has no config entry, mainHeroSex keeps its default value.
            ConfRoleCareer cfgCareer = Config.Get<ConfRoleCareer>(inRoleInfo.career);
            if (cfgCareer != null)
            {
                mainHeroSex = cfgCareer.gender;
            }

            // When localename is set, rolename is treated as a locale key and translated;
            // otherwise it is shown as-is.
            if (inRoleInfo.localename)
            {
                name = Locale.L(inRoleInfo.rolename);
            }
            else
            {
                name = inRoleInfo.rolename;
            }

            roleType = inRoleInfo.roletype;
            fightPower = inRoleInfo.fightpower;

            hairStyleId = inRoleInfo.hair_id;
            hairColorId = inRoleInfo.haircolor;
            faceStyleId = inRoleInfo.face_id;
            // Skin color is always 1 for these roles, and clothStyleId is never set here, so it
            // stays 0.
            skinColorId = 1;

            // Without a pet, petId, petLevel and petStar stay 0 and petName stays null.
            if (inRoleInfo.pet != null)
            {
                petId = inRoleInfo.pet.id;
                petName = inRoleInfo.pet.name;
                petLevel = inRoleInfo.pet.level;
                petStar = inRoleInfo.pet.star;
            }

            dataHeros = new List<DataHero>();
            // Sorts the caller's hero list in place, so the GRoleInfo passed in is reordered as
            // well.
            inRoleInfo.heros.Sort(NetDataUtil.HeroListSortByTroopIndexFunction);

            passiveSkills = new List<List<int>>();
            for (int i=0; i<inRoleInfo.heros.Count; ++i)
            {
                var heroData = inRoleInfo.heros[i];
                // troops_index is 1-based, so with keepEmptyPosition, nulls are padded in until
                // the hero lands at index troops_index - 1. For example, heroes at troops_index 1
                // and 4 give [h1, null, null, h4]. Without the flag, heroes are packed in sorted
                // order.
                while (keepEmptyPosition && heroData.troops_index - 1 > dataHeros.Count)
                {
                    dataHeros.Add(null);
                    passiveSkills.Add(new List<int>());
                }
                var remoteHero = NetDataUtil.ToRemotePlayerDataHero(heroData, playerId);
                // The main hero is shown with the role's name; every hero carries it as
                // PlayerName.
                if (remoteHero.IsMainHero)
                    remoteHero.HeroName = name;
                remoteHero.PlayerName = name;
                remoteHero.SetCaptainSkill(heroData.captain_skills);
                dataHeros.Add(remoteHero);  
                // passiveSkills gets one entry per hero, and each padding null gets an empty
                // entry, so the two lists keep the same length.
                passiveSkills.Add(heroData.attach_skills);    
            }

            eidolonId = inRoleInfo.eidolon_id;
            eidolonLevel = inRoleInfo.eidolon_star;
            eidolonCoupleLevel = inRoleInfo.eidolon_couple_level;

            // Assist heroes are built as plain DataHero objects whose index is their position in
            // assistHeros; they are not passed through ReplaceHero.
            for(int i=0; i<inRoleInfo.assistHeros.Count; ++i)
            {
                var assistHero = inRoleInfo.assistHeros[i];
                DataHero assistDataHero = new DataHero(assistHero.heroid, assistHero.uuid, assistHero.level, assistHero.grade, (int)assistHero.exp, assistHero.star, assistHero.augiteId);
                assistDataHero.troopIndex = assistHero.troops_index;
                assistDataHero.index = i;
                assistHeroes.Add(assistDataHero);
            }

            // A featureId of 0 means no feature; an id with no config entry adds nothing.
            if (inRoleInfo.featureId != 0)
            {
                var conf = Config.Get<ConfItemFeature>(inRoleInfo.featureId);
                if (conf != null)
                {
                    features.Add(conf.featureId);
                }
            }

            // Has a side effect: each call stores this role's data in RemotePlayerMan, including
            // when CreateHireeRoleInfo calls it.
            Bean<RemotePlayerMan>.Instance.SetPlayerData(inRoleInfo);

            CacheHeroes();
        }

        /// <summary> 构建自己阵容,会塞入机器人内容 </summary>
        private FightRoleInfo(DungeonPlayType playType)
        {
            // Builds the local player's own side from the run data singletons; playerId is set
            // first because ReplaceHero below uses playerId.roleId as the owner of replaced
            // heroes.
            isMainPlayer = true;

            DataRoleRun roleRun = Singleton<DataRun>.Instance.role;
            DataTrialRun trialRun = Singleton<DataRun>.Instance.trials;
            playerId = new PlayerId(roleRun.id);
            level = roleRun.level;
            careerId = roleRun.careerId;
            mainHeroSex = roleRun.sex;
            name = roleRun.name;
            voiceId = roleRun.voice_id;
            roleType = (int)RoleType.Player;
            fightPower = Bean<FightPowerMan>.Instance.FightPower;
            rank = trialRun.curRank;

            hairStyleId = roleRun.hair_id;
            hairColorId = roleRun.hair_color_id;
            faceStyleId = roleRun.face_id;
            clothStyleId = roleRun.cloth_id;
            skinColorId = roleRun.skin_id;

            // In top tournaments, the fight power read above is replaced by the buffed value
            // returned from Lua.
            if (DungeonPlayTypeUtility.IsTopTournament(playType))
            {
                fightPower = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnInt64("FF.TopTournamentMan", "GetBuffFightPower");
            }

			if (Singleton<VirtualLuaMan>.Instance != null)
			{
				// Pet data comes from the Lua PetMan; if it returns null, the pet fields stay at
				// their defaults.
				var data = (DataPetIconView)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.PetMan","GetTroopCaptainData");
				if(data != null)
				{
					this.petId = data.cfgid;
					this.petStar = data.star;
					this.petLevel = data.level;
					this.petName = data.name;
				}
			}

            dataHeros = new List<DataHero>();

            List<DataHero> troop = null;
            // Peak fights take the lineup from TopArenaMan and copy it into a temporary list;
            // other modes take the attack troop from HeroMan.
            if (DungeonPlayTypeUtility.IsPeakFight(playType))
            {
                troop = TempList<DataHero>.Alloc();
                var heros = Bean<TopArenaMan>.Instance.GetFightFormation();
                for(int i=0;i<heros.Count;i++)
                {
                    troop.Add(heros[i]);
                }
            }
            else
            {
                troop = Bean<HeroMan>.Instance.GetTroopInBattleHeroData(BattlePositionType.Attack);
                // Stripped modes copy each hero with CopyStripped into a temporary list, so the
                // heroes held by HeroMan are not changed.
                if (DungeonPlayTypeUtility.IsStripped(playType))
                {
                    var temp = TempList<DataHero>.Alloc();
                    for(int i=0;i<troop.Count;i++)
                    {
                        temp.Add(DataHero.CopyStripped(troop[i]));
                    }
                    troop = temp;
                }
            }

            passiveSkills = new List<List<int>>();

            // Counts only filled slots, so ReplaceHero receives a hero's position among non-null
            // heroes. For example, troop [null, A, B] gives A index 0 and B index 1.
            int simpleRoleIndex = 0;
            for (int i = 0; i < troop.Count; ++i)
            {
                if (troop[i] == null)
                {
                    // An empty slot keeps its place in the lineup and adds an empty entry to
                    // passiveSkills.
                    dataHeros.Add(null);
                    passiveSkills.Add(new List<int>());
                    continue;
                }

                var mainHero = ReplaceHero(troop[i], simpleRoleIndex++);
                dataHeros.Add(mainHero);
                List<int> passives = new List<int>();

                // In the Tower, each hero's cached tower buffs, keyed by uuid, become passive
                // skill ids; buffs whose config is missing are skipped. Heroes without buffs get
                // an empty list.
                if (playType == DungeonPlayType.Tower)
                {
                    if (mainHero != null && mainHero.uuid > 0)
                    {
                        if (trialRun.heroTowerBuffsCachedDic != null)
                        {
                            if (trialRun.heroTowerBuffsCachedDic.ContainsKey(mainHero.uuid))
                            {
                                var buffs = trialRun.heroTowerBuffsCachedDic[mainHero.uuid];
                                for (int buffIndex = 0; buffIndex < buffs.Count; ++buffIndex)
                                {
                                    var cfg = Config.Get<ConfTowerBuff>(buffs[buffIndex].buffId);
                                    if (cfg != null)
                                    {
                                        passives.Add(cfg.passiveSkillId);
                                    }
                                }
                            }
                        }
                        else
                        {
                            LogMan.Error("cachedTrial.heroTowerBuffsCachedDic == null");
                        }
                    }
                }

                // Exactly one entry is added per troop slot, which keeps passiveSkills aligned
                // with dataHeros.
                passiveSkills.Add(passives);
            }

            eidolonId = Bean<EidolonMan>.Instance.ActiveEidolonId;
            eidolonLevel = Bean<EidolonMan>.Instance.ActiveEidolonLevel;
            eidolonCoupleLevel = Bean<EidolonMan>.Instance.ActiveEidolonCoupleLevel;

            var assistheros = Singleton<DataRun>.Instance.heroes.GetAssistHeroes(false);
            for (int i=0; i<assistheros.Count;++i)
            {
                assistHeroes.Add(assistheros[i]);
            }

            // Tournament rank, star and credit are filled only for Tournament and PeakTournament;
            // elsewhere they stay 0.
            if (playType == DungeonPlayType.Tournament || playType == DungeonPlayType.PeakTournament)
            {
                var tournamentRankConf = Bean<TournamentMan>.Instance.GetCurrentRank();
                if (tournamentRankConf != null)
                {
                    this.tournamentRank = tournamentRankConf.id;
                }
                else
                {
                    LogMan.Error("TournamentMan.Instance.GetCurrentRank() == null");
                }

                tournamentStar = Bean<TournamentMan>.Instance.GetCurrentStar();
                tournamentCredit = Bean<TournamentMan>.Instance.GetCurrentCredit();
            }

            // Here featureId is an item uuid looked up in ItemMan. Its config is cast to
            // ConfItemFeature to read the feature id.
            if (roleRun.featureId != 0 && Bean<ItemMan>.Instance != null)
            {
                DataItem featureItem = Bean<ItemMan>.Instance.GetItemByUuid(roleRun.featureId);
                if (featureItem != null)
                {
                    ConfItemFeature conf = featureItem.Conf as ConfItemFeature;
                    features.Add(conf.featureId);
                }
            }

            CacheHeroes();
        }
        /// 是否是主玩家
        public bool isMainPlayer;
        /// <summary>
        /// 玩家ID
        /// </summary>
        public PlayerId playerId;
        /// 主角聘请ID
        public PlayerId hireeId;
        public int level;
        /// 机器人使用表RobotMain，玩家使用RoleCareer
        public int careerId;
        public Gender mainHeroSex;
        /// <summary>
        /// 角色名字
        /// </summary>
        public string name;
        /// 角色类型
        public int roleType;
        /// <summary>
        /// 战斗力
        /// </summary>
        public long fightPower;	
        /// <summary>
        /// For the local player, this is the trial run's current rank; the other-player constructor
        /// leaves it 0.
        /// </summary>
        public int rank;
        /// <summary>
        /// 头发样式
        /// </summary>
        public int hairStyleId;
        /// <summary>
        /// 头发颜色
        /// </summary>
        public int hairColorId;
        /// <summary>
        /// 脸型
        /// </summary>
        public int faceStyleId;
        /// <summary>
        /// 衣着样式
        /// </summary>
        public int clothStyleId;
        /// <summary>
        /// 肤色
        /// </summary>
        public int skinColorId;
        /// <summary>
        /// Both ids read through to playerId, so SetRoleID changes them.
        /// </summary>
        public int serverId { get { return playerId.serverId; } }
        /// <summary>
        /// 角色ID
        /// </summary>
        public long roleId { get { return playerId.roleId; } }
        
        /// <summary>
        /// 角色阵容
        /// </summary>
        public List<DataHero> dataHeros;

        /// <summary> 被动技数据 </summary>
        public List<List<int>> passiveSkills;

        /// <summary> 光环idx列表 </summary>
        public List<int> features = new List<int>();

        /// <summary>竞技场的备战阵容</summary>
        public List<DataHero> cacheDataHeros = new List<DataHero>();

        /// <summary> 助战异界英雄列表 </summary>
        public List<DataHero> assistHeroes = new List<DataHero>();

        public int eidolonId = 1001;

        public int eidolonLevel = 1;

        public int eidolonCoupleLevel = 0;

        public int vipLevel = 0;

        public int tournamentRank = 0;

        public int tournamentStar = 0;

        public int tournamentCredit = 0;

        /// <summary>
        /// None of the constructors sets camp; only CloneRoleInfo copies it.
        /// </summary>
        public EffectCampType camp;

        public int voiceId;

        public string petName;

        public int petId;

        public int petStar;

        public int petLevel;

        /// <summary>
        /// Replaces the identity and re-tags each remote hero with it; heroes that are not
        /// RemotePlayerDataHero keep their old owner.
        /// </summary>
        public void SetRoleID(long id, int serverId)
        {
            playerId = new PlayerId(id, serverId);
            for (int i = 0; i < dataHeros.Count; ++i)
            {
                var remoteHero = dataHeros[i] as RemotePlayerDataHero;
                if (remoteHero != null)
                    remoteHero.SetPlayerID(new PlayerId(id, serverId));
            }
        }

        /// <summary> 构建挑战自己战斗的角色信息, 需要注入simpleRoser的配置，将slot暂时顶替的问题，这是最后一个获取临时用数据的函数了 </summary>
        /// <param name="playType"></param>
        /// <param name="inInfo"></param>
        private FightRoleInfo(DungeonPlayType playType, FightRoleInfo inInfo)
        {
            // Builds the local player's side from another player's snapshot: identity, rank and
            // tournament data come from the local run, and looks, lineup, pet, eidolon and
            // features come from inInfo. hireeId keeps the source player's id.
            isMainPlayer = true;

            DataRoleRun roleRun = Singleton<DataRun>.Instance.role;
            DataTrialRun trialRun = Singleton<DataRun>.Instance.trials;
            playerId = new PlayerId(roleRun.id);
            level = roleRun.level;
            rank = trialRun.curRank;
            name = roleRun.name;
            roleType = (int)RoleType.Player;

            petId = inInfo.petId;
            petStar = inInfo.petStar;
            petLevel = inInfo.petLevel;
            petName = inInfo.petName;

            if (playType == DungeonPlayType.Tournament)
            {
                tournamentRank = Bean<TournamentMan>.Instance.GetCurrentRank().id;
                tournamentStar = Bean<TournamentMan>.Instance.GetCurrentStar();
                tournamentCredit = Bean<TournamentMan>.Instance.GetCurrentCredit();
            }

            hireeId = inInfo.playerId;

            careerId = inInfo.careerId;
            mainHeroSex = inInfo.mainHeroSex;
            fightPower = inInfo.fightPower;

            hairStyleId = inInfo.hairStyleId;
            hairColorId = inInfo.hairColorId;
            faceStyleId = inInfo.faceStyleId;
            clothStyleId = inInfo.clothStyleId;
            skinColorId = inInfo.skinColorId;

            voiceId = inInfo.voiceId;

            dataHeros = new List<DataHero>();

            passiveSkills = new List<List<int>>();

            // Unlike the self constructor, ReplaceHero gets the raw slot index i here, counting
            // empty slots too.
            for (int i = 0; i < inInfo.dataHeros.Count; ++i)
            {
                DataHero dataHero = inInfo.dataHeros[i];
                dataHero = ReplaceHero(dataHero, i);
                // Each copied hero is marked as hired; ReplaceHero returns the same object when no
                // dungeon role applies, so the flag is also set on inInfo's hero.
                dataHero.isHiredHero = true;
                dataHeros.Add(dataHero);

                List<int> passives = new List<int>();

                if (playType == DungeonPlayType.Tower)
                {
                    if (dataHero != null && dataHero.uuid > 0)
                    {
                        if (trialRun.heroTowerBuffsCachedDic.ContainsKey(dataHero.uuid))
                        {
                            var buffs = trialRun.heroTowerBuffsCachedDic[dataHero.uuid];
                            for (int buffIndex = 0; buffIndex < buffs.Count; ++buffIndex)
                            {
                                var cfg = Config.Get<ConfTowerBuff>(buffs[buffIndex].buffId);
                                if (cfg != null)
                                {
                                    passives.Add(cfg.passiveSkillId);
                                }
                            }
                        }
                    }

                }

                passiveSkills.Add(passives);
            }

            eidolonId = inInfo.eidolonId;
            eidolonLevel = inInfo.eidolonLevel;
            eidolonCoupleLevel = inInfo.eidolonCoupleLevel;

            List<DataHero> inAssistheros = inInfo.assistHeroes;
            // Clears the list first, even though it is freshly initialised.
            assistHeroes.Clear();
            for (int i = 0; i < inAssistheros.Count; ++i)
            {
                assistHeroes.Add(inAssistheros[i]);
            }

            for (int i = 0; i < inInfo.features.Count; ++i)
            {
                features.Add(inInfo.features[i]);
            }

            CacheHeroes();
        }

        /// <summary> 虚拟城镇的主角替换成傀儡数据 </summary>
        private DataHero ReplaceHero(DataHero data, int index)
        {
            // When the current dungeon config lists a role whose index matches, a copy of the hero
            // is given that role's hero id, star, grade and level and rebuilt with robot
            // attributes. Only the first matching entry is used; if its role config is missing,
            // the loop stops and the original hero is returned unchanged.
            if(Singleton<DataRun>.Instance.dungeons.curDungeon != null)
            {
                var cfgDungeon = Config.Get<ConfDungeon>(Singleton<DataRun>.Instance.dungeons.curDungeon.id);
                if (cfgDungeon != null && cfgDungeon.roles != null)
                {
                    for (int j = 0; j < cfgDungeon.roles.Length; ++j)
                    {
                        DungeonRole dungeon_role = cfgDungeon.roles[j];
                        if (dungeon_role.index == index)
                        {
                            var cfg = Config.Get<ConfDungeonRole>(dungeon_role.roleId);
                            if (cfg != null)
                            {
                                DataHero heroData = DataHero.Copy(data);
                                heroData.cfgId = cfg.heroId;
                                heroData.upStar = cfg.upStar;
                                heroData.grade = cfg.grade;
                                heroData.level = cfg.level;
                                heroData.augiteId = 0;
                                heroData.isDungeonHero = true;
                                // Owns the rebuilt hero by this.playerId.roleId, so callers must
                                // set playerId before calling.
                                heroData = RobotTools.GetRobotAttributeHeroData(heroData, cfg.level, this.playerId.roleId);

                                return heroData;
                            }
                            break;
                        }
                    }
                }
            }
            return data;
        }

        public static FightRoleInfo CreateOthersRoleInfo(LANRAREL.Realm.GRoleInfo inRoleInfo, bool keepEmptyPosition = false)
        {
            // The server id comes from the GRoleInfo itself, not from the local server.
            return new FightRoleInfo(inRoleInfo, inRoleInfo.serverId, keepEmptyPosition);
        }

        public static FightRoleInfo CreateSelfRoleInfo(DungeonPlayType playType)
        {
            // When the current dungeon holds a hiree_player, that stored instance itself is
            // returned, so changes made by the caller also affect the dungeon's copy.
            if( Singleton<DataRun>.Instance.dungeons.curDungeon != null && 
                Singleton<DataRun>.Instance.dungeons.curDungeon.hiree_player != null)
            {
                return  Singleton<DataRun>.Instance.dungeons.curDungeon.hiree_player;
            }
            else
                return new FightRoleInfo(playType);
        }

        public static FightRoleInfo CreateHireeRoleInfo(DungeonPlayType playType, LANRAREL.Realm.GRoleInfo inRoleInfo)
        {
            // Builds the other player's snapshot first, which also registers them with
            // RemotePlayerMan, then wraps it under the local identity.
            return new FightRoleInfo(playType, CreateOthersRoleInfo(inRoleInfo));
        }

        /// <summary>
        /// Removes the first main hero from dataHeros and the entry at the same index from
        /// passiveSkills so the two stay aligned. cacheDataHeros is not touched.
        /// </summary>
        public void RemoveMainHero()
        {
            for(int i = 0; i < dataHeros.Count; ++i)
            {
                var hero = dataHeros[i];
                if (hero == null)
                    continue;

                if(hero.IsMainHero)
                {
                    dataHeros.RemoveAt(i);
                    passiveSkills.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Shares hero objects with the original (dataHeros and assistHeroes are new lists of the
        /// same references), but copies each passive skill list. hireeId is not copied.
        /// </summary>
        public FightRoleInfo CloneRoleInfo()
        {
            FightRoleInfo clone = new FightRoleInfo();

            clone.isMainPlayer = this.isMainPlayer;
            clone.playerId = this.playerId;
            clone.level = this.level;
            clone.careerId = this.careerId;
            clone.mainHeroSex = this.mainHeroSex;
            clone.name = this.name;
            clone.roleType = this.roleType;
            clone.fightPower = this.fightPower;
            clone.rank = this.rank;
            clone.hairStyleId = this.hairStyleId;
            clone.hairColorId = this.hairColorId;
            clone.faceStyleId = this.faceStyleId;
            clone.clothStyleId = this.clothStyleId;
            clone.skinColorId = this.skinColorId;
            clone.voiceId = this.voiceId;

            if(this.dataHeros != null)
            {
                clone.dataHeros = new List<DataHero>();
                for (int i = 0; i < this.dataHeros.Count; ++i)
                {
                    clone.dataHeros.Add(this.dataHeros[i]);
                }
            }

            for(int i = 0;i < this.assistHeroes.Count;++i)
            {
                clone.assistHeroes.Add(this.assistHeroes[i]);
            }

            if (this.passiveSkills != null)
            {
                clone.passiveSkills = new List<List<int>>();
                for(int i = 0; i < this.passiveSkills.Count; ++i)
                {
                    // Null passive entries are skipped, so the clone's passiveSkills can be
                    // shorter than its dataHeros.
                    if (this.passiveSkills[i] != null)
                    {
                        List<int> skills = new List<int>();
                        for(int j = 0; j < this.passiveSkills[i].Count; ++j)
                        {
                            skills.Add(this.passiveSkills[i][j]);
                        }
                        clone.passiveSkills.Add(skills);
                    }
                }
            }

            for(int i = 0; i < this.features.Count; ++i)
            {
                clone.features.Add(this.features[i]);
            }
            clone.eidolonId = this.eidolonId;
            clone.eidolonLevel = this.eidolonLevel;
            clone.eidolonCoupleLevel = this.eidolonCoupleLevel;
            clone.vipLevel = this.vipLevel;
            clone.camp = this.camp;
            clone.CacheHeroes();
            clone.tournamentRank = this.tournamentRank;
            clone.tournamentStar = this.tournamentStar;
            clone.tournamentCredit = this.tournamentCredit;
            clone.petId = this.petId;
            clone.petStar = this.petStar;
            clone.petLevel = this.petLevel;
            clone.petName = this.petName;
            return clone;
        }

        /// <summary>
        /// Rebuilds cacheDataHeros as a new list of the same hero references, in the same order,
        /// including nulls.
        /// </summary>
        public void CacheHeroes()
        {
            this.cacheDataHeros.Clear();
            if(this.dataHeros != null)
            {
                for (int i = 0; i < this.dataHeros.Count; ++i)
                {
                    cacheDataHeros.Add(this.dataHeros[i]);
                }
            }
        }
    }
}
