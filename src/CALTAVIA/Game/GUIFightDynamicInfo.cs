/*
 * Shows floating combat feedback over the fight scene: damage, heal and resist numbers, buff
 * texts, blood-bar titles, marks, loot pickup texts, boss interrupt texts and skill progress bars.
 * While the window is shown, stage event handlers filter events and either queue them or create
 * pooled display objects keyed by character ID. Update drains the damage queues through
 * _ShowDamage. _OnLateUpdate then ticks every active object and hands dead ones back to their
 * GameObjectPool. Commands reach it through OnRefresh as a shared Cmd. The lifecycle runs OnInit
 * to build the pools, OnShow to subscribe, OnHide to unsubscribe and clear, and OnBeforeDestroy to
 * release the pools.
 */
using System;
using System.Collections.Generic;
using Anim.Config;
using Client;
using Client.Character;
using Client.StageUnits;
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Metadata;
using UnityEngine;
using Color = UnityEngine.Color;
using Vector3 = UnityEngine.Vector3;
using Unique;
using Unique.StageUnits;


namespace CALTAVIA.Game
{
    /// <summary>
    /// Each kind of display object has three parts: a template GameObject, a pool cloned from it,
    /// and an active collection. Every path that removes an object calls Recycle on it, returns its
    /// GameObject to the matching pool, and drops it from the collection, in that order.
    /// </summary>
    public class GUIFightDynamicInfo : GUIWindow
    {
        

        #region Cmd
        /// <summary>
        /// The same Cmd instance is reused for every command. Each setter overwrites Type and only
        /// the fields that command needs, so values from an earlier command stay in the other
        /// properties until they are overwritten.
        /// </summary>
        public class Cmd : CmdBase
        {
            /// <summary>
            /// _RefreshText and _RefreshBloodBar both read Type on every refresh, and each one acts
            /// only on the values it handles.
            /// </summary>
            public enum EventType
            {
                None,
                CreateDropItemText,
                DestroyDropItemText,
                HideHostPlayerBloodBar,
                CreateMaxRageText, 
                HideForAnimation,
                ShowAfterAnimation,
                UnloadFightUI,
                ClearDamageNumberAndBuff, 
                ClearMonsterTitle
            }

            /// <summary>
            /// The command ID links this command to the window, which reads it back with
            /// GetCmd&lt;Cmd&gt;() in both refresh handlers.
            /// </summary>
            public Cmd() : base(CmdID.CmdFightDynamicInfo){}
            public Cmd.EventType Type { get; private set; }
            public int ItemID { get; private set; }
            public string Text { get; private set; }
            public Color Color { get; private set; }
            public ITransformObject Target { get; private set; }



            /// <summary>
            /// _RefreshText keys the created text by the encoded drop item ID. A later
            /// DestroyDropItemText with the same dropItemID therefore finds and removes exactly
            /// this text.
            /// </summary>
            public void CreateDropItemText(int dropItemID, string text, Color color, bool isGold, ITransformObject target)
            {
                ItemID = dropItemID;
                Text = text;
                Target = target;
                Color = color;
                Type = EventType.CreateDropItemText;
            }

            /// <summary>
            /// Only the raw item ID is needed, because _RefreshText re-encodes it with
            /// _GetDropItemID to look up the text it created earlier.
            /// </summary>
            public void DestroyDropItemText(int dropItemID)
            {
                ItemID = dropItemID;
                Type = EventType.DestroyDropItemText;
            }
            /// <summary>
            /// The handler does not create the text itself. It sets _rageCount to the configured
            /// maximum rage, and the next _LateUpdateSceneText shows that value once as a "+N"
            /// pickup text.
            /// </summary>
            public void CreateMaxRageText()
            {
                Type = EventType.CreateMaxRageText;
                
            }
            /// <summary>
            /// This command is handled by _RefreshBloodBar, not _RefreshText. It hides the title of
            /// every hero in HeroManager that currently has one.
            /// </summary>
            public void HideHostPlayerBloodBar()
            {
                Type = EventType.HideHostPlayerBloodBar;
            }

            /// <summary>
            /// The handler sets the whole window GameObject inactive, which stops its Update and
            /// LateUpdate callbacks until ShowAfterAnimation turns it back on.
            /// </summary>
            public void HideForAnimation()
            {
                Type = EventType.HideForAnimation;
            }

            public void ShowAfterAnimation()
            {
                Type = EventType.ShowAfterAnimation;
            }

            /// <summary>
            /// The handler only unsubscribes the stage event handlers. Objects already on screen
            /// stay in place and keep ticking, and _showed keeps its value.
            /// </summary>
            public void DisRegisterStageEvent()
            {
                Type = EventType.UnloadFightUI;
            }
            /// <summary>
            /// The handler destroys every active damage number and buff text and empties the
            /// pending buff queues. Titles, marks and scene texts are left as they are.
            /// </summary>
            public void ClearDamageNumberAndBuff()
            {
                Type = EventType.ClearDamageNumberAndBuff;
            }

            /// <summary>
            /// The handler removes every title whose IsHero() returns false, and keeps hero titles.
            /// </summary>
            public void ClearMonsterTitle()
            {
                Type = EventType.ClearMonsterTitle;
            }

            /// <summary>
            /// Resetting Type stops the refresh handlers from running the same command again.
            /// ItemID, Text and Color keep their last values.
            /// </summary>
            public void Clear()
            {
                Type = EventType.None;
                Target = null;
            }
        }
        #endregion

        /// <summary>
        /// _GetActorType classifies a character into one of these values, and _GetActorConfig picks
        /// the visibility settings by it. None has no settings. A damage-like event with None on
        /// both sides is dropped before any visibility check.
        /// </summary>
        public enum ActorType
        {
            None,
            Avatar,
            Partner,
            Eidolon,
            Monster
        }

        #region 2D偏移量
        public static readonly Vector3 Name2DOffset = new Vector3(0, 25, 0);
        /// <summary>
        /// This is the vertical step for stacking loot pickup texts. The Nth older text is pushed
        /// up by N times 30.
        /// </summary>
        private static readonly Vector3 Loot2DOffset = new Vector3(0, 30, 0);
        #endregion

        /// <summary>
        /// Holds one queue per receiver character ID. Only the head of each list is on screen at a
        /// time, so a character's buff texts appear one after another rather than all together.
        /// </summary>
        private Dictionary<int, List<BuffData>> _buffForShow = new Dictionary<int, List<BuffData>>();
        /// <summary>
        /// Remembers the last head warning text, so that ShowHeadBuffWarning can drop an identical
        /// repeat while the cooldown runs.
        /// </summary>
        private string _lastWarningText = "";
        /// <summary>
        /// The counter is created with buffTextVisibleTime and advanced in _UpdateBuff. It is reset
        /// each time a new warning is shown.
        /// </summary>
        private Counter _warningCD = new Counter(Config.fight.ui.buffTextVisibleTime);
        /// <summary>
        /// BuffData is a struct, so reading it from a list gives a copy. Any change to time or
        /// spawned must be written back to the list, which _UpdateBuff does with buffData[0] =
        /// first.
        /// </summary>
        private struct BuffData
        {
            public readonly bool isDebuff;
            public readonly string desp;
            public readonly int reciever;
            public readonly Color upColor;
            public readonly Color downColor;
            public float time;
            public bool spawned;
            public BuffData(int reciever, bool isDebuff, string desp, Color upColor, Color downColor)
            {
                this.isDebuff = isDebuff;
                this.reciever = reciever;
                this.desp = desp;
                this.upColor = upColor;
                this.downColor = downColor;
                // The countdown starts at buffDynamicCD. It only runs once the entry has been
                // spawned, because IsFinished is called only for spawned heads.
                this.time = Config.fight.ui.buffDynamicCD;
                this.spawned = false;
            }

            /// <summary>
            /// Counts time down and reports when it reaches zero. For example, with time 1.0 and
            /// deltaTime 0.4 the calls go 0.6, 0.2 and then -0.2, so the third call returns true.
            /// </summary>
            public bool IsFinished(float deltaTime)
            {
                time -= deltaTime;
                return time <= 0;
            }
        }
        /// <summary>
        /// Runs in two phases. First it ticks every spawned GUIFightBuff and recycles those whose
        /// character is gone, inactive, hidden or marked IsDead. Then it advances the head of each
        /// receiver's queue: it spawns an unspawned head, or counts down a spawned one and pops it
        /// when time runs out.
        /// </summary>
        private void _UpdateBuff(float deltaTime)
        {
            // ShowHeadBuffWarning's duplicate check depends on this counter, so warning cooldowns
            // only move forward while late updates run.
            _warningCD.Increase(deltaTime);
            // Dead buffs are collected in a pooled temporary list and removed after the loop.
            // Removing them inside the index-based loop would shift the list and skip the next
            // entry.
            using (TempList<GUIFightBuff> buffsToRemove = TempList<GUIFightBuff>.Alloc())
            {
                for (int i = 0; i < _activeBuffs.Count; ++i)
                {
                    GUIFightBuff fightBuff = _activeBuffs[i];
                    Character character = Character.GetCharacter(fightBuff.CharacterID);
                    bool isDead = false;
                    // A character that has left the stage, is inactive or is hidden ends its buff
                    // text at once instead of ticking it.
                    if (character != null && character.IsActive() && character.Visible)
                    {
                        fightBuff.Tick(deltaTime);
                        if(fightBuff.IsDead)
                        {
                            isDead = true;
                        }
                    }
                    else
                    {
                        isDead = true;
                    }

                    if (isDead)
                    {
                        fightBuff.Recycle();
                        _buffPool.Dealloc(fightBuff.gameObject);
                        buffsToRemove.Add(fightBuff);
                    }
                }
                for (int i = 0; i < buffsToRemove.Count; ++i)
                {
                    _activeBuffs.Remove(buffsToRemove[i]);
                }
            }
            // Only the list values change during this enumeration, never the dictionary's keys, so
            // enumerating is allowed. Lists that empty out stay in the dictionary as empty queues.
            var enumerator = _buffForShow.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var buffData = enumerator.Current.Value;
                if (buffData.Count > 0)
                {
                    var first = buffData[0];
                    bool isFinished = false;
                    // An unspawned head is shown only if its receiver is active and visible;
                    // otherwise it is dropped at once. A spawned head only gates when the next
                    // entry may appear. The displayed GUIFightBuff keeps its own lifetime in the
                    // first loop.
                    if (!first.spawned)
                    {
                        Character character = Character.GetCharacter(first.reciever);
                        if (character != null && character.IsActive() && character.Visible)
                        {
                            GUIFightBuff fightBuff = _SpawnBuff(first.reciever);
                            // The text follows the simple transform of the character's view and
                            // sits one title height above it.
                            fightBuff.SetBuff(first.desp, first.isDebuff, CALTAVIA.Fight.UnityStageModelViewSystem.Instance.GetView(character).GetSimpleTransform(),
                                character.GetTitleHeight() * Vector3.up, first.upColor, first.downColor);
                            first.spawned = true; 
                        }
                        else
                        {
                            isFinished = true;
                        }
                    }
                    else
                    {
                        isFinished = first.IsFinished(deltaTime);
                    }
                    // Writes the modified struct copy back, so that spawned and time survive to
                    // the next frame.
                    buffData[0] = first;
                    if (isFinished)
                    {
                        buffData.RemoveAt(0);
                    }
                }
            }
        }
        /// <summary>
        /// Queues a buff text for the receiver. It returns early when the window is not shown or is
        /// destroyed, when the graphics switch is off, during a coop boss battle, when the buff
        /// only overlaps an existing one, or when the buff has no effect description.
        /// </summary>
        private void _OnBuffChanged(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            if(StageManager.Instance.IsCoopBossBattle()) return;
            BuffEvent e = args as BuffEvent;
            if(e.overlap)return;
            if(e.buff.BuffData.conf.effect_desc.IsNullOrEmpty())return;
            // The receiver's queue is created on first use and never removed, apart from the full
            // clears.
            if (!_buffForShow.ContainsKey(e.receiverID))
            {
                _buffForShow.Add(e.receiverID, new List<BuffData>());
            }
            BuffData buffData = new BuffData(e.receiverID, e.buff.BuffData.IsDeBuff, e.buff.BuffData.conf.effect_desc, e.buff.BuffData.conf.effect_up_color, e.buff.BuffData.conf.effect_down_color);
            _buffForShow[e.receiverID].Add(buffData);
        }
        /// <summary>
        /// A text equal to the last warning is ignored until the warning counter has passed its
        /// limit since the last reset. A different text resets the counter and is shown
        /// immediately.
        /// </summary>
        public void ShowHeadBuffWarning(string text, int characterID)
        {
            if(text.IsNullOrEmpty())return;
            if (text == _lastWarningText && _warningCD.IsNotExceed())
            {
                return;
            }
            _warningCD.Reset();
            _lastWarningText = text;

            // The buff is registered in _activeBuffs before the unit lookup. If the unit is not a
            // BattleStageUnit, SetBuff is skipped, and _UpdateBuff later recycles the buff when
            // its character cannot be found or is not visible.
            GUIFightBuff fightBuff = _SpawnBuff(characterID);
            BattleStageUnit unit = StageUnitManager.Instance.GetStageUnitByCharacterID(characterID) as BattleStageUnit;
            if (unit != null)
            {
                fightBuff.SetBuff(text, false, CALTAVIA.Fight.UnityStageModelViewSystem.Instance.GetView(unit.Character).GetSimpleTransform(),
                    unit.Character.GetTitleHeight() * Vector3.up, Color.white, Color.white);    
            }
        }
        /// <summary>
        /// Unlike ShowHeadBuffWarning, this method neither compares with _lastWarningText nor
        /// touches the cooldown. It passes false as the final SetBuff argument.
        /// </summary>
        public void ShowHeadBuffWarningWithCD(string text, int characterID)
        {
            if (text.IsNullOrEmpty()) return;
            

            GUIFightBuff fightBuff = _SpawnBuff(characterID);
            BattleStageUnit unit = StageUnitManager.Instance.GetStageUnitByCharacterID(characterID) as BattleStageUnit;
            if (unit != null)
            {
                fightBuff.SetBuff(text, false, CALTAVIA.Fight.UnityStageModelViewSystem.Instance.GetView(unit.Character).GetSimpleTransform(),
                    unit.Character.GetTitleHeight() * Vector3.up, Color.white, Color.white, false);
            }
        }
        /// <summary>
        /// Takes an object from the buff pool and tags it with the character ID that _UpdateBuff
        /// uses to look up its owner. The object is registered as active before the caller
        /// configures it.
        /// </summary>
        private GUIFightBuff _SpawnBuff(int characterId)
        {
            var go = _buffPool.Alloc();
            var fightBuff = go.GetComponent<GUIFightBuff>();
            fightBuff.CharacterID = characterId;
            _activeBuffs.Add(fightBuff);
            return fightBuff;
        }
        /// <summary>
        /// Pool clone callback. Each new clone gets the template's parent, local rotation and
        /// scale, so it renders in the same UI space as the template.
        /// </summary>
        private void _OnCloneBuff(GameObject go)
        {
            go.transform.parent = goBuff.transform.parent;
            go.transform.localEulerAngles = goBuff.transform.localEulerAngles;
            go.transform.localScale = goBuff.transform.localScale;
        }

        #region damage

        #region 缓存数据

        /// <summary>
        /// A queued event, together with the Time.time at which it was queued and the actor types
        /// already classified. StartTime drives both the PVP delay and the vampirism batching
        /// window.
        /// </summary>
        private struct QueuedDamageData
        {
            public Client.StageEvent Data;
            public readonly float StartTime;
            public readonly ActorType CasterType;
            public readonly ActorType ReceiverType;

            public QueuedDamageData(Client.StageEvent e, float startTime, ActorType caster, ActorType receiver)
            {
                Data = e;
                StartTime = startTime;
                CasterType = caster;
                ReceiverType = receiver;
            }
        }

        /// <summary>
        /// In PVP, damage that was not blocked waits here for pvpDamageNumberDelay seconds. Hits
        /// from the same caster and skill are summed into one entry while they wait.
        /// </summary>
        private List<QueuedDamageData> _pvpCacheDamage = new List<QueuedDamageData>();
        /// <summary>
        /// Holds events ready to show. _ShowDamage spawns and empties it on every Update.
        /// </summary>
        private List<QueuedDamageData> _damageForShow = new List<QueuedDamageData>();

        /// <summary>
        /// Vampirism heals are batched by caster ID, so that all heals within vampirismShowTime
        /// show as a single number.
        /// </summary>
        private Dictionary<int, QueuedDamageData> _vampirisms = new Dictionary<int, QueuedDamageData>();
        /// <summary>
        /// A reused scratch list. Keys are removed only after the dictionary enumeration has
        /// finished.
        /// </summary>
        private List<int> _vampirismsToRemove = new List<int>();
        /// <summary>
        /// Read once when the window object is constructed, so later changes to the config value do
        /// not affect it.
        /// </summary>
        private float _vampirismShowTime = Config.damagenumber.vampirismShowTime;

        /// <summary>
        /// Moves expired vampirism batches and expired PVP entries into _damageForShow, spawns a
        /// number for every queued event, and then empties the queue. The flushed vampirism keys
        /// are removed last, because removing them during the enumeration would invalidate it.
        /// </summary>
        private void _ShowDamage()
        {
            _vampirismsToRemove.Clear();
            if (_vampirisms.Count > 0)
            {
                var enumerator = _vampirisms.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // For example, with vampirismShowTime 0.5, a batch opened at t=10.0 collects
                    // further heals at 10.2 and 10.4. It shows one combined number at the first
                    // Update after t=10.5.
                    if (Time.time - enumerator.Current.Value.StartTime > _vampirismShowTime)
                    {
                        _damageForShow.Add(enumerator.Current.Value);
                        _vampirismsToRemove.Add(enumerator.Current.Key);
                    }
                }
            }

            if (_pvpCacheDamage.Count > 0)
            {
                var end = _pvpCacheDamage.Count - 1;
                // The loop runs backwards, so RemoveAt(i) only shifts entries that have already
                // been visited.
                for (int i = end; i >= 0; --i)
                {
                    var cache = _pvpCacheDamage[i];
                    if (Time.time - cache.StartTime > Config.fight.ui.pvpDamageNumberDelay)
                    {
                        _damageForShow.Add(cache);
                        _pvpCacheDamage.RemoveAt(i);
                    }
                }
            }
            // Numbers are spawned from the end of the queue, so the most recently queued event is
            // spawned first.
            for (int i = _damageForShow.Count - 1; i >= 0; --i)
            {
                var data = _damageForShow[i];
                _SpawnDamageNumber(data.Data, data.CasterType, data.ReceiverType);
            }
            _damageForShow.Clear();

            // Keys are removed only after the enumeration above has finished, since changing the
            // dictionary during it would invalidate the enumerator.
            if (_vampirismsToRemove.Count > 0)
            {
                for (int i = 0; i < _vampirismsToRemove.Count; ++i)
                {
                    _vampirisms.Remove(_vampirismsToRemove[i]);
                }
            }
        }

        /// <summary>
        /// Ticks every active number, then removes dead ones only from the front of the list. A
        /// dead number queued behind a live one stays in the list until everything ahead of it has
        /// died.
        /// </summary>
        private void _UpdateDamageNumber(float deltaTime)
        {
            if (_activeDamageNumbers.Count > 0)
            {
                var enumerator = _activeDamageNumbers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Tick(deltaTime);
                }
                // Numbers are appended in spawn order, so the front holds the oldest. Removal
                // stops at the first number that is still alive.
                var node = _activeDamageNumbers.First;
                while (node != null && node.Value.IsDead)
                {
                    node.Value.Destroy();
                    damageNumberConfig.Recycle(node.Value.Root);
                    // The next node is read before RemoveFirst, because the removed node no longer
                    // links to the rest of the list.
                    node = node.Next;
                    _activeDamageNumbers.RemoveFirst();
                }
            }
        }

        /// <summary>
        /// Filters a damage event and queues a clone of it. The clone is what _RestoreDamageForPVP
        /// merges into, so the original event object is never changed here.
        /// </summary>
        private void _OnDamage(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            DamageEvent itsef = args as DamageEvent;
            if (itsef.casterIsShadow) return;
            // A block with zero damage still passes this check, so the block is still shown.
            if (!itsef.damage.Block && itsef.damage.Damage == 0) return;
            ActorType caster = _GetActorType(itsef.damage.CasterID);
            ActorType receiver = _GetActorType(itsef.damage.ReceiverID);
            // Events between characters that are both unclassified, such as two foreign units,
            // produce no number.
            if (caster == ActorType.None && receiver == ActorType.None) return;



            bool needShow = _NeedShowDamageNumber(Bean<DungeonMan>.Instance.GetCurDungeonPlayType(), true, itsef.damage.Critical, caster, receiver);
            if (needShow)
            {
                // Blocks, and all hits outside PVP, are shown on the next Update. Other PVP hits
                // go to the delayed cache, where they can merge.
                if (StageManager.Instance.IsPVP() && !itsef.damage.Block)
                {
                    _RestoreDamageForPVP(new QueuedDamageData(itsef.Clone(), Time.time, caster, receiver));
                }
                else
                {
                    _damageForShow.Add(new QueuedDamageData(itsef.Clone(), Time.time, caster, receiver));    
                }
            }
        }

        /// <summary>
        /// Returns null when the ID does not resolve to a BattleStageUnit.
        /// </summary>
        private Character GetTarget(int receiveId)
        {
            var unit = GetStageUnit(receiveId);
            if (unit != null)
            {
                return unit.Character;
            }
            return null;
        }
        private BattleStageUnit GetStageUnit(int characterID)
        {
            return StageUnitManager.Instance.GetStageUnitByCharacterID(characterID) as BattleStageUnit;
        }
        /// <summary>
        /// Merges a PVP hit into the first cached entry with the same caster and skill ID;
        /// otherwise the hit is appended. needAdd becomes true when a merge happened. For example,
        /// hits of 120 and 80 become one number of 200, shown pvpDamageNumberDelay after the first
        /// hit, because the cached StartTime is kept.
        /// </summary>
        private void _RestoreDamageForPVP(QueuedDamageData data)
        {
            bool needAdd = false;
            DamageEvent de = data.Data as DamageEvent;
            for (int i = 0; i < _pvpCacheDamage.Count; ++i)
            {
                var existing = _pvpCacheDamage[i];
                DamageEvent e = existing.Data as DamageEvent;
                // The receiver is not compared. A merged hit therefore shows on the receiver of
                // the first cached hit.
                if (de.damage.CasterID == e.damage.CasterID && de.damage.SkillID == e.damage.SkillID)
                {
                    // The attribute is reset to NONE, so a merged number no longer triggers the
                    // resistance reduce text in _SpawnDamageNumber.
                    e.damage.Damage += de.damage.Damage;
                    e.damage.DamageAttribute = DamageAttribute.NONE;
                    needAdd = true;
                    break;
                }
            }
            if (!needAdd)
            {
                _pvpCacheDamage.Add(data);
            }
        }
        /// <summary>
        /// Unlike damage, a heal between two unclassified characters is still shown. Otherwise the
        /// receiver's heal settings decide.
        /// </summary>
        private void _OnHeal(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            HealEvent itsef = args as HealEvent;
            ActorType caster = _GetActorType(itsef.heal.CasterID);
            ActorType receiver = _GetActorType(itsef.heal.ReceiverID);

            bool needShow = false;
            // When only one side is classified, _NeedShowDamageNumber looks at the receiver alone
            // and returns true if the receiver has no settings.
            if (caster == ActorType.None && receiver == ActorType.None) needShow = true;
            else needShow = _NeedShowDamageNumber(Bean<DungeonMan>.Instance.GetCurDungeonPlayType(), false, itsef.heal.Critical, caster, receiver);
            if (needShow)
            {
                _damageForShow.Add(new QueuedDamageData(itsef.Clone(), Time.time, caster, receiver));   
            }
        }

        /// <summary>
        /// Resist and suck-damage events follow the damage visibility rules and are never treated
        /// as critical. They go straight to _damageForShow without any PVP delay.
        /// </summary>
        private void _OnResist(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            ResistEvent itsef = args as ResistEvent;
            ActorType caster = _GetActorType(itsef.CasterID);
            ActorType receiver = _GetActorType(itsef.ReceiverID);
            if (caster == ActorType.None && receiver == ActorType.None) return;

            bool needShow = _NeedShowDamageNumber(Bean<DungeonMan>.Instance.GetCurDungeonPlayType(), true, false, caster, receiver);
            if (needShow)
            {
                _damageForShow.Add(new QueuedDamageData(itsef.Clone(), Time.time, caster, receiver));    
            }
        }

        private void _OnSuckDamage(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            SuckDamageEvent itsef = args as SuckDamageEvent;
            ActorType caster = _GetActorType(itsef.CasterID);
            ActorType receiver = _GetActorType(itsef.ReceiverID);
            if (caster == ActorType.None && receiver == ActorType.None) return;

            bool needShow = _NeedShowDamageNumber(Bean<DungeonMan>.Instance.GetCurDungeonPlayType(), true, false, caster, receiver);
            if (needShow)
            {
                _damageForShow.Add(new QueuedDamageData(itsef.Clone(), Time.time, caster, receiver));    
            }
        }

        /// <summary>
        /// Batches heal-back per caster for vampirismShowTime seconds. The healed character is the
        /// caster, so it is classified and passed as the receiver under the heal rules.
        /// </summary>
        private void _OnVampirism(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            VampirismEvent itsef = args as VampirismEvent;
            // The variable is named receiver but holds the caster's type, because the caster is
            // the one who gains health.
            ActorType receiver = _GetActorType(itsef.CasterID);
            if (receiver == ActorType.None) return;

            bool needShow = _NeedShowDamageNumber(Bean<DungeonMan>.Instance.GetCurDungeonPlayType(), false, false, ActorType.None, receiver);
            if (needShow)
            {
                QueuedDamageData qdd;
                // A second heal is added into the queued clone and StartTime is kept. The batch is
                // therefore flushed vampirismShowTime seconds after its first heal, however many
                // heals arrive.
                if (_vampirisms.TryGetValue(itsef.CasterID, out qdd))
                {
                    VampirismEvent ve = qdd.Data as VampirismEvent;
                    ve.VampirismValue += itsef.VampirismValue;
                }
                else
                {
                    qdd = new QueuedDamageData(itsef.Clone(), Time.time, ActorType.None, receiver);
                    _vampirisms[itsef.CasterID] = qdd;
                }
            }
        }
        

        /// <summary>
        /// Checks in order. The host avatar ID gives Avatar. An ID with no stage unit gives Avatar
        /// only for a negative ID whose negated hero is host-owned. A hero unit gives Partner when
        /// host-owned, or in a peak fight Avatar or Partner for the attacker's leader or other
        /// heroes. For monsters, a plain monster gives Monster only if its template enables
        /// showDamage, and a summon gives Eidolon or Partner by owner. Everything else is None.
        /// </summary>
        private ActorType _GetActorType(int actorID)
        {
            //主角战
            int such = 0;
            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
            if (hostPlayer != null && hostPlayer.Avatar != null)
            {
                such = hostPlayer.Avatar.ID;
                if (such == actorID)
                {
                    return ActorType.Avatar;
                }
            }

            // Characters that are not stage units are handled by the negative-ID rule below.
            StageUnit stageUnit = StageUnitManager.Instance.GetStageUnitByCharacterID(actorID);
            if (stageUnit == null)
            {
                if (actorID < 0)
                {
                    // A negative actor ID is read as a hero ID by negation. For example, -15 looks
                    // up hero 15.
                    var hero = HeroManager.Instance.GetHero(-actorID);
                    if (hero != null && hero.GetOwnerPlayer() is HostPlayer) return ActorType.Avatar;
                }
                return ActorType.None;
            }

            // Hero units owned by the host are partners, even when one of them is the current
            // avatar, because the avatar ID was already checked above.
            if (stageUnit.type == UnitType.UnitTypeHero)
            {
                HeroUnit heroUnit = stageUnit as HeroUnit;
                if (heroUnit.hero.GetOwnerPlayer() is HostPlayer) return ActorType.Partner;
                
                // In a peak fight, the attacking player's heroes are classified even though the
                // host does not own them. The leader counts as Avatar and the rest as Partner.
                if (StageManager.Instance.IsPeakFight())
                {
                    FightRoleInfo roleInfo = DataRun.Instance.pvp.attackerFightRoleInfo;
                    if (roleInfo != null)
                    {
                        var isPlayer = heroUnit.hero.GetOwnerPlayerRoleID() == roleInfo.playerId;
                        if (isPlayer)
                        {
                            if (heroUnit.hero.IsLeader())
                            {
                                such = heroUnit.hero.ID;
                                return ActorType.Avatar;
                            }
                            else
                            {
                                return ActorType.Partner;
                            }
                        }
                    }
                }
            }

            // A plain monster returns here either way: Monster when its template's showDamage is
            // set, None otherwise.
            if (stageUnit.type == UnitType.UnitTypeMonster)
            {
                SummonedMonster summon = stageUnit as SummonedMonster;
                if (summon == null)
                {
                    Monster m = stageUnit as Monster;
                    if (m != null && m.Character != null)
                    {
                        if (m.npc.TemplateData.showDamage) return ActorType.Monster;
                        return ActorType.None;
                    }
                    
                }
                // A non-shadow eidolon counts as Eidolon when its master hero, found by negating
                // MasterID, belongs to the host.
                if (summon != null && summon.Character != null && summon.IsEidolon() && !summon.Character.IsShadow)
                {
                    Hero masterHero = HeroManager.Instance.GetHero(-summon.MasterID);
                    if(masterHero != null && masterHero.GetOwnerPlayer() is HostPlayer) return ActorType.Eidolon;
                }
                // Any other summon whose MasterID equals the host avatar ID counts as Partner.
                if (summon != null && such == summon.MasterID) return ActorType.Partner;
            }
            return ActorType.None;
        }

        /// <summary>
        /// For damage, the caster's settings decide if the caster is classified; otherwise the
        /// receiver's harm settings decide; with neither, the result is false. For heals, only the
        /// receiver counts, and no settings means true. For example, when a Monster hits the
        /// Avatar, the monster's showDamage decides and the avatar's showHarm is never read.
        /// </summary>
        private bool _NeedShowDamageNumber(DungeonPlayType dungeonType, bool isDamage, bool isCritial, ActorType caster, ActorType receiver)
        {
            if (isDamage)
            {
                ConfDamageNumberVisibleDetail conf = _GetActorConfig(dungeonType, caster);
                if (conf != null)
                {
                    // && binds tighter than ||, so this reads as (show and not critical) or (show
                    // critical and critical).
                    return conf.showDamage && !isCritial || conf.showCritialDamge && isCritial;
                }
                conf = _GetActorConfig(dungeonType, receiver);
                if (conf != null)
                {
                    return conf.showHarm && !isCritial || conf.showCritialHarm && isCritial;
                }
            }
            else
            {
                // Heals ignore the caster completely. The caster argument is not used on this
                // path.
                ConfDamageNumberVisibleDetail conf = _GetActorConfig(dungeonType, receiver);
                if (conf != null)
                {
                    return conf.showHeal && !isCritial || conf.showCritialHeal && isCritial;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// The Arena play type uses the arena table, and every other play type uses the normal
        /// dungeon table. Actor types without their own table, including None, get null.
        /// </summary>
        private ConfDamageNumberVisibleDetail _GetActorConfig(DungeonPlayType dungeonType, ActorType caster)
        {
            ConfDamageNumberVisible conf = Config.damagenumber.normalDungeon;
            if (dungeonType == DungeonPlayType.Arena) conf = Config.damagenumber.arena;
            switch (caster)
            {
                case ActorType.Avatar:
                    return conf.currentHero;
                case ActorType.Partner:
                    return conf.partner;
                case ActorType.Eidolon:
                    return conf.eidolon;
                case ActorType.Monster:
                    return conf.monster;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Spawns the main number, keeping it only if SetDamage returned an object. For damage
        /// carrying an element attribute, it adds at most one reduce text, and only when the
        /// receiver has a positive resist rate for that element. Merged PVP hits have their
        /// attribute reset to NONE and skip this step.
        /// </summary>
        private GUIFightDamageNumberObject _SpawnDamageNumber(StageEvent stageEvent, ActorType caster, ActorType receiver)
        {
            GUIFightDamageNumberObject obj = damageNumberConfig.SetDamage(stageEvent, caster, receiver);
            if (obj != null)
            {
                _activeDamageNumbers.AddLast(obj);
            }
            // Only events whose type is Damage can produce a reduce text.
            if (stageEvent.type == StageEventType.Damage)
            {
                DamageEvent e = stageEvent as DamageEvent;
                if (e.damage.DamageAttribute != DamageAttribute.NONE)
                {
                    Character target = GetTarget(e.damage.ReceiverID);
                    if (target != null)
                    {
                        if (e.damage.DamageAttribute == DamageAttribute.DEMON && target.GetStatusValue(StatusValueType.RESIST_DEMON_RATE) > 0)
                        {
                            GUIFightDamageNumberObject reduce = damageNumberConfig.ShowReduce(target, Locale.L("ui.battle.locale.reduce.demon"), caster, receiver);
                            _activeDamageNumbers.AddLast(reduce);
                        }
                        else if (e.damage.DamageAttribute == DamageAttribute.ICE && target.GetStatusValue(StatusValueType.RESIST_ICE_RATE) > 0)
                        {
                            GUIFightDamageNumberObject reduce = damageNumberConfig.ShowReduce(target, Locale.L("ui.battle.locale.reduce.ice"), caster, receiver);
                            _activeDamageNumbers.AddLast(reduce);
                        }
                        else if (e.damage.DamageAttribute == DamageAttribute.FIRE && target.GetStatusValue(StatusValueType.RESIST_FIRE_RATE) > 0)
                        {
                            GUIFightDamageNumberObject reduce = damageNumberConfig.ShowReduce(target, Locale.L("ui.battle.locale.reduce.fire"), caster, receiver);
                            _activeDamageNumbers.AddLast(reduce);
                        }
                        else if (e.damage.DamageAttribute == DamageAttribute.NATURE && target.GetStatusValue(StatusValueType.RESIST_NATURE_RATE) > 0)
                        {
                            GUIFightDamageNumberObject reduce = damageNumberConfig.ShowReduce(target, Locale.L("ui.battle.locale.reduce.nature"), caster, receiver);
                            _activeDamageNumbers.AddLast(reduce);
                        }
                    }
                }
            }
            return obj;
        }
        #endregion

        #endregion

        /// <summary>
        /// _showed is true from OnShow until OnHide or OnDestroy. _destroyed is set once in
        /// OnDestroy. Nearly every event handler checks both before it touches a pool.
        /// </summary>
        private bool _showed = false;
        private bool _destroyed = false;
       
        #region Interrupt
        private List<GUIFightSkillInterruptedText> _activeInterruptTexts = new List<GUIFightSkillInterruptedText>();
        #endregion

        #region sdp stuff
        public GameObject goProgress;
        /// <summary>
        /// Created in InitProgressBar, so OnInit must run before any progress bar is pushed.
        /// </summary>
        private GameObjectPool progressPool;
        /// <summary>
        /// Holds one progress bar per target object. Pushing the same target again resets the bar
        /// it already has.
        /// </summary>
        private Dictionary<ITransformObject, GUIFightSkillProgress> progressMap = new Dictionary<ITransformObject, GUIFightSkillProgress>();
        private List<ITransformObject> progressRemoveList = new List<ITransformObject>();
        #endregion

        #region 动态资源表
        public GUIFightDamageNumber damageNumberConfig;
        public GameObject goDamage;

        /// <summary>
        /// A linked list in spawn order, so expired numbers can be popped from the front cheaply.
        /// </summary>
        private LinkedList<GUIFightDamageNumberObject> _activeDamageNumbers = new LinkedList<GUIFightDamageNumberObject>();
        #endregion
        #region 角色文本信息
        public GameObject goSceneText;
        public GameObject goBloodBar;
        public GameObject goMark;
        public GameObject goBuff;

        private GameObjectPool _textPool;
        private GameObjectPool _bloodBarPool;
        private GameObjectPool _markPool;
        private GameObjectPool _buffPool;

        /// <summary>
        /// Keys are either drop item instance IDs encoded by _GetDropItemID, or the negative IDs
        /// handed out for loot pickup texts.
        /// </summary>
        private Dictionary<int, GUIFightSceneText> _activeTexts = new Dictionary<int, GUIFightSceneText>();
        /// <summary>
        /// Titles are keyed by character ID: the hero ID for heroes and the NPC ID for monsters.
        /// </summary>
        private Dictionary<int, GUIFightCharacterTitle> _activeTitles = new Dictionary<int, GUIFightCharacterTitle>();
        /// <summary>
        /// Marks are keyed by character ID, which covers both monsters and gadgets.
        /// </summary>
        private Dictionary<int, GUIFightMark> _activeMarks = new Dictionary<int, GUIFightMark>();
        private List<GUIFightBuff> _activeBuffs = new List<GUIFightBuff>();
        private List<int> _deadSceneText = new List<int>();

        /// <summary>
        /// Starts at -1 and decreases once per pickup text. Pickup texts therefore get distinct
        /// negative keys, which the stacking loop in _CreatePickUpLootText walks.
        /// </summary>
        private int _minSceneTextID = -1;
        /// <summary>
        /// Amounts collect here and are shown once as a single text in _LateUpdateSceneText, which
        /// then resets them to zero.
        /// </summary>
        private long _goldCount = 0;
        private int _rageCount = 0;
        /// <summary>
        /// Counts the blood-bar clones made so far. Each new clone's widget depths are raised by 20
        /// per earlier clone, so newer bars draw above older ones.
        /// </summary>
        private int bloodBarCount = 0;
        #endregion

        /// <summary>
        /// Returns null, so the window has no show or hide animation.
        /// </summary>
        protected override CALTAVIA.Unity.AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        /// <summary>
        /// Subscribes every display handler. HeroDead and HeroDispose both go to _OnHeroDispose.
        /// SkillInterrupted is not subscribed here; InitInterrupt handles it.
        /// </summary>
        protected override void OnShow()
        {
            //基本数字
            StageEventManager.Instance.SubscribeEvent(StageEventType.Damage, _OnDamage);
            StageEventManager.Instance.SubscribeEvent(StageEventType.Heal, _OnHeal);
            StageEventManager.Instance.SubscribeEvent(StageEventType.SuckDamage, _OnSuckDamage);
            StageEventManager.Instance.SubscribeEvent(StageEventType.Resist, _OnResist);
            StageEventManager.Instance.SubscribeEvent(StageEventType.Vampirism, _OnVampirism);
            //怪物
            StageEventManager.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            StageEventManager.Instance.SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
            StageEventManager.Instance.SubscribeEvent(StageEventType.HeroSpawn, _OnHeroSpawn);
            StageEventManager.Instance.SubscribeEvent(StageEventType.HeroDead, _OnHeroDispose);
            StageEventManager.Instance.SubscribeEvent(StageEventType.HeroDispose, _OnHeroDispose);
            //掉落物
            StageEventManager.Instance.SubscribeEvent(StageEventType.PickupLoot, _OnPickupLoot);
            //宝箱
            StageEventManager.Instance.SubscribeEvent(StageEventType.InteractiveGadgetChanged, _OnInteractiveGadgetChanged);
            //buff
            StageEventManager.Instance.SubscribeEvent(StageEventType.AddBuff, _OnBuffChanged);
            StageEventManager.Instance.SubscribeEvent(StageEventType.HostPlayerChangeAvatar, _OnHostPlayerChangeAvatar);
            StageEventManager.Instance.SubscribeEvent(StageEventType.CharacterDataChanged, _UpdateCharacterTitle);
            //Character
            _InitTitle();
            _showed = true;
            LogMan.StackDebugLog("Show GUI Fight Dynamic.");
        }

        /// <summary>
        /// The _showed guard makes a repeated hide do nothing, so events are not unsubscribed twice
        /// and the pools are not cleared twice.
        /// </summary>
        protected override void OnHide()
        {
            if (!_showed) return;
            _showed = false;
            _UnsubcribeEvent();
            _ClearAll();
            LogMan.StackDebugLog("Hide GUI Fight Dynamic.");
        }
        /// <summary>
        /// Unity callback. It runs a title LateTick as soon as the window is enabled again, for
        /// example after ShowAfterAnimation.
        /// </summary>
        void OnEnable()
        {
            _LateUpdateBloodBar();
        }

        /// <summary>
        /// Unity callback. Setting _destroyed makes any handler that still fires return at once.
        /// The pools themselves are released in OnBeforeDestroy.
        /// </summary>
        void OnDestroy()
        {
            _destroyed = true;
            if (_showed)
            {
                _UnsubcribeEvent();
                _showed = false;
            }
        }

        /// <summary>
        /// Must match the subscriptions in OnShow entry for entry. Any handler left subscribed
        /// would keep running after the window is hidden.
        /// </summary>
        private void _UnsubcribeEvent()
        {
            //基本数字
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.Damage, _OnDamage);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.Heal, _OnHeal);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.SuckDamage, _OnSuckDamage);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.Resist, _OnResist);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.Vampirism, _OnVampirism);
            //怪物
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HeroSpawn, _OnHeroSpawn);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HeroDispose, _OnHeroDispose);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HeroDead, _OnHeroDispose);
            //掉落物
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.PickupLoot, _OnPickupLoot);
            //宝箱
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.InteractiveGadgetChanged, _OnInteractiveGadgetChanged);
            //buff
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.AddBuff, _OnBuffChanged);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HostPlayerChangeAvatar, _OnHostPlayerChangeAvatar);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.CharacterDataChanged, _UpdateCharacterTitle);
        }

        /// <summary>
        /// Both handlers read the same Cmd. Each acts only on its own command types and ignores the
        /// rest.
        /// </summary>
        protected override void OnRefresh()
        {
            _RefreshText();
            _RefreshBloodBar();
        }

        /// <summary>
        /// Activates the template and its direct children, stops any Animation component on them
        /// and turns off automatic playback, then passes false to UIUtils.SetActiveGrandChildren.
        /// </summary>
        private void _InitChildWithAnimation(GameObject go)
        {
            go.SetActive(true);
            Transform tran = go.transform;
            for (int i = 0, max = tran.childCount; i < max; ++i)
            {
                Transform child = tran.GetChild(i);
                child.SetActiveEx(true);
                var anim = child.GetComponent<Animation>();
                if (anim != null)
                {
                    anim.playAutomatically = false;
                    anim.Stop();
                }
            }
            UIUtils.SetActiveGrandChildren(go, false);
        }
        /// <summary>
        /// Prepares the templates and builds one pool per kind of object. The blood-bar and buff
        /// pools get clone and dealloc callbacks, while the mark pool gets its clone callback
        /// through OnClone. The interrupt and progress-bar pools and the damage number config are
        /// set up last.
        /// </summary>
        protected override void OnInit()
        {
            _InitChildWithAnimation(goDamage);
            _InitChildWithAnimation(goBuff);
            goSceneText.SetActive(false);
            goBloodBar.SetActive(false);
            goMark.SetActive(false);
            _textPool = new GameObjectPool(goSceneText);
            _bloodBarPool = new GameObjectPool(goBloodBar, 10, _OnCloneBloodBar, null, _OnDealloc);
            _markPool = new GameObjectPool(goMark);
            _markPool.OnClone += _OnCloneMark;
            _buffPool = new GameObjectPool(goBuff, 1, _OnCloneBuff, null, _OnDealloc);
            

            InitInterrupt();
            InitProgressBar();

            if (damageNumberConfig != null)
            {
                damageNumberConfig.Init();
            }
        }
        /// <summary>
        /// Dealloc callback for the blood-bar and buff pools. It moves a returned object to the
        /// fixed world position (-10, 0, 0).
        /// </summary>
        private void _OnDealloc(GameObject go)
        {
            go.transform.position = new Vector3(-10f, 0, 0);
        }
        /// <summary>
        /// Releases the pools and removes the interrupt subscription. OnDestroy handles the stage
        /// event subscriptions.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            _ReleaseAll();
            DestroyInterrupt();
            DestroyProgressBar();
        }

        /// <summary>
        /// Release disposes of the pools themselves, which happens only on destroy. _ClearAll, by
        /// contrast, only returns objects to the pools on hide.
        /// </summary>
        private void _ReleaseAll()
        {
            if (_textPool != null) _textPool.Release();
            if (_bloodBarPool != null) _bloodBarPool.Release();
            if (_markPool != null) _markPool.Release();
            if (_buffPool != null) _buffPool.Release();
        }

        /// <summary>
        /// Recycles every active object first and only then calls DeallocAll on each pool, so that
        /// each component resets before its pool takes the object back.
        /// </summary>
        private void _ClearAll()
        {
            _ClearActiveScript();
            if (_textPool != null) _textPool.DeallocAll();
            if (_bloodBarPool != null) _bloodBarPool.DeallocAll();
            if (_markPool != null) _markPool.DeallocAll();
            if (_buffPool != null) _buffPool.DeallocAll();
            damageNumberConfig.Clear();
        }

        /// <summary>
        /// Interrupt texts and progress bars are not cleared here, so they survive a hide.
        /// DestroyInterrupt and DestroyProgressBar clean them up on destroy.
        /// </summary>
        private void _ClearActiveScript()
        {
            var enumerator = this._activeDamageNumbers.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Destroy();
                damageNumberConfig.Recycle(enumerator.Current.Root);
            }
            this._activeDamageNumbers.Clear();

            var textEnumerator = this._activeTexts.GetEnumerator();
            while (textEnumerator.MoveNext())
            {
                textEnumerator.Current.Value.Recycle();
                _textPool.Dealloc(textEnumerator.Current.Value.gameObject);
            }
            this._activeTexts.Clear();

            var titleEnumerator = this._activeTitles.GetEnumerator();
            while (titleEnumerator.MoveNext())
            {
                titleEnumerator.Current.Value.Recycle();
                _bloodBarPool.Dealloc(titleEnumerator.Current.Value.gameObject);
            }
            this._activeTitles.Clear();
            var markEnumerator = this._activeMarks.GetEnumerator();
            while (markEnumerator.MoveNext())
            {
                markEnumerator.Current.Value.Recycle();
                _markPool.Dealloc(markEnumerator.Current.Value.gameObject);
            }
            this._activeMarks.Clear();

            var enumeratorBuff = this._activeBuffs.GetEnumerator();
            while (enumeratorBuff.MoveNext())
            {
                enumeratorBuff.Current.Recycle();
                _buffPool.Dealloc(enumeratorBuff.Current.gameObject);
            }
            this._activeBuffs.Clear();
            _buffForShow.Clear();
        }

        /// <summary>
        /// Spawns the queued numbers in Update, so new numbers are created before the late-update
        /// tick in the same frame.
        /// </summary>
        void Update()
        {
            _ShowDamage();
        }

        /// <summary>
        /// Uses one deltaTime for every tick in this frame. All removals happen inside these tick
        /// methods, never inside the event handlers.
        /// </summary>
        protected override void _OnLateUpdate()
        {
            float deltaTime = Time.deltaTime;
            _UpdateDamageNumber(deltaTime);
            _LateUpdateSceneText(deltaTime);
            _LateUpdateBloodBar();
            _LateUpdateMark();

            _UpdateBuff(deltaTime);

            TickInterrupt(deltaTime);
            TickProgressBar(deltaTime);
        }

        #region 怪物

        /// <summary>
        /// Does not check the graphics switch. Titles and marks made before the switch was turned
        /// off are still removed when their monster dies.
        /// </summary>
        private void _OnMonsterDead(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            MonsterDeadEvent itself = args as MonsterDeadEvent;
            _DestroyMonsterTitle(itself);
            _DestoryMonsterMark(itself);
        }

        /// <summary>
        /// Creates the monster's title and its mark, each of which is subject to the monster
        /// template's own flags.
        /// </summary>
        private void _OnMonsterSpawn(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            MonsterSpawnEvent itself = args as MonsterSpawnEvent;
            _CreateMonsterTitle(itself);
            _CreateMonsterMark(itself);
        }
        #endregion

        #region 英雄
        private void _OnHeroSpawn(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            HeroSpawnEvent itself = args as HeroSpawnEvent;
            _CreateHeroTitle(itself);
        }

        /// <summary>
        /// Both dispose and death events remove the hero's title by HeroID.
        /// </summary>
        private void _OnHeroDispose(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (args is HeroDisposeEvent)
            {
                _DestroyTitle((args as HeroDisposeEvent).HeroID);
            }
            else if (args is HeroDeadEvent)
            {
                _DestroyTitle((args as HeroDeadEvent).HeroID);
            }
        }
        #endregion

        #region 修改装备主英雄选取血条问题
        /// <summary>
        /// Refreshes the blood-bar sprite on the title of each occupied host hero slot, so the bars
        /// match the host's heroes after the avatar changes.
        /// </summary>
        private void _OnHostPlayerChangeAvatar(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            var host = PlayerManager.Instance.GetHostPlayer();
            if (host == null) return;
            for (int i = 0; i < Player.HeroNum; i++)
            {
                var hero = host.GetHero(i);
                if (hero != null)
                {
                    GUIFightCharacterTitle title = _activeTitles.GetEx(hero.ID);
                    if (title != null) title.RefreshHeroBloodBarSprite(hero);
                }
            }
        }

        #endregion

        #region SDP
        /// <summary>
        /// Hides the template and parents each new clone under this window.
        /// </summary>
        public void InitProgressBar()
        {
            progressPool = new GameObjectPool(goProgress);
            goProgress.SetActiveEx(false);
            progressPool.OnClone += OnProgressBarClone;
        }
        /// <summary>
        /// Reuses the bar for a target that is already shown: it resets it and shows it again with
        /// the new values. Otherwise it allocates a bar and tracks it only when the clone has a
        /// GUIFightSkillProgress component.
        /// </summary>
        public void PushProgressBar(ITransformObject target, Vector3 offset, string desc, float totalTime, string bone)
        {
            if (progressMap.ContainsKey(target))
            {
                progressMap[target].Reset();
                progressMap[target].Show(target, offset, desc, totalTime, bone);
            }
            else
            {
                var go = progressPool.Alloc();
                GUIFightSkillProgress progress = go.GetComponent<GUIFightSkillProgress>();
                if (progress != null)
                {
                    progress.Show(target, offset, desc, totalTime, bone);
                    progressMap.Add(target, progress);
                }
            }

        }
        /// <summary>
        /// Does nothing for an unknown target. A known target's bar is reset, returned to the pool
        /// and untracked.
        /// </summary>
        public void PopProgressBar(ITransformObject target)
        {
            if (progressMap.ContainsKey(target))
            {
                progressMap[target].Reset();
                progressPool.Dealloc(progressMap[target].gameObject);
                progressMap.Remove(target);
            }
        }
        /// <summary>
        /// A Tick that returns true ends the bar. Finished targets are popped after the
        /// enumeration, because the dictionary cannot change while it is being enumerated.
        /// </summary>
        public void TickProgressBar(float deltaTime)
        {
            var enumerator = progressMap.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value.Tick(deltaTime))
                {
                    progressRemoveList.Add(enumerator.Current.Key);
                }
            }
            for (int i = 0; i < progressRemoveList.Count; ++i)
            {
                PopProgressBar(progressRemoveList[i]);
            }
            progressRemoveList.Clear();
        }
        /// <summary>
        /// Called from OnBeforeDestroy, after which the pool cannot be used.
        /// </summary>
        public void DestroyProgressBar()
        {
            progressPool.DeallocAll();
            progressPool.Release();
            progressPool.OnClone -= OnProgressBarClone;
            progressMap.Clear();
        }
        /// <summary>
        /// Passing false keeps the clone's local position, rotation and scale relative to the
        /// window.
        /// </summary>
        private void OnProgressBarClone(GameObject go)
        {
            go.transform.SetParent(base.gameObject.transform, false);
        }
        #endregion

        #region 角色文本表现
        /// <summary>
        /// Ticks every scene text and recycles dead ones on the spot, but removes their keys only
        /// after the enumeration. It then turns the gold and rage amounts collected this frame into
        /// pickup texts.
        /// </summary>
        private void _LateUpdateSceneText(float deltaTime)
        {
            var enumerator = this._activeTexts.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.LateTick(deltaTime);
                if (enumerator.Current.Value.IsDead)
                {
                    _deadSceneText.Add(enumerator.Current.Key);
                    enumerator.Current.Value.Recycle();
                    _textPool.Dealloc(enumerator.Current.Value.gameObject);
                }
            }
            if (_deadSceneText.Count > 0)
            {
                for (int i = 0; i < _deadSceneText.Count; ++i)
                {
                    _activeTexts.Remove(_deadSceneText[i]);
                }
                _deadSceneText.Clear();
            }

            // For example, _goldCount 250 gives "+250" followed by the localized money word.
            if (_goldCount > 0)
            {
                string text = "+" + _goldCount + Locale.L("common.money");
                _CreatePickUpLootText(text, Config.fight.ui.goldTextColor_pickup);
                _goldCount = 0;
            }
            if (_rageCount > 0)
            {
                string text = "+" + _rageCount;
                _CreatePickUpLootText(text, Config.fight.ui.rageTextColor);
                _rageCount = 0;
            }
        }

        /// <summary>
        /// Stacks pickup texts. Starting from the current lowest ID, it pushes each live older text
        /// up one more step, then gives the new text the next lower ID. For example, with texts at
        /// -3 and -2, -3 moves up 30 and -2 moves up 60, and the new text takes -4 at the base. The
        /// walk stops at the first missing ID.
        /// </summary>
        private void _CreatePickUpLootText(string text, Color color)
        {
            int deeperTextId = _minSceneTextID;
            // The < 0 bound keeps the walk within the negative pickup IDs.
            while (_activeTexts.ContainsKey(deeperTextId) && deeperTextId < 0)
            {
                GUIFightSceneText existingText = _activeTexts[deeperTextId];
                existingText.SetOffset2D(Loot2DOffset * (deeperTextId - _minSceneTextID + 1));
                ++deeperTextId;
            }
            // Decrements the field and uses its new value, so each pickup text gets a fresh key.
            deeperTextId = --this._minSceneTextID;

            GUIFightSceneText txt = _SpawnSceneText(deeperTextId);
            Hero hostLeader = HeroManager.Instance.GetHostLeader();
            // The text is anchored to the host leader at half its title height and lives for 1
            // second.
            txt.SetText(text, color, CALTAVIA.Fight.UnityStageModelViewSystem.Instance.GetView(hostLeader).GetSimpleTransform(), Vector3.up * hostLeader.GetTitleHeight() / 2, GUIFightSceneText.TextType.LootPicked);
            txt.SetLifeTime(1.0f);
        }

        /// <summary>
        /// Handles the drop item, rage, visibility, unload and clear commands. Only the create,
        /// destroy and rage branches call Clear on the command.
        /// </summary>
        private void _RefreshText()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd.Type == Cmd.EventType.CreateDropItemText)
            {
                // Because _SpawnSceneText reuses an existing ID, a repeated create for the same
                // item relabels its current text instead of adding a second one.
                GUIFightSceneText txt = _SpawnSceneText(_GetDropItemID(cmd.ItemID));
                txt.SetText(cmd.Text, cmd.Color, cmd.Target, new Vector3(0, 0.5f, 0), GUIFightSceneText.TextType.LootName);
                cmd.Clear();
            }
            else if (cmd.Type == Cmd.EventType.DestroyDropItemText)
            {
                // The ID is re-encoded the same way it was on creation, so the lookup matches the
                // key used by CreateDropItemText.
                GUIFightSceneText activeText = _activeTexts.GetEx(_GetDropItemID(cmd.ItemID));
                if (activeText != null)
                {
                    activeText.Recycle();
                    _textPool.Dealloc(activeText.gameObject);
                    _activeTexts.Remove(_GetDropItemID(cmd.ItemID));
                }
                cmd.Clear();
            }
            else if (cmd.Type == Cmd.EventType.CreateMaxRageText)
            {
                // The text appears on the next late update, not inside this refresh.
                _rageCount = Config.roleconst.max_rage;
                cmd.Clear();
            }
            else if(cmd.Type == Cmd.EventType.HideForAnimation)
            {
                // Only the GameObject's active state changes. Every collection and subscription is
                // left as it is.
                gameObject.SetActiveEx(false);
            }
            else if (cmd.Type == Cmd.EventType.ShowAfterAnimation)
            {
                gameObject.SetActiveEx(true);
            }
            else if (cmd.Type == Cmd.EventType.UnloadFightUI)
            {
                // Only unsubscribes. _showed is not changed, so a later OnHide still unsubscribes
                // and clears everything.
                _UnsubcribeEvent();
            }
            else if (cmd.Type == Cmd.EventType.ClearDamageNumberAndBuff)
            {
                // Clears the same numbers and buffs as _ClearActiveScript, but also sets each buff
                // inactive before recycling it.
                var enumerator = this._activeDamageNumbers.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Destroy();
                    damageNumberConfig.Recycle(enumerator.Current.Root);
                }
                this._activeDamageNumbers.Clear();


                var enumeratorBuff = this._activeBuffs.GetEnumerator();
                while (enumeratorBuff.MoveNext())
                {
                    enumeratorBuff.Current.SetActiveEx(false);
                    enumeratorBuff.Current.Recycle();
                    _buffPool.Dealloc(enumeratorBuff.Current.gameObject);
                }
                this._activeBuffs.Clear();
                _buffForShow.Clear();
            }
            else if (cmd.Type == Cmd.EventType.ClearMonsterTitle)
            {
                // Hero titles stay. Monster titles are removed without waiting for death events.
                DestroyAllMonsterTitle();
            }
        }

        private void _OnPickupLoot(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
        }

        /// <summary>
        /// Returns the existing text for an ID that is already in use. A new one is taken from the
        /// pool and placed under the template's parent.
        /// </summary>
        private GUIFightSceneText _SpawnSceneText(int textID)
        {
            if (_activeTexts.ContainsKey(textID))
            {
                return _activeTexts[textID];
            }
            else
            {
                var go = _textPool.Alloc();
                // The text pool has no clone callback, so the parent, rotation and scale are set
                // on every allocation instead.
                go.transform.parent = goSceneText.transform.parent;
                go.transform.localEulerAngles = goSceneText.transform.localEulerAngles;
                go.transform.localScale = goSceneText.transform.localScale;
                var fightSceneText = go.GetComponent<GUIFightSceneText>();
                _activeTexts[textID] = fightSceneText;
                return fightSceneText;
            }
        }
        /// <summary>
        /// Encodes the item ID with the drop item unit type, so that create and destroy commands
        /// produce the same key.
        /// </summary>
        private int _GetDropItemID(int id)
        {
            return Client.StageUnits.UnitTypeHelper.EncodeInstanceId(UnitType.UnitTypeDropItem, id);
        }

        #endregion

        #region 角色信息表现

        /// <summary>
        /// Handles only HideHostPlayerBloodBar. It sets matching titles inactive without removing
        /// them from _activeTitles.
        /// </summary>
        private void _RefreshBloodBar()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd.Type == Cmd.EventType.HideHostPlayerBloodBar)
            {
                var enumerator = HeroManager.Instance.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var hero = enumerator.Current.Value;
                    if (_activeTitles.ContainsKey(hero.ID))
                        _activeTitles[hero.ID].SetActive(false);
                }
                cmd.Clear();
            }
        }

        /// <summary>
        /// Called every late update and from OnEnable.
        /// </summary>
        private void _LateUpdateBloodBar()
        {
            var enumerator = _activeTitles.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.LateTick();
            }
        }

        /// <summary>
        /// Makes a title keyed by the NPC ID, but only when the template wants a blood bar or a
        /// name and the monster was not created by animation.
        /// </summary>
        private void _CreateMonsterTitle(MonsterSpawnEvent e)
        {
            Monster m = e.monster;
            if (m != null)
            {
                MonsterTemplate MonsterTemplateData = m.npc.MonsterTemplateData;
                if (MonsterTemplateData != null)
                {
                    // Monsters with CreatedByAnim set never get a title, even when their template
                    // would show one.
                    if ((MonsterTemplateData.showBloodBar || MonsterTemplateData.showName) && !m.CreatedByAnim)
                    {
                        var t = _SpawnTitle(m.npc.ID);
                        t.SetCharacter(m.npc);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to camp changes of active characters that already have a title. SetCharacter
        /// is applied again, picking the NPC overload before the Hero overload.
        /// </summary>
        private void _UpdateCharacterTitle(Client.StageEvent e)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            var evt = e as CharacterDataChangedEvent;
            if (evt != null)
            {
                if (evt.target != null && evt.target.IsActive() && evt.dataType == ChangeCharacterDataDescriptor.CharacterDataType.Camp)
                {
                    if (_activeTitles.ContainsKey(evt.target.ID))
                    {
                        if (evt.target is NPC)
                        {
                            _activeTitles[evt.target.ID].SetCharacter((NPC)evt.target);
                        }
                        else if (evt.target is Hero)
                        {
                            _activeTitles[evt.target.ID].SetCharacter((Hero)evt.target);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keys are collected first and removed afterwards, because _DestroyTitle changes
        /// _activeTitles and the dictionary cannot change during enumeration.
        /// </summary>
        private void DestroyAllMonsterTitle()
        {
            using (TempList<int> titlesToRemove = TempList<int>.Alloc())
            {
                var enumerator = _activeTitles.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (!enumerator.Current.Value.IsHero())
                    {
                        titlesToRemove.Add(enumerator.Current.Key);
                    }
                }
                for (int i = 0; i < titlesToRemove.Count; ++i)
                {
                    _DestroyTitle(titlesToRemove[i]);
                }
            }
        }

        /// <summary>
        /// The title ID is built from the event's monster type and monster ID. Mark removal always
        /// uses the monster unit type.
        /// </summary>
        private void _DestroyMonsterTitle(MonsterDeadEvent e)
        {
            int id = Unique.StageUnits.StageUnitManager.Instance.GetCharacterID(e.Info.MonsterType, e.Info.MonsterID);
            _DestroyTitle(id);
        }

        /// <summary>
        /// Heroes whose Data is null get no title.
        /// </summary>
        private void _CreateHeroTitle(HeroSpawnEvent e)
        {
            Hero hero = e.hero.hero;
            if (hero.Data == null) return;
            var t = _SpawnTitle(hero.ID);
            t.SetCharacter(hero);
        }

        /// <summary>
        /// Builds titles for units that already exist by passing synthesized spawn events to the
        /// normal creation paths. Monsters handled here get a title but no mark.
        /// </summary>
        private void _InitTitle()
        {
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            var enumerator = Unique.StageUnits.StageUnitManager.Instance.GetStageUnits(Unique.StageUnits.UnitType.UnitTypeHero).GetEnumerator();
            while (enumerator.MoveNext())
            {
                HeroUnit u = enumerator.Current.Value as HeroUnit;
                if (u != null)
                {
                    // The synthesized event is created inside using, so it is disposed as soon as
                    // the title has been made.
                    using (HeroSpawnEvent e = HeroSpawnEvent.Create(u))
                    {
                        _CreateHeroTitle(e);
                    }
                }
            }

            enumerator = Unique.StageUnits.StageUnitManager.Instance.GetStageUnits(Unique.StageUnits.UnitType.UnitTypeMonster).GetEnumerator();
            while (enumerator.MoveNext())
            {
                Monster u = enumerator.Current.Value as Monster;
                if (u != null)
                {
                    using (MonsterSpawnEvent e = MonsterSpawnEvent.Create(u))
                    {
                        _CreateMonsterTitle(e);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the ID has no title. Otherwise the title is hidden, recycled, returned
        /// to its pool and removed from _activeTitles.
        /// </summary>
        private void _DestroyTitle(int id)
        {
            GUIFightCharacterTitle tile = _activeTitles.GetEx(id);
            if (tile != null)
            {
                tile.SetActiveEx(false);
                tile.Recycle();
                _bloodBarPool.Dealloc(tile.gameObject);
                _activeTitles.Remove(id);
            }
        }

        /// <summary>
        /// Returns the existing title for an ID, so a repeated spawn never creates a second bar for
        /// the same character.
        /// </summary>
        private GUIFightCharacterTitle _SpawnTitle(int id)
        {
            if (_activeTitles.ContainsKey(id))
            {
                return _activeTitles[id];
            }
            else
            {
                var go = _bloodBarPool.Alloc();
                var title = go.SetDefaultComponentEx<GUIFightCharacterTitle>();
                _activeTitles[id] = title;
                return title;
            }
        }

        /// <summary>
        /// Places each new clone in the template's UI space and activates it along with its
        /// children. Its widget depths are raised so that later clones draw above earlier ones.
        /// </summary>
        private void _OnCloneBloodBar(GameObject go)
        {
            go.transform.parent = goBloodBar.transform.parent;
            go.transform.localEulerAngles = goBloodBar.transform.localEulerAngles;
            go.transform.localScale = goBloodBar.transform.localScale;
            for (int i = 0; i < go.transform.childCount; ++i)
            {
                go.transform.GetChild(i).SetActiveEx(true);
            }

            var widgets = go.GetComponentsInChildren<UIWidget>(true);
            for (int i = 0; i < widgets.Length; ++i)
            {
                var widget = widgets[i];
                // For example, the third clone, with bloodBarCount 2, adds 40 to each widget
                // depth. The count only grows, so the offsets are never reused.
                widget.depth += bloodBarCount * 20;
            }
            ++bloodBarCount;

            go.SetActive(true);
        }
        #endregion

        #region 怪物标记
        /// <summary>
        /// Only monsters whose template sets showMark get a mark. It sits at half the monster's
        /// title height and uses the template's showMarkDistance.
        /// </summary>
        private void _CreateMonsterMark(MonsterSpawnEvent e)
        {
            MonsterTemplate template = e.monster.npc.MonsterTemplateData;
            if (template != null)
            {
                if (template.showMark)
                {
                    GUIFightMark fightMark = _SpawnMark(e.monster.npc.ID);
                    fightMark.SetTarget(CALTAVIA.Fight.UnityStageModelViewSystem.Instance.GetView(e.monster.Character).GetSimpleTransform(), Vector3.up * e.monster.npc.GetTitleHeight() *.5f, template.showMarkDistance, true);
                }
            }
        }


        /// <summary>
        /// Does nothing when the monster has no mark.
        /// </summary>
        private void _DestoryMonsterMark(MonsterDeadEvent e)
        {
            int id = Unique.StageUnits.StageUnitManager.Instance.GetCharacterID(Unique.StageUnits.UnitType.UnitTypeMonster, e.Info.MonsterID);
            GUIFightMark fightMark = _activeMarks.GetEx(id);
            if (fightMark != null)
            {
                fightMark.Recycle();
                _markPool.Dealloc(fightMark.gameObject);
                _activeMarks.Remove(id);
            }
        }
        #endregion

        /// <summary>
        /// Ticks monster and gadget marks alike, since both share _activeMarks.
        /// </summary>
        private void _LateUpdateMark()
        {
            var enumerator = _activeMarks.GetEnumerator();
            while (enumerator.MoveNext())
            {
                enumerator.Current.Value.LateTick();
            }
        }

        /// <summary>
        /// Returns the existing mark for an ID, so a repeated spawn only retargets that mark.
        /// </summary>
        private GUIFightMark _SpawnMark(int id)
        {
            if (_activeMarks.ContainsKey(id))
                return _activeMarks[id];
            else
            {
                var go = _markPool.Alloc();
                var fightMark = go.GetComponent<GUIFightMark>();
                _activeMarks[id] = fightMark;
                return fightMark;
            }
        }

        /// <summary>
        /// Gives each new clone the template's parent, local rotation and scale.
        /// </summary>
        private void _OnCloneMark(GameObject go)
        {
            go.transform.parent = goMark.transform.parent;
            go.transform.localEulerAngles = goMark.transform.localEulerAngles;
            go.transform.localScale = goMark.transform.localScale;
        }

        #region 施法中断
        public GameObject goInterruptRoot;
        public GameObject goInterrupt;
        private GameObjectPool _interruptPool;

        /// <summary>
        /// Subscribes to SkillInterrupted at init rather than in OnShow. Interrupt texts can
        /// therefore appear while the window is hidden, until DestroyInterrupt runs.
        /// </summary>
        private void InitInterrupt()
        {
            _interruptPool = new GameObjectPool(goInterrupt);
            goInterrupt.SetActiveEx(false);
            _interruptPool.OnClone += OnClone;
            StageEventManager.Instance.SubscribeEvent(StageEventType.SkillInterrupted, OnSkillInterrupted);
            _activeInterruptTexts.Clear();
        }

        /// <summary>
        /// Destroys every active text, then tears down the pool and the subscription.
        /// </summary>
        private void DestroyInterrupt()
        {
            for (int i = 0; i < _activeInterruptTexts.Count; ++i)
            {
                GUIFightSkillInterruptedText text = _activeInterruptTexts[i];
                text.Destroy();
                _interruptPool.Dealloc(text.gameObject);
            }
            _activeInterruptTexts.Clear();

            if (_interruptPool != null)
            {
                _interruptPool.OnClone -= OnClone;
                _interruptPool.DeallocAll();
                _interruptPool.Release();
                _interruptPool = null;
            }
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.SkillInterrupted, OnSkillInterrupted);
        }

        /// <summary>
        /// Ticks each text, and destroys and returns it to the pool when Tick reports it has
        /// finished.
        /// </summary>
        private void TickInterrupt(float deltaTime)
        {
            for (int i = 0; i < _activeInterruptTexts.Count; ++i)
            {
                GUIFightSkillInterruptedText text = _activeInterruptTexts[i];
                if (text.Tick(deltaTime))
                {
                    text.Destroy();
                    _interruptPool.Dealloc(text.gameObject);
                    _activeInterruptTexts.Remove(text);
                    // After Remove, the next item has moved to index i, so the index steps back to
                    // visit it.
                    --i;
                }
            }
        }

        /// <summary>
        /// Shows an interrupt text only when the interrupted caster is a monster whose NPC is a
        /// boss.
        /// </summary>
        private void OnSkillInterrupted(Client.StageEvent e)
        {
            SkillInterruptedEvent se = e as SkillInterruptedEvent;
            if (se != null)
            {
                StageUnit u = StageUnitManager.Instance.GetStageUnitByCharacterID(se.CasterID);
                if (u != null && u is Monster)
                {
                    Monster monster = u as Monster;
                    // Any other caster is ignored.
                    if (monster.npc.IsBoss())
                    {
                        GameObject go = _interruptPool.Alloc();
                        GUIFightSkillInterruptedText text = go.GetComponent<GUIFightSkillInterruptedText>();
                        text.Init(monster);
                        _activeInterruptTexts.Add(text);
                    }
                }
            }
        }

        /// <summary>
        /// Parents each new clone under goInterruptRoot and keeps its local transform.
        /// </summary>
        private void OnClone(GameObject go)
        {
            go.transform.SetParent(goInterruptRoot.transform, false);
        }
        #endregion

        #region 掉落物状态栏显示

        /// <summary>
        /// While the gadget is interactive and its template sets showMark, it gets a mark keyed by
        /// its encoded gadget ID. The mark is removed once the gadget stops being interactive.
        /// </summary>
        private void _OnInteractiveGadgetChanged(Client.StageEvent args)
        {
            if (_destroyed || !_showed) return;
            if (!DataRun.Instance.graphics.dynamicInfoSwitchOn) return;
            var itself = args as InteractiveGadgetChangedEvent;
            if (itself.gadget.IsInteractive)
            {
                if (itself.gadget.TemplateData.showMark)
                {
                    var go = _SpawnMark(Singleton<StageUnitManager>.Instance.GetCharacterID(UnitType.UnitTypeGadget, itself.gadget.UnitId));
                    go.SetTarget(itself.gadget, itself.gadget.TemplateData.titleHeight* Vector3.up, itself.gadget.TemplateData.showMarkDistance, false);
                }
            }
            else
            {
                // Uses the same showMark check and ID encoding as on creation, so the lookup finds
                // the mark created above.
                if (itself.gadget.TemplateData.showMark)
                {
                    var id = Singleton<StageUnitManager>.Instance.GetCharacterID(UnitType.UnitTypeGadget, itself.gadget.UnitId);
                    var go = _activeMarks.GetEx(id);
                    if (go != null)
                    {
                        go.Recycle();
                        _markPool.Dealloc(go.gameObject);
                        _activeMarks.Remove(id);
                    }
                }
            }
            
        }
        #endregion
    }


}
