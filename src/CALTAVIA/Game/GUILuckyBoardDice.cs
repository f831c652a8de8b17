/*
 * Shows a dice model inside a render-to-texture widget and plays its animations. CreateDice builds
 * the model, hands its root to the texture, and turns the shared UI model light to a fixed angle
 * after saving the old one. Update ticks the model each frame, and OnHide destroys the model and
 * puts the light back.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
using Unique;
using Client.Character;

namespace CALTAVIA.Game
{
    public class GUILuckyBoardDice : GUIView
    {
        public UIRenderToTexture renderToTexture;

        DemoDice demo = null;
        public void CreateDice(string objectName, string modelPath, float scale, string defaultState)
        {
            // Only the latest model is referenced; Update, PlayAnim and the teardown methods act
            // on it alone.
            demo = new DemoDice(objectName, modelPath, scale, defaultState);
            renderToTexture.Set3dObject(demo.View.Root, "dice");

            // The light's angle is saved before it is overwritten so that OnHide can restore it.
            originalLightRot = Singleton<CALTAVIA.Fight.SceneManager>.Instance.UIModelLight.transform.localEulerAngles;

            Singleton<CALTAVIA.Fight.SceneManager>.Instance.UIModelLight.transform.localEulerAngles = new Vector3(45, 25, 0);
        }

        public void OnPreloadBeforeShow(string dicePath, List<IBundleLoadOperation> operations)
        {
        }


        /// <summary>
        /// CreateDice must have run first; before that, demo is null.
        /// </summary>
        public void PlayAnim(string stateName)
        {
            demo.PlayAnim(stateName);
        }

        void Update()
        {
            if (demo != null)
            {
                demo.Tick();
            }
        }

        Vector3 originalLightRot;
        public void OnHide()
        {
            demo.Destroy();
            Singleton<CALTAVIA.Fight.SceneManager>.Instance.UIModelLight.transform.localEulerAngles = originalLightRot;
        }

        /// <summary>
        /// Destroys the model and the render-to-texture object, then clears the reference so
        /// teardown is not repeated through this field.
        /// </summary>
        public void OnBeforeDestroy()
        {
            demo.Destroy();
            if (renderToTexture != null)
            {
                renderToTexture.gameObject.DestroyEx();
                renderToTexture = null;
            }

        }
    }
}
