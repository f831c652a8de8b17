/*
 * Shows one creature's 3D model inside the UI through a render-to-texture target, and lets callers
 * turn it, rescale it, toggle effects and cycle its sample motions. Setup creates the DemoEidolon
 * once and reuses it for later creatures, and Update ticks it each frame. Clear destroys it, so
 * the next Setup builds a new one. Rotate and SetScale use the demo directly, so they need a Setup
 * first.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEidolonModel : GUIView
    {
        [SerializeField]
        UIRenderToTexture uiRenderTexture;
        /// <summary>
        /// The creature last passed to Setup. A repeat Setup with the same creature is skipped, so
        /// its model and motion cycle are not reset.
        /// </summary>
        private DataEidolon currentlyDisplaying;
        private global::Client.Character.DemoEidolon demo;
        private int sampleAnimCount;
        /// <summary>
        /// Position in the sample motion list for the next demo click; it is reset to 0 for each
        /// new creature.
        /// </summary>
        private int nextAnimIndex;

        public GameObject Root
        {
            get
            {
                if (demo == null || demo.View == null)
                    return null;
                return demo.View.Root;
            }
        }

        void Update()
        {
            if (demo == null)
                return;
            demo.Tick(Time.deltaTime);
        }

        public void Setup(DataEidolon eidolon)
        {
            if (eidolon == null || eidolon == currentlyDisplaying)
                return;
            currentlyDisplaying = eidolon;
            ConfEidolon conf = eidolon.Conf;
            sampleAnimCount = conf == null || conf.sample_motion_names == null ? 0 : conf.sample_motion_names.Length;
            nextAnimIndex = 0;
            if (demo == null)
                demo = new Client.Character.DemoEidolon("demoEdiolon");
            demo.ShowModel(eidolon);
            if( uiRenderTexture != null )
            {
                uiRenderTexture.Set3dObject(demo.View.Root, "eidolon", false);
            }

            // Turns the model by the negated configured rotation; SetDefaultTransform applies the
            // same value as a local rotation.
            demo.View.transform.eulerAngles = -eidolon.Conf.model_rotation;
        }

        public void Clear()
        {
            currentlyDisplaying = null;
            if (demo != null)
            {
                demo.Destroy();
                demo = null;
            }
        }

        public void Rotate(float r)
        {
            Transform trans = demo.View.transform;
            trans.eulerAngles += new Vector3( 0, r, 0 );
        }

        public void SetDefaultTransform()
        {
            if( demo == null || currentlyDisplaying == null )
                return;
            ConfEidolon conf = currentlyDisplaying.Conf;
            if (conf == null)
                return;

            demo.View.Scale = conf.model_scale;
            demo.View.transform.localEulerAngles = -conf.model_rotation;
        }

        public void SetScale( float scale)
        {
            demo.View.Scale = scale;
        }

        public void ShowGfx(GfxEffectType type)
        {
            if (demo != null)
            {
                demo.ShowGfx(type);
            }
        }

        public void HideGfx(GfxEffectType type)
        {
            if (demo != null)
            {
                demo.HideGfx(type);
            }
        }

        public void PlayNextAnimClip()
        {
            // A click while any sample motion is still playing is ignored, so motions are not cut
            // short.
            if (CheckAlreadyPlayingAction())
                return;
            string motionName = GetSampleMotionNameAt(nextAnimIndex);
            if (!string.IsNullOrEmpty(motionName))
                demo.View.PlayGFXAction(motionName, 1f, 0.2f);
            // Wraps the cycle: with 3 motions, index 2 becomes 3, which is not below 3, so it goes
            // back to 0.
            if (++nextAnimIndex >= sampleAnimCount)
                nextAnimIndex -= sampleAnimCount;
        }

        /// <summary>
        /// Returns an empty string for any index outside the list, or when there is no creature or
        /// config; PlayNextAnimClip treats that as nothing to play.
        /// </summary>
        private string GetSampleMotionNameAt(int index)
        {
            if (index < 0)
                return string.Empty;
            if (currentlyDisplaying == null)
                return string.Empty;
            ConfEidolon conf = currentlyDisplaying.Conf;
            if (conf == null)
                return string.Empty;
            string[] motions = conf.sample_motion_names;
            if (motions == null)
                return string.Empty;
            if (index >= motions.Length)
                return string.Empty;
            return motions[index];
        }


        /// <summary>
        /// True when the view reports any of the creature's sample motions as playing; false when
        /// there is no creature, config or motion.
        /// </summary>
        private bool CheckAlreadyPlayingAction()
        {
            if (currentlyDisplaying == null)
                return false;
            ConfEidolon conf = currentlyDisplaying.Conf;
            if (conf == null)
                return false;
            string [] motions = conf.sample_motion_names;

            int count = 0;
            if (motions != null)
            {
                count = motions.Length;
            }

            for (int i = 0; i < count; ++i)
            {
                string motion = motions[i];
                if (demo.View.IsPlayingAction(motion))
                    return true;
            }
            return false;
        }
    }
}
