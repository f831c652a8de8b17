using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// The full-screen picture of the waiting window. Its bundle comes from Config.loadingtexture by
    /// the waiting reason: the Wanmodian login, the first battle and the role creation have their
    /// own picture, every other reason one of common_loading picked at random. The picture is
    /// loaded before the window shows and again when the reason changes to another picture.
    /// </summary>
    public class GUILoadingDynamicTexture : MonoBehaviour
    {
        public UITexture texture;

        private string commonBundle;
        private string wantedBundle;

        public void OnInit()
        {
            commonBundle = null;
            wantedBundle = null;
        }

        /// <summary>
        /// The next show picks its common picture anew.
        /// </summary>
        public void OnHide()
        {
            commonBundle = null;
            wantedBundle = null;
        }

        public void PreloadBeforeShow(IList<IBundleLoadOperation> operations, UIWaitingLock.Reason reason)
        {
            var op = Load(BundleOf(reason));
            if (op != null && operations != null)
                operations.Add(op);
        }

        public void OnRefresh(UIWaitingLock.Reason reason)
        {
            var bundle = BundleOf(reason);
            if (bundle != wantedBundle)
                Load(bundle);
        }

        public void OnBeforeDestroy()
        {
            wantedBundle = null;
            if (texture != null)
                texture.mainTexture = null;
        }

        private IBundleLoadOperation Load(string bundle)
        {
            wantedBundle = bundle;
            if (string.IsNullOrEmpty(bundle))
                return null;
            return Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(bundle, o => OnLoaded(bundle, o));
        }

        private void OnLoaded(string bundle, Object asset)
        {
            // A later reason may have asked for another picture meanwhile.
            if (bundle != wantedBundle || texture == null)
                return;
            var tex = asset as Texture;
            if (tex != null)
                texture.mainTexture = tex;
            else
                LogMan.Warning("GUILoadingDynamicTexture: {0} is not a texture", bundle);
        }

        private string BundleOf(UIWaitingLock.Reason reason)
        {
            var conf = Config.loadingtexture;
            if (conf == null)
                return null;
            string bundle = null;
            switch (reason)
            {
                case UIWaitingLock.Reason.WanmodianLoading:
                    bundle = conf.wanmodian_loading;
                    break;
                case UIWaitingLock.Reason.FirstBattle:
                    bundle = conf.first_battle_loading;
                    break;
                case UIWaitingLock.Reason.CreateRoleLoad:
                    bundle = conf.before_create_role;
                    break;
            }
            if (!string.IsNullOrEmpty(bundle))
                return bundle;
            if (commonBundle == null && conf.common_loading != null && conf.common_loading.Length > 0)
                commonBundle = conf.common_loading[Random.Range(0, conf.common_loading.Length)];
            return commonBundle;
        }
    }
}
