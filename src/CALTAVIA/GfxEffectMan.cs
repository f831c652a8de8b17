/*
 * Manages pooled visual effects per effect type, keeping a config, a prefab pool and a list of
 * live effects for each type index. InitConfig builds the config table, resets the pools and
 * lists, and subscribes to stage events. LoadMainCityGfx and LoadBattleGfx then create and load
 * pools for the types flagged for that scene, adding their load operations to the caller's list.
 * The ShowGfx overloads obtain an effect through _GetGfx and attach it to a character, position,
 * UI widget or transform. Tick advances every live effect and returns dead ones to their pool; a
 * type with no pool yields null.
 */
using System;
using System.Collections.Generic;
using Client;
using Client.Character;
using CALTAVIA.Fight;
using Metadata;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;
using Object = UnityEngine.Object;
using Gfx = CALTAVIA.ConfGfxEffect.Gfx;

namespace CALTAVIA
{
    /// <summary>
    /// Pools, active lists and configs are all indexed by (int)GfxEffectType, with a length of
    /// GfxEffectType.Count.
    /// </summary>
    public class GfxEffectMan : Singleton<GfxEffectMan>
    {
        /// <summary>
        /// 以index为类型的索引号的gfxPrefab生成类
        /// </summary>
        private PrefabPool[] gfxPools;

        /// <summary>
        /// 已经被生成的GfxEffect对象，方便控制其生存周期
        /// </summary>
        private LinkedList<GfxEffect>[] activeGfxs;
        /// <summary>
        /// Filled by InitConfig with one entry per type index; it is null until then, which makes
        /// the load methods call InitConfig first.
        /// </summary>
        private Gfx[] gfxConfig;

        /// <summary>
        /// Records whether the stage event handlers are subscribed, so MessengerOperator never adds
        /// or removes them twice.
        /// </summary>
        private bool isEventAdded = false;


        public void InitConfig()
        {
            Gfx[] configs = Config.gfxeffects.gfxs;

            int len = (int)GfxEffectType.Count;
            gfxConfig = new Gfx[len];
            for (int k = 0; k < len; ++k)
            {
                GfxEffectType type = (GfxEffectType)k;
                // Takes the first config whose gfxType matches. A missing type gets a placeholder
                // with an empty path, which the load methods skip.
                Gfx conf = configs.GetItemEx<Gfx>(configs.IndexOfEx<Gfx>((Gfx argConf) => argConf.gfxType == type));
                if (conf == null)
                    conf = new Gfx { gfxType = type, path = string.Empty };

                gfxConfig[k] = conf;
            }

            // On re-initialization, existing live effects and pools are released before the arrays
            // are replaced.
            if (gfxPools != null || activeGfxs != null)
            {
                DestroyGfx();
            }

            gfxPools = new PrefabPool[len];
            activeGfxs = new LinkedList<GfxEffect>[len];
            for (int k = 0; k < len; ++k)
                activeGfxs[k] = new LinkedList<GfxEffect>();

            MessengerOperator(true);
        }

        public void LoadMainCityGfx(IList<IBundleLoadOperation> op)
        {
            if (gfxConfig == null)
                InitConfig();

            for (int k = 0; k < gfxConfig.Length; ++k)
            {
                Gfx conf = gfxConfig[k];
                // Only types with a path and the main city flag are loaded. Live effects and any
                // old pool of that type are released first, so the pool is rebuilt from scratch.
                if (!ExtendedString.IsNullOrEmpty(conf.path) && conf.useInMainCity)
                {
                    if (activeGfxs[k].Count > 0)
                        DestroyActiveGfx(k);
                    if (gfxPools[k] != null)
                        DestroyPool(k);

                    gfxPools[k] = new PrefabPool(conf.path, PrefabQuality.High, false);
                    // The pool's load operation is queued on the caller's list; a null operation
                    // is not added.
                    op.AddIfNotNull(gfxPools[k].Load(_OnLoaded));
                }
            }
        }

        public void LoadBattleGfx(IList<IBundleLoadOperation> op)
        {
            if (gfxConfig == null)
                InitConfig();

            for (int k = 0; k < gfxConfig.Length; ++k)
            {
                Gfx conf = gfxConfig[k];
                // Same rebuild as for the main city, but selected by the battle flag.
                if (!ExtendedString.IsNullOrEmpty(conf.path) && conf.useInBattle)
                {
                    if (activeGfxs[k].Count > 0)
                        DestroyActiveGfx(k);
                    if (gfxPools[k] != null)
                        DestroyPool(k);

                    gfxPools[k] = new PrefabPool(conf.path, PrefabQuality.High, false);
                    op.AddIfNotNull(gfxPools[k].Load(_OnLoaded));
                }
            }
        }

        private void MessengerOperator(bool addOrRemove)
        {
            // Subscribes only when not yet subscribed and unsubscribes only when subscribed, so
            // repeated calls with the same argument do nothing.
            if (!isEventAdded && addOrRemove)
            {
                Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.FrozeToDeath, _OnCharacterFrozeToDeath);
				Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.HostPlayerChangeAvatar, _OnHostPlayerChangeAvatar);
                isEventAdded = true;
            }
            else if (isEventAdded && !addOrRemove)
            {
                Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.FrozeToDeath, _OnCharacterFrozeToDeath);
				Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.HostPlayerChangeAvatar, _OnHostPlayerChangeAvatar);
                isEventAdded = false;
            }
        }

        private void _OnLoaded(PrefabPool pool)
        {
            if (pool == null)
                return;

            // Once a pool finishes loading, one instance is created ahead of time.
            pool.Preload(1);  // 默认预生成一个GfxEffect
        }

        private void Destroy()
        {
            DestroyGfx();

            // With the config cleared, a later load call runs InitConfig again through its null
            // check.
            gfxConfig = null;
            gfxPools = null;
            activeGfxs = null;

            MessengerOperator(false);
        }

        public void DestroyGfx()
        {
            LogMan.Info("Destory gfx effect!!!"); 

            if (activeGfxs != null)
            {
                for (int k = 0; k < activeGfxs.Length; ++k)
                {
                    DestroyActiveGfx(k);
                }
            }

            if (gfxPools != null)
            {
                for (int k = 0; k < activeGfxs.Length; ++k)
                    DestroyPool(k);
            }
        }

        private void DestroyActiveGfx(int index)
        {
            // Live effects go back to the pool when one exists; otherwise their objects are
            // destroyed directly. Either way the list is emptied.
            var enumerator = activeGfxs[index].GetEnumerator();
            var pool = gfxPools[index];
            while (enumerator.MoveNext())
            {
                if (pool != null)
                    pool.Recycle(enumerator.Current.GetGameObject());
                else
                    enumerator.Current.GetGameObject().DestroyEx();
            }

            activeGfxs[index].Clear();
        }

        private void DestroyPool(int index)
        {
            PrefabPool pool = gfxPools[index];
            if (pool != null)
                ((IDisposable)gfxPools[index]).Dispose();
            // The slot is set to null, so _GetActiveGfxs and Tick treat this type as not loaded.
            gfxPools[index] = null;
        }

        public string GetGfxPath(GfxEffectType type)
        {
            int index = (int)type;
            // Returns the configured path, or null when no config is found for the index.
            Gfx conf = gfxConfig.GetItemEx(index);
            if (conf != null)
            {
                return conf.path;
            }

            return null;
        }

        public GfxEffect ShowGfx(GfxEffectType type, CharacterView characterView, bool startAgain = true, bool clone = false)
        {
            var gfx = _GetGfx(type, startAgain, clone);
            if (gfx != null)
            {
                // With a bone name configured, the effect follows that bone. Otherwise, if the
                // character has a model and the effect contains MBBoneLinker components, the model
                // is handed to them and the method returns early without calling SetActive(true).
                var attachBone = gfxConfig[(int)type].attachBone;
                if (!attachBone.IsNullOrEmpty())
                {
                    var targetBone = characterView.GetBoneTransformObject(attachBone);
                    gfx.SetTarget(targetBone);
                }
                else
                {
                    Model model = characterView.GetModel();
                    if (model != null)
                    {
                        var boneLinker = gfx.GetGameObject().GetComponentsInChildren<Unique.Scripts.GFX.MBBoneLinker>(true);
                        if (boneLinker.Length > 0)
                        {
                            for (int i = 0; i < boneLinker.Length; i++)
                            {
                                boneLinker[i].TargetModel = model;
                            }
                            return gfx;
                        }
                    }
                    // Fallback: the effect follows the character's simple transform.
                    gfx.SetTarget(characterView.GetSimpleTransform());
                }
                gfx.SetActive(true);
            }
            return gfx;
        }

        public GfxEffect ShowGfx(GfxEffectType type, Vector3 pos, bool startAgain = true, bool clone = false)
        {
            var gfx = _GetGfx(type, startAgain, clone);
            if (gfx != null)
            {
                gfx.SetPosition(pos);
                gfx.SetActive(true);
            }
            return gfx;
        }

        public GfxEffect ShowGfx(GfxEffectType type, Vector3 pos, Quaternion rot, bool startAgain = true, bool clone = false)
        {
            var gfx = _GetGfx(type, startAgain, clone);
            if (gfx != null)
            {
                gfx.SetPosition(pos);
                gfx.SetRotation(rot);
                gfx.SetActive(true);
            }
            return gfx;
        }

        public GfxEffect ShowGfx(GfxEffectType type, UIWidget target, bool startAgain = true, bool clone = false)
        {
            var gfx = _GetGfx(type, startAgain, clone);
            if (gfx != null)
            {
                // The effect is parented to the widget and its local transform is reset, so it
                // sits at the widget's origin at unit scale while following it.
                gfx.SetTarget(new SimpleTransformObject(target.transform));
                gfx.SetParent(target.transform);
                gfx.ResetTransform();
                gfx.SetActive(true);
            }
            return gfx;
        }

        public GfxEffect ShowGfx(GfxEffectType type, ITransformObject target, bool startAgain = true, bool clone = false)
        {
            var gfx = _GetGfx(type, startAgain, clone);
            if (gfx != null)
            {
                gfx.SetTarget(target);
                gfx.SetActive(true);
            }
            return gfx;
        }

        public void HideGfx(GfxEffectType type)
        {
            // Null when the type has no pool. Otherwise every live effect is recycled and the list
            // is cleared.
            var gfxsList = _GetActiveGfxs(type);
            if (gfxsList == null)
                return;

            var enumerator = gfxsList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                gfxPools[(int)type].Recycle(enumerator.Current.GetGameObject());
            }
            gfxsList.Clear();
        }

        //清除除移动拖尾特效以外的所有特效
        public void HideAllGfx()
        {
            // The loop starts at 1, so the type with value 0 is never hidden here.
            for (int i = 1; i < (int)GfxEffectType.Count; i++)
            {
                HideGfx((GfxEffectType)i);
            }
        }

        public void Tick(float deltaTime)
        {
            if (activeGfxs == null)
                return;

            for (int k = 0; k < activeGfxs.Length; ++k)
            {
                // Types without a pool are skipped, and their lists are not ticked.
                if (gfxPools[k] == null)
                    continue;

                var activeGfxList = this.activeGfxs[k];
                var iter = activeGfxList.First;
                while (iter != null)
                {
                    iter.Value.LateTick(deltaTime);

                    // The next node is taken before the current one may be removed, so the walk
                    // continues correctly after a removal.
                    var nextIter = iter.Next;

                    if (iter.Value.IsDead)
                    {
                        gfxPools[k].Recycle(iter.Value.GetGameObject());
                        activeGfxList.Remove(iter);
                    }

                    iter = nextIter;
                }
            }
        }

        private GfxEffect _GetGfx(GfxEffectType type, bool startAgain, bool clone = false)
        {
            LinkedList<GfxEffect> gfxsList = _GetActiveGfxs(type, true);
            if (gfxsList == null)
                return null;

            int intType = (int)type;
            float lifeTime = gfxConfig[intType].lifeTime;

            // A new instance is spawned when no effect is live, when the type is not unique, or
            // when a clone is requested; otherwise the first live effect is reused. Example: a
            // unique type with one live effect and clone false returns that effect, restarted only
            // if startAgain is set.
            if (gfxsList.Count == 0 || !gfxConfig[intType].unique || clone)
            {
                var gameObj = gfxPools[intType].Spawn(true);
                // A failed spawn returns null without adding anything to the list.
                if (gameObj == null)
                    return null;

                GfxEffect gfx = new GfxEffect(gameObj);
                gfx.GfxType = type;
                gfx.SetLifeTime(lifeTime);

                gfxsList.AddLast(gfx);

                return gfx;
            }
            else
            {
                // 只取第一个
                GfxEffect gfx = gfxsList.First.Value;
                if (startAgain)
                {
                    // SetLifeTime first clears IsDead, so the following off/on toggle is not
                    // ignored and the effect restarts from the start.
                    gfx.SetLifeTime(lifeTime);
                    gfx.SetActive(false);
                    gfx.SetActive(true);
                }
                return gfx;
            }
        }

        private LinkedList<GfxEffect> _GetActiveGfxs(GfxEffectType type, bool showError = false)
        {
            int intType = (int)type;

            if (activeGfxs == null || gfxPools == null)
            {
                return null;
            }
            // Logs a warning only when showError is set; _GetGfx sets it and HideGfx does not.
            if (gfxPools.GetItemEx(intType) == null)
            {
                if (showError)
                    LogMan.Warning("还没有加载{0}类型的Gfx", type); ;
                return null;
            }

            return activeGfxs[intType];
        }

        private void _OnCharacterFrozeToDeath(StageEvent stageEvent)
        {
            var froze = stageEvent as Fight.FrozeToDeathEvent;
            if (froze != null && froze.character != null)
            {
                var character = Singleton<UnityStageModelViewSystem>.Instance.GetView(froze.character);
                if (character != null)
                {
                    // The frozen effect is placed at the character's center bone and scaled by its
                    // actor radius.
                    var deadCenterPos = character.GetBonePostion("hh_center");
                    var gfx = ShowGfx(GfxEffectType.FreezeDeadEffect, deadCenterPos);
                    if (gfx != null)
                    {
                        gfx.SetScale(froze.character.GetActorRadius());
                    }
                }
            }
        }

		private void _OnHostPlayerChangeAvatar(StageEvent stageEvent)
        {
            // Shows the change-avatar effect on the view of the host's current avatar, if one
            // exists.
            Hero host_avatar = PlayerManager.Instance.GetHostPlayer().Avatar;
            if (host_avatar != null)
            {
				ShowGfx(GfxEffectType.ChangeAvatar, Singleton<UnityStageModelViewSystem>.Instance.GetView(host_avatar));
            }
        }
    }
}
