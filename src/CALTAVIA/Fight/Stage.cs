/*
 * Wraps one StageTemplate for a fight or city stage. It resolves the scene id, with the weather's
 * scene overriding the template's, and loads that scene and its collision boundary. It places
 * players and heroes at birth points or random birth areas according to the stage mode, and sets
 * up the stage AI proxy. The public constructor subscribes to HostPlayerFirstMove and disposal
 * unsubscribes; that event clears the spawn block set when a random PVE birth area is used. Reset
 * must come after Load and runs player setup before the AI reset.
 */
using System.Collections.Generic;
using Metadata;
using Client;
using Client.Character;
using Client.Stages;
using Unique;
using Unique.StageUnits;

// 代表一个关卡
namespace CALTAVIA.Fight
{
    /// <summary>
    /// The mode checks, birth logic and AI all read StageManager and PlayerManager singletons, so
    /// these must already hold the current stage's players.
    /// </summary>
    public class Stage : Disposable
    {
        public StageTemplate template;
        public ISimulator simulator;
        public WeatherMetadata weather;

        /// <summary>
        /// A weather entry with a non-zero scendId replaces the template's sceneDataId; with no
        /// weather, or a zero id, the template's scene is used.
        /// </summary>
        public int sceneId
        {
            get
            {

                if (weather != null && weather.scendId != 0)
                {
                    return weather.scendId;
                }

                return template.sceneDataId;
            }
        }

        /// <summary>
        /// Leaves template and weather null and does not subscribe to HostPlayerFirstMove; derived
        /// classes using it must set these up themselves.
        /// </summary>
        protected Stage()
        {
        }

        public Stage(StageTemplate template)
        {
            this.template = template;
            Global.Assert(template != null);

            // Weather is read once here, so sceneId stays fixed for this Stage's lifetime.
            weather = template.GetWeather();

            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.HostPlayerFirstMove, _CloseBirthBlock);
        }

        /// <summary>
        /// Empty hook for derived stage types to take per-run stage data.
        /// </summary>
        public virtual void InitDynamicInfo(Client.Stages.StageData data)
        {

        }


        /// <summary>
        /// The simulator is stored before setup. Birth positions and hero unit setup happen in
        /// _SetupPlayer, before the AI proxy is reset.
        /// </summary>
        public void Reset(ISimulator simulator)
        {
            this.simulator = simulator;

            _SetupPlayer();

            _ResetStageAI();
        }


        /// <summary>
        /// Unloads every fight scene and clears collision data, and removes the handler the public
        /// constructor added.
        /// </summary>
        protected override void _DoDispose()
        {
            weather = null;
            FightSceneManager.Instance.UnloadAll();
            StageCollisionManager.Instance.ClearScene();
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.HostPlayerFirstMove, _CloseBirthBlock);
        }


        public void Load()
        {
            FightSceneManager.Instance.LoadMainScene(this);

            // The main scene load has already been issued before the scene data is checked, so a
            // missing entry only logs an error and skips the boundary setup.
            var scene = Config.Get<SceneDataTemplate>(sceneId, true);
            if (scene == null)
            {
                LogMan.Error("关卡{0}的场景{1}不存在.", template.id, sceneId);
                return;
            }

            if (scene.boundary != null)
            {
                StageCollisionManager.Instance.SetupSceneBoundary(scene.boundary);
            }
        }


        /// <summary>
        /// Computes a host birth position without moving anyone. It tries a weighted random birth
        /// area first, then the first fixed birth point, then the origin.
        /// </summary>
        public FFVector3 GetStageBirthPosition()
        {
            HostPlayer hostPlayer;

            if (template.UseRandomBirthArea)
            {
                if (template.PlayerBirthAreas != null && template.PlayerBirthAreas.Length > 0)
                {
                    float value = FightRandomMan.Instance.RandomSingle();

                    float currentValue = 0;

                    float totalValue = 0;

                    for (int i = 0; i < template.PlayerBirthAreas.Length; i++)
                    {
                        PlayerBirthAreaMetadata birth = template.PlayerBirthAreas[i];
                        totalValue += birth.weight;
                    }


                    // Each area's cumulative weight is normalised to a 0..1 threshold, for example
                    // weights {1, 3}, total 4: thresholds 0.25 and 1.0, so value 0.3 selects the
                    // second area.
                    for (int i = 0; i < template.PlayerBirthAreas.Length; i++)
                    {
                        PlayerBirthAreaMetadata birth = template.PlayerBirthAreas[i];

                        currentValue += birth.weight;
                        float weightValue = currentValue / totalValue;

                        

                        if (value <= weightValue)
                        {
                            AreaUnitMetadata meta = template.GetStageUnitMetadata(StageUnitMetadataType.AreaUnit, birth.areaId) as AreaUnitMetadata;

                            // If an area's metadata is missing, the loop goes on; later thresholds
                            // are larger, so the next area that has metadata is chosen.
                            if (meta != null)
                            {
                                FFVector3 rot;
                                rot.x = FightRandomMan.Instance.RandomSingleRange(birth.orientation1.x, birth.orientation2.x);
                                rot.y = FightRandomMan.Instance.RandomSingleRange(birth.orientation1.y, birth.orientation2.y);
                                rot.z = FightRandomMan.Instance.RandomSingleRange(birth.orientation1.z, birth.orientation2.z);


                                return StageUnitManager.Instance.GetRandomPositionInArea(meta.shape) ;
                            }

                        }

                    }
                }
            }

            hostPlayer = PlayerManager.Instance.GetHostPlayer();


            if (template.PlayerBirthPoints.Length > 0)
            {
                PlayerBirthPointMetadata temp = template.PlayerBirthPoints[0];

                return temp.position;
            }
            else
            {
                return FFVector3.zero;
            }
            
        }


        /// <summary>
        /// Places one hero using the back-seat birth points: index 0 for the Good camp, index 1 for
        /// any other camp, falling back to index 0 when GetItemEx(1) gives null.
        /// </summary>
        public void SetHeroBirthPosition(Hero hero)
        {

            if (template.BackSeatBirthPoints == null || template.BackSeatBirthPoints.Length == 0)
                return;

            if (hero != null)
            {
                PlayerBirthPointMetadata meta = template.BackSeatBirthPoints.GetItemEx(0);

                if (hero.Camp != EffectCampType.Good)
                {
                    meta = template.BackSeatBirthPoints.GetItemEx(1);

                    if (meta == null)
                    {
                        meta = template.BackSeatBirthPoints.GetItemEx(0);
                    }
                }

                if (meta != null)
                {
                    hero.Rotation = FFRotation1.Euler(meta.orientation);
                    hero.Position = meta.position;
                }
            }
        }

        /// <summary>
        /// Puts all of the player's heroes at the template's first birth point, with its
        /// orientation, and records that point on the player.
        /// </summary>
        public void SetPlayerBirthPosition(Player player)
        {

            if (player != null)
            {
                PlayerBirthPointMetadata meta = template.PlayerBirthPoints.GetItemEx(0);


                if (meta != null)
                {
                    player.SetBirthPoint(meta);
                    player.SetRotationOfAllHero(FFRotation1.Euler(meta.orientation));
                    player.SetPositionOfAllHero_PVP(meta.position);
                }
            }
        }

        /// <summary>
        /// Same placement as SetPlayerBirthPosition but uses the template's single
        /// FriendBirthPoint; a null point leaves the player untouched.
        /// </summary>
        public void SetFriendBirthPosition(Player player)
        {

            if (player != null)
            {
                PlayerBirthPointMetadata meta = template.FriendBirthPoint;



                if (meta != null)
                {
                    player.SetBirthPoint(meta);
                    player.SetRotationOfAllHero(FFRotation1.Euler(meta.orientation));
                    player.SetPositionOfAllHero_PVP(meta.position);
                }
            }
        }

        /// <summary>
        /// Any block from a previous random-area spawn is released first. Peak fights are left
        /// alone here; they are placed through SetPeakPVPBirthPosition or SetPeakPVPFightPosition.
        /// </summary>
        void _InitPlayerBirthPosition()
        {
            StageUnitManager.Instance.ReleaseBlock();
            
            if (StageManager.Instance.IsPeakFight())
            {
            }
            else if (StageManager.Instance.IsPVP() || StageManager.Instance.IsTower() || StageManager.Instance.IsCoopBattle())
            {
                _SetPVPOrCoopBirthPosition();
            }

            else
            {
                _SetPVEBirthPosition();
            }


        }

        /// <summary>
        /// Places both peak-arena teams; firstIndex is the role index that takes the first birth
        /// point in each team's list.
        /// </summary>
        public void SetPeakPVPBirthPosition(int firstIndex)
        {
            var attackerBirths = template.AttackerBirthPoints;
            var defenderBirths = template.DefenderBirthPoints;

            if (attackerBirths == null || defenderBirths == null)
            {
                LogMan.Error("Peak arena stage {0} does not contains birth point!!!", template.id);
                return;
            }
            var attackers = DataRun.Instance.pvp.attackerFightRoleInfos;
            SetPeakPVPPosition(attackers, attackerBirths, firstIndex);

            var defenders = DataRun.Instance.pvp.defenderFightRoleInfos;
            SetPeakPVPPosition(defenders, defenderBirths, firstIndex);

        }

        /// <summary>
        /// One-on-one peak placement: the attacker takes PlayerBirthPoints[0] and the defender
        /// takes PlayerBirthPoints[1]; a side whose player or point is missing is skipped.
        /// </summary>
        public void SetPeakPVPFightPosition()
        {
            var attacker = DataRun.Instance.pvp.attackerFightRoleInfo;
            var attackerPlayer = PlayerManager.Instance.GetRemoteOrHost(attacker.playerId);

            if (attackerPlayer != null)
            {
                var temp = template.PlayerBirthPoints.GetItemEx(0);

                if (temp != null)
                {
                    attackerPlayer.SetBirthPoint(temp);
                    attackerPlayer.SetRotationOfAllHero(FFRotation1.Euler(temp.orientation));
                    attackerPlayer.SetPositionOfAllHero_PVP(temp.position);
                }
            }

            var defender = DataRun.Instance.pvp.defenderFightRoleInfo;
            var defenderPlayer = PlayerManager.Instance.GetRemoteOrHost(defender.playerId);

            if (defenderPlayer != null)
            {
                var temp = template.PlayerBirthPoints.GetItemEx(1);

                if (temp != null)
                {
                    defenderPlayer.SetBirthPoint(temp);
                    defenderPlayer.SetRotationOfAllHero(FFRotation1.Euler(temp.orientation));
                    defenderPlayer.SetPositionOfAllHero_PVP(temp.position);
                }
            }
        }

        /// <summary>
        /// Rotates the role list so role firstIndex gets births[0]. Example with 4 roles,
        /// firstIndex 2 and 3 births: role 2 gets births[0], role 3 births[1], role 0 births[2],
        /// and role 1 has j = 4 past the end, so it falls back to births[0].
        /// </summary>
        void SetPeakPVPPosition(List<FightRoleInfo> roles, PlayerBirthPointMetadata[] births, int firstIndex)
        {

            if (!(births.Length > firstIndex))
            {
                LogMan.Error("Peak arena stage {0}'s birth points are not enough!!!Needed {1}", template.id, firstIndex + 1);
                return;
            }

            int j = 1;

            // j advances even for null roles and players that are not found, so each role's slot
            // depends only on its position in the list.
            for (int i = firstIndex; i < roles.Count; i++, j++)
            {
                if (roles[i] == null) continue;

                Player player = PlayerManager.Instance.GetPlayer(roles[i].playerId);

                if (player != null)
                {
                    var temp = births.Length >= j ? births[j - 1] : births[0];

                    if (temp != null)
                    {
                        player.SetBirthPoint(temp);
                        player.SetRotationOfAllHero(FFRotation1.Euler(temp.orientation));
                        player.SetPositionOfAllHero_PeakPVP(temp.position);
                    }
                }
            }

            for (int i = 0; i < firstIndex; i++, j++)
            {
                if (roles[i] == null) continue;

                Player player = PlayerManager.Instance.GetPlayer(roles[i].playerId);

                if (player != null)
                {
                    var temp = births.Length >= j ? births[j - 1] : births[0];

                    if (temp != null)
                    {
                        player.SetBirthPoint(temp);
                        player.SetRotationOfAllHero(FFRotation1.Euler(temp.orientation));
                        player.SetPositionOfAllHero_PeakPVP(temp.position);
                    }
                }
            }
        }

        /// <summary>
        /// Tries a weighted random area first; if none is used, the host player goes to the first
        /// fixed birth point. Only the host player is placed.
        /// </summary>
        void _SetPVEBirthPosition()
        {
            if (template.UseRandomBirthArea)
            {
                if (_SetPVEBirthPositionByArea())
                    return;
            }

            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();

            if (template.PlayerBirthPoints.Length > 0)
            {
                PlayerBirthPointMetadata temp = template.PlayerBirthPoints[0];

                hostPlayer.SetBirthPoint(temp);
                hostPlayer.SetRotationOfAllHero(FFRotation1.Euler(temp.orientation));
                hostPlayer.SetPositionOfAllHero(temp.position);
            }
        }

        /// <summary>
        /// Returns true once an area is picked and turns on blocking of other players, using that
        /// area's blockRadiu; _CloseBirthBlock turns it off on the host's first move. Returns false
        /// when there are no areas or no threshold reaches the random value.
        /// </summary>
        bool _SetPVEBirthPositionByArea()
        {
            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
            if (template.PlayerBirthAreas != null && template.PlayerBirthAreas.Length > 0)
            {
                float value = FightRandomMan.Instance.RandomSingle();

                float currentValue = 0;

                float totalValue = 0;

                for (int i = 0; i < template.PlayerBirthAreas.Length; i++)
                {
                    PlayerBirthAreaMetadata birth = template.PlayerBirthAreas[i];
                    totalValue += birth.weight;
                }


                for (int i = 0; i < template.PlayerBirthAreas.Length; i++)
                {
                    PlayerBirthAreaMetadata birth = template.PlayerBirthAreas[i];

                    currentValue += birth.weight;
                    float weightValue = currentValue / totalValue;
                    

                    // Same normalised cumulative thresholds as in GetStageBirthPosition.
                    if (value <= weightValue)
                    {
                        _SetRandomBirthPositionInArea(hostPlayer, birth);
                        StageUnitManager.Instance.SetBlockOtherPlayerEnable(true, birth.blockRadiu, 0);
                        return true;

                    }

                }
            }

            return false;
        }


        /// <summary>
        /// Role i gets birth point i, falling back to point 0 when there are fewer points than
        /// roles. A missing fight parameter or role list leaves everyone where they are.
        /// </summary>
        void _SetPVPOrCoopBirthPosition()
        {

            FightCore.InitParam param = DataFightRun.Instance.fightParam;

            if (template == null || param == null || param.roleInfos == null)
                return;

            List<FightRoleInfo> roles = DataFightRun.Instance.fightParam.roleInfos;

            for (int i = 0; i < roles.Count; i++)

            {
                if (roles[i] == null)
                    continue;

                Player player = PlayerManager.Instance.GetPlayer(roles[i].playerId);

                if (player != null)
                {
                    PlayerBirthPointMetadata temp = template.PlayerBirthPoints.GetItemEx(i);

                    if (temp == null)

                        temp = template.PlayerBirthPoints.GetItemEx(0);

                    if (temp != null)

                    {
                        player.SetBirthPoint(temp);
                        player.SetRotationOfAllHero(FFRotation1.Euler(temp.orientation));
                        player.SetPositionOfAllHero_PVP(temp.position);
                    }

                }

            }
        }



        /// <summary>
        /// Each rotation axis is drawn between orientation1 and orientation2 of the area, and the
        /// position is a random point inside the area's shape. If the area metadata is missing,
        /// nothing is changed.
        /// </summary>
        void _SetRandomBirthPositionInArea(Player player, PlayerBirthAreaMetadata birthArea )
        {
            AreaUnitMetadata meta = template.GetStageUnitMetadata(StageUnitMetadataType.AreaUnit, birthArea.areaId) as AreaUnitMetadata;

            if (meta != null)
            {
                FFVector3 rot;
                rot.x = FightRandomMan.Instance.RandomSingleRange(birthArea.orientation1.x, birthArea.orientation2.x);
                rot.y = FightRandomMan.Instance.RandomSingleRange(birthArea.orientation1.y, birthArea.orientation2.y);
                rot.z = FightRandomMan.Instance.RandomSingleRange(birthArea.orientation1.z, birthArea.orientation2.z);

                player.SetRotationOfAllHero(FFRotation1.Euler(rot));
                player.SetPositionOfAllHero(StageUnitManager.Instance.GetRandomPositionInArea(meta.shape));
            }
        }

        /// <summary>
        /// Runs on HostPlayerFirstMove and removes the spawn block set by
        /// _SetPVEBirthPositionByArea.
        /// </summary>
        private void _CloseBirthBlock(StageEvent e)
        {
            StageUnitManager.Instance.SetBlockOtherPlayerEnable(false, 0, 0);
        }

        /// <summary>
        /// Birth positions are set first, so the later height override and SetupHeroUnit see heroes
        /// at their spawn points.
        /// </summary>
        void _SetupPlayer()
        {
            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();

            _InitPlayerBirthPosition();
            

            // When the template asks for it, every hero known to HeroManager gets the template's
            // base height, not only the host's heroes.
            if (template.overrideHeroHeight)
            {
                var enumerator = HeroManager.Instance.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    enumerator.Current.Value.OverrideBaseHeight(template.heroHeight);
                }
            }

            hostPlayer.CurrentCameraState = 1;



            FightAudioManager.Instance.ChangeFootStepSFX(StageManager.Instance.CurrentFootStepEvent);

            StageUnitManager.Instance.SetupHeroUnit();
        }

        /// <summary>
        /// Reuses the existing stage proxy unit with id 0 or creates one, then loads the AI of
        /// StageManager's current stage template onto it.
        /// </summary>
        void _ResetStageAI()
        {
            StageUnit proxy = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeStageProxy, 0);

            if (proxy == null)
            {
                proxy = StageUnitManager.Instance.AddUnit(0, new StageProxy(FightCore.UnimplementedCore), null);
            }
            proxy.LoadAI(StageManager.Instance.CurrentStage.template.AI);
        }

    }
}
