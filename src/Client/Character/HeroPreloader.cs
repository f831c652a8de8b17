/*
 * Gathers the bundles a hero needs for a given context and hands them to
 * PreloadResourceData.Preload together with the caller's operation list. The contexts are the main
 * city, fight, a recommended player, UI display and role creation, and the bundles are model,
 * hair, face, actions and skills. Most public entry points allocate a TempList, fill it through
 * PreloadModel and CharacterPreloader calls, and flush it once. Fight preloading walks each
 * FightRoleInfo's heroes in order, treating index 0 as the avatar when picking quality. It then
 * adds the team's eidolon, couple, pet and pet-star skills. GetPrefabQuality maps the dungeon play
 * type and ownership to a configured quality.
 */
using CALTAVIA;
using CALTAVIA.Unity;
using Client.Stages;
using System.Collections.Generic;

namespace Client.Character
{
    public static class HeroPreloader
    {
        #region MainHero

        public static void PreloadMainCityMainHero(IList<IBundleLoadOperation> oplist)
        {
            // The list lives only inside this using block, so Preload has to run before the block
            // ends.
            using (var list = TempList<PreloadResourceData>.Alloc())
            {
                var player = PlayerInfoManager.Instance.GetHostPlayerInfo();
                // The host player must exist, because player is dereferenced right after the
                // assert.
                Global.Assert(player != null);
                PreloadModel(player, list);

                var heroConf = Config.Get<ConfHero>(player.HeroId, true);

                // If the hero config is missing, PreloadModel above has added nothing either, so
                // Preload receives an empty list.
                if (heroConf != null)
                {
                    CharacterPreloader.PreloadGFXAction(player.GetModelPath(), heroConf.ActionGroup.town_move_action, true, null, list);
                    CharacterPreloader.PreloadGFXAction(player.GetModelPath(), heroConf.ActionGroup.town_stand_action, true, null, list);
                }

                PreloadResourceData.Preload(list, oplist);
            }
        }

        #endregion

        #region Fight
        /// <summary>
        /// Static buffer used by PreloadFightHeros. It is cleared on entry and still holds the
        /// previous call's roles after the call returns.
        /// </summary>
        private static readonly List<FightRoleInfo> roleList = new List<FightRoleInfo>();
        public static void PreloadFightHeros(IList<IBundleLoadOperation> oplist, bool loadSkill)
        {
            roleList.Clear();
            using (var list = TempList<PreloadResourceData>.Alloc())
            {
                // Roles for the current stage's play type are written into roleList, and every
                // role's heroes and team skills go into one shared list.
                UnityFightRoleProvider.GetFightRoleInfoList(CALTAVIA.Fight.StageManager.Instance.GetPlayType(), roleList);

                for (int i = 0; i < roleList.Count; i++)
                {
                    _PreloadFightRoleInfo(roleList[i], list, loadSkill);
                }

                PreloadResourceData.Preload(list, oplist);
            }
        }

        public static void GetHeroTroopResource(List<PreloadResourceData> list)
        {
            // Builds the self role with the Standard play type and always includes skills. Entries
            // are only appended to the caller's list; Preload is not called here.
            FightRoleInfo info = FightRoleInfo.CreateSelfRoleInfo(DungeonPlayType.Standard);
            _PreloadFightRoleInfo(info, list, true);
        }

        public static void PreloadRecommendPlayer(IList<IBundleLoadOperation> oplist)
        {
            // Each link of the chain is checked, so a missing dungeon or recommendation adds
            // nothing to oplist.
            if (Singleton<DataRun>.Instance.dungeons != null
                && Singleton<DataRun>.Instance.dungeons.curDungeon != null
                && Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player != null)
            {
                using (var list = TempList<PreloadResourceData>.Alloc())
                {
                    FightRoleInfo info = FightRoleInfo.CreateOthersRoleInfo(Singleton<DataRun>.Instance.dungeons.curDungeon.recommend_player, false);
                    _PreloadFightRoleInfo(info, list, true);

                    PreloadResourceData.Preload(list, oplist);
                }
            }
        }

        #endregion


        /// <summary>
        /// 预加载UI展示用的英雄模型及展示动作
        /// </summary>
        /// <param name="data">英雄数据</param>
        /// <param name="oplist"></param>
        public static void PreloadUIHero(DataHero data, IList<IBundleLoadOperation> oplist)
        {
            using (var list = TempList<PreloadResourceData>.Alloc())
            {
                string path = "";
                // A main hero's look comes from its owner's player info. If PlayerManager has no
                // such player, path stays unset and no model or actions are queued. Other heroes
                // use the config's main asset bundle.
                if (data.IsMainHero)
                {
                    var player = PlayerManager.Instance.GetPlayer(data.OwnerId);
                    if (player != null)
                    {
                        path = player.info.GetModelPath();
                        PreloadModel(player.info, list);
                    }
                }

                else
                {
                    path = data.Conf.GetMainAssetBundle(true);
                    PreloadModel(data.Conf, list);
                }


                // The actions need both a config and a model path. Without a path, only whatever
                // model entries were already collected reach Preload.
                if (data != null && data.Conf != null && !string.IsNullOrEmpty(path))
                {
                    CharacterPreloader.PreloadGFXAction(path, data.Conf.demo_stand_action, data.IsMainHero, null, list);
                    CharacterPreloader.PreloadGFXAction(path, data.Conf.demo_selection_action, data.IsMainHero, null, list);
                }
                PreloadResourceData.Preload(list, oplist);
            }
        }

        public static void PreloadCreateRoleModel(PlayerInfo player, IList<IBundleLoadOperation> oplist)
        {
            ConfHero heroConf = Config.Get<ConfHero>(player.HeroId, true);
            if (heroConf != null)
            {
                // Hair, face and face-morpher go straight to the prefab pool, one instance each at
                // High quality, bypassing the TempList. Null operations are not added.
                oplist.AddIfNotNull(Unique.PrefabPoolMan.Preload(player.GetHairModelPath(), 1, PrefabQuality.High));
                oplist.AddIfNotNull(Unique.PrefabPoolMan.Preload(player.GetFaceModelPath(true), 1, PrefabQuality.High));
                oplist.AddIfNotNull(Unique.PrefabPoolMan.Preload(player.GetFaceMorpherDataPath(true), 1, PrefabQuality.High));

                using (var list = TempList<PreloadResourceData>.Alloc())
                {
                    // Career poses and the transitions between pose and stand are queued, along
                    // with the hero view, only when the career config exists.
                    var carreerConf = Config.Get<ConfRoleCareer>(player.CareerId, true);
                    if (carreerConf != null)
                    {
                        CharacterPreloader.PreloadGFXAction(player.GetModelPath(), carreerConf.pose, true, null, list);
                        CharacterPreloader.PreloadGFXAction(player.GetModelPath(), carreerConf.pose_to_stand, true, null, list);
                        CharacterPreloader.PreloadGFXAction(player.GetModelPath(), carreerConf.stand_to_pose, true, null, list);
                        CharacterPreloader.PreloadGFXAction(player.GetModelPath(), carreerConf.stand, true, null, list);
                        PreloadModel(heroConf, list);
                    }

                    // Reads the fourth entry of hero_grade_ids, so the array needs at least four
                    // elements. If that grade config exists, the ultimate and every cast skill are
                    // queued against the player's model.
                    var stageConf = Config.Get<ConfHeroGrade>(heroConf.hero_grade_ids[3], true);
                    if (stageConf != null)
                    {
                        CharacterPreloader.PreloadSkill(player.GetModelPath(), heroConf.UltiSkillId, true, null, list);
                        var ids = heroConf.GetAllCastSkillIds();
                        for (int i = 0; i < ids.Length; i++)
                            CharacterPreloader.PreloadSkill(player.GetModelPath(), ids[i], true, null, list);
                    }

                    PreloadResourceData.Preload(list, oplist);
                }
            }
        }

        public static void PreloadModel(PlayerInfo player, IList<IBundleLoadOperation> oplist)
        {
            using (var list = TempList<PreloadResourceData>.Alloc())
            {
                // Collects the player's model entries into a temporary list and submits them in
                // one Preload call.
                PreloadModel(player, list);
                PreloadResourceData.Preload(list, oplist);
            }
        }

        public static void PreloadModel(PlayerInfo player, IList<PreloadResourceData> oplist)
        {
            ConfHero heroConf = Config.Get<ConfHero>(player.HeroId, true);
            if (heroConf != null)
            {
                // Fashion heroes use the view defined by the hero config. Other heroes use the
                // player's own model, hair, face and face-morpher paths, all at High quality.
                if (heroConf.IsFashion)
                {
                    PreloadModel(heroConf, oplist);
                }
                else
                {
                    oplist.Add(new PreloadResourceData(player.GetModelPath(), PrefabQuality.High));
                    oplist.Add(new PreloadResourceData(player.GetHairModelPath(), PrefabQuality.High));
                    oplist.Add(new PreloadResourceData(player.GetFaceModelPath(true), PrefabQuality.High));
                    oplist.Add(new PreloadResourceData(player.GetFaceMorpherDataPath(true), PrefabQuality.High));
                }
            }
        }

        public static void PreloadModel(ConfHero conf, IList<PreloadResourceData> oplist)
        {
            // Queues the character view with a count of 1 at High quality.
            CharacterPreloader.PreloadCharacterView(conf, 1, PrefabQuality.High, oplist);
        }


        #region 内部函数

        private static void _PreloadFightRoleInfo(FightRoleInfo info, IList<PreloadResourceData> oplist, bool loadSkill)
        {
            // A null role is ignored. Null heroes are skipped, but i still advances, so heroIndex
            // matches the position in dataHeros used for the passive-skill lookup and avatar
            // quality.
            if (info == null)
                return;

            for (int i = 0; i < info.dataHeros.Count; i++)
            {
                var hero = info.dataHeros[i];
                if (hero == null)
                    continue;

                _PreloadHero(hero, info, i, oplist, loadSkill);
            }

            if (loadSkill)
            {
                // Ids of 0 or less mean there is nothing to preload. Team skills are queued with
                // an empty path and false, so they are not tied to a hero model.
                int eidolonSKillID = Hero.GetEidolonSkillID(info.eidolonId);
                if (eidolonSKillID > 0)
                    CharacterPreloader.PreloadSkill(string.Empty, eidolonSKillID, false, null, oplist);

                //Eidolon couple skill
                if (Bean<EidolonMan>.Instance != null)
                {
                    // The couple skill depends on both the eidolon and its couple level, and is
                    // skipped when no EidolonMan instance exists.
                    int coupleSkillID = Bean<EidolonMan>.Instance.GetCoupleSkill(info.eidolonId, info.eidolonCoupleLevel);
                    if (coupleSkillID > 0)
                    {
                        CharacterPreloader.PreloadSkill(string.Empty, coupleSkillID, false, null, oplist);
                    }
                }

                //Pet
                if (info.petId > 0)
                {
                    var petConf = Config.Get<ConfPet>(info.petId, true);
                    if (petConf != null)
                    {
                        CharacterPreloader.PreloadSkill(string.Empty, petConf.default_skill_id, false, null, oplist);

                        //Pet star
                        if (info.petStar > 0 && petConf.stars != null)
                        {
                            // Loads one star skill per reached star, bounded by the config. For
                            // example, petStar 3 with a stars array of length 2 loads levels 0 and
                            // 1 and skips level 2.
                            for (int level = 0; level < info.petStar; ++level)
                            {
                                if (petConf.stars.Length > level)
                                {
                                    int star = petConf.stars[level];
                                    var starConf = Config.Get<ConfPetStar>(star, true);
                                    if (starConf != null)
                                    {
                                        CharacterPreloader.PreloadSkill(string.Empty, starConf.skill_id, false, null, oplist);
                                    }
                                }
                            }
                        }

                    }
                }
            }

        }

        private static void _PreloadHero(DataHero hero, FightRoleInfo info, int heroIndex, IList<PreloadResourceData> oplist, bool loadSkill)
        {
            // Compares the role's owner with the host player. Together with heroIndex 0 meaning
            // avatar, this picks the quality for the scope below.
            bool isHostPlayer = info.playerId == PlayerManager.Instance.GetHostPlayer().PlayerID;
            using (new PreloadPrefabQualityScope(GetPrefabQuality(heroIndex == 0, isHostPlayer), true))
            {
                string path;
                bool isMainPlayer = false;
                if (hero.IsMainHero)
                {
                    // preload main player
                    isMainPlayer = true;
                    // The main player's model is chosen by career, and hair and face come from the
                    // role's style ids. Unlike PreloadModel, face paths here pass false.
                    path = PlayerInfo.GetModelPath(info.careerId);
                    oplist.Add(new PreloadResourceData(path, PrefabQuality.High));
                    oplist.Add(new PreloadResourceData(PlayerInfo.GetHairModelPath(info.hairStyleId), PrefabQuality.High));
                    oplist.Add(new PreloadResourceData(PlayerInfo.GetFaceModelPath(info.faceStyleId, false), PrefabQuality.High));

                }
                else
                {
                    // preload other heroes
                    path = hero.Conf.GetMainAssetBundle(true);
                    CharacterPreloader.PreloadCharacterView(hero.Conf, 1, PrefabQuality.High, oplist);
                }


                if (loadSkill)
                {
                    // path and isMainPlayer bind each skill preload to the hero's model.
                    CharacterPreloader.PreloadSkill(path, hero.AttackSections, isMainPlayer, null, oplist);
                    CharacterPreloader.PreloadSkill(path, hero.ActiveSkills, isMainPlayer, null, oplist);
                    CharacterPreloader.PreloadSkill(path, hero.RollSkill, isMainPlayer, null, oplist);
                    CharacterPreloader.PreloadSkill(path, hero.SwitchSkill, isMainPlayer, null, oplist);
                    CharacterPreloader.PreloadPassiveSkill(path, hero.PassivSkills, isMainPlayer, null, oplist);
                    // GetItemEx(heroIndex) selects this hero's extra passive list from the role
                    // info.
                    CharacterPreloader.PreloadPassiveSkill(path, info.passiveSkills.GetItemEx(heroIndex), isMainPlayer,
                        null, oplist);

                    //Preload buff skill for endless challenge enhanced chance buff list
                    if (CALTAVIA.Fight.StageManager.Instance.GetPlayType() == DungeonPlayType.EndlessChallenge)
                    {
                        // Only the buff ids (keys) are used; the counts are ignored. The same
                        // buffs are queued again for each hero.
                        Dictionary<int, int> buffDic = Bean<EndlessChallengeMan>.Instance.GetUsingBuffIdsAndCount();
                        var it = buffDic.GetEnumerator();
                        while (it.MoveNext())
                        {
                            CharacterPreloader.PreloadBuff(path, it.Current.Key, isMainPlayer, null, oplist);
                        }
                    }

                    //term skill has a special triggle pause period, so its quality in fight scene uses the avatar quality
                    using (new PreloadPrefabQualityScope(GetPrefabQuality(true, isHostPlayer), true))
                    {
                        // Preloaded inside a scope built with isAvatar true, even for partners at
                        // index above 0.
                        CharacterPreloader.PreloadSkill(path, hero.UltiSkill, isMainPlayer, null, oplist);
                    }
                }

            }
        }

        public static PrefabQuality GetPrefabQuality(bool isAvatar, bool isHostPlayer)
        {
            // Without a DungeonMan instance there is no play type to check, so High is returned.
            if (Bean<DungeonMan>.Instance == null)
                return PrefabQuality.High;
            ConfPrefabQuality prefabQualityConf = Config.prefabquality;
            DungeonPlayType playType = Bean<DungeonMan>.Instance.GetCurDungeonPlayType();
            // In PVP every model gets the same quality. In co-op, the host uses avatar or partner
            // quality, while other players get shadow quality by battle kind; for example, a co-op
            // boss battle gives coop_more_shadow whatever isAvatar is. Everything else uses the
            // PVE avatar or partner quality.
            if (playType.IsPVP())
            {
                return prefabQualityConf.pvp_all;
            }
            else if (playType.IsCoopBattle())
            {
                if (isHostPlayer)
                    return isAvatar ? prefabQualityConf.coop_avatar : prefabQualityConf.coop_partner;
                else
                {
                    if (playType.IsCoopBossBattle())
                        return prefabQualityConf.coop_more_shadow;
                    else
                        return prefabQualityConf.coop_two_shadow;
                }
            }
            else
                return isAvatar ? prefabQualityConf.pve_avatar : prefabQualityConf.pve_partner;
        }
        #endregion



    }
}
