/*
 * Adapter that exposes a GFX object through the IGFX interface, with each method forwarding to the
 * wrapped object. The GFX property lets code that knows the concrete type get the underlying
 * object back, as UnityFightGFXSystem.Destroy does.
 */
using CALTAVIA;
using UnityEngine;

namespace Unique
{
    public class GFXWrapper : IGFX
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so a wrapper always refers to the same
        /// effect.
        /// </summary>
        private readonly GFX gfx;

        public GFX GFX
        {
            get
            {
                return gfx;
            }
        }

        public GFXWrapper(GFX gfx)
        {
            this.gfx = gfx;
        }

        public bool IsDisapper()
        {
            return gfx.IsDisapper();
        }

        public bool IsPlaying()
        {
            return gfx.IsPlaying();
        }

        public void Disapper()
        {
            gfx.Disapper();
        }

        public void Play()
        {
            gfx.Play();
        }

        public void SetLifeTime(float time)
        {
            gfx.SetLifeTime(time);
        }

        public void SetDisapperTime(float time)
        {
            gfx.SetDisapperTime(time);
        }

        public void SetScale(float getActorRadius)
        {
            gfx.SetScale(getActorRadius);
        }

        public void Stop()
        {
            gfx.Stop();
        }

        /// <summary>
        /// Clear maps to clearing the effect's particles, not to destroying it.
        /// </summary>
        public void Clear()
        {
            gfx.ClearParticle();
        }

        public void Destroy()
        {
            gfx.Destroy();
        }

        public void SetResourceGameObjectActive(bool active)
        {
            gfx.SetResourceGameObjectActive(active);
        }

        public void SetPosition(CALTAVIA.FFVector3 pos)
        {
            gfx.SetPosition(pos);
        }

        /// <summary>
        /// Rotation is always applied in world space.
        /// </summary>
        public void SetRotation(FFQuaternion r)
        {
            gfx.SetRotation(r, Space.World);
        }

        public void Pause()
        {
            gfx.Pause();
        }

        public void Resume()
        {
            gfx.Resume();
        }
    }
}
