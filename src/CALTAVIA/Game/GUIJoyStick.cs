/*
 * Draws an on-screen stick for the virtual joystick's left axis and, during tutorial steps,
 * animates the stick by itself to show a direction. Each late update reads VirtualJoystick. While
 * the axis is held, the outline moves to the touch point and the center knob follows the drag,
 * clamped to a radius set in OnShow. While a tutorial runs and the axis is free, the knob sweeps
 * toward the requested direction and the tutorial mask's hand follows it. A static object set is
 * shared by all instances: Awake registers this window's hierarchy, starting a tutorial adds the
 * mask and UI root hierarchies, and stopping removes them again.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUIJoyStick : GUIWindow
    {
        /// <summary>
        /// Static and shared by every instance. It holds each registered object plus all of its
        /// descendants, inactive ones included, and adding an object twice leaves one entry.
        /// </summary>
        public static HashSet<UnityEngine.GameObject> GameObjects = new HashSet<UnityEngine.GameObject>();
        /// <summary>
        /// GetComponentsInChildren includes go's own Transform, so go is added a second time by the
        /// loop; the set keeps it once.
        /// </summary>
        public static void AddGameObject(UnityEngine.GameObject go)
        {
            GameObjects.Add(go);
            var ts = go.GetComponentsInChildren<UnityEngine.Transform>(true);
            for (int i = 0; i < ts.Length; i++)
            {
                GameObjects.Add(ts[i].gameObject);
            }
        }
        /// <summary>
        /// A set keeps no counts, so removing a hierarchy also drops objects that were added
        /// through another hierarchy that overlaps it.
        /// </summary>
        public static void RemoveGameObject(UnityEngine.GameObject go)
        {
            GameObjects.Remove(go);
            var ts = go.GetComponentsInChildren<UnityEngine.Transform>(true);
            for (int i = 0; i < ts.Length; i++)
            {
                GameObjects.Remove(ts[i].gameObject);
            }
        }



        void Awake()
        {
            AddGameObject(this.gameObject);
        }

        void OnDestroy()
        {
            // Clears the whole static set, not only this window's objects, so everything
            // registered through AddGameObject is dropped.
            GameObjects.Clear();
        }

        /// <summary>
        /// Command that carries only CmdJoyStick as its id.
        /// </summary>
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdJoyStick) { }
        }

        public UnityEngine.Transform transOutline;
        public UnityEngine.Transform transCenter;

        public UISprite spOutLine;
        public UISprite spCenter;

        /// <summary>
        /// Every joystick tutorial alias points the tutorial at the outline object; any other alias
        /// gets null.
        /// </summary>
        public override UnityEngine.GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "JoyStickUp" || buttonAlias == "JoyStickLeft" || buttonAlias == "JoyStickRight" || buttonAlias == "JoyStickDown" || buttonAlias == "JoyStickStill")
            {
                return transOutline.gameObject;
            }
            return null;
        }

        private UnityEngine.Vector3 _joyStickMoveDir;
        /// <summary>
        /// Maps each alias to a unit direction, with JoyStickStill mapped to zero. Because the knob
        /// offset is direction times progress, a zero direction keeps the knob at the center for
        /// the whole animation. Unknown aliases do nothing.
        /// </summary>
        public override void StartTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "JoyStickUp")
            {
                _StartTutorial(UnityEngine.Vector3.up);
            }
            else if (buttonAlias == "JoyStickLeft")
            {
                _StartTutorial(UnityEngine.Vector3.left);
            }
            else if (buttonAlias == "JoyStickRight")
            {
                _StartTutorial(UnityEngine.Vector3.right);
            }
            else if (buttonAlias == "JoyStickDown")
            {
                _StartTutorial(UnityEngine.Vector3.down);
            }
            else if (buttonAlias == "JoyStickStill")
            {
                _StartTutorial(UnityEngine.Vector3.zero);
            }
        }

        /// <summary>
        /// Any tutorial step action ends the joystick demo, whatever the alias.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            _StopTutorial();
        }

        private bool _showJoyStickTutorial = false;
        private void _StartTutorial(UnityEngine.Vector3 moveDir)
        {
            // When the window is inactive, the flag stays false, so _OnLateUpdate keeps its normal
            // touch-driven behavior.
            if (!gameObject.activeSelf) return;

            _showJoyStickTutorial = true;
            _joyStickMoveDir = moveDir;

            // Progress restarts from a new counter built with 1f, which _OnLateUpdate advances by
            // frame time.
            _tutorialAnimCounter = new Unique.Counter(1f);

            // The demo starts from the stick's resting corner, the same place OnShow puts it.
            transOutline.localPosition = _outlineDefaultPosition;
            transOutline.SetActiveEx(true);

            // The mask and UI root hierarchies are added only when the mask window exists;
            // _StopTutorial undoes this under the same condition.
            var tutorialMask = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
            if (tutorialMask != null)
            {
                AddGameObject(tutorialMask.gameObject);
                var root = Bean<UIMan>.Instance.GetRoot();
                AddGameObject(root.gameObject);
            }
        }

        /// <summary>
        /// Does nothing unless a tutorial is showing, so repeated calls have no effect.
        /// </summary>
        private void _StopTutorial()
        {
            if (_showJoyStickTutorial)
            {
                _showJoyStickTutorial = false;

                var tutorialMask = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
                if (tutorialMask != null)
                {
                    tutorialMask.StopHandMove();
                    RemoveGameObject(tutorialMask.gameObject);
                    var root = Bean<UIMan>.Instance.GetRoot();
                    RemoveGameObject(root.gameObject);
                    // Removing the root hierarchy also removes this window's objects if they sit
                    // under the root, so this window is registered again.
                    AddGameObject(this.gameObject);
                }
            }
        }

        private Counter _tutorialAnimCounter;

        private void _MoveTutorialHand(UnityEngine.Vector3 pos)
        {
            var tutorialMask = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
            if (tutorialMask != null)
            {
                tutorialMask.MoveHand(pos);
            }
        }

        protected override void _OnLateUpdate()
        {
            // The outline is visible while the left axis is held or a tutorial is showing, and
            // hidden otherwise.
            bool active = VirtualJoystick.IsLeftAxisHold();
            transOutline.SetActiveEx(active || _showJoyStickTutorial);
            if (_showJoyStickTutorial)
            {
                // If the player touches the stick during the tutorial, the mask is asked to stop
                // its step instead of the animation running.
                if (VirtualJoystick.IsLeftAxisHold())
                {
                    var tutorialMask = Bean<UIMan>.Instance.GetWindow<GUITutorialMaskSpecial>(WindowID.WinTutorialMaskSpecial);
                    if (tutorialMask != null)
                    {
                        tutorialMask.StopTutorialStep();
                    }
                }
                else
                {
                    // Knob offset equals direction times normalized progress times radius. For
                    // example, with radius 50, progress 0.5 and direction up, the offset is (0,
                    // 25, 0). The hand copies that local position. Resetting the counter once it
                    // is exceeded makes the sweep repeat.
                    transCenter.localPosition = _joyStickMoveDir * _tutorialAnimCounter.CurrentNormalized * _centerHalfSize;
                    _MoveTutorialHand(transCenter.localPosition);
                    if (_tutorialAnimCounter.IsExceed()) _tutorialAnimCounter.Reset();
                    else _tutorialAnimCounter.Increase(UnityEngine.Time.deltaTime);
                }
            }
            else
            {
                // With no hold and no tutorial, the knob stays wherever it was last placed.
                if (!active) return;
                _SetMoveButtonPos_Mobile(VirtualJoystick.GetLeftAxisDirection(), VirtualJoystick.GetLeftAxisPosition());
            }
        }

        /// <summary>
        /// Last axis direction and screen position, cached so the conversions below run only when
        /// the input changes.
        /// </summary>
        private UnityEngine.Vector2 _lastAxisDir;
        private UnityEngine.Vector2 _lastAxisPos;
        private UnityEngine.Camera _uiCamera;

        /// <summary>
        /// Converts screen points through the UI camera. The outline goes to the touch position and
        /// the knob to touch position plus drag. An axis position of zero is treated as rest: the
        /// outline returns to its default spot and the knob to the center.
        /// </summary>
        private void _SetMoveButtonPos_Mobile(UnityEngine.Vector2 axsDir, UnityEngine.Vector2 axisPos)
        {
            // The camera is fetched lazily; if it is still null, nothing moves this frame.
            if (_uiCamera == null) _GetUICamera();
            if (transCenter == null || transOutline == null || _uiCamera == null)
            {
                return;
            }

            // 按钮最终位置
            if (_lastAxisPos != axisPos)
            {

                if (axisPos == UnityEngine.Vector2.zero)
                {
                    transOutline.localPosition = _outlineDefaultPosition;
                }
                else
                {
                    transOutline.position = _uiCamera.ScreenToWorldPoint(axisPos);
                }
                _lastAxisPos = axisPos;
            }

            if (_lastAxisDir != axsDir)
            {
                if (axisPos == UnityEngine.Vector2.zero)
                {
                    transCenter.localPosition = UnityEngine.Vector3.zero;
                }
                else
                {
                    // The knob is placed in world space and then read back in the outline's local
                    // space to be clamped. For example, with radius 50, local (60, 80, 0) has
                    // sqrMagnitude 10000, which is more than 2500, so it becomes (0.6, 0.8) × 50 =
                    // (30, 40, 0).
                    UnityEngine.Vector3 pos = _uiCamera.ScreenToWorldPoint(axisPos + axsDir);
                    transCenter.position = pos;

                    UnityEngine.Vector3 vec = transCenter.localPosition;
                    if (vec.sqrMagnitude > _centerHalfSizeSqr)
                    {
                        vec = vec.normalized * _centerHalfSize;
                    }
                    transCenter.localPosition = vec;
                }
                _lastAxisDir = axsDir;
            }

        }

        /// <summary>
        /// Puts the knob at full radius in the given direction and leaves the outline where it is.
        /// </summary>
        private void _SetMoveButtonPos_PC(UnityEngine.Vector2 axsDir)
        {
            if (transCenter == null || transOutline == null) return;
            transCenter.localPosition = axsDir.normalized * _centerHalfSize;
        }

        /// <summary>
        /// Supplies no animation object for view transitions.
        /// </summary>
        protected override CALTAVIA.Unity.AnimationBase PlayAnimation(UIViewAnimation anim, UnityEngine.Vector3 startPos)
        {
            return null;
        }


        private float _centerHalfSize;
        private float _centerHalfSizeSqr;
        private UnityEngine.Vector2 _outlineDefaultPosition;
        /// <summary>
        /// Computes the outline's default corner from the root's design width and the screen
        /// aspect. For example, manualWidth 1280 on a 1920×1080 screen with a 200×200 outline gives
        /// x = -640 + 240 = -400 and y = -360 + 200 = -160. With a root constraint other than Fit,
        /// or no root, the position keeps its previous value.
        /// </summary>
        protected override void OnInit()
        {
            var uiRoot = Bean<UIMan>.Instance.GetRoot().Root;
            if (uiRoot != null)
            {
                UnityEngine.Vector2 sceenSize = uiRoot.screenSize;
                float rate = sceenSize.x / sceenSize.y;
                if (uiRoot.constraint == UIRoot.Constraint.Fit)
                {
                    _outlineDefaultPosition.x = -0.5f * uiRoot.manualWidth + spOutLine.width * 1.2f;
                    _outlineDefaultPosition.y = -0.5f * uiRoot.manualWidth / rate + spOutLine.height;
                }
                else
                {
                    LogMan.Warning("ui改做法了，摇杆位置可能不正确，@程序");
                }
            }
        }

        /// <summary>
        /// Runs on each show. It turns on the axis region, refreshes the camera, resets both
        /// positions and recomputes the clamp radius; for example, an outline width of 200 and a
        /// center width of 80 give a radius of 60 and a squared radius of 3600.
        /// </summary>
        protected override void OnShow()
        {
            VirtualJoystick.EnableAxisRegion(true);
            _GetUICamera();
            transOutline.localPosition = _outlineDefaultPosition;
            transCenter.localPosition = UnityEngine.Vector3.zero;
            _centerHalfSize = (spOutLine.width - spCenter.width) * 0.5f;
            _centerHalfSizeSqr = _centerHalfSize * _centerHalfSize;
            _showJoyStickTutorial = false;
        }

        protected override void OnBeforeDestroy()
        {
            LogMan.DebugLog("{0} OnBeforeDestroy", this.GetType().Name);
        }


        /// <summary>
        /// Prefers the camera that renders this window's layer and falls back to
        /// UICamera.currentCamera. If neither is found, it stores null and logs an error.
        /// </summary>
        private void _GetUICamera()
        {
            var uiCamToUse = UICamera.FindCameraForLayer(gameObject.layer);
            var currentCamera = UICamera.currentCamera;
            if (uiCamToUse == null && currentCamera != null)
            {
                uiCamToUse = currentCamera.GetComponent<UICamera>();
            }

            if (uiCamToUse != null)
            {
                _uiCamera = uiCamToUse.GetComponent<UnityEngine.Camera>();
            }
            else
            {
                _uiCamera = null;
                LogMan.Error("ui_joy_stick找不到它的UI相机");
            }

        }

        /// <summary>
        /// Turns off the axis region that OnShow turned on.
        /// </summary>
        protected override void OnHide()
        {
            VirtualJoystick.EnableAxisRegion(false);
        }
    }
}
