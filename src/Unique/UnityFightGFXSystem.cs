/*
 * Unity-side IGFXSystem that creates effects through GFXManager and wraps them in GFXWrapper. It
 * destroys them by unwrapping and routes show and hide requests to GfxEffectMan.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using UnityEngine;


namespace Unique
{
    public class UnityFightGFXSystem : Singleton<UnityFightGFXSystem>, IGFXSystem
    {
        public IGFX CreateGFX(string path, CALTAVIA.FFVector3 scale, float lifeTime, float disappearTime,
            ResourceGameObjectTag tag)
        {
            // Returns null and creates nothing when skill effects are turned off in settings or no
            // path is given, so callers must accept a null effect.
            if (!Bean<SettingsMan>.Instance.SkillGfxOn ||
                string.IsNullOrEmpty(path))
                return null;
            var gfx = GFXManager.Instance.CreateGFX(null,tag);
            gfx.SetScale(scale);
            gfx.SetLifeTime(lifeTime);
            gfx.SetDisapperTime(disappearTime);
            gfx.Load(path, PrefabQuality.High);
            gfx.Play();
            return new GFXWrapper(gfx);
        }

        public void Destroy(IGFX gfx)
        {
            // The cast throws InvalidCastException for any IGFX that is not a GFXWrapper.
            GFXWrapper _ = (GFXWrapper) gfx;
            GFXManager.Instance.DestroyGFX(_.GFX);
        }

        public void ShowGFX(GfxEffectType effect, CALTAVIA.FFVector3 pos, CALTAVIA.FFRotation1 rot, bool restart)
        {
            // The single-angle rotation is converted to a quaternion before it reaches
            // GfxEffectMan.
            GfxEffectMan.Instance.ShowGfx(effect, pos, rot.ToQuaternion(), restart);
        }

        public void HideGFX(GfxEffectType effect)
        {
            GfxEffectMan.Instance.HideGfx(effect);
        }

        public ISubCasterGfx CreateSubCasterGFX()
        {
            return new SubCasterGfxFlyObject();
        }
    }
}
