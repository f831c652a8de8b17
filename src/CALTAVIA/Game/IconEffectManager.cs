/*
 * Shows and hides GfxEffect instances on a UIWidget through GfxEffectMan. Effects driven by config
 * conditions are tracked in LoadInfos_, one per effect type. The public TryShow checks the trigger
 * and only changes anything when the wanted state differs from the tracked one, while Show just
 * displays an effect without tracking it. Every shown effect goes through SetEffectArgs, which
 * delays its trails and applies depth and scale from ConfIconEffect.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{

    [System.Serializable]
    public sealed class IconEffectManager
    {
        public int TriggerSetId;

        private UIWidget Widget_;
        /// <summary>
        /// Effects started through TryShow, keyed by type. Hide removes entries so the type can be
        /// shown again.
        /// </summary>
        private Dictionary<GfxEffectType, GfxEffect> LoadInfos_;

        public IconEffectManager(UIWidget widget) 
        {
            Widget_ = widget;
            LoadInfos_ = new Dictionary<GfxEffectType, GfxEffect>();
        }

        public void Show(GfxEffectType name, bool startAgain = true, bool clone = false)
        {
            GfxEffect new_effect = Singleton<GfxEffectMan>.Instance.ShowGfx(name, Widget_, startAgain, clone);
            if (new_effect == null)
                return;

            SetEffectArgs(new_effect);
        }

        public void TryShow(GfxEffectType name, params object[] objects)
        {
            ConfIconEffect conf = Config.Get_E<GfxEffectType, ConfIconEffect>(name);
            if (conf == null)
                return;

            bool activable = IconEffectTrigger.Activable(conf, objects);
            bool is_load = LoadInfos_.ContainsKey(name);

            // Returns when the effect is already in the wanted state: activable and loaded, or not
            // activable and not loaded. Otherwise it shows an unloaded effect or hides a loaded
            // one.
            if (activable ^ !is_load)
                return;

            if (activable)
                TryShow(name);
            else
                Hide(name);

        }

        private void TryShow(GfxEffectType name)
        { 
            GfxEffect new_effect = Singleton<GfxEffectMan>.Instance.ShowGfx(name, Widget_);
            if (new_effect == null)
                return;

            // The public TryShow calls this only when the type is not yet loaded, so the Add does
            // not meet a duplicate key.
            LoadInfos_.Add(name, new_effect);
            SetEffectArgs(new_effect);
        }

        private void SetEffectArgs(GfxEffect effect)
        {
            if (effect == null)
                return;

            var gfx = effect.GetGameObject();
            if (gfx == null)
                return;

            var tr_obs = gfx.GetComponentsInChildren<TrailRenderer>();
            int tr_size = tr_obs != null ? tr_obs.Length : 0;

            // Each trail's time is set to 0 and restored after half of it, so no trail is drawn at
            // first. A 0.6 s trail comes back after 0.3 s. tr and time are declared inside the
            // loop, so each closure restores its own trail.
            for (int t = 0; t < tr_size; ++t)
            {
                var tr = tr_obs[t];
                float time = tr.time;
                tr.time = 0;
                Action ResetTime = () => { if (tr != null) tr.time = time; };
                Bean<TimeMan>.Instance.AddWaitTimeAction(time * 0.5f, ResetTime);
            }


            GfxEffectType name = effect.GfxType;
            var get = Config.Get_E<GfxEffectType, ConfIconEffect>(name);

            if (get == null)
                return;

            // Example: depth_offset 2, widget depth 10 and a sprite offset of 1 give depth 13.
            // With is_abs_depth set, the depth is just 2.
            var obj = effect.GetGameObject();
            var dep = obj.GetComponent<UIRendererDepth>();
            //特效深度 = 配置偏移 + 父对象深度 + 图标本身偏移(保证特效可被图标遮盖)
            dep.Depth = get.depth_offset + (get.is_abs_depth ? 0 : Widget_.depth + UIUnifiedIcon.GetSpriteDepthOffset(get.ref_sprite));
            
            effect.SetScale(get.scale_x, get.scale_y, 1f);

        }

        public void Hide(GfxEffectType name)
        { 
            GfxEffect effect = null; 
            if (LoadInfos_.TryGetValue(name, out effect))
            {
                // The lifetime is set to almost nothing, and the one-second LateTick below goes
                // well past it, so the effect ends now rather than on a later frame.
                effect.SetLifeTime(0.0001f);
                effect.SetActive(false);
                //refresh
                effect.LateTick(1);
                LoadInfos_.Remove(name);
            }
        }
    }

}
