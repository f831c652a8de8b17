/*
 * Builds and runs preload lists for animation templates, then plays the animation once the loads
 * finish. PreloadAndPlay is the entry point: it can strip the host player's features for the
 * duration, collects resources through the Preload overloads, waits on the bundle operations, and
 * only then calls AnimController.Play. Resource gathering goes by unit type: external paths,
 * monster, NPC and hero templates each feed PreloadResourceData entries, and each non-input unit's
 * timeline actions are added as well. Input heroes are resolved from the live roster by key or
 * type id, and the main hero's actions are named by career gender.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CALTAVIA;
using CALTAVIA.Unity;
using Anim;
using Anim.Config;
using CALTAVIA.Fight;

using Unique;
using Unique.StageUnits;

using Client;
using Client.Character;
using Client.Stages;

using Rand = UnityEngine.Random;
namespace CALTAVIA.Game
{
    public static class AnimPreloader
    {
        public static void PreloadAndPlay(int confId, AnimRuntimeContext context = null,
            Action onFinish = null,
            float startTime = 0f,
            Func<AnimController, string, AnimReaction> onMessage = null,
            Action<int, int> onLoadProgress = null,
            Func<AnimController, AnimReaction> onSkipped = null,
            Action<AnimController> onStartPlay = null,
            bool putoffFeature = false)
        {
            // A zero id means no animation, so nothing is loaded or played, and onFinish is not
            // called.
            if (confId == 0)
                return;

            // Features are removed before loading starts, so the preload and the playback both see
            // the stripped model. They are put back only through onFinish, so they stay off until
            // the animation finishes.
            if (putoffFeature)
            {
                HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
                Metadata.NPCPresentTemplate present = null;

                if (hostPlayer != null)
                {
                    if(hostPlayer.Avatar != null)
                    {
                        // The current transform present is saved before StopTransformation clears
                        // it, so it can be applied again after playback.
                        present = hostPlayer.Avatar.TransformPresent;
                        //! 主角没有变身状态下不会做变身处理
                        hostPlayer.Avatar.StopTransformation(false, true);
                    }
                    hostPlayer.info.PutOffFeatures();
                    hostPlayer.RefreshMainHeroSkin();
                }

                // Using += keeps any callback from the caller and adds the restore step after it.
                // If onFinish was null, the restore step becomes the only callback.
                onFinish += () =>
                {
                    if (hostPlayer != null)
                    {
                        hostPlayer.info.PutOnFeatures();
                        hostPlayer.RefreshMainHeroSkin();

                        // The transformation is applied again only if one was active when the
                        // features were removed.
                        if(present != null)
                        {
                            hostPlayer.Avatar.Transformation(present, false, true);
                        }
                    }
                };
            }

            // The temporary list only has to live until GetBundleLoadOperation has read it inside
            // this block.
            using (var lst = TempList<IBundleLoadOperation>.Alloc())
            {
                Preload(confId, lst);

                //! 记录纸娃娃的快照，纸娃娃有可能是在动画过程发生更改
                SceneSettingsSnapshot snapshot = UIAppendedModelMan.Instance.perilog.TakeSnapshot();

                // Playback is deferred until every collected bundle operation has completed.
                ResourceManAsync.Instance.RegisterLoadCallbackParallel(ResourceManAsync.Instance.GetBundleLoadOperation(lst), () =>
                {
                    // When a snapshot exists, the caller's onFinish (including any feature
                    // restore) runs first and the paper-doll state is recovered afterwards. With
                    // no snapshot, onFinish is passed through unchanged.
                    Action action = snapshot != null ? (Action)(() =>
                    {
                        if (onFinish != null) onFinish();
                        UIAppendedModelMan.Instance.perilog.Recover(snapshot);
                    }) : onFinish;
                    AnimController.Play(confId, context, startTime, onStartPlay, action, onMessage, onLoadProgress, onSkipped);
                });
            }
        }

        /// <summary>
        /// 预加载动画，允许还没有从GetBundleLoadOperation()出来的LoadHande。
        /// Load出来的Handle有可能实际在Await后得到oplist中，但最后AddRef也是有效的。
        /// </summary>
        public static void Preload(int confId, IList<IBundleLoadOperation> oplist)
        {
            using (var preloadList = TempList<PreloadResourceData>.Alloc())
            {
                // Gathers resource descriptions first, then turns them into bundle load operations
                // appended to oplist.
                Preload(confId, preloadList);
                PreloadResourceData.Preload(preloadList, oplist);
            }
        }
   
        [NoToLua]
        public static void Preload(int confId, IList<PreloadResourceData> oplist)
        {
            // Both the zero id and ids the AnimManager refuses to play add nothing to the list.
            if (confId == 0 || !AnimManager.Instance.CanPlayAnim(confId))
                return;

            AnimOverrideConfig over;
            // The override config returned through out is not used here; only the template's units
            // drive preloading.
            var template = AnimManager.Instance.API.GetAnimTemplateWithId(confId, out over);
            if (template != null && template.units != null)
            {
                for (int i = 0; i < template.units.Length; ++i)
                {
                    AnimUnit unit = template.units[i];
                    // Units switched off for runtime contribute no resources.
                    if (unit.disable_in_runtime) continue;
                    // Non-input units have fixed content from configuration. Input units stand for
                    // characters already present in the scene, so they are resolved from the live
                    // roster.
                    if (!unit.input)
                    {
                        if (unit.type == AnimUnitType.AnimUnitExternalResource)
                        {
                            if (!string.IsNullOrEmpty(unit.path))
                            {
                                //! PrefabQuality先设置为最高，以与load同步
                                oplist.Add(new PreloadResourceData(unit.path, PrefabQuality.High));
                            }
                        }
                        else if (unit.type == AnimUnitType.AnimUnitMonster && unit.id > 0)
                        {
                            PreloadMonster(unit, oplist);
                        }
                        else if (unit.type == AnimUnitType.AnimUnitHero && unit.id > 0)
                        {
                            PreloadHero(unit, oplist);
                        }
                        else if (unit.type == AnimUnitType.AnimUnitNPC && unit.id > 0)
                        {
                            PreloadNPC(unit, oplist);
                        }

                        // Runs for every enabled non-input unit after the type-specific step. It
                        // adds the action resources named in the unit's timeline events, using the
                        // bundle that matches the unit type.
                        PreloadAnimGFXAction(unit, oplist);
                    }
                    else
                    {
                        if (unit.type == AnimUnitType.AnimUnitHero && unit.id > 0)
                        {
                            // Only input heroes with a positive id are handled; other input unit
                            // types add nothing.
                            FindAndPreloadInputHero(unit, oplist);
                        }
                    }
                }
            }
        }

        private static void PreloadMonster(AnimUnit unit, IList<PreloadResourceData> oplist)
        {
            // The unit id is mapped through npcPresentToNPCId before the monster template lookup.
            // The template's own id is then passed to the shared NPC-template preloader.
            int resId = Config.npcPresentToNPCId.GetEx(unit.id);
            var confMon = Config.Get<Metadata.MonsterTemplate>(resId, true);
            if (confMon != null)
            {
                StagePreLoader.PreLoadNPCTemplate(confMon.id, oplist, true);
            }
        }

        private static void PreloadNPC(AnimUnit unit, IList<PreloadResourceData> oplist)
        {
            // Same path as PreloadMonster, but the mapped id is looked up as an NPCTemplate.
            int resId = Config.npcPresentToNPCId.GetEx(unit.id);
            var confNpc = Config.Get<Metadata.NPCTemplate>(resId, true);
            if (confNpc != null)
            {
                StagePreLoader.PreLoadNPCTemplate(confNpc.id, oplist, true);
            }
        }

        private static void PreloadHero(AnimUnit unit, IList<PreloadResourceData> oplist)
        {
            ConfHero confHero = Config.Get<ConfHero>(unit.id, true);
            // An unknown hero id adds nothing.
            if (confHero == null) return;
            HeroPreloader.PreloadModel(confHero, oplist);
            CharacterPreloader.PreloadActions(confHero, oplist);
        }

        private static void FindAndPreloadInputHero(AnimUnit unit, IList<PreloadResourceData> oplist)
        {
            Hero heroUnit = FindInputHero(unit);

            // The main hero's look comes from the player's career rather than a hero config, so
            // its model and timeline actions are gathered from PlayerInfo and ConfRoleCareer.
            // Other heroes use their hero config.
            if (heroUnit != null && heroUnit.IsMainHero)
            {
                PlayerInfo player = heroUnit.GetOwnerPlayer().info;
                var confCareer = Config.Get<ConfRoleCareer>(player.CareerId, true);
                HeroPreloader.PreloadModel(player, oplist);
                LoadAnimActions(confCareer, unit.events, oplist, heroUnit);
            }
            else if (heroUnit != null)
            {
                HeroPreloader.PreloadModel(heroUnit.Data.Conf, oplist);
                CharacterPreloader.PreloadActions(heroUnit.Data.Conf, oplist);
            }
        }

        private static Hero FindInputHero(AnimUnit unit)
        {
            // Key forms: "host" is slot 0 of the host player's heroes. "partnerN" is slot N in the
            // host player's current order. "heroN" is slot N in troop order with the main hero
            // first. Any other key, or a null key, falls back to a search by type id. If the
            // number after "partner" or "hero" does not parse, for example "partnerX", the result
            // is null.
            if (unit.key == "host")
                return GetHeroAtIndex(0, false);

            int index;
            if (unit.key != null && unit.key.StartsWith("partner", StringComparison.Ordinal))
            {
                if (int.TryParse(unit.key.Substring("partner".Length), out index))
                {
                    return GetHeroAtIndex(index, false);
                }
            }
            else if (unit.key != null && unit.key.StartsWith("hero", StringComparison.Ordinal))
            {
                if (int.TryParse(unit.key.Substring("hero".Length), out index))
                {
                    return GetHeroAtIndex(index, true);
                }
            }
            else
            {
                return GetOnlyHeroWithTypeId(unit.id);
            }

            return null;
        }

        public static Hero GetHeroAtIndex(int index, bool initialOrder)
        {
            // Without a HeroMan instance, the host player's first hero is returned whatever index
            // or order was asked for.
            if (Bean<HeroMan>.Instance == null)
                return PlayerManager.Instance.GetHostPlayer().GetHero(0);

            if (initialOrder)
            {
                var troopHeros = Bean<HeroMan>.Instance.GetTroopCache(true);
                if (index >= 0 && index < troopHeros.Count)
                {
                    DataHero conf = null;
                    long uuid = Bean<HeroMan>.Instance.GetMainUUID();

                    // Troop order is rearranged so the main hero sits at position 0 and the heroes
                    // before it shift up by one. Example: troop [A, Main, B] gives mainHeroIndex
                    // 1. Index 0 returns Main, index 1 returns troopHeros[0] = A, and index 2
                    // returns troopHeros[2] = B. If the main hero is not in the troop, the index
                    // is used directly.
                    int mainHeroIndex = troopHeros.FindIndex(d => d != null && d.uuid == uuid);
                    if (mainHeroIndex < 0)
                    {
                        conf = troopHeros[index];
                    }
                    else if (index == 0)
                    {
                        conf = troopHeros[mainHeroIndex];
                    }
                    else if (index <= mainHeroIndex)
                    {
                        conf = troopHeros[index - 1];
                    }
                    else if (index > mainHeroIndex)
                    {
                        conf = troopHeros[index];
                    }
                    //! 注意：主角的订单是动态的，会修改。因此取Order不可靠。
                    if (conf != null)
                    {
                        // The slot is resolved to a live Hero through its uuid, not its position,
                        // so a later reorder of the host's heroes does not change the result.
                        return PlayerManager.Instance.GetHostPlayer().GetHeroByUUID(conf.uuid);
                    }
                }
            }
            else
            {
                // Non-initial order reads the host player's hero list directly by index.
                return PlayerManager.Instance.GetHostPlayer().GetHero(index);
            }

            return null;
        }

        public static Hero GetOnlyHeroWithTypeId(int id)
        {
            if (Bean<HeroMan>.Instance == null)
                return PlayerManager.Instance.GetHostPlayer().GetHero(0);

            var troopHeros = Bean<HeroMan>.Instance.GetTroopCache(true);
            // The troop cache length is used only as the upper bound for the host player's hero
            // slots. The match is made on each hero's config id, and the first slot that matches
            // wins.
            for (int i = 0; i < troopHeros.Count; ++i)
            {
                Hero unit = PlayerManager.Instance.GetHostPlayer().GetHero(i);
                if (unit != null && unit.Data.Conf.id == id)
                {
                    return unit;
                }
            }

            // If no slot matches, the scene's hero stage units are searched. Only HeroUnit entries
            // with a hero attached are compared.
            if (Singleton<StageUnitManager>.Instance.HasStageUnits(UnitType.UnitTypeHero))
            {
                foreach (var pair in Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeHero))
                {
                    //! 应该只存在主机，所以需要找到主机的。
                    if (!(pair.Value is Client.StageUnits.HeroUnit))
                        continue;

                    var heroUnit = pair.Value as Client.StageUnits.HeroUnit;
                    if (heroUnit.hero != null && heroUnit.hero.Data.Conf.id == id)
                        return heroUnit.hero;
                }
            }

            return null;
        }

        public static void LoadAnimActions(ConfRoleCareer confCareer, TimelineEventMetadata[] events,
            IList<PreloadResourceData> oplist,
            Client.Character.Character inputCharacter)
        {
            // No cloth bundle or no events means there is nothing to name or load.
            if (confCareer == null || string.IsNullOrEmpty(confCareer.cloth) || events == null)
                return;

            Hero hero = inputCharacter as Hero;
            bool lowPriority = false;
            // Actions load at low priority only for the main hero when the current dungeon is not
            // a long-process fake dungeon. Every other case keeps normal priority.
            if (hero != null && hero.IsMainHero)
            {
                if (!(Config.rolecreateprocess.IsLongProcessFakeDungeon(StageManager.Instance.CurrentDungeonID)))
                    lowPriority = true;
            }

            // Action names can contain tokens that StringUtil.Format fills from this context. The
            // sex field becomes "m" for male careers and "f" for every other gender.
            ActionNameContext context = new ActionNameContext()
            {
                sex = confCareer.gender == Gender.GENDERTYPE_MALE ? "m" : "f"
            };
            for (int i = 0; i < events.Length; ++i)
            {
                if (events[i] is TimelineCharacterEvent)
                {
                    var evt = events[i] as TimelineCharacterEvent;
                    // A single action is preloaded only when the event type is
                    // CharacterEventPlayCustomAction. Queued actions are preloaded whatever the
                    // event type.
                    if (evt.param is PlayActionParam && evt.evt == AnimCharacterEventType.CharacterEventPlayCustomAction)
                    {
                        CharacterPreloader.PreloadGFXAction(confCareer.cloth,
                            ParseActionNameWithEscapeToken((evt.param as PlayActionParam).actionName, context),
                            lowPriority, inputCharacter, oplist);
                    }
                    else if (evt.param is PlayQueuedActionParam)
                    {
                        var action = (evt.param as PlayQueuedActionParam).queue;
                        var builtin = (evt.param as PlayQueuedActionParam).builtin;
                        if (action != null && builtin != null)
                        {
                            // The loop stops at the shorter of the queue and builtin arrays.
                            // Entries flagged builtin are skipped.
                            for (int j = 0; j < action.Length && j < builtin.Length; ++j)
                            {
                                if (!builtin[j] && action[j] != null)
                                    CharacterPreloader.PreloadGFXAction(confCareer.cloth,
                                        ParseActionNameWithEscapeToken(action[j].actionName, context),
                                        lowPriority, inputCharacter, oplist);
                            }
                        }
                    }
                }
            }
        }

        public static void PreloadAnimGFXAction(AnimUnit unit, IList<IBundleLoadOperation> oplist)
        {
            // Same two-stage pattern as Preload: gather descriptions, then convert them into
            // bundle operations in oplist.
            using (var preloadList = TempList<PreloadResourceData>.Alloc())
            {
                PreloadAnimGFXAction(unit, preloadList);
                PreloadResourceData.Preload(preloadList, oplist);
            }
        }

        /// <summary>
        /// 预加载动画外形和动作，允许还没有从GetBundleLoadOperation()出来的LoadHande。
        /// Load出来的Handle有可能实际在Await后得到oplist中，但最后AddRef也是有效的。
        /// </summary>
        [NoToLua]
        public static void PreloadAnimGFXAction(AnimUnit unit, IList<PreloadResourceData> oplist)
        {
            // The bundle stays empty when the unit type is not matched, its config is missing, or
            // it has no present. In those cases the check below returns before any events are
            // read.
            string bundle = "";
            if (unit.type == AnimUnitType.AnimUnitExternalResource)
            {
                if (!string.IsNullOrEmpty(unit.path))
                {
                    // For external resources the unit's path is used directly as the bundle name.
                    bundle = unit.path;
                }
            }
            else if (unit.type == AnimUnitType.AnimUnitMonster && unit.id > 0)
            {
                // Monster and NPC units are mapped through npcPresentToNPCId, the same as in
                // PreloadMonster and PreloadNPC. Heroes are looked up by the raw unit id.
                var confMon = Config.Get<Metadata.MonsterTemplate>(Config.npcPresentToNPCId.GetEx(unit.id), true);
                if (confMon != null)
                {
                    if (confMon.Present != null)
                    {
                        bundle = confMon.Present.GetMainAssetBundle(true/*高优先级*/);
                    }
                }
            }
            else if (unit.type == AnimUnitType.AnimUnitHero && unit.id > 0)
            {
                var confHero = Config.Get<ConfHero>(unit.id, true);
                if (confHero != null)
                {
                    bundle = confHero.GetMainAssetBundle(true/*高优先级*/);
                }
            }
            else if (unit.type == AnimUnitType.AnimUnitNPC && unit.id > 0)
            {
                var confNpc = Config.Get<Metadata.NPCTemplate>(Config.npcPresentToNPCId.GetEx(unit.id), true);
                if (confNpc != null)
                {
                    if (confNpc.Present != null)
                    {
                        bundle = confNpc.Present.GetMainAssetBundle(true/*高优先级*/);
                    }
                }
            }

            if (bundle.IsNullOrEmpty() || unit.events == null)
                return;

            for (int i = 0; i < unit.events.Length; ++i)
            {
                TimelineEventMetadata evt = unit.events[i];
                // Unlike the career version, this preloads every play-action event regardless of
                // the event type; null queue entries are skipped.
                if (evt.param != null)
                {
                    if (evt.param is PlayActionParam)
                    {
                        PlayActionParam p = evt.param as PlayActionParam;
                        // Action names here are passed through as written, without the gender
                        // token substitution used for career actions.
                        CharacterPreloader.PreloadGFXAction(bundle, p.actionName, oplist);
                    }
                    else if (evt.param is PlayQueuedActionParam)
                    {
                        PlayQueuedActionParam p = evt.param as PlayQueuedActionParam;
                        for (int j = 0; p.queue != null && j < p.queue.Length; ++j)
                        {
                            if (p.queue[j] != null)
                                CharacterPreloader.PreloadGFXAction(bundle, p.queue[j].actionName, oplist);
                        }
                    }
                }
            }
        }

        private static string ParseActionNameWithEscapeToken(string actionName, ActionNameContext actionNameContext)
        {
            // If either the name or the context is null, the name is returned unchanged, and a
            // null name stays null.
            if (actionNameContext != null && actionName != null)
            {
                return StringUtil.Format(actionName, actionNameContext);
            }

            return actionName;
        }
    }
}
