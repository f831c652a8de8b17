/*
 * Drives the visual effect of a flying sub-caster object, keeping a GFX in step with the object's
 * position, rotation and scale. LoadGFX creates the effect once and UnloadGFX destroys it. Tick
 * copies the object's transform onto the effect, and Fly advances the object; for chain types, Fly
 * also stretches the effect as a line between start and target. The playback calls do nothing
 * while no effect is loaded.
 */
using Client.Character;
using Metadata;
using Unique;
using UnityEngine;

namespace CALTAVIA.Fight {

    public class SubCasterGfxFlyObject : SubCasterFlyObject, ISubCasterGfx {
        GFX _gfx;
        IGFX _gfxInterface;

        /// <summary>
        /// Scale is applied only when it differs from the effect's current local scale, and
        /// particle sizes are reset after each change.
        /// </summary>
        public void Tick(FFVector3 scale) {
            if (_gfx != null) {
                _gfx.SetPosition(GetPosition());
                _gfx.SetRotation(GetRotation(), Space.World);
                if (scale != _gfx.GetScale(Space.Self)) {
                    _gfx.SetScale(scale);
                    _gfx.ResetParticleSize();
                }
            }
        }

        public void LoadGFX(Client.Character.Character character, float lifeTime, float disappearTime, FFVector3 scale,
            string path) {
            //连线性能差，这个游戏级别的显示设置其实show off不合理。但如果修改设置，然后重开游戏，设置还要初始化到低，体验不好。限制为打开游戏设置开关，或者重新拉线
            if (Bean<SettingsMan>.Instance != null && !Bean<SettingsMan>.Instance.SkillGfxOn) return;
            // A second call while an effect already exists keeps the existing effect and ignores
            // the new arguments.
            if (_gfx == null) {
                _gfx = Singleton<GFXManager>.Instance.CreateGFX(null,
                    character != null ? character.ResourceTag : ResourceGameObjectTag.Default);
                _gfx.SetLifeTime(lifeTime);
                _gfx.SetDisapperTime(disappearTime);
                _gfx.SFXEventName = null;
                _gfx.SetScale(scale);
                _gfx.Load(path, PrefabQuality.High);
                // The wrapper returned by GetGFX is created together with the effect and cleared
                // with it in UnloadGFX.
                _gfxInterface = new GFXWrapper(_gfx);
            }
        }

        public void UnloadGFX() {
            if (_gfx != null) {
                Singleton<GFXManager>.Instance.DestroyGFX(_gfx);
                _gfx = null;
                _gfxInterface = null;
            }
        }

        public IGFX GetGFX() {
            return _gfxInterface;
        }

        public void Disapper() {
            if (_gfx != null) {
                _gfx.Disapper();
            }
        }

        public void Play() {
            if (_gfx != null) {
                _gfx.Play();
            }
        }

        public void Stop() {
            if (_gfx != null) {
                _gfx.Stop();
            }
        }

        public void Pause() {
            if (_gfx != null) {
                _gfx.Pause();
            }
        }

        public void Resume() {
            if (_gfx != null) {
                _gfx.Resume();
            }
        }

        public void Fly(float deltaTime, SubCaster Content) {
            FFVector3 position = CalcFlyPosition(deltaTime, Content);
            // Chain effects are drawn as a two-point line from StartPosition to TargetPosition,
            // and the object is placed on the target instead of at the computed position.
            if (Content.TrailType == SubCasterFlyType.Chain) {
                if (_gfx != null) {
                    _gfx.SetLinePosition(0, StartPosition);
                    _gfx.SetLinePosition(1, TargetPosition);
                }

                position = TargetPosition;
            }

            SetPosition(position);
        }

        protected override FFVector3 GetActorBoneLocalPosition(Character c, string bone, bool unityPos) {
            // When unityPos is set, the bone offset comes from the character's view if one exists;
            // otherwise it comes from the character itself.
            if (unityPos) {
                CharacterView view = Singleton<UnityStageModelViewSystem>.Instance.GetView(c);
                if (view != null)
                    return view.GetBoneLocalPosition(bone);
            }

            return c.GetBoneLocalPosition(bone);
        }
    }
}
