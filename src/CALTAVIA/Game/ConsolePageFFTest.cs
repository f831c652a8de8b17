/*
 * Provides a debug console page named "FFTest" that draws IMGUI controls and runs test actions on
 * the game from them. The controls cover logging switches, audio, joystick radii, robot
 * attributes, and calling heroes or fake players. They also start co-op fights, send debug
 * commands and build fake arena fights. OnGUI redraws every frame, reading and writing the page's
 * fields and several global settings, and buttons call the static helpers below. The three
 * fake-arena modes keep their hero lineups in static role-data objects. Their start methods
 * subscribe OnFakeArenaComplete, which reports the result and unsubscribes itself.
 */
namespace CALTAVIA.Game
{
    public class ConsolePageFFTest : CALTAVIA.Unity.ConsolePage
    {
        /// <summary>
        /// Classic fake-arena sides with five hero slots each; the two start ids keep the
        /// attacker's generated hero uuids (33333 upward) apart from the defender's (66666 upward).
        /// </summary>
        static ArenaRoleData _attacker = new ArenaRoleData(33333);
        static ArenaRoleData _defender = new ArenaRoleData(66666);

        /// <summary>
        /// Peak-arena sides with nine config slots; the third argument marks which side keeps the
        /// local player's id.
        /// </summary>
        static PeakArenaRoleData _peakAttacker = new PeakArenaRoleData(33333, 9, true);
        static PeakArenaRoleData _peakDefender = new PeakArenaRoleData(66666, 9, false);

        /// <summary>
        /// Test-arena sides reuse the peak-arena builder with five slots and are started through
        /// the classic fake-arena entry.
        /// </summary>
        static PeakArenaRoleData _testAttacker = new PeakArenaRoleData(33333, 5, true);
        static PeakArenaRoleData _testDefender = new PeakArenaRoleData(66666, 5, false);

        /// <summary>
        /// Editable lineup for a classic fake arena: hero config ids and per-slot levels, plus one
        /// grade and one skill level shared by all heroes.
        /// </summary>
        class ArenaRoleData
        {
            public int startId;
            public int[] heroIDs;
            public int[] heroLevel;
            public int grade;
            public int skillLevel;

            /// <summary>
            /// heroIDs starts all zero, and every level, the grade and the skill level start at 1.
            /// </summary>
            public ArenaRoleData(int id)
            {
                startId = id;
                heroIDs = new int[5];
                grade = 1;
                heroLevel = new int[] { 1, 1, 1, 1, 1 };
                skillLevel = 1;
            }

            /// <summary>
            /// Builds the side's fight info from the local player's arena role info, replacing its
            /// heroes with fake heroes for each slot whose id has a ConfHero entry.
            /// </summary>
            public FightRoleInfo GetFightRoleInfo()
            {
                var info = FightRoleInfo.CreateSelfRoleInfo(DungeonPlayType.Arena);
                info.dataHeros.Clear();
                // count follows the slot index, including skipped slots, so heroLevel stays
                // aligned with heroIDs: if only slots 1 and 3 resolve, they use heroLevel[1] and
                // heroLevel[3].
                int count = 0;
                foreach (var heroid in heroIDs)
                {
                    if (Config.Get<ConfHero>(heroid) != null)
                    {
                        var hero = Bean<HeroMan>.Instance.CreateFakeHero(heroid, 0, heroLevel[count], grade, 0);
                        // startId is a field, so uuids keep rising across calls: a first build of
                        // two heroes uses 33333 and 33334, and the next build starts at 33335.
                        hero.uuid = startId++;
                        // Robot attributes are applied at the slot's level, and the result
                        // replaces the hero before the skill levels are set.
                        hero = RobotTools.GetRobotAttributeHeroData(hero, heroLevel[count], info.playerId.roleId);
                        hero.SkillSlotLevels = new int[] { skillLevel, skillLevel, skillLevel, skillLevel };
                        info.dataHeros.Add(hero);
                    }
                    count++;
                }
                return info;
            }
        }

        /// <summary>
        /// Lineup for peak and test arenas, where each slot holds a ConfTestHero id whose entry
        /// supplies the hero's config, level, grade, stars, skills and extra attributes.
        /// </summary>
        class PeakArenaRoleData
        {
            public int startId;
            public int[] heroIDs;
            public bool attacker;

            /// <summary>
            /// count sets the number of slots; attacker decides whether the built info keeps the
            /// local player's id.
            /// </summary>
            public PeakArenaRoleData(int id, int count, bool attacker)
            {
                startId = id;
                heroIDs = new int[count];
                this.attacker = attacker;
            }

            /// <summary>
            /// Builds a side from the test-hero entries, skipping slot ids with no entry.
            /// </summary>
            public FightRoleInfo GetFightRoleInfo()
            {
                var info = FightRoleInfo.CreateSelfRoleInfo(DungeonPlayType.Arena);
                // Only the defender gets a different player id, so the two sides built from the
                // same self info do not share one.
                if (!attacker)
                {
                    info.playerId = new PlayerId(9898989898989898);
                }
                info.dataHeros.Clear();
                // Assist heroes are cleared too, so only the configured slots fight.
                info.assistHeroes.Clear();
                int count = 0;
                foreach (var roleid in heroIDs)
                {
                    var roleInfo = Config.Get<ConfTestHero>(roleid);
                    if (roleInfo != null)
                    {
                        // The fake hero takes level, grade and star count from the test entry, not
                        // from editable fields.
                        var hero = Bean<HeroMan>.Instance.CreateFakeHero(roleInfo.heroId, 0, roleInfo.level, roleInfo.grade, roleInfo.upStar);
                        hero.uuid = startId++;
                        hero.isDebug = true;
                        hero.captain_grade = roleInfo.captainLevel;
                        hero.SkillSlotLevels = roleInfo.skillLevels;
                        // troopIndex is 1-based and follows the slot, not the count of heroes
                        // added: slot 2 gets 3 even if slots 0 and 1 were empty.
                        hero.troopIndex = count + 1;
                        hero.debug_skills = roleInfo.additionSkillIds;
                        // Each listed attribute is added to the hero's current value instead of
                        // replacing it: a base of 100 with an entry of 50 becomes 150.
                        if (roleInfo.attrs != null)
                        {
                            foreach (var attr in roleInfo.attrs)
                            {
                                var val = hero.RealData.GetValue(attr.type);
                                hero.RealData.SetRemoteHeroValue(attr.type, val + attr.value);
                            }
                        }
                        info.dataHeros.Add(hero);
                    }
                    count++;
                }
                return info;
            }
        }

        string _audioEventName;
        string _actionName;

        string _audioSpecialTestEventname;

        /// <summary>
        /// Starts from the joystick's current move radius so the text field shows the live value.
        /// </summary>
        private float _moveRadiusInInch = Unique.VirtualJoystick.MoveRadiusInInch;
        /// <summary>
        /// Dead-zone radius in inches; SetInvalidRadius turns it into a squared pixel size.
        /// </summary>
        private float _invalidRadiusInInch = 0.03f;
        private float _clearEnemyTime = 0.5f;
        private float _transmitDistance = 20.0f;

        /// <summary>
        /// Key, id and count sent together as one custom debug command.
        /// </summary>
        private int _debugCmdKey;
        private int _debugCmdID;
        private int _debugCmdCount;

        /// <summary>
        /// Config id looked up by CallHero while in battle.
        /// </summary>
        private int _heroID = 0;
        /// <summary>
        /// Number of fake players CallPlayer creates while in the main city.
        /// </summary>
        private int _playerNum = 1;
        private bool _disablePositionGizmo;
        private string _movieFileName;

        private int _heroRobotLevel = 1;

        /// <summary>
        /// Dungeon, room and player count for a co-op fight started from the main city.
        /// </summary>
        private int _coopDungeonID = 8986;
        private int _coopBattleRoomID = 1;
        private int _coopBattlePlayerCount = 2;

        /// <summary>
        /// Time slice in milliseconds, converted to seconds when pushed.
        /// </summary>
        private float _usableTimePerFrame = 8.0f;
        private string _dataSaveLoadKey = "";

        public ConsolePageFFTest()
            : base("FFTest")
        {

        }

        /// <summary>
        /// True only while the game state machine is in Battle.
        /// </summary>
        static bool IsInBattle()
        {
            return CALTAVIA.Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.Battle;
        }

        /// <summary>
        /// True only while the game state machine is in MainCity.
        /// </summary>
        static bool IsInMainCity()
        {
            return CALTAVIA.Singleton<Game>.Instance.GetFSMState() == GameFSMStateType.MainCity;
        }

        /// <summary>
        /// Redraws the whole page each GUI pass; fields keep typed values between passes, and
        /// battle or main-city state decides which rows appear.
        /// </summary>
        public override void OnGUI()
        {
            UnityEngine.GUILayout.BeginVertical("box");

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                UIUnifiedIcon.PrintShowInfo = ToggleField("icon show log", UIUnifiedIcon.PrintShowInfo);
                UIUnifiedIcon.PrintDebugInfo = ToggleField("set sprite log", UIUnifiedIcon.PrintDebugInfo);
                CALTAVIA.Unity.DelayExecuteTool.PrintDebugInfo = ToggleField("delay exec log", CALTAVIA.Unity.DelayExecuteTool.PrintDebugInfo);
                UIUnifiedIcon.WidgetCode = IntField("icon wgt code", UIUnifiedIcon.WidgetCode);
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                // 消息帧中分时执行操作单帧实际时间 延迟用于数据统计
                _usableTimePerFrame = FloatField("time slice for delay exec(ms)", _usableTimePerFrame);
                // Pops the current slice before pushing the new one; the value is divided by 1000,
                // so 8 ms is pushed as 0.008.
                Button("push time", () =>
                {
                    CALTAVIA.Unity.DelayExecuteTool.PopUsableTimePerFrame();

                    CALTAVIA.Unity.DelayExecuteTool.PushUsableTimePerFrame(_usableTimePerFrame / 1000f);
                });
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                Unique.Model.UseConsoleFadeTime = UnityEngine.GUILayout.Toggle(Unique.Model.UseConsoleFadeTime, "改变动画过渡时间");
                Unique.Model.FadeTime = FloatField("动画过渡时间", Unique.Model.FadeTime);
                _audioEventName = TextField(_audioEventName);
                Button("Play Audio", () => { PlayAudio(_audioEventName); });
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                // Calling a hero only appears in battle and calling players only in the main city;
                // in other states the row shows only the action controls.
                if (IsInBattle())
                {
                    _heroID = IntField("Hero Id", _heroID);
                    Button("Call", _CallHero);
                }
                else if (IsInMainCity())
                {
                    _playerNum = IntField("Player Id", _playerNum);
                    Button("Call", _CallPlayer);
                }

                _actionName = TextField(_actionName);
                Button("Play Action", () =>
                {
                    // Plays the action on the host leader; nothing happens when there is no
                    // leader.
                    Client.Character.Hero hero = CALTAVIA.Singleton<Client.Character.HeroManager>.Instance.GetHostLeader();
                    if (hero != null)
                        hero.PlayAction(_actionName, false);
                });
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                // int.TryParse writes 0 when parsing fails, so clearing the text sets the robot
                // level to 0 until a number is typed.
                int.TryParse(UnityEngine.GUILayout.TextField(_heroRobotLevel.ToString(), UnityEngine.GUILayout.Width(100f)), out _heroRobotLevel);
                Button("Set Hero Attr", _SetHeroToRobotAttribute);
                // Turns on power suppression through the stage manager; the next button resets the
                // same factors and rates by hand.
                Button("开启战力压制", CALTAVIA.Fight.StageManager.Instance.InitDungeonRepress);
                Button("关闭战力压制", _DisableDungeonRepress);
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                // The three float fields also become 0 on unparsable text, with the shown
                // precision set by each format string.
                float.TryParse(UnityEngine.GUILayout.TextField(_moveRadiusInInch.ToString("F3"), UnityEngine.GUILayout.Width(100f)), out _moveRadiusInInch);
                Button("Move Radius", () => SetMoveRadius(_moveRadiusInInch));
                float.TryParse(UnityEngine.GUILayout.TextField(_invalidRadiusInInch.ToString("F3"), UnityEngine.GUILayout.Width(100f)), out _invalidRadiusInInch);
                Button("Invalid Radius", () => SetInvalidRadius(_invalidRadiusInInch));
                float.TryParse(UnityEngine.GUILayout.TextField(_transmitDistance.ToString("F1"), UnityEngine.GUILayout.Width(100f)), out _transmitDistance);
                // Writes the assistant transmit distance into the fight config, then notifies
                // every hero so the new value takes effect.
                Button("传送距离", () =>
                {
                    CALTAVIA.Config.fight.assistantHero.assistantHeroTransmitDistance = _transmitDistance;
                    _FightConfigChanged();
                });
                float.TryParse(UnityEngine.GUILayout.TextField(_clearEnemyTime.ToString("F2"), UnityEngine.GUILayout.Width(100f)), out _clearEnemyTime);
                // Sets the assistant's wait time before clearing enemies and notifies heroes in
                // the same way.
                Button("停止攻击时间", () =>
                {
                    CALTAVIA.Config.fight.assistantHero.clearEnemyWaitTime = _clearEnemyTime;
                    _FightConfigChanged();
                });

                // 小怪发起攻击的位置 Gizmo 显示
                CharacterPositionMan positionMan = CALTAVIA.Singleton<CharacterPositionMan>.Instance;
                positionMan.disableGizmo = UnityEngine.GUILayout.Toggle(positionMan.disableGizmo, "隐藏攻击位置Gizmo");

            }

            // Co-op and fake-arena setup is drawn only in the main city; elsewhere only the
            // same-camp toggle and, in arena play, the finish button appear.
            if (IsInMainCity())
            {
                using (new UnityEngine.GUILayout.HorizontalScope())
                {
                    _coopDungeonID = IntField("DungeonID", _coopDungeonID);
                    _coopBattleRoomID = IntField("RoomID", _coopBattleRoomID);
                    _coopBattlePlayerCount = IntField("PlayerCount", _coopBattlePlayerCount);

                    Button("StartTeamFight", _StartTeamFight);
                    CoopBattleMan.PlayerInSameCamp = UnityEngine.GUILayout.Toggle(CoopBattleMan.PlayerInSameCamp, "玩家同一阵营");
                }
                _DrawFakeArena();
                _DrawFakePeakArena();
                _DrawFakeTestArena();
            }
            else
            {
                // The finish button is shown for any Arena play type, including fights not started
                // from this page.
                if (CALTAVIA.Fight.StageManager.Instance.GetPlayType() == DungeonPlayType.Arena)
                {
                    Button("结束模拟战斗", FinishFakeArena);
                }

                using (new UnityEngine.GUILayout.HorizontalScope())
                {
                    CoopBattleMan.PlayerInSameCamp = UnityEngine.GUILayout.Toggle(CoopBattleMan.PlayerInSameCamp, "玩家同一阵营");
                }
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                _debugCmdKey = IntField("key", _debugCmdKey);
                _debugCmdID = IntField("id", _debugCmdID);
                _debugCmdCount = IntField("count", _debugCmdCount);
                Button("执行调试命令", () => CustomDebugCommand(_debugCmdKey, _debugCmdID, _debugCmdCount));
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                _dataSaveLoadKey = TextField("key", _dataSaveLoadKey);
                // Save sends mode 0 and load sends mode 1 with the typed key.
                Button("保存账号", () => SaveOrLoadAccount(0, _dataSaveLoadKey));
                Button("读取账号", () => SaveOrLoadAccount(1, _dataSaveLoadKey));
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                _audioSpecialTestEventname = TextField(_audioSpecialTestEventname);
                Button("Play SpecialAudioTest", () => { PlaySpecialAudioTestWithTutorialFight(_audioSpecialTestEventname); });
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                // The label shows the current default-BGM flag that the button below flips.
                string tips = (Unique.Audio.AudioEngine.useDefaultBGM) ? "useDefaultBGM ON" : "useDefaultBGM OFF";
                UnityEngine.GUILayout.Label(tips);
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                Button("useDefaultBGM", DefaultBGMSwitch);
                Button("清除分包存档", ClearPatchDownLoadInfo);
            }

            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                _movieFileName = TextField(_movieFileName);
                Button("Play Movie", () => PlayMovie(_movieFileName));
            }

            // Shortcut buttons that play three fixed video files.
            DrawBtnGrids(
                new Cmd("test01", () => PlayMovie("test01")),
                new Cmd("test02", () => PlayMovie("test02")),
                new Cmd("test03", () => PlayMovie("test03"))
            );

            UnityEngine.GUILayout.EndVertical();
        }

        /// <summary>
        /// Asks every hero's behavior to reload fight settings after a config value has been
        /// changed in place.
        /// </summary>
        void _FightConfigChanged()
        {
            foreach (var hero_kvp in Singleton<Client.Character.HeroManager>.Instance)
            {
                hero_kvp.Value.Behavior.FightConfigChanged();
            }
        }

        /// <summary>
        /// Sends one debug command starting a co-op battle; player counts below 2 are raised to 2,
        /// so 1 becomes 2 and 3 stays 3.
        /// </summary>
        void _StartTeamFight()
        {
            var cmd = new TaskDebugCommand();
            cmd.StartCoopBattle(_coopDungeonID, _coopBattleRoomID, _coopBattlePlayerCount < 2 ? 2 : _coopBattlePlayerCount);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        void _SetHeroToRobotAttribute()
        {
            SetHeroToRobotAttribute(_heroRobotLevel);
        }

        /// <summary>
        /// Turns power suppression off on every hero: damage and hurt factors go back to 1, and
        /// each of the four rate values is redefined with 0, 1, 0.
        /// </summary>
        void _DisableDungeonRepress()
        {
            foreach (var hero in Singleton<Client.Character.HeroManager>.Instance)
            {
                hero.Value.SetDamageFactor(1f);
                hero.Value.SetHurtFactor(1f);
                Client.Character.CharacterBaseData data = hero.Value.GetCharacterBaseData();
                data.FightPowerDamageAddRate.Redefine(0, 1, 0);
                data.FightPowerDamageReduceRate.Redefine(0, 1, 0);
                data.PVEShieldDamageAddRate.Redefine(0, 1, 0);
                data.PVEShieldDamageReduceRate.Redefine(0, 1, 0);
            }
        }

        void _CallHero()
        {
            CallHero(_heroID);
        }

        void _CallPlayer()
        {
            CallPlayer(_playerNum);
        }

        /// <summary>
        /// 把 Host Player 的英雄属性改为假人属性
        /// </summary>
        static public void SetHeroToRobotAttribute(int level)
        {
            // Rebuilds the host player's heroes with robot attributes at the given level and puts
            // each back where it stood; the player level is set first.
            Client.Character.HostPlayer player = Client.Character.PlayerManager.Instance.GetHostPlayer();

            player.info.Level = level;

            using (TempList<DataHero> heros_data_list = TempList<DataHero>.Alloc())
            {
                // Arrays sized to the hero slot count hold each slot's pose, indexed by slot.
                FFVector3[] positions = new FFVector3[Client.Character.Player.HeroNum];
                FFRotation1[] rotations = new FFRotation1[Client.Character.Player.HeroNum];

                for (int i = 0; i < Client.Character.Player.HeroNum; ++i)
                {
                    Client.Character.Hero hero = player.GetHero(i);
                    if (hero != null)
                    {
                        // Position and rotation are read before the stage unit and hero are
                        // destroyed, since the hero objects are gone afterwards.
                        positions[i] = hero.Position;
                        rotations[i] = hero.Rotation;
                        heros_data_list.Add(RobotTools.GetRobotAttributeHeroData(hero.Data, level, player.PlayerID.roleId));
                        Singleton<Unique.StageUnits.StageUnitManager>.Instance.DestroyStageUnit(hero.stageUnit);
                    }
                    else
                    {
                        // A null entry keeps one list entry per slot, so the list index matches
                        // the slot index used when poses are restored.
                        heros_data_list.Add(null);
                    }
                }
                // All heroes are destroyed and the fight ended before the troops are created again
                // from the converted data.
                player.DestroyAllHeros();
                player.EndFight();

                player.CreateTroops(heros_data_list, false, false);

                // Restores each recreated hero's pose by slot and registers a new stage unit for
                // it.
                for (int i = 0; i < Client.Character.Player.HeroNum; ++i)
                {
                    Client.Character.Hero hero = player.GetHero(i);
                    if (hero != null)
                    {
                        hero.Position = positions[i];
                        hero.Rotation = rotations[i];
                        Singleton<Unique.StageUnits.StageUnitManager>.Instance.AddHeroUnit(hero.ID);
                    }
                }
                // Leader skill and fight state are restored only after every hero exists again.
                player.EquipLeaderSkill();
                player.StartFight();

                // 试玩 CallPlayer 时，相机玩乱，对镜头位置进行调整
                Unique.Cameras.SmartCamera.Instance.FollowHostLeader(true);
            }

        }

        /// <summary>
        /// Passes the name to the audio engine as a BGM state.
        /// </summary>
        static public void PlayAudio(string name)
        {
            Unique.Audio.AudioEngine.SetBGMState(name);
        }

        /// <summary>
        /// 这个接口仅用来播放法师出场音频时使用
        /// </summary>
        static public void PlaySpecialAudioTestWithTutorialFight(string name = null)
        {
            // Looks for an object named "HeroUnit_1" and posts the Wwise event on its first child
            // whose name has the given clothing-model prefix.
            UnityEngine.GameObject obj = UnityEngine.GameObject.Find("HeroUnit_1");
            bool exist = false;
            // The null check in the loop condition means a missing object skips the search and
            // logs "Not find hero!".
            for (int i = 0; obj != null && i < obj.transform.childCount; i++)
            {
                UnityEngine.Transform child = obj.transform.GetChild(i);

                if (child.name.StartsWith("[Model]p0001_clothing_"))
                {
                    // A null or empty name falls back to the default skill event.
                    string event_name = Unique.ExtendedString.IsNullOrEmpty(name) ? "Play_Enchanter_Skill_02" : name;
                    uint result = AkSoundEngine.PostEvent(event_name, child.gameObject);
                    exist = true;
                    // PostEvent returns 0 on failure, so both outcomes are logged with the event
                    // name and return value.
                    if (result != 0)
                        LogMan.Log("PlaySpecialAudioTest, from gameobject: {0}, eventname: {1}, return: {2}",
                            child.name, event_name, result);
                    else
                        LogMan.Log("PlaySpecialAudioTest Failed!, from gameobject: {0}, eventname: {1}, return: {2}", 
                            child.name, event_name, result);
                    break;
                }
            }
            if (!exist)
                LogMan.Log("Not find hero!");
        }

        /// <summary>
        /// Stores the new radius, then recomputes the joystick's derived move radius from it.
        /// </summary>
        static public void SetMoveRadius(float radius_in_inch)
        {
            Unique.VirtualJoystick.MoveRadiusInInch = radius_in_inch;
            Unique.VirtualJoystick.CalculateMoveRadius();
        }

        /// <summary>
        /// 调整输入区域
        /// </summary>
        static public void SetInvalidRadius(float radius_in_inch)
        {
            // Inches are multiplied by the screen PPI and stored squared: 0.03 in at 400 PPI is 12
            // px, stored as 144.
            float radius = radius_in_inch * UIUtils.PPI;
            Client.Character.HostPlayerController.LeftAxisInvaildSizeSqr = radius * radius;
        }

        /// <summary>
        /// 在战斗场景中加一个指定的小英雄
        /// </summary>
        static public void CallHero(int id)
        {
            // Adds an owned hero, found by config id, to the first empty slot of the host player
            // as an assistant; it does nothing outside battle, for an unknown id or when every
            // slot is full.
            if (!IsInBattle()) return;

            DataHero hero = Bean<HeroMan>.Instance.GetHeroByCfgId(id);

            if (hero == null) return;

            Client.Character.HostPlayer player = Client.Character.PlayerManager.Instance.GetHostPlayer();

            for (int i = 0; i < Client.Character.Player.HeroNum; ++i)
            {
                if (player.GetHero(i) == null)
                {
                    // The created hero is switched to assistant mode and given a stage unit, then
                    // the method returns so only one slot is filled.
                    Client.Character.Hero new_hero = player.CreateHero(i, hero, false, false);
                    new_hero.ChangeToAssistant();

                    Singleton<Unique.StageUnits.StageUnitManager>.Instance.AddHeroUnit(new_hero.ID);
                    return;
                }
            }
        }

        static public void CallPlayer(int count)
        {
            // Spawns count fake players in the main city, each with one hero built from the main
            // hero's level, uuid and grade.
            if (!IsInMainCity()) return;

            // Player indices continue from the current player count so each fake player gets a
            // distinct id offset.
            int currentPlayerCount = Client.Character.PlayerManager.Instance.PlayerCount;

            DataHero main_hero = Bean<HeroMan>.Instance.GetMain();
            Client.Character.Hero host_leader = CALTAVIA.Singleton<Client.Character.HeroManager>.Instance.GetHostLeader();
            for (int i = 0; i < count; ++i)
            {
                Client.Character.Player player = _CreateFakePlayer(currentPlayerCount + i);

                // The hero config comes from the fake player's random career, while level, uuid
                // and grade copy the main hero.
                DataHero dataHero = new DataHero()
                {
                    cfgId = Config.Get<ConfRoleCareer>(player.info.CareerId).hero_id,
                    level = main_hero.level,
                    uuid = main_hero.uuid,
                    grade = main_hero.grade
                };
                // The data is reset to base attributes before the hero is created from it.
                dataHero.SetToNakedAttributes();

                Client.Character.Hero hero = player.CreateHero(0, dataHero, true, true);

                // Players line up in front of the host leader: with 3 existing players, the first
                // new one stands 4 units ahead and up to 2 units to either side, depending on the
                // random draw.
                hero.Position = host_leader.Position
                    + (1.0f + currentPlayerCount + i) * host_leader.Forward.ToVector3()
                    + ((CALTAVIA.Rand.Random() - 0.5f) * 4.0f) * host_leader.Right.ToVector3();

                Singleton<Unique.StageUnits.StageUnitManager>.Instance.AddHeroUnit(hero.ID);
            }
        }

        /// <summary>
        /// 自定义调试命令
        /// </summary>
        static public void CustomDebugCommand(int key, int id, int count)
        {
            // Wraps one key, id and count in a debug command and commits it to the network.
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.AddCommand(key, id, count);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        /// <summary>
        /// 临时的调试方便指令
        /// 把游戏的数据文件给存取了
        /// </summary>
        static public void SaveOrLoadAccount(int id, string str)
        {
            // Sends a debug command with key 250, the save or load mode as id, a count of 0 and
            // the typed key string.
            TaskDebugCommand cmd = new TaskDebugCommand();
            cmd.AddCommand(250, id, 0, str);
            Bean<NetworkMan>.Instance.SyncCommit(cmd);
        }

        /// <summary>
        /// Copies the local role's run data and makes it a different player by offsetting the id
        /// and randomizing career and appearance.
        /// </summary>
        static Client.Character.Player _CreateFakePlayer(int index)
        {
            DataRoleRun player_data = new DataRoleRun();
            player_data.SetData(Bean<RoleMan>.Instance.GetRole());
            // Adding index to the copied id keeps fake players apart from the local role and from
            // each other.
            player_data.id += index;
            player_data.careerId = CALTAVIA.Rand.RandomInt(1, 7);
            player_data.hair_id = CALTAVIA.Rand.RandomInt(1, 5);
            player_data.hair_color_id = CALTAVIA.Rand.RandomInt(1, 8);
            player_data.face_id = CALTAVIA.Rand.RandomInt(1, 5);

            int hero_id = 0;
            // If the random career has no config, the hero id passed to the player info stays 0.
            ConfRoleCareer career = Config.Get<ConfRoleCareer>(player_data.careerId, false);
            if (career != null)
            {
                hero_id = career.hero_id;
            }

            return Client.Character.PlayerManager.Instance.CreatePlayer(new Client.PlayerInfo(player_data, hero_id, 0));
        }

        #region Fake Arena

        /// <summary>
        /// Draws the two five-slot test lineups and the button that starts them.
        /// </summary>
        void _DrawFakeTestArena()
        {
            using (new UnityEngine.GUILayout.VerticalScope())
            {
                _DrawPeakArenaRoleData(_testAttacker);
                _DrawPeakArenaRoleData(_testDefender);

                using (new UnityEngine.GUILayout.HorizontalScope())
                {
                    Button("开始模拟测试战斗", StartTestFakeArena);
                }
            }
        }

        /// <summary>
        /// Starts a fake arena from the test lineups, using the classic fake-arena entry.
        /// </summary>
        void StartTestFakeArena()
        {
            FightRoleInfo attacker_info = _testAttacker.GetFightRoleInfo();
            FightRoleInfo defender_info = _testDefender.GetFightRoleInfo();
            attacker_info.camp = EffectCampType.Good;
            defender_info.camp = EffectCampType.Bad;

            // Both sides need at least one resolved hero; otherwise nothing is subscribed or
            // entered.
            if (attacker_info.dataHeros.Count == 0 || defender_info.dataHeros.Count == 0)
                return;
            defender_info.isMainPlayer = false;
            // The defender id is moved one past the id its builder set.
            defender_info.playerId = new PlayerId(defender_info.playerId.roleId + 1);

            // The handler is attached before entering so the battle result reaches
            // OnFakeArenaComplete.
            CALTAVIA.Fight.StageManager.Instance.OnBattleComplete += OnFakeArenaComplete;
            Bean<DungeonMan>.Instance.RecvFakeArenaDungeonEnter(attacker_info, defender_info);
        }

        /// <summary>
        /// Draws the nine-slot peak lineups and their start button.
        /// </summary>
        void _DrawFakePeakArena()
        {
            using (new UnityEngine.GUILayout.VerticalScope())
            {
                _DrawPeakArenaRoleData(_peakAttacker);
                _DrawPeakArenaRoleData(_peakDefender);

                using (new UnityEngine.GUILayout.HorizontalScope())
                {
                    Button("开始模拟巅峰战斗", StartPeakFakeArena);
                }
            }
        }

        /// <summary>
        /// Draws one text field per slot; only text that parses changes the slot, so invalid input
        /// keeps the previous id.
        /// </summary>
        void _DrawPeakArenaRoleData(PeakArenaRoleData data)
        {
            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                UnityEngine.GUILayout.Label("Hero ID");
                for (int i = 0; i < data.heroIDs.Length; i++)
                {
                    int val;
                    if (int.TryParse(UnityEngine.GUILayout.TextField(data.heroIDs[i].ToString()), out val))
                        data.heroIDs[i] = val;
                }
            }
        }

        /// <summary>
        /// Starts a fake peak arena; the defender id set by its builder is used as is.
        /// </summary>
        static public void StartPeakFakeArena()
        {
            FightRoleInfo attacker_info = _peakAttacker.GetFightRoleInfo();
            FightRoleInfo defender_info = _peakDefender.GetFightRoleInfo();
            attacker_info.camp = EffectCampType.Good;
            defender_info.camp = EffectCampType.Bad;

            if (attacker_info.dataHeros.Count == 0 || defender_info.dataHeros.Count == 0)
                return;
            // Only the defender is marked as not the main player, so the attacker stays under
            // local control.
            defender_info.isMainPlayer = false;

            CALTAVIA.Fight.StageManager.Instance.OnBattleComplete += OnFakeArenaComplete;
            Bean<DungeonMan>.Instance.RecvFakePeakArenaDungeonEnter(attacker_info, defender_info);
        }

        /// <summary>
        /// Draws the classic lineups and their start button.
        /// </summary>
        void _DrawFakeArena()
        {
            using (new UnityEngine.GUILayout.VerticalScope())
            {
                _DrawArenaRoleData(_attacker);
                _DrawArenaRoleData(_defender);

                using (new UnityEngine.GUILayout.HorizontalScope())
                {
                    Button("开始模拟战斗", StartFakeArena);
                }
            }
        }

        /// <summary>
        /// Starts a classic fake arena; the defender's role id is raised by 1, since both sides are
        /// built from the local player's self info.
        /// </summary>
        static public void StartFakeArena()
        {
            FightRoleInfo attacker_info = _attacker.GetFightRoleInfo();
            FightRoleInfo defender_info = _defender.GetFightRoleInfo();
            attacker_info.camp = EffectCampType.Good;
            defender_info.camp = EffectCampType.Bad;

            if (attacker_info.dataHeros.Count == 0 || defender_info.dataHeros.Count == 0)
                return;
            defender_info.isMainPlayer = false;
            defender_info.playerId = new PlayerId(defender_info.playerId.roleId + 1);

            CALTAVIA.Fight.StageManager.Instance.OnBattleComplete += OnFakeArenaComplete;
            Bean<DungeonMan>.Instance.RecvFakeArenaDungeonEnter(attacker_info, defender_info);
        }

        /// <summary>
        /// Forwards the win flag to the dungeon manager, then detaches itself, so each subscription
        /// handles one battle.
        /// </summary>
        static void OnFakeArenaComplete(bool finished, bool win)
        {
            Bean<DungeonMan>.Instance.RecvFakeArenaDungeonOver(win);
            CALTAVIA.Fight.StageManager.Instance.OnBattleComplete -= OnFakeArenaComplete;
        }

        /// <summary>
        /// Edits ids and levels slot by slot, keeping old values on unparsable text, then the
        /// shared grade and skill level.
        /// </summary>
        void _DrawArenaRoleData(ArenaRoleData data)
        {
            using (new UnityEngine.GUILayout.HorizontalScope())
            {
                UnityEngine.GUILayout.Label("Hero ID");
                for (int i = 0; i < data.heroIDs.Length; i++)
                {
                    int val;
                    if (int.TryParse(UnityEngine.GUILayout.TextField(data.heroIDs[i].ToString()), out val))
                        data.heroIDs[i] = val;
                }

                UnityEngine.GUILayout.Label("Hero Level");
                for (int i = 0; i < data.heroLevel.Length; i++)
                {
                    int val;
                    if (int.TryParse(UnityEngine.GUILayout.TextField(data.heroLevel[i].ToString()), out val))
                        data.heroLevel[i] = val;
                }

                data.grade = IntField("Grade", data.grade);
                data.skillLevel = IntField("Skill Level", data.skillLevel);
            }
        }

        /// <summary>
        /// Leaves the battle, detaches the completion handler and reports the fake arena as won.
        /// </summary>
        static public void FinishFakeArena()
        {
            Singleton<Game>.Instance.ExitBattle();
            CALTAVIA.Fight.StageManager.Instance.OnBattleComplete -= OnFakeArenaComplete;
            Bean<DungeonMan>.Instance.RecvFakeArenaDungeonOver(true);
        }

        #endregion

        /// <summary>
        /// Flips the default-BGM flag shown by the label in OnGUI.
        /// </summary>
        void DefaultBGMSwitch()
        {
            Unique.Audio.AudioEngine.useDefaultBGM = !Unique.Audio.AudioEngine.useDefaultBGM;
        }

        /// <summary>
        /// Replaces the saved patch-package records with an empty dictionary and writes the global
        /// settings so the reset persists.
        /// </summary>
        void ClearPatchDownLoadInfo()
        {
            Bean<SettingsMan>.Instance.dataSaveGlobal.patch_package_info = new System.Collections.Generic.Dictionary<string, DataSavePatchInfo>();
            Bean<SettingsMan>.Instance.SaveGlobal();
        }

        /// <summary>
        /// Resolves the file name to a video path and shows the movie player with it.
        /// </summary>
        void PlayMovie(string file)
        {
            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIMoviePlayer.Cmd(AppConfig.path.GetVideoFile(file), null, null, true), null);
        }

        /// <summary>
        /// 设置竞技场模拟数据
        /// </summary>
        /// <param name="data">int数据(0-4 : heroIDs,5-9:heroLevel,10:grade,11:skillLevel)</param>
        /// <param name="is_attacker">是否为攻击方</param>
        static public void SetArenaRoleData(int[] data, bool is_attacker)
        {
            // Fills the classic attacker or defender from a flat array laid out by slot count.
            ArenaRoleData arenaData = is_attacker ? _attacker : _defender;
            // With five slots, entries 0-4 are ids, 5-9 levels, 10 grade and 11 skill level, so
            // data needs at least 2*Len+2 entries.
            int Len = arenaData.heroIDs.Length;
            for (int i = 0; i < Len; ++i)
            {
                arenaData.heroIDs[i] = data[i];
            }
            for (int i = 0; i < Len; ++i)
            {
                arenaData.heroLevel[i] = data[Len + i];
            }
            arenaData.grade = data[2 * Len + 0];
            arenaData.skillLevel = data[2 * Len + 1];
        }
    }
}
