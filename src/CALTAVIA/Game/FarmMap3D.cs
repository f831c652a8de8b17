/*
 * Runs the 3D farm map shown behind a UI window. It moves the shared SmartCamera between anchor
 * transforms and fades area overlays and a dark backdrop through tint colours. LoadScene creates a
 * single instance and stores it in the static Instance, and Init parks the camera at the overview
 * pose. PlayShowFarmMapAnim flies the camera in to that overview. PlayMapUnlockAnim fades in one
 * area, darkens the backdrop and flies to that area. The unlock window is then told to play, and
 * PlayShowFarmUnlockMap2nd reverses the flight. The animation callbacks read their endpoints from
 * shared fields, so any two animations running together follow whatever endpoints were set last.
 */
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using System.Collections.Generic;
using Unique.Cameras;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class FarmMap3D : MonoBehaviour
    {
        /// <summary>
        /// Start pose for the show flight; PlayShowFarmMapAnim snaps the camera here before
        /// interpolating away.
        /// </summary>
        public Transform cameraInitTran;
        /// <summary>
        /// Resting overview pose: Init parks here, the show flight and second unlock phase end
        /// here, and the first unlock phase starts here.
        /// </summary>
        public Transform cameraEndTran;
        /// <summary>
        /// Indexed by area index, and PlayShowFarmUnlockMap2nd uses the same index for FarmMan's
        /// allAreaList, so it needs at least as many entries as that list.
        /// </summary>
        public GameObject[] farmAreas;   
        /// <summary>
        /// Per-area camera poses; the unlock methods bound-check against this array but also index
        /// farmAreas with the same value, so both need at least that many entries.
        /// </summary>
        public GameObject[] mapCameraTrans;
        public MeshRenderer blackBack;
        public GameObject[] farmAreaAnchors;

        /// <summary>
        /// Set by LoadScene and cleared only by Close; LoadScene creates nothing while it is
        /// non-null.
        /// </summary>
        public static FarmMap3D Instance;

        private float oldFOV;
        private Color oldColor;
        private Scene oldScene;

        /// <summary>
        /// Endpoints read by UpdateCamera on every animation tick; their positions are read live,
        /// not captured.
        /// </summary>
        private Transform fromCamTrans;
        private Transform toCamTrans;
        private Material blackBackMt;
        private Color fromBlackBack;
        private Color toBlackBack;

        /// <summary>
        /// Every material UpdateMapMt tints together; each unlock phase replaces the whole array.
        /// </summary>
        private Material[] mapMt;
        private Color fromMapMt;
        private Color toMapMt;

        public static void PreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            // Preloads the farm-map bundles through UIAppendedModelMan into the caller's list, so
            // they can be ready before LoadScene instantiates.
            Singleton<UIAppendedModelMan>.Instance.PreloadBundles(UISceneModelSituation.FarmMap, operations);
        }

        public static void LoadScene(GUIWindow window)
        {
            if (Instance == null)
            {
                // The out argument writes straight into the static Instance, parented under the
                // window's node.
                Singleton<UIAppendedModelMan>.Instance.Instantiate<FarmMap3D>(window.GetNode(), UISceneModelSituation.FarmMap, out Instance);
                if (Instance != null)
                {
                    Instance.Init();
                }
                else
                {
                    LogMan.Warning("Farm map 3d instance is null");
                }
            }
        }

        /// <summary>
        /// Snaps to the overview pose with the backdrop hidden, so the map opens already settled
        /// without a flight.
        /// </summary>
        void Init()
        {
            SmartCamera.Instance.Stay();
            SmartCamera.Instance.SetPosition(cameraEndTran.position);
            SmartCamera.Instance.SetRotation(cameraEndTran.rotation, Space.World);
            blackBack.gameObject.SetActiveEx(false);
        }

        public void PlayShowFarmMapAnim()
        {
            // Snapping first makes the flight start exactly at the init pose rather than wherever
            // the camera was.
            SmartCamera.Instance.SetPosition(cameraInitTran.position);
            SmartCamera.Instance.SetRotation(cameraInitTran.rotation, Space.World);
            toCamTrans = cameraEndTran;
            fromCamTrans = cameraInitTran;
            blackBack.gameObject.SetActiveEx(false);

            // Flies init to overview over 1.5; on finish GUIFarmMain is told the map is shown.
            var anim = new PropertyAnimation(UpdateCamera, 1.5f, 0f, Curve.EaseInOut);
            anim.AddAnimationListener(new AnimationEventListener
            {
                onFinish = evt => OnFarmAreaShowAnimFinish()
            });
            Bean<UIMan>.Instance.animationMan.AddAnim(anim);

            var main = Bean<UIMan>.Instance.GetWindow<GUIFarmMain>(WindowID.WinFarmMain);
            if (main != null)
            {
                main.HideAllUI();
            }
        }

        #region 地图解锁动画

        /// <summary>
        /// Hides every area first so only the newly unlocked one shows. For an out-of-range index,
        /// all areas are hidden and the UI is hidden, but no animation or finish callback runs, so
        /// the unlock window is never shown.
        /// </summary>
        public void PlayMapUnlockAnim(int areaIdx)
        {
            foreach (var obj in farmAreas)
            {
                obj.SetActiveEx(false);
            }

            if (areaIdx >= 0 && areaIdx < mapCameraTrans.Length)
            {
                farmAreas[areaIdx].SetActiveEx(true);
				var farmAreaRenderer = farmAreas[areaIdx].GetComponent<Renderer>();
                if (farmAreaRenderer)
                {
                    // Renderer.material gives this renderer its own material instance, so tinting
                    // it leaves other users of the shared material alone.
                    mapMt = new Material[] { farmAreaRenderer.material };
                    fromMapMt = new Color(1f, 1f, 1f, 0f);
                    toMapMt = new Color(1f, 1f, 1f, 1f);
                    // Setting the transparent start at once avoids a one-frame flash at full
                    // opacity before the fade begins.
                    mapMt[0].SetColor("_TintColor", fromMapMt);

                    var mapMtAnim = new PropertyAnimation(UpdateMapMt, 1f, 0f, Curve.EaseOut);
                    Bean<UIMan>.Instance.animationMan.AddAnim(mapMtAnim);
                }

                blackBack.gameObject.SetActiveEx(true);
                if (blackBack)
                {
                    blackBackMt = blackBack.material;
                    fromBlackBack = new Color(0f, 0f, 0f, 0);
                    // The second phase starts its fade from this same alpha, so the two values
                    // must stay equal.
                    toBlackBack = new Color(0f, 0f, 0f, 0.78431374f); // 200
                    blackBackMt.SetColor("_TintColor", fromBlackBack);

                    var blackMtAnim = new PropertyAnimation(UpdateBlackMt, 1f, 0f, Curve.EaseInOut);
                    Bean<UIMan>.Instance.animationMan.AddAnim(blackMtAnim);
                }

                // Snap to the overview, then fly to the chosen area's camera pose.
                SmartCamera.Instance.SetPosition(cameraEndTran.position);
                SmartCamera.Instance.SetRotation(cameraEndTran.rotation, Space.World);
                fromCamTrans = cameraEndTran;
                toCamTrans = mapCameraTrans[areaIdx].transform;

                var anim = new PropertyAnimation(UpdateCamera, 1.5f, 0f, Curve.EaseInOut);
                anim.AddAnimationListener(new AnimationEventListener
                {
                    onFinish = evt => OnUnlockAnimPlay1stFinish()
                });
                Bean<UIMan>.Instance.animationMan.AddAnim(anim);
            }
            var main = Bean<UIMan>.Instance.GetWindow<GUIFarmMain>(WindowID.WinFarmMain);
            if (main != null)
            {
                main.HideAllUI();
            }
        }

        /// <summary>
        /// t comes from the animation; Color.Lerp clamps it to 0..1. Example: from alpha 0 to
        /// 200/255, t = 0.5 gives alpha about 0.39.
        /// </summary>
        void UpdateBlackMt(float t)
        {
            if (blackBackMt != null)
            {
                var color = Color.Lerp(fromBlackBack, toBlackBack, t);
                blackBackMt.SetColor("_TintColor", color);
            }
        }

        /// <summary>
        /// Applies one lerped colour to every material in mapMt, so all areas in a phase fade in
        /// step.
        /// </summary>
        void UpdateMapMt(float t)
            {
                if (mapMt != null)
                {
                    var color = Color.Lerp(fromMapMt, toMapMt, t);
                    foreach (var mt in mapMt)
                    {
                        mt.SetColor("_TintColor", color);
                    }
                }
            }

        public void OnUnlockAnimPlay1stFinish()
        {
            var win = Bean<UIMan>.Instance.GetWindow<GUINewFarmUnlock>(WindowID.WinNewFarmUnlock);
            if (win != null)
            {
                win.PlayShowAnim();
            }
        }

        /// <summary>
        /// Only clears the static reference so the next LoadScene creates a fresh instance; nothing
        /// is destroyed here.
        /// </summary>
        public void Close()
        {
            Instance = null;
        }

        /// <summary>
        /// Shows the area when unlocked is true and hides it otherwise; out-of-range indices are
        /// ignored.
        /// </summary>
        public void SetLockAreas(int areaIdx, bool unlocked)
        {
            if (areaIdx < farmAreas.Length && areaIdx >= 0)
            {
                farmAreas[areaIdx].SetActiveEx(unlocked);
            }
        }
        #endregion
        

        #region 通用地图查看

        /// <summary>
        /// Does nothing until both endpoints are set. Example: value 0.5 puts the camera at the
        /// midpoint of the two positions with a halfway rotation; Quaternion.Lerp keeps the result
        /// normalised.
        /// </summary>
        void UpdateCamera(float value)
        {
            if (fromCamTrans == null || toCamTrans == null) return;

            var pos = Vector3.Lerp(fromCamTrans.position, toCamTrans.position, value);
            var rot = Quaternion.Lerp(fromCamTrans.rotation, toCamTrans.rotation, value);

            SmartCamera.Instance.SetPosition(pos);
            SmartCamera.Instance.SetRotation(rot, Space.World);
        }

        void OnFarmAreaShowAnimFinish()
        {
            var win = Bean<UIMan>.Instance.GetWindow<GUIFarmMain>(WindowID.WinFarmMain);
            if (win != null)
            {
                win.On3DMapShowFinished();
            }
        }
        #endregion

        #region 播放第二波解锁动画
        /// <summary>
        /// Reuses fromMapMt and toMapMt as left by PlayMapUnlockAnim (transparent to opaque white).
        /// Without a prior call, both are default clear black and the areas stay invisible.
        /// </summary>
        public void PlayShowFarmUnlockMap2nd(int areaIdx)
        {
            if (areaIdx >= 0 && areaIdx < mapCameraTrans.Length)
            {
                // Pooled list scoped by using; ToArray copies the materials out before it is
                // released.
                using (var matList = TempList<Material>.Alloc())
                {
                    for (int i = 0, count = Bean<FarmMan>.Instance.FarmData.allAreaList.Count; i < count; i++)
                    {
                        var area = Bean<FarmMan>.Instance.FarmData.allAreaList[i];
                        // Only conquered areas reappear; null, locked and unconquered entries stay
                        // hidden.
                        if (area == null || area.State == DataFarmRun.FarmState.FS_LOCKED || area.State == DataFarmRun.FarmState.FS_UNCONQUER)
                        {
                            continue;
                        }

                        // The just-unlocked area already faded in during the first phase, so it is
                        // left out and is no longer in mapMt.
                        if (areaIdx == i)
                        {
                            continue;
                        }

                        farmAreas[i].SetActiveEx(true);
                        var farmAreaRenderer = farmAreas[i].GetComponent<Renderer>();
                        if (farmAreaRenderer)
                        {
                            var mt = farmAreaRenderer.material;
                            // Resets each area to the transparent start before the shared fade
                            // drives it.
                            mt.SetColor("_TintColor", fromMapMt);
                            matList.Add(farmAreaRenderer.material);
                        }
                    }
                    mapMt = matList.ToArray();
                    var mapMtAnim = new PropertyAnimation(UpdateMapMt, 1f, 0f, Curve.EaseInOut);
                    Bean<UIMan>.Instance.animationMan.AddAnim(mapMtAnim);
                }
               
                if (blackBack)
                {
                    blackBackMt = blackBack.material;
                    // Reverse of the first phase: the backdrop fades from 200/255 back to clear.
                    fromBlackBack = new Color(0f, 0f, 0f, 0.78431374f);
                    toBlackBack = new Color(0f, 0f, 0f, 0);
                    blackBackMt.SetColor("_TintColor", fromBlackBack);

                    var blackMtAnim = new PropertyAnimation(UpdateBlackMt, 1f, 0f, Curve.EaseInOut);
                    Bean<UIMan>.Instance.animationMan.AddAnim(blackMtAnim);
                }

                toCamTrans = cameraEndTran;
                fromCamTrans = mapCameraTrans[areaIdx].transform;

                // Same flight as the first phase but reversed, with 0.5 as the third argument
                // instead of 0.
                var anim = new PropertyAnimation(UpdateCamera, 1.5f, 0.5f, Curve.EaseInOut);
                anim.AddAnimationListener(new AnimationEventListener
                {
                    onFinish = evt => OnUnlockAnimPlay2ndFinish()
                });
                Bean<UIMan>.Instance.animationMan.AddAnim(anim);
            }
        }

        /// <summary>
        /// Ends the sequence the same way the show flight does, by telling GUIFarmMain the 3D map
        /// is finished.
        /// </summary>
        void OnUnlockAnimPlay2ndFinish()
        {
            var win = Bean<UIMan>.Instance.GetWindow<GUIFarmMain>(WindowID.WinFarmMain);
            if (win != null)
            {
                win.On3DMapShowFinished();
            }
        }
        #endregion
    }
}
