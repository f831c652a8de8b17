/*
 * Region scene for the top tournament zone selection, instantiated under a window's node. It plays
 * idle, focus and open animations for the regions. While it is the registered instance, it drives
 * the shared camera to its camera transform every frame. UnloadScene clears the instance, which
 * stops the camera drive.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using Unique.Cameras;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class TopTournamentRegionScene : MonoBehaviour
    {
        public Transform cameraTrans;
        public Animator animator;
        public Animator[] regionAnimators;
        public static TopTournamentRegionScene Instance;

        private static readonly int AnimationIdle = Animator.StringToHash("idle");
        private static readonly int AnimationOpen = Animator.StringToHash("open");

        /// <summary>
        /// One state hash per region, in order; Focus uses a 1-based index into this array.
        /// </summary>
        private static readonly int[] AnimationElements = new int[]{ Animator.StringToHash("binglei"), Animator.StringToHash("xuenu"), Animator.StringToHash("tianqi"), Animator.StringToHash("ziran") };

        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.TopTournamentZone, operations);
        }

        public static void LoadScene(GUIWindow window)
        {
            // Instance is assigned through the out parameter; a null result is logged and leaves
            // no scene registered.
            Singleton<UIAppendedModelMan>.Instance.Instantiate(window.GetNode(), UISceneModelSituation.TopTournamentZone, out Instance);
            if (Instance == null)
            {
                LogMan.Warning("TopTournamentRegionScene instance is null");
            }
        }

        public static void UnloadScene()
        {
            Instance = null;
        }

        public void Idle()
        {
            animator.CrossFade(AnimationIdle, 0.5f);
        }

        public bool IsInIdle()
        {
            // Checks only layer 0 and compares state short-name hashes.
            return animator.GetCurrentAnimatorStateInfo(0).shortNameHash == AnimationIdle;
        }

        /// <summary>
        /// Index is 1-based; Focus(1) cross-fades to the first region state, and out-of-range
        /// values are ignored.
        /// </summary>
        public void Focus(int index)
        {
            index = index - 1;
            if (index >= 0 && index < AnimationElements.Length)
                animator.CrossFade(AnimationElements[index], 0.5f);
        }

        /// <summary>
        /// Index is 1-based into regionAnimators; the radial blur is applied even when the index is
        /// out of range.
        /// </summary>
        public void Open(int index)
        {

            index = index - 1;
            if (index >= 0 && index < regionAnimators.Length)
                regionAnimators[index].SetTrigger(AnimationOpen);
            SmartCamera.Instance.RadialBlur(new Vector2(0.5f, 0.5f),0.2f);
        }

        private void LateUpdate()
        {
            // Only the registered instance moves the camera, so a stale or second scene object
            // does not fight over it.
            if (Instance == this)
            {
                SmartCamera.Instance.SetPosition(cameraTrans.position);
                SmartCamera.Instance.SetRotation(cameraTrans.rotation, Space.World);
            }
        }
    }

}
