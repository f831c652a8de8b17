/*
 * Keeps one floating name label per main-town unit (monsters, talking NPCs, heroes, wormholes and
 * pets) in a dictionary keyed by character ID. OnInit subscribes to stage events and manager
 * events. Spawn events clone one of four hidden prototypes through _SpawnSceneText, and removal
 * events destroy the clone and drop its entry. OnShow creates labels for units that already exist,
 * and every late update ticks each label, requesting a depth refresh only when the shared counter
 * fires. Title, name, faction, chat, skin and task changes are routed to the matching label by ID.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    using UnityEngine;
    using System.Collections.Generic;
    using Metadata;
    using Unique;
    using Unique.StageUnits;
    using Client.StageUnits;
    using Client.Character;
    using Client;
    using CALTAVIA.Fight;

    /// <summary>
    /// The window never animates, because PlayAnimation returns null, and each late update moves
    /// its object back onto the scene layer.
    /// </summary>
    public class GUIMainTownDynamicInfo : GUIWindow
    {
        /// <summary>
        /// Command read by OnRefresh. Only RefreshNPCTitle has a branch there, so ShowProgressBar
        /// does nothing. OnRefresh always calls Clear afterwards, so each command is acted on once.
        /// </summary>
        public class Cmd : CmdBase
        {
            public enum EventType
            {
                None = 0,
                ShowProgressBar,
                RefreshNPCTitle,
            }
            public EventType Type = EventType.None;
            public int refreshTextId;

            public Cmd(CmdID id) : base(id)
            {
            }

            /// <summary>
            /// The stored value is later used as a key into _activeTexts, so callers must pass the
            /// label's character ID.
            /// </summary>
            public void OnRefreshNPCTitle(int title)
            {
                refreshTextId = title;
                Type = EventType.RefreshNPCTitle;
            }

            /// <summary>
            /// Only Type is reset. refreshTextId keeps its old value, but it is ignored while Type
            /// is None.
            /// </summary>
            public void Clear()
            {
                Type = EventType.None;
            }
        }

        /// <summary>
        /// Set on show and cleared on hide, so the render-queue change runs on the first OnShow
        /// after each hide rather than on every show.
        /// </summary>
        bool _show = false;
        /// <summary>
        /// Live labels keyed by hero ID, NPC ID, or the ID that StageUnitManager derives from a
        /// unit's type and UnitId. Each value is a component on a clone of one of the prototypes
        /// below.
        /// </summary>
        Dictionary<int, GUIMainTownNPCName> _activeTexts = new Dictionary<int, GUIMainTownNPCName>();
        /// <summary>
        /// Starts at 0.2 seconds. OnShow replaces it with the configured NPC-name depth interval.
        /// </summary>
        Counter depthRefreshCD = new Counter(0.2f);

        /// <summary>
        /// Prototypes kept hidden by InitPool. goNPCName also supplies the parent, layer, rotation
        /// and scale for every clone, whichever prototype it came from.
        /// </summary>
        public GameObject goNPCName;
        public GameObject goPlayerName;
        public GameObject goWormholeName;
        public GameObject goPetName; //宠物名字

        /// <summary>
        /// Static, so it is shared by every instance of this window. OnInit creates it only when it
        /// is null, and OnBeforeDestroy destroys it.
        /// </summary>
        public static Material labelMaterial;

        protected override AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        /// <summary>
        /// Returns null when no label exists for the ID.
        /// </summary>
        public GUIMainTownNPCName GetNPCName(int id)
        {
            if (_activeTexts.ContainsKey(id))
                return _activeTexts[id];
            return null;
        }

        /// <summary>
        /// Calling this repeatedly does not duplicate labels. _SpawnSceneText returns the existing
        /// entry for a known ID, and _CreateMonsterName returns early when a label is already
        /// present.
        /// </summary>
        protected override void OnShow()
        {
            if (!_show)
            {
                _show = true;
                ChangeRenderQueue(Config.fight.ui.mainTownDynamicRenderQueue); //显示在光阵之上，UINumber之下
            }
            _OnShowSceneText();

            // The counter's interval is replaced by the configured value, and Exceed is called on
            // it before the next _LateUpdateSceneText reads it.
            this.depthRefreshCD.Redefine(Config.fight.ui.mainTownNPCNameDepthCD);
            this.depthRefreshCD.Exceed();

            // The true argument includes inactive children, so the hidden prototypes' labels
            // count. The shared material then takes the font texture of the first UILabel found.
            if (labelMaterial != null)
            {
                UILabel lb = base.gameObject.GetComponentInChildren<UILabel>(true);
                if(lb != null)
                {
                    labelMaterial.mainTexture = lb.material.mainTexture;
                }
            }
        }

        /// <summary>
        /// Hiding only clears the flag. Labels stay in _activeTexts and keep their subscriptions.
        /// </summary>
        protected override void OnHide()
        {
            if (_show)
            {
                _show = false;
            }
        }

        /// <summary>
        /// Removes exactly the handlers that OnInit adds, one for one, then disposes of the labels
        /// and the shared material.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            Bean<ChatMan>.Instance.OnShowChatBubble -= OnShowChatBubble;
            Bean<TitleMan>.Instance.OnCityPlayerTitleChanged -= OnCityPlayerTitleChanged;
            Bean<CityMan>.Instance.OnCityPlayerTitleChanged -= OnCityPlayerTitleChanged;
            Bean<CityMan>.Instance.OnCityPlayerFactionNameChanged -= OnCityPlayerFactionNameChanged;
            Bean<CityMan>.Instance.OnCityPlayerNameChanged -= OnCityPlayerNameChanged;
            Bean<LocalUserFactionMan>.Instance.GainedMembership -= OnMyFactionInfoUpdate;
            Bean<LocalUserFactionMan>.Instance.LostMembership -= OnMyFactionInfoUpdate;
            Bean<LocalUserFactionMan>.Instance.UpdatedInfo -= OnMyFactionInfoUpdate;

            // Calls each label's own Destroy. ClearNames then also destroys the labels' game
            // objects and empties the dictionary.
            foreach (var key in _activeTexts.Keys)
            {
                if (_activeTexts[key] != null)
                    _activeTexts[key].Destroy();
            }
            ClearNames();
            _activeTexts.Clear();

            StageEventManager.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.MonsterDisappear, _OnMonsterDead);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.WormholeUnitSpawn, _CreateWormholeName);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.WormholeUnitDestroy, _DestroyWormholeName);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HeroSpawn, _OnHeroSpawn);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HeroDispose, _OnHeroDispose);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.MainCityChangeStage, _OnStageChange);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.CharacterSkinChanged, _OnCharacterSkinChanged);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.MonsterActive, _OnMonsterActive);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.MonsterDeactive, _OnMonsterDeactive);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.PetSpawn, _OnPetSpawn);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.PetDead, _OnPetDead);

            Bean<TaskMan>.Instance.OnTasksChanged -= _OnTasksChanged;

			// The material is nulled after destruction so that a later OnInit creates a new one.
			if(labelMaterial != null)
			{
                Object.Destroy(labelMaterial);
                labelMaterial = null;
			}
            
        }

        /// <summary>
        /// Hides the prototypes so that only their clones are ever visible.
        /// </summary>
        void InitPool()
        {
            goNPCName.SetActiveEx(false);
            goPlayerName.SetActiveEx(false);
            goWormholeName.SetActiveEx(false);
            goPetName.SetActiveEx(false);
        }

        /// <summary>
        /// Removes every label. The component's Destroy runs before its game object is destroyed,
        /// and the map is emptied at the end. Stage changes use this to drop all labels at once.
        /// </summary>
        protected void ClearNames()
        {
            foreach (var item in _activeTexts)
            {
                if (item.Value != null)
                {
                    item.Value.Destroy();

                    item.Value.gameObject.DestroyEx();
                }
            }
            _activeTexts.Clear();
        }


        /// <summary>
        /// The init pool runs first, so prototypes are hidden before any spawn event can clone
        /// them.
        /// </summary>
        protected override void OnInit()
        {
            InitPool();
            Bean<ChatMan>.Instance.OnShowChatBubble += OnShowChatBubble;
            Bean<TitleMan>.Instance.OnCityPlayerTitleChanged += OnCityPlayerTitleChanged;
            Bean<CityMan>.Instance.OnCityPlayerTitleChanged += OnCityPlayerTitleChanged;
            Bean<CityMan>.Instance.OnCityPlayerFactionNameChanged += OnCityPlayerFactionNameChanged;
            Bean<CityMan>.Instance.OnCityPlayerNameChanged += OnCityPlayerNameChanged;
            Bean<LocalUserFactionMan>.Instance.GainedMembership += OnMyFactionInfoUpdate;
            Bean<LocalUserFactionMan>.Instance.LostMembership += OnMyFactionInfoUpdate;
            Bean<LocalUserFactionMan>.Instance.UpdatedInfo += OnMyFactionInfoUpdate;

            StageEventManager.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            StageEventManager.Instance.SubscribeEvent(StageEventType.MonsterDisappear, _OnMonsterDead);
            StageEventManager.Instance.SubscribeEvent(StageEventType.WormholeUnitSpawn, _CreateWormholeName);
            StageEventManager.Instance.SubscribeEvent(StageEventType.WormholeUnitDestroy, _DestroyWormholeName);
            StageEventManager.Instance.SubscribeEvent(StageEventType.HeroSpawn, _OnHeroSpawn);
            StageEventManager.Instance.SubscribeEvent(StageEventType.HeroDispose, _OnHeroDispose);
            StageEventManager.Instance.SubscribeEvent(StageEventType.MainCityChangeStage, _OnStageChange);
            StageEventManager.Instance.SubscribeEvent(StageEventType.CharacterSkinChanged, _OnCharacterSkinChanged);
            StageEventManager.Instance.SubscribeEvent(StageEventType.MonsterActive, _OnMonsterActive);
            StageEventManager.Instance.SubscribeEvent(StageEventType.MonsterDeactive, _OnMonsterDeactive);
            StageEventManager.Instance.SubscribeEvent(StageEventType.PetSpawn, _OnPetSpawn);
            StageEventManager.Instance.SubscribeEvent(StageEventType.PetDead, _OnPetDead);

            Bean<TaskMan>.Instance.OnTasksChanged += _OnTasksChanged;

            // If the shader lookup fails, the material stays null and OnShow skips the texture
            // assignment.
            if (labelMaterial == null)
            {
                var shader = ShaderManager.Find("Unlit/Text3D (AlphaTest)", true);
                if (shader != null)
                {
                    labelMaterial = new Material(shader);

                }
            }
        }

        /// <summary>
        /// GetTitleHeight is read again for that ID, so the label's height offset follows the new
        /// skin.
        /// </summary>
        void _OnCharacterSkinChanged(StageEvent e)
        {
            CharacterSkinChangedEvent evt = e as CharacterSkinChangedEvent;
            if (evt != null)
            {
                _RefreshNPCText(evt.npcId);

            }
        }
        /// <summary>
        /// All labels are dropped, whatever kind of unit they belong to.
        /// </summary>
        void _OnStageChange(StageEvent e)
        {
            ClearNames();
        }

        /// <summary>
        /// Any command type other than None and RefreshNPCTitle is cleared without effect.
        /// </summary>
        protected override void OnRefresh()
        {
            base.OnRefresh();

            Cmd cmd = GetCmd<Cmd>();
            switch (cmd.Type)
            {
                case Cmd.EventType.None:
                    break;
              
                case Cmd.EventType.RefreshNPCTitle:
                    _RefreshNPCText(cmd.refreshTextId);
                    break;
            }
            cmd.Clear();
        }

        /// <summary>
        /// The layer is checked every frame, and ChangeLayer runs only when something has moved the
        /// window off SceneLayer.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            float deltaTime = Time.deltaTime;

            _LateUpdateSceneText(deltaTime);

            if(this.gameObject.layer != LayerConstants.SceneLayer)
            {
                this.gameObject.ChangeLayer(LayerConstants.SceneLayer);
            }
        }

        /// <summary>
        /// When Increase reports the interval reached, the counter is Reset and refreshDepth is
        /// true for this frame only. Every label still ticks every frame. For example, with a 0.2 s
        /// interval and steady 0.05 s frames, roughly every fourth frame passes true.
        /// </summary>
        void _LateUpdateSceneText(float deltaTime)
        {
            bool refreshDepth = false;
            if (this.depthRefreshCD.Increase(deltaTime))
            {
                refreshDepth = true;
                this.depthRefreshCD.Reset();
            }

            var it = _activeTexts.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.LateTick(deltaTime, refreshDepth);
            }
        }

        #region Wormhole
        /// <summary>
        /// A wormhole gets a label only when its metadata casts to WormholeUnitMetadata and
        /// isShowName is set.
        /// </summary>
        void _CreateWormholeName(StageEvent e)
        {
            WormholeUnitCreateEvent evt = e as WormholeUnitCreateEvent;

            if (evt == null) return;

            WormholeUnit unit = evt.unit as WormholeUnit;
            WormholeUnitMetadata meta = unit.MetaData as WormholeUnitMetadata;
            if (meta != null)
            {
                if (meta.isShowName)
                {
                    _CreateWormholeName(unit);

                }


            }
        }

        /// <summary>
        /// Looks up the label by the ID derived from the unit's type and UnitId.
        /// </summary>
        void _DestroyWormholeName(StageEvent e)
        {
            WormholeUnitDestroyEvent evt = e as WormholeUnitDestroyEvent;
            _DestroyWormholeName(evt);
        }
        #endregion

        #region Pet
        /// <summary>
        /// The pet's ID comes from StageUnitManager.GetCharacterID, the same way the destroy path
        /// computes it.
        /// </summary>
        void _OnPetSpawn(StageEvent args)
        {
            PetSpawnEvent evt = args as PetSpawnEvent;
            _CreatePetName(evt.unit);
        }
        void _OnPetDead(StageEvent args)
        {
            PetDeadEvent evt = args as PetDeadEvent;
            _DestroyPetName(evt);
        }
        #endregion

        #region Monster
        /// <summary>
        /// Spawn and activation share _CreateMonsterName, which returns early if a label already
        /// exists.
        /// </summary>
        void _OnMonsterSpawn(StageEvent args)
        {
            MonsterSpawnEvent evt = args as MonsterSpawnEvent;
            _CreateMonsterName(evt.monster);
        }

        /// <summary>
        /// The disappear event carries a type and an ID rather than a unit, so the key is rebuilt
        /// from them.
        /// </summary>
        void _OnMonsterDead(StageEvent args)
        {
            MonsterDisappearEvent evt = args as MonsterDisappearEvent;
            _DestroyMonsterName(evt);
        }

        void _OnMonsterActive(StageEvent args)
        {
            MonsterActiveEvent evt = args as MonsterActiveEvent;
            _CreateMonsterName(evt.monster);
        }

        /// <summary>
        /// Removes the label by the character's ID. The null checks let an event with a missing
        /// monster or character do nothing.
        /// </summary>
        void _OnMonsterDeactive(StageEvent args)
        {
            MonsterDeactiveEvent evt = args as MonsterDeactiveEvent;
            if (evt != null && evt.monster != null && evt.monster.Character != null)
            {
                _DestroyMonsterName(evt.monster.Character.ID);
            }
        }
        #endregion

        #region Hero
        /// <summary>
        /// Hero labels are keyed by hero.ID, which matches the HeroID used on dispose.
        /// </summary>
        void _OnHeroSpawn(StageEvent args)
        {
            HeroSpawnEvent evt = args as HeroSpawnEvent;
            _CreateHeroName(evt.hero);
        }

        void _OnHeroDispose(StageEvent args)
        {
            HeroDisposeEvent evt = args as HeroDisposeEvent;
            _DestroyHeroName(evt);
        }
        #endregion

        /// <summary>
        /// Rechecks the task icon for every label. RefreshNPCIcon ignores IDs whose stage unit is
        /// not a talking NPC.
        /// </summary>
        void _OnTasksChanged()
        {
            foreach (var item in _activeTexts.Keys)
            {
                RefreshNPCIcon(item);
            }
        }

        /// <summary>
        /// Chat from a player is shown on the label of that player's current leader character. The
        /// bubble is dropped if the player, the leader or the label is missing.
        /// </summary>
        void OnShowChatBubble(PlayerId playerId, string contex, string spriteName)
        {
            Player player = PlayerManager.Instance.GetPlayer(playerId);
            if (player == null)
            {
                return;
            }

            if (player.CurrentLeader == null)
            {
                return;
            }
            int characterId = player.CurrentLeader.ID;

            if (!_activeTexts.ContainsKey(characterId))
            {
                return;
            }
            _activeTexts[characterId].ShowChatData(contex, spriteName);
        }

        /// <summary>
        /// The three city-player handlers resolve the player by uuid and then update the leader's
        /// label, but only when the label exists.
        /// </summary>
        void OnCityPlayerTitleChanged(long uuid, bool isMainRole)
        {
            PlayerId id = new PlayerId(uuid);
            Player player = PlayerManager.Instance.GetPlayer(id);
            if (player != null && player.CurrentLeader != null && _activeTexts.ContainsKey(player.CurrentLeader.ID))
            {
                _activeTexts[player.CurrentLeader.ID].ResetPlayTitle(player, isMainRole);
            }
        }

        void OnCityPlayerNameChanged(long uuid, bool isMainRole)
        {
            PlayerId id = new PlayerId(uuid);
            Player player = PlayerManager.Instance.GetPlayer(id);
            if (player != null && player.CurrentLeader != null && _activeTexts.ContainsKey(player.CurrentLeader.ID))
            {
                _activeTexts[player.CurrentLeader.ID].ResetPlayName(player, isMainRole);
            }
        }

        void OnCityPlayerFactionNameChanged(long uuid, bool isMainRole)
        {
            PlayerId id = new PlayerId(uuid);
            Player player = PlayerManager.Instance.GetPlayer(id);
            if (player != null && player.CurrentLeader != null && _activeTexts.ContainsKey(player.CurrentLeader.ID))
            {
                _activeTexts[player.CurrentLeader.ID].ResetPlayFaction(player, isMainRole);
            }
        }

        /// <summary>
        /// Gaining, losing or updating faction membership all refresh the local role's faction
        /// text, using RoleId as the uuid and treating it as the main role.
        /// </summary>
        void OnMyFactionInfoUpdate()
        {
            OnCityPlayerFactionNameChanged(Bean<RoleMan>.Instance.RoleId, true);
        }

       
        /// <summary>
        /// Only talking NPCs whose template lists task IDs are touched. An empty icon name from
        /// TaskTool passes false, and a non-empty one passes true. The label is indexed directly,
        /// so callers pass IDs already in _activeTexts: _OnTasksChanged passes its keys, and
        /// _CreateMonsterName passes an ID it has just spawned.
        /// </summary>
        void RefreshNPCIcon(int npcCharacterId)
        {
            StageUnit su = StageUnitManager.Instance.GetStageUnitByCharacterID(npcCharacterId);

            if(su != null && su.type == UnitType.UnitTypeTalkingNPC)
            {
                TalkingNPCTemplate tmp = Config.Get<TalkingNPCTemplate>((su as TalkingNPCUnit).TemplateID, true);
                if (tmp != null)
                {
                    if(tmp.taskIds!=null && tmp.taskIds.Length > 0)
                    {
                        string iconName = TaskTool.NPCHeaderIconForTasks(tmp.taskIds, tmp.id);
                        bool isTaskIconNotExist = string.IsNullOrEmpty(iconName);
                        this._activeTexts[npcCharacterId].ResetNPCIcon(iconName, !isTaskIconNotExist);
                    }
                   
                }
            }
        }
        #region Pet

        /// <summary>
        /// Existing labels are reused by _SpawnSceneText, so SetPet may run again on the same
        /// label.
        /// </summary>
        void _CreatePetName(PetUnit unit)
        {
            if (unit == null) return;

            int id = StageUnitManager.Instance.GetCharacterID(unit.type, unit.UnitId);
            var npcName = this._SpawnSceneText(id, goPetName);
            npcName.SetPet(unit);
        }

        /// <summary>
        /// The label component is destroyed before its game object, and then the entry is removed.
        /// </summary>
        void _DestroyPetName(PetDeadEvent e)
        {
            int id = StageUnitManager.Instance.GetCharacterID(e.unit.type, e.unit.UnitId);
            GUIMainTownNPCName npcName = _activeTexts.GetEx(id);
            if (npcName != null)
            {
                npcName.Destroy();

                npcName.gameObject.DestroyEx();
                _activeTexts.Remove(id);
            }
        }

        #endregion



        #region Monster

        /// <summary>
        /// No label is made for a null monster, an anim-created monster, a template with showName
        /// off, an inactive monster, a non-NPC character, or an ID that already has a label.
        /// </summary>
        void _CreateMonsterName(Monster monster)
        {
            if (monster == null)
                return;
            if (monster.CreatedByAnim)
                return;

            NPCTemplate tpl = monster.npc.TemplateData;

            if (tpl.showName && monster.Active)
            {
                if (monster.Character is NPC)
                {
                    GUIMainTownNPCName npcName = _activeTexts.GetEx(monster.Character.ID);
                    if (npcName != null)
                    {
                        return;
                    }

                    NPC npc = monster.Character as NPC;

                    NPCPresentTemplate present = npc.TemplateData.Present;
                    // Title height is converted to an upward offset. For example, GetTitleHeight
                    // 2.5 gives (0, 2.5, 0).
                    Vector3 height = monster.npc.GetTitleHeight() * Vector3.up;
                  

                    // Ranking statues scale the offset. With sculpture_scale 2, the example above
                    // becomes (0, 5, 0).
                    if(tpl.Present.useRankingPresent)
                    {
                        height *= Config.worshipconst.sculpture_scale;
                    }


                    // Ranking and faction-courtesan NPCs use the player-style prototype. All other
                    // NPCs use the NPC prototype.
                    if (present.useRankingPresent || present.useFactionCourtesan)
                    {
                        npcName = _SpawnSceneText(monster.npc.ID, goPlayerName);
                    }
                    else
                    {
                        npcName = _SpawnSceneText(monster.npc.ID, goNPCName);
                    }
                    // The icon is refreshed only after SetNPC and the talking-NPC callback have
                    // run on the new label.
                    npcName.SetNPC(monster.npc, tpl.Present.MainIcon, height);
                    if (monster is TalkingNPCUnit)
                    {
                        var talkNpc = (TalkingNPCUnit)monster;
                        talkNpc.AfterCreateGUIName();
                    }

                    RefreshNPCIcon(monster.npc.ID);
                }

            }
        }

        /// <summary>
        /// Shares the removal path with deactivation, through the ID overload below.
        /// </summary>
        void _DestroyMonsterName(MonsterDisappearEvent e)
        {
            int id = StageUnitManager.Instance.GetCharacterID(e.Info.MonsterType, e.Info.MonsterID);
            _DestroyMonsterName(id);
        }

        /// <summary>
        /// Does nothing when no label exists for the ID, so repeated disappear or deactivate events
        /// are harmless.
        /// </summary>
        void _DestroyMonsterName(int textID)
        {
            GUIMainTownNPCName npcName = _activeTexts.GetEx(textID);
            if (npcName != null)
            {
                npcName.Destroy();

                npcName.gameObject.DestroyEx();
                _activeTexts.Remove(textID);
            }
        }
        #endregion

        #region Hero

        /// <summary>
        /// There is no existence check here. A second spawn for the same hero reuses the label and
        /// calls SetPlayer on it again with a null second argument.
        /// </summary>
        void _CreateHeroName(HeroUnit unit)
        {
            if (unit != null && unit.hero != null && !unit.CreatedByAnim)
            {
                Hero hero = unit.hero;
                GUIMainTownNPCName npcName = _SpawnSceneText(hero.ID, goPlayerName);
                npcName.SetPlayer(hero, null, Vector3.up * hero.GetTitleHeight());
            }
        }

        /// <summary>
        /// The ID is taken straight from the event, without going through GetCharacterID.
        /// </summary>
        void _DestroyHeroName(HeroDisposeEvent e)
        {
            int id = e.HeroID;
            GUIMainTownNPCName npcName = _activeTexts.GetEx(id);
            if (npcName != null)
            {
                npcName.Destroy();

                npcName.gameObject.DestroyEx();
                _activeTexts.Remove(id);
            }
        }
        #endregion

        #region Wormhole

        /// <summary>
        /// The wormhole's ID is derived from its type and UnitId, matching the key used by
        /// _DestroyWormholeName.
        /// </summary>
        void _CreateWormholeName(WormholeUnit unit)
        {
            if (unit != null)
            {
                int id = StageUnitManager.Instance.GetCharacterID(unit.type, unit.UnitId);

                GUIMainTownNPCName npcName = this._SpawnSceneText(id, goWormholeName);
                npcName.SetWormhole(unit);
            }
        }

        /// <summary>
        /// The label is removed only if one exists for the derived ID.
        /// </summary>
        void _DestroyWormholeName(WormholeUnitDestroyEvent e)
        {

            int id = StageUnitManager.Instance.GetCharacterID(e.unit.type, e.unit.UnitId);
            GUIMainTownNPCName npcName = _activeTexts.GetEx(id);
            if (npcName != null)
            {
                npcName.Destroy();

                npcName.gameObject.DestroyEx();
                _activeTexts.Remove(id);
            }
        }

        #endregion

        #region Common

        /// <summary>
        /// Returns the existing label when the ID is already present, without touching the
        /// prototype argument. Otherwise it clones the prototype, activates it, copies goNPCName's
        /// layer, parent, rotation and scale, and registers the clone's component under the ID.
        /// </summary>
        GUIMainTownNPCName _SpawnSceneText(int textID, GameObject prototype)
        {
            if (_activeTexts.ContainsKey(textID))
                return _activeTexts[textID];

            var gridCopy = Object.Instantiate(prototype);
            gridCopy.SetActiveEx(true);
            gridCopy.ChangeLayer(goNPCName.layer);

            gridCopy.transform.parent = goNPCName.transform.parent;
            gridCopy.transform.localEulerAngles = goNPCName.transform.localEulerAngles;
            gridCopy.transform.localScale = goNPCName.transform.localScale;

            var npcName = gridCopy.GetComponent<GUIMainTownNPCName>();
            _activeTexts[textID] = npcName;
            return npcName;
        }

        /// <summary>
        /// Recomputes the title offset for an NPC target, applying the sculpture scale for ranking
        /// presents, or for a Hero target. IDs without a label, and other target types, are
        /// ignored.
        /// </summary>
        void _RefreshNPCText(int textId)
        {
            if (_activeTexts.ContainsKey(textId))
            {
                GUIMainTownNPCName npcName = _activeTexts[textId];

                if (npcName.target != null)
                {
                    if(npcName.target is NPC)
                    {
                        NPC target = npcName.target as NPC;
                        NPCTemplate tpl = target.TemplateData;

                        Vector3 height = target.GetTitleHeight() * Vector3.up;
                        if(tpl.Present.useRankingPresent)
                        {
                            height *= Config.worshipconst.sculpture_scale;
                        }

                        npcName.RefreshNPCTitle(height);

                    }
                    else if(npcName.target is Hero)
                    {
                        //刷新玩家的称呼
                        Hero target = npcName.target as Hero;
                        if (target != null)
                        {
                            npcName.RefreshNPCTitle(Vector3.up * target.GetTitleHeight());
                        }
                        

                    }
                }
            }
        }

        /// <summary>
        /// Builds labels for units that existed before showing. Talking NPCs go through the monster
        /// path, so the same filters and duplicate checks apply to them.
        /// </summary>
        void _OnShowSceneText()
        {
            foreach (StageUnit unit in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeMonster).Values)
            {
                _CreateMonsterName(unit as Monster);
            }
            foreach (StageUnit unit in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeTalkingNPC).Values)
            {
                _CreateMonsterName(unit as Monster);
            }
            foreach (StageUnit unit in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeHero).Values)
            {
                _CreateHeroName(unit as HeroUnit);
            }
            foreach (StageUnit unit in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypeWormhole).Values)
            {
                _CreateWormholeName(unit as WormholeUnit);
            }
            foreach (StageUnit unit in StageUnitManager.Instance.GetStageUnits(UnitType.UnitTypePet).Values)
            {
                _CreatePetName(unit as PetUnit);
            }
        }


        #endregion
    }
}
