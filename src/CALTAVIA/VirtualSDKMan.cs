/*
 * Holds one IVirtualSDK implementation and forwards SDK queries and events to it. Until Init is
 * called, every query returns a neutral value (null, an empty string, 0 or false) and every action
 * does nothing.
 */
using UnityEngine;

using LANRAREL.IO;

namespace CALTAVIA
{
	public class VirtualSDKMan : Singleton<VirtualSDKMan>
	{
        /// <summary>
        /// Null until Init is called; every method below checks it before forwarding.
        /// </summary>
        IVirtualSDK impl;
        /// <summary>
        /// Stores the implementation and calls its OnInit at once; calling Init again sends all
        /// later calls to the new implementation.
        /// </summary>
        public void Init(IVirtualSDK impl)
        {
            this.impl = impl;
            impl.OnInit();
        }

        public SDKInfo GetSDKInfo()
        {
            if (impl == null) return null;
            return impl.GetSDKInfo();
        }

        public string GetSDKChannelName()
        {
            if (impl == null) return string.Empty;
            return impl.GetSDKChannelName();
        }

        public int GetSDKChannelId()
        {
            if (impl == null) return 0;
            return impl.GetSDKChannelId();
        }

        public bool isSDKNeedLogin()
        {
            if (impl == null) return false;
            return impl.isSDKNeedLogin();
        }

        public void OnFirstCharge()
        {
            if (impl != null)
                impl.OnFirstCharge();
        }

        public void OnResourceLoaded()
        {
            if(impl != null) impl.OnResourceLoaded();
        }

        /// <summary>
        /// Returns false when no implementation is set.
        /// </summary>
        public bool IsRalletix()
        {
            if(impl != null) 
                return impl.IsRalletix();
            return false;
        }

        public void ChangeLanguage(string locale)
        {
            if (impl != null)
                impl.ChangeLanguage (locale);
        }

        public void OpenWeb()
        {
            if (impl != null)
                impl.OpenWeb ();
        }
    }

}
