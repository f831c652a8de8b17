/*
 * Builds a DataCharacterSkin (model, actions, icon and, on some paths, voice) for a character
 * shown in UI, in a scene or in an animation. The source can be a view id, a hero or pet config,
 * an NPC or vehicle template, player info or hero data. Most public SetSkinFor* methods forward to
 * a LuaFixDelegate field that the constructor binds to the matching *Impl method. Each Impl opens
 * a Begin* helper that configures the model and action managers, assembles the skin through the
 * private SetSkin overloads, then calls End. Features from hero data and player info are layered
 * on afterwards by PutOnSkin, which passes matching feature bags to all four sub-managers.
 */
using UnityEngine;
using System.Collections;
using CALTAVIA;
using CALTAVIA.Fight;
using System.Collections.Generic;
using Anim.Config;

namespace Client.Character
{
    public class CharacterSkinManager : Singleton<CharacterSkinManager>
    {
        /// <summary>
        /// The four sub-manager singletons are fetched once, when this manager is constructed, and
        /// are shared by every skin it builds. Each part of a skin comes from one of them.
        /// </summary>
        CharacterModelManager ModelMgr = Singleton<CharacterModelManager>.Instance;
        CharacterActionManager ActionMgr = Singleton<CharacterActionManager>.Instance;
        CharacterVoiceManager VoiceMgr = Singleton<CharacterVoiceManager>.Instance;
        CharacterIconManager IconMgr = Singleton<CharacterIconManager>.Instance;

        #region 可补接口

        /// <summary>
        /// Each field is bound in the constructor to the Impl overload with the same parameter
        /// list, and the public methods reach those Impls only through the field's Call.
        /// </summary>
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, string, float> Fix_SetSkinForUI0;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, int, float, float, bool> Fix_SetSkinForUI1;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, int, bool, bool> Fix_SetSkinForUI2;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, ConfHero, bool, bool> Fix_SetSkinForUI3;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, Metadata.NPCPresentTemplate, bool> Fix_SetSkinForUI4;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, PlayerInfo, DataHero, bool, bool> Fix_SetSkinForUI5;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, DataHero, bool, bool> Fix_SetSkinForUI6;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, PlayerInfo, bool, bool> Fix_SetSkinForUI7;
        /// <summary>
        /// This field has the same type as Fix_SetSkinForUI7 but is bound to
        /// SetSkinOriginForUIImpl, so the two must not be swapped.
        /// </summary>
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, PlayerInfo, bool, bool> Fix_SetSkinForUI8;

        CALTAVIA.LuaFixDelegate<DataCharacterSkin, ConfPet> Fix_SetSkinForScene0;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, Metadata.NPCPresentTemplate> Fix_SetSkinForScene1;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, PlayerInfo, DataHero, int> Fix_SetSkinForScene2;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, Metadata.VehicleTemplate> Fix_SetSkinForScene3;
        CALTAVIA.LuaFixDelegate<DataCharacterSkin, int> Fix_SetSkinForScene4;

        CALTAVIA.LuaFixDelegate<DataCharacterSkin, PlayerInfo, DataHero, bool, AnimTemplate> Fix_SetSkinForAnim1;


        /// <summary>
        /// A bundle-based UI skin has zero physics size and town mode fixed. The result gets
        /// placeholder action and icon parts and no voice.
        /// </summary>
        public DataCharacterSkin SetSkinForUIImpl(string bundle, float scale)
        {
            BeginUI(0, 0, false, true, false);
            var ret = SetSkin(bundle, scale);
            End();
            return ret;
        }

        /// <summary>
        /// The caller's height and radius reach the model manager through BeginUI.
        /// </summary>
        public DataCharacterSkin SetSkinForUIImpl(int viewId, float physicsHeight, float physicsRadiu, bool useLod = true)
        {
            BeginUI(physicsHeight, physicsRadiu, false, true, useLod);
            var ret = SetSkin(viewId, physicsHeight, physicsRadiu);
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForUIImpl(int viewId, bool inTown, bool useLod = true)
        {
            BeginUI(0, 0, false, inTown, useLod);
            var ret = SetSkin(viewId);
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForUIImpl(ConfHero hero, bool inTown, bool useLod = true)
        {
            BeginUI(0, 0, false, inTown, useLod);
            var ret = SetSkin(hero);
            End();
            return ret;
        }


        /// <summary>
        /// NPC UI skins always run the action manager in town mode.
        /// </summary>
        public DataCharacterSkin SetSkinForUIImpl(Metadata.NPCPresentTemplate npc, bool useLod = true)
        {
            BeginUI(0, 0, false, true, useLod);
            var ret = SetSkin(npc);
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForUIImpl(PlayerInfo info, DataHero data, bool inTown, bool useLod = true)
        {
            BeginUI(0, 0, false, inTown, useLod);
            var ret = SetSkin(info, data);
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForUIImpl(DataHero data, bool inTown, bool useLod = true)
        {
            BeginUI(0, 0, false, inTown, useLod);
            var ret = SetSkin(data);
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForUIImpl(PlayerInfo info, bool inTown, bool useLod = true)
        {
            BeginUI(0, 0, false, inTown, useLod);
            var ret = SetSkin(info);
            End();
            return ret;
        }

        /// <summary>
        /// Uses the same bracket as the PlayerInfo overload above, but builds only the career's
        /// base appearance; hero fashion and features are left out.
        /// </summary>
        public DataCharacterSkin SetSkinOriginForUIImpl(PlayerInfo info, bool inTown, bool useLod = true)
        {
            BeginUI(0, 0, false, inTown, useLod);
            var ret = SetSkinWithoutFashionAndFeatures(info);
            End();
            return ret;
        }

        /// <summary>
        /// Pets in a scene are always built at high quality, with pose off.
        /// </summary>
        public DataCharacterSkin SetSkinForSceneImpl(ConfPet pet)
        {
            BeginScene(PrefabQuality.High, false, true);
            var ret = SetSkin(pet);
            End();
            return ret;
        }

        /// <summary>
        /// Ranking and faction-courtesan NPCs are built with pose on; all other NPCs are built
        /// without it.
        /// </summary>
        public DataCharacterSkin SetSkinForSceneImpl(Metadata.NPCPresentTemplate npc)
        {
            //修改NPCLoader里ISLoader中默认的pose=true相关
            if (npc.useRankingPresent || npc.useFactionCourtesan)
                BeginScene(PrefabQuality.High, true, true);
            else
                BeginScene(PrefabQuality.High, false, true);
            var ret = SetSkin(npc);
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForSceneImpl(PlayerInfo info, DataHero data, int index = -1)
        {
            // Quality depends on whether this is the main hero and whether the info belongs to the
            // host. A null info counts as not the host.
            var quality = HeroPreloader.GetPrefabQuality(data.IsMainHero, info != null && info.IsHost);
            BeginScene(quality, false, true);
            DataCharacterSkin ret = null;
            // In a battle stage with an index, the dungeon role slot with that index supplies the
            // hero instead of the player's data. Example: index 2 matches the role whose index is
            // 2; its roleId gives a ConfDungeonRole, whose heroId gives the ConfHero to build
            // from.
            if (StageManager.Instance.IsBattleStage() && index != -1)
            {
                var template = StageManager.Instance.CurrentDungeonTemplate;
                if (template != null && template.roles != null)
                {
                    for (int i = 0; i < template.roles.Length; i++)
                    {
                        if (template.roles[i].index == index)
                        {
                            var pveRoleVo = Config.Get<ConfDungeonRole>(template.roles[i].roleId);
                            if (pveRoleVo != null)
                            {
                                var hero = Config.Get<ConfHero>(pveRoleVo.heroId);
                                ret = SetSkin(hero);
                            }
                            // The search stops at the first matching slot even when its role
                            // config is missing, which leaves ret null for the fallback below.
                            break;
                        }
                    }
                }
            }

            // If no battle override was found (not a battle, index -1, no matching slot, or a
            // missing config), the skin is built from the player info and hero data.
            if (ret == null)
            {
                ret = SetSkin(info, data);
            }


            // A stage template can force the hero's physics height, replacing the value the model
            // manager produced.
            var stageTemplate = StageManager.Instance.CurrentStageTemplate;
            if (stageTemplate != null)
            {
                if (stageTemplate.overrideHeroHeight)
                {
                    ret.model.physicsHeight = stageTemplate.heroHeight;
                }
            }

            if (ret.model != null)
            {
                // LOD is turned off in battle and for the host's own character; other players, and
                // a hero without player info, get it outside battle.
                ret.model.useLod = !StageManager.Instance.IsBattleStage() && (info == null || info.playerId != PlayerManager.Instance.GetHostPlayer().PlayerID);
            }

            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForSceneImpl(Metadata.VehicleTemplate v)
        {
            // Vehicles get only a model; their action, icon and voice stay null.
            BeginScene(PrefabQuality.High, false, true);
            var ret = new DataCharacterSkin();
            ret.model = ModelMgr.SetModel(v);
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForSceneImpl(int viewId)
        {
            // A bare view id in a scene gets a fixed physics size of 2.6 by 0.6 through
            // BeginScene. No voice is set.
            BeginScene(PrefabQuality.High, false, true, 2.6f, 0.6f);
            var ret = new DataCharacterSkin();
            ret.model = ModelMgr.SetModel(viewId);
            ret.action = ActionMgr.SetActions(viewId);
            ret.icon = IconMgr.SetIcon(viewId);
            End();
            return ret;
        }


        public DataCharacterSkin SetSkinForAnimImpl(PlayerInfo info, DataHero data, bool isMainHero, AnimTemplate anim)
        {
            // ModelMgr.Begin receives true here, as in BeginUI, while actions follow the battle
            // check, as in scenes. Pose and LOD are both off.
            BeginAnim(PrefabQuality.High, false, false);
            DataCharacterSkin ret = null;
            // isMainHero comes from the caller, not from data.IsMainHero. The main hero is built
            // from the player's career appearance; any other hero is built from its config view
            // id.
            if (isMainHero)
            {

                ret = this.SetSkin(info.CareerId, info.VoiceId, info.FaceStyle, info.HairStyle, info.HairColorID, info.SkinColorID);
            }
            else
            {
                ret = SetSkin(data.Conf.ViewID);
            }
            // Animations listed in ConfShareLuHanAnim skip all features, so only the base
            // appearance is shown.
            bool isLuhanAnim = IsLuhanAnim(anim);
            if (!isLuhanAnim)
            {
                // Player features are appended only when data.IsMainHero is true, and that flag
                // can differ from the isMainHero argument used above.
                List<int> features = data.Features;
                if (data.IsMainHero)
                {
                    for (int i = 0; i < info.features.Count; i++)
                    {
                        features.Add(info.features[i]);
                    }
                }
                // Features are matched against the hero the skin was built from: the career's hero
                // for the main hero, the hero's own id for any other.
                var roleCareerConf = Config.Get<ConfRoleCareer>(info.CareerId);
                // If info.CareerId has no career config, no feature is applied at all, not even
                // for a non-main hero.
                if (roleCareerConf != null)
                {
                    int hero_id = isMainHero ? roleCareerConf.hero_id : data.Conf.id;
                    for (int i = 0; i < features.Count; i++)
                    {
                        // hasFashion is passed as false here, so cover_fashion is never checked
                        // and every feature with a matching target is applied.
                        this.PutOnSkin(ret, false, features[i], hero_id);
                    }
                }
            }
            End();
            return ret;
        }

        #endregion

        /// <summary>
        /// Passing a method group picks the Impl overload whose parameters match the delegate's
        /// type arguments. The field types therefore decide which overload each field binds to.
        /// </summary>
        public CharacterSkinManager()
        {
            Fix_SetSkinForUI0 = new LuaFixDelegate<DataCharacterSkin, string, float>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI1 = new LuaFixDelegate<DataCharacterSkin, int, float, float, bool>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI2 = new LuaFixDelegate<DataCharacterSkin, int, bool, bool>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI3 = new LuaFixDelegate<DataCharacterSkin, ConfHero, bool, bool>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI4 = new LuaFixDelegate<DataCharacterSkin, Metadata.NPCPresentTemplate, bool>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI5 = new LuaFixDelegate<DataCharacterSkin, PlayerInfo, DataHero, bool, bool>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI6 = new LuaFixDelegate<DataCharacterSkin, DataHero, bool, bool>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI7 = new LuaFixDelegate<DataCharacterSkin, PlayerInfo, bool, bool>(this, SetSkinForUIImpl);
            Fix_SetSkinForUI8 = new LuaFixDelegate<DataCharacterSkin, PlayerInfo, bool, bool>(this, SetSkinOriginForUIImpl);

            Fix_SetSkinForScene0 = new LuaFixDelegate<DataCharacterSkin, ConfPet>(this, SetSkinForSceneImpl);
            Fix_SetSkinForScene1 = new LuaFixDelegate<DataCharacterSkin, Metadata.NPCPresentTemplate>(this, SetSkinForSceneImpl);
            Fix_SetSkinForScene2 = new LuaFixDelegate<DataCharacterSkin, PlayerInfo, DataHero, int>(this, SetSkinForSceneImpl);
            Fix_SetSkinForScene3 = new LuaFixDelegate<DataCharacterSkin, Metadata.VehicleTemplate>(this, SetSkinForSceneImpl);
            Fix_SetSkinForScene4 = new LuaFixDelegate<DataCharacterSkin, int>(this, SetSkinForSceneImpl);

            Fix_SetSkinForAnim1 = new LuaFixDelegate<DataCharacterSkin, PlayerInfo, DataHero, bool, AnimTemplate>(this, SetSkinForAnimImpl);
        }

        #region private method

        /// <summary>
        /// UI mode gives the model manager an explicit physics size and LOD flag, and the actions
        /// use the caller's inTown flag. Every Begin* must be paired with End once the skin is
        /// assembled.
        /// </summary>
        void BeginUI(float height, float radiu, bool pose, bool inTown, bool useLod)
        {
            ModelMgr.Begin(true, PrefabQuality.High, height, radiu, useLod);
            ActionMgr.Begin(inTown, true, pose);
        }

        /// <summary>
        /// Scene mode gives no explicit size. Actions run in town mode unless the current stage is
        /// a battle.
        /// </summary>
        void BeginScene(PrefabQuality quality, bool pose, bool useLod)
        {
            ModelMgr.Begin(false, quality, useLod);
            ActionMgr.Begin(!StageManager.Instance.IsBattleStage(), false, pose);
        }

        void BeginScene(PrefabQuality quality, bool pose, bool useLod, float height, float radius)
        {
            ModelMgr.Begin(false, quality, height, radius, useLod);
            ActionMgr.Begin(!StageManager.Instance.IsBattleStage(), false, pose);
        }

        void BeginAnim(PrefabQuality quality, bool pose, bool useLod)
        {
            ModelMgr.Begin(true, quality, useLod);
            ActionMgr.Begin(!StageManager.Instance.IsBattleStage(), false, pose);
        }


        /// <summary>
        /// Closes the bracket opened by any Begin*. Only the model and action managers take part;
        /// the voice and icon managers have no Begin or End.
        /// </summary>
        void End()
        {
            ModelMgr.End();
            ActionMgr.End();
        }

        /// <summary>
        /// Bundle skins get no voice, and the managers supply placeholder action and icon objects.
        /// </summary>
        DataCharacterSkin SetSkin(string bundle, float scale)
        {
            var ret = new DataCharacterSkin();
            ret.model = ModelMgr.SetModel(bundle, scale);
            ret.action = ActionMgr.EmptyAction();
            ret.icon = IconMgr.EmptyIcon();
            return ret;
        }

        DataCharacterSkin SetSkin(int viewId, float physicsHeight, float physicsRadiu)
        {
            var ret = new DataCharacterSkin();
            ret.model = ModelMgr.SetModel(viewId);
            ret.action = ActionMgr.SetActions(viewId);
            ret.icon = IconMgr.SetIcon(viewId);
            return ret;
        }

        DataCharacterSkin SetSkin(int viewId)
        {
            var ret = new DataCharacterSkin();
            ret.model = ModelMgr.SetModel(viewId);
            ret.action = ActionMgr.SetActions(viewId);
            ret.icon = IconMgr.SetIcon(viewId);
            return ret;
        }

        /// <summary>
        /// A null pet still yields a skin, but with only the empty icon; the model and action stay
        /// null.
        /// </summary>
        DataCharacterSkin SetSkin(ConfPet pet)
        {
            var ret = new DataCharacterSkin();
            if (pet != null)
            {
                ret.model = ModelMgr.SetModel(pet.model, pet.scale);
                ret.action = ActionMgr.SetActions(pet);
            }
            ret.icon = IconMgr.EmptyIcon();
            return ret;
        }

        /// <summary>
        /// Fills all four parts from one hero config. The voice uses the hero's own selection,
        /// entrance and leave voices.
        /// </summary>
        DataCharacterSkin SetSkin(ConfHero hero)
        {
            var ret = new DataCharacterSkin();
            ret.model = ModelMgr.SetModel(hero);
            ret.voice = VoiceMgr.SetVoice(hero);
            ret.action = ActionMgr.SetActions(hero);
            ret.icon = IconMgr.SetIcon(hero);
            return ret;
        }

        /// <summary>
        /// Tries the NPC's special presentations in a fixed order and returns the first that yields
        /// a skin: battle partner, then troop partner, then ranking player, then faction courtesan.
        /// All of these are skipped when no HeroMan instance exists. Any that does not resolve
        /// falls through to the plain template skin at the end.
        /// </summary>
        DataCharacterSkin SetSkin(Metadata.NPCPresentTemplate npc)
        {
            DataCharacterSkin ret = null;

            if (Bean<HeroMan>.Instance != null)
            {
                if (npc.useBattlePartnerView)
                {
                    var host = PlayerManager.Instance.GetHostPlayer();
                    DataHero hero = null;
                    // The host's current fight roster is checked first, and battlePartnerIndex
                    // must be below its count. If that gives no hero, the HeroMan battle troop
                    // lookup for the attacking side is tried.
                    if (host.info.currentFightRoleInfo != null)
                    {
                        List<DataHero> _heros = host.info.currentFightRoleInfo.dataHeros;
                        if (_heros != null && _heros.Count > npc.battlePartnerIndex)
                        {
                            hero = _heros[npc.battlePartnerIndex];
                            if (hero != null)
                            {
                                return SetSkin(hero);
                            }
                        }
                    }

                    hero = Bean<HeroMan>.Instance.GetTroopInBattleHeroData(BattlePositionType.Attack, npc.battlePartnerIndex);
                    if (hero != null)
                    {
                        return SetSkin(hero);
                    }
                }

                if (npc.useTroopPartnerView)
                {
                    DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(npc.troopPartnerIndex);
                    if (hero != null)
                    {
                        return SetSkin(hero);
                    }
                }

                // A ranking NPC always returns from this branch. When no ranked player exists, it
                // uses a bare model of 2.6 by 0.6.
                if (npc.useRankingPresent)
                {
                    var rankPlayerInfo = Singleton<FightExteranlAPI>.Instance.GetRankingPlayerInfo(npc.rankingType);
                    if (rankPlayerInfo != null)
                    {
                        ret = SetSkin(rankPlayerInfo);
                    }
                    else
                    {
                        ret = new DataCharacterSkin();
                        ret.model = new DataCharacterModel();
                        ret.model.physicsHeight = 2.6f;
                        ret.model.physicsRadius = 0.6f;
                    }
                    // Both ranking cases are scaled by sculpture_scale. With a scale of 1.5, the
                    // fallback becomes 3.9 high with a radius of 0.9.
                    ret.model.physicsHeight *= Config.worshipconst.sculpture_scale;
                    ret.model.physicsRadius *= Config.worshipconst.sculpture_scale;
                    ret.model.main.Scale *= Config.worshipconst.sculpture_scale;

                    return ret;
                }

                if (npc.useFactionCourtesan)
                {
                    // Only a decent member of a faction looks for the courtesan. The first member
                    // with the Courtesan hierarchy is shown, with voice and skin colour ids of 0.
                    // Its actions are then replaced with the courtesan set of its career's hero.
                    if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                    {
                        var members = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.All;
                        for (int i = 0; i < members.Count; i++)
                        {
                            var dataFactionMember = members[i];
                            if (dataFactionMember.MemberAuthorities.Hierarchy == FactionMemberHierarchy.Courtesan)
                            {
                                ret = SetSkin(
                                    dataFactionMember.CareerId, 0,
                                    dataFactionMember.FaceId, dataFactionMember.HairId, dataFactionMember.HairColor,
                                    0
                                    );
                                var roleCareerConf = Config.Get<ConfRoleCareer>(dataFactionMember.CareerId);
                                if (roleCareerConf != null)
                                {
                                    var viewConf = Config.Get<ConfHero>(roleCareerConf.hero_id);
                                    this.ActionMgr.SetFactionCourtesanAction(ret.action, viewConf);
                                }
                                return ret;
                            }
                        }
                    }
                }
            }

            // This is the fallback for NPCs with no special presentation or none that resolved.
            // The model, actions and icon come straight from the template, with no voice.
            ret = new DataCharacterSkin();
            ret.model = ModelMgr.SetModel(npc);
            ret.action = ActionMgr.SetActions(npc);
            ret.icon = IconMgr.SetIcon(npc);
            return ret;
        }

        /// <summary>
        /// Builds a player-style appearance from career and look ids. Actions come from the
        /// career's hero config and the voice from the career plus voiceId. careerId must have a
        /// ConfRoleCareer entry, because career.hero_id is read directly.
        /// </summary>
        DataCharacterSkin SetSkin(
            int careerId, int voiceId, int faceId, int hairId,
            int hairColorId, int skinColorId
            )
        {
            var ret = new DataCharacterSkin();
            var career = Config.Get<ConfRoleCareer>(careerId);

            ret.model = ModelMgr.SetModel(careerId, voiceId, faceId, hairId, hairColorId, skinColorId);
            ret.action = ActionMgr.SetActions(Config.Get<ConfHero>(career.hero_id));
            ret.icon = IconMgr.SetIcon(careerId, faceId, hairId, hairColorId);
            ret.voice = VoiceMgr.SetVoice(careerId, voiceId);
            return ret;
        }

        /// <summary>
        /// Main heroes use the player's career appearance unless their config is a fashion or there
        /// is no player info; other heroes always use their config. Features from the hero data,
        /// plus the player's features for a main hero, are applied against data.Conf.id. A fashion
        /// config lets only cover_fashion features through.
        /// </summary>
        DataCharacterSkin SetSkin(PlayerInfo info, DataHero data)
        {
            DataCharacterSkin ret = null;
            if (data.IsMainHero)
            {
                if (data.Conf.IsFashion || info == null)
                {
                    ret = SetSkin(data.Conf);
                }
                else
                {
                    ret = SetSkin(info.CareerId, info.VoiceId, info.FaceStyle, info.HairStyle, info.HairColorID, info.SkinColorID);
                }
            }
            else
            {
                ret = SetSkin(data.Conf);
            }

            List<int> features = data.Features;
            if (data.IsMainHero && info != null)
            {
                for (int i = 0; i < info.features.Count; ++i)
                {
                    features.Add(info.features[i]);
                }
            }
            for (int i = 0; i < features.Count; i++)
            {
                PutOnSkin(ret, data.Conf.IsFashion, features[i], data.Conf.id);
            }

            return ret;
        }

        /// <summary>
        /// Uses the host player's info when a host exists, so a main hero gets the host's
        /// appearance. Otherwise info is null and the hero's config is used.
        /// </summary>
        DataCharacterSkin SetSkin(DataHero data)
        {
            PlayerInfo info = null;
            if(PlayerManager.Instance.GetHostPlayer() != null)
            {
                info = PlayerManager.Instance.GetHostPlayer().info;
            }
            return SetSkin(info, data);
            
        }

        /// <summary>
        /// A player whose hero config (by info.HeroId) is a fashion is built from that config;
        /// otherwise from the career appearance. Every player feature is then applied against
        /// info.HeroId.
        /// </summary>
        DataCharacterSkin SetSkin(PlayerInfo info)
        {
            DataCharacterSkin ret = null;
            var conf = Config.Get<ConfHero>(info.HeroId);
            if (conf.IsFashion)
            {
                ret = SetSkin(conf);
            }
            else
            {
                ret = SetSkin(info.CareerId, info.VoiceId, info.FaceStyle, info.HairStyle, info.HairColorID, info.SkinColorID);
            }

            for (int i = 0; i < info.features.Count; i++)
            {
                PutOnSkin(ret, conf.IsFashion, info.features[i], info.HeroId);
            }

            return ret;
        }

        //隐藏剑灵/时装/其它特征
        DataCharacterSkin SetSkinWithoutFashionAndFeatures(PlayerInfo info)
        {
            return SetSkin(info.CareerId, info.VoiceId, info.FaceStyle, info.HairStyle, info.HairColorID, info.SkinColorID);
        }

        /// <summary>
        /// A feature id of 0 means no feature. Each feature bag whose targetId equals targetId is
        /// applied to the model, action, voice and icon, and a non-empty sex replaces the skin's
        /// sex. Example: with hasFashion true and cover_fashion false the feature is skipped
        /// entirely; with hasFashion false it is applied regardless.
        /// </summary>
        void PutOnSkin(DataCharacterSkin skin, bool hasFashion, int featureId, int targetId)
        {
            if (featureId == 0)
                return;

            var featuerVo = Config.Get<ConfFeature>(featureId);
            if (featuerVo != null && featuerVo.features != null && (!hasFashion || featuerVo.cover_fashion))
            {
                for (int i = 0; i < featuerVo.features.Length; i++)
                {
                    FeatureBag feature = featuerVo.features[i];
                    if (targetId == feature.targetId)
                    {
                        if (!string.IsNullOrEmpty(featuerVo.sex))
                        {
                            skin.sex = featuerVo.sex;
                        }
                        ModelMgr.PutOnSkin(skin.model, feature);
                        ActionMgr.PutOnSkin(skin.action, feature);
                        VoiceMgr.PutOnSkin(skin.voice, feature.voices);
                        IconMgr.PutOnSkin(skin.icon, feature);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// These public entry points mirror the Impl overloads and pass their arguments unchanged
        /// to the fix delegates' Call.
        /// </summary>
        public DataCharacterSkin SetSkinForUI(string bundle, float scale)
        {
            return Fix_SetSkinForUI0.Call(bundle, scale);
        }

        public DataCharacterSkin SetSkinForUI(int viewId, float physicsHeight, float physicsRadiu, bool useLod = true)
        {
            return Fix_SetSkinForUI1.Call(viewId, physicsHeight, physicsRadiu, useLod);
        }

        public DataCharacterSkin SetSkinForUI(int viewId, bool inTown, bool useLod = true)
        {
            return Fix_SetSkinForUI2.Call(viewId, inTown, useLod);
        }

        public DataCharacterSkin SetSkinForUI(ConfHero hero, bool inTown, bool useLod = true)
        {
            return Fix_SetSkinForUI3.Call(hero, inTown, useLod);
        }

        public DataCharacterSkin SetSkinForUI(Metadata.NPCPresentTemplate npc, bool useLod = true)
        {
            return Fix_SetSkinForUI4.Call(npc, useLod);
        }

        /// <summary>
        /// This overload runs the building code directly instead of going through a fix delegate,
        /// and it always uses town mode.
        /// </summary>
        public DataCharacterSkin SetSkinForUI(int careerId, int voiceId, int faceId, int hairId, int hairColorId, int skinColorId, bool useLod = true)
        {
            BeginUI(0, 0, false, true, useLod);
            var ret = SetSkin(
                careerId, voiceId, faceId, hairId, hairColorId, skinColorId
                );
            End();
            return ret;
        }

        public DataCharacterSkin SetSkinForUI(PlayerInfo info, DataHero data, bool inTown, bool useLod = true)
        {
            return Fix_SetSkinForUI5.Call(info, data, inTown, useLod);
        }

        public DataCharacterSkin SetSkinForUI(DataHero data, bool inTown, bool useLod = true)
        {
            return Fix_SetSkinForUI6.Call(data, inTown, useLod);
        }

        public DataCharacterSkin SetSkinForUI(PlayerInfo info, bool inTown, bool useLod = true)
        {
            return Fix_SetSkinForUI7.Call(info, inTown, useLod);
        }

        public DataCharacterSkin SetSkinOriginForUI(PlayerInfo info, bool inTown, bool useLod = true)
        {
            return Fix_SetSkinForUI8.Call(info, inTown, useLod);
        }

        public DataCharacterSkin SetSkinForScene(ConfPet pet)
        {
            return Fix_SetSkinForScene0.Call(pet);
        }

        public DataCharacterSkin SetSkinForScene(Metadata.NPCPresentTemplate npc)
        {
            return Fix_SetSkinForScene1.Call(npc);
        }

        public DataCharacterSkin SetSkinForScene(int viewId)
        {
            return Fix_SetSkinForScene4.Call(viewId);
        }
        
        public DataCharacterSkin SetSkinForScene(PlayerInfo info, DataHero data, int index = -1)
        {
            return Fix_SetSkinForScene2.Call(info, data, index);
        }

        public DataCharacterSkin SetSkinForScene(Metadata.VehicleTemplate v)
        {
            return Fix_SetSkinForScene3.Call(v);
        }

        public DataCharacterSkin SetSkinForAnim(PlayerInfo info, DataHero data, bool isMainHero, AnimTemplate anim)
        {
            return Fix_SetSkinForAnim1.Call(info, data, isMainHero, anim);
        }

        /// <summary>
        /// Scans every ConfShareLuHanAnim entry on each call and returns true when the animation id
        /// equals either the female or the male id. A null animation gives false.
        /// </summary>
        public bool IsLuhanAnim(AnimTemplate anim)
        {
            if (anim != null)
            {
                ObjectDictionary<int, ConfShareLuHanAnim> dict = Config.ReadFullDict<ConfShareLuHanAnim>();
                IEnumerable<ConfShareLuHanAnim> sheng = dict.Values;
                foreach (ConfShareLuHanAnim item in sheng)
                {
                    if (item.anim_id_female == anim.id || item.anim_id_male == anim.id)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

    }
}
