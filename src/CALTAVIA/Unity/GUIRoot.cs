/*
 * Scene component at the top of the UI hierarchy that registers itself with UIMan and holds the
 * shared backdrops, the FPS and performance panels, and a clearing camera. Start publishes the
 * root, hides the lock and darken panels, routes clicks on the lock collider to the architecture
 * manager, and listens for camera switches. UIMan then drives the backdrops through SetDarken and
 * the sortingOrder fields.
 */
using UnityEngine;
using Unique.Cameras;

namespace CALTAVIA.Unity
{
    public class GUIRoot : MonoBehaviour
    {
        public Collider lockBackCollider;
        public UIPanel lockBack;
        public UIPanel darkenBack;
        public UIPanel consoleColliderPanel;
        public Collider consoleCollider;
        public GUIFps fps;
        public GUIPerformance performance;
        public Camera cameraClear;
        private UIRoot uiRoot;
        private bool isDarken;

        /// <summary>
        /// UIMan.SetRoot runs before anything else so that UIMan's static reference points at this
        /// instance; OnDisable clears it again.
        /// </summary>
        protected void Start()
        {
            UIMan.SetRoot(this);
            uiRoot = GetComponent<UIRoot>();
            lockBack.SetActiveEx(false);
            darkenBack.SetActiveEx(false);

            UIEventUtils.ResetOnClick(lockBackCollider);
            UIEventUtils.OnClick(lockBackCollider, OnClickBack);

            SmartCamera.Instance.SetCameraEnabled += OnCameraEnabled;

            // The root panel goes to the lowest sorting order, below every order that UIMan
            // computes as an offset from MinSortingOrder.
            var panel = GetComponent<UIPanel>();
            if (panel != null) panel.sortingOrder = UIDepthMan.MinSortingOrder;
        }

        public UIRoot Root { get { return uiRoot; } }

        protected void OnDisable()
        {
            UIMan.SetRoot(null);
        }

        void OnCameraEnabled(object camera, SetCameraEnabledEventArgs arg)
        {
            // Clear экран при переходе на камеру интерфейса
            if (cameraClear != null) cameraClear.enabled = !arg.WillBeEnabled;
        }

        /// <summary>
        /// The as-cast yields null when the instantiated object is not a GameObject.
        /// </summary>
        public GameObject LoadFromResources(string path)
        {
            var res = Resources.Load(path);
            return Instantiate(res) as GameObject;
        }

        /// <summary>
        /// Forwards the click only when both the UIMan instance and its architectureMan exist.
        /// </summary>
        private void OnClickBack()
        {
            if (Bean<UIMan>.Instance != null && Bean<UIMan>.Instance.architectureMan != null)
                Bean<UIMan>.Instance.architectureMan.ClickLockBack();
        }

        /// <summary>
        /// Only a change in state starts an animation, so repeated calls do not stack fades. The
        /// 0.3 s fade ignores time scale, so it still plays while the game is paused.
        /// </summary>
        public void SetDarken(bool darken)
        {
            if (isDarken != darken)
            {
                isDarken = darken;
                FadeAnimation fade = darken ?
                    FadeAnimation.FadeIn(darkenBack.gameObject, 0.3f) :
                    FadeAnimation.FadeOut(darkenBack.gameObject, 0.3f);
                fade.ignoreTimeScale = true;
                Bean<UIMan>.Instance.animationMan.AddAnim(fade);
            }
        }

        /// <summary>
        /// When the device has no offset record, the current padding is left as it is.
        /// </summary>
        public void SetOffset()
        {
            ConfUIPanelOffset.DeviceRecord screenOption = Os.GetCurrentUIPanelOffset();
            if (screenOption != null)
            {
                uiRoot.screenPadding.x = screenOption.offset_left;
                uiRoot.screenPadding.y = screenOption.offset_top;
            }
        }
    }
}
