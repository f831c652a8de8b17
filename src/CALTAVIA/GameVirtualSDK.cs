using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 游戏表现层的 Sdk 接口实现
    /// </summary>
    public class GameVirtualSDK : IVirtualSDK
    {
        /// <summary>
        /// Nothing to set up here.
        /// </summary>
        public void OnInit()
        {

        }

        /// <summary>
        /// 获取当前的 sdk info 信息
        /// </summary>
        /// <returns></returns>
        public SDKInfo GetSDKInfo()
        {
            return SDKMan.Instance.SdkInfo;
        }

        /// <summary>
        /// 获取当前渠道名称
        /// </summary>
        /// <returns></returns>
        public string GetSDKChannelName()
        {
            return SDKMan.Instance.ChannelName;
        }

        /// <summary>
        /// 获取当前渠道 ID
        /// </summary>
        /// <returns></returns>
        public int GetSDKChannelId()
        {
            // Same value as GetSDKInfo().channel.
            return SDKMan.Instance.SdkInfo.channel;
        }

        /// <summary>
        /// 是否需要打开 sdk 登录界面
        /// </summary>
        /// <returns></returns>
        public bool isSDKNeedLogin()
        {
            return SDKMan.Instance.CheckNeedLogin();
        }

        /// <summary>
        /// 玩家首充
        /// </summary>
        public void OnFirstCharge()
        {
            SDKMan.Instance.OnFirstCharge();
        }

        /// <summary>
        /// 标记游戏当前已经加载资源包完成
        /// </summary>
        public void OnResourceLoaded()
        {
            SDKMan.Instance.OnResourceLoaded();
        }

        /// <summary>
        /// 是否为发行商自己的游戏，需要一些特定的逻辑
        /// </summary>
        /// <returns></returns>
        public bool IsRalletix()
        {
            return SDKMan.Instance.IsRalletix();
        }

        /// <summary>
        /// 当前强行修改客户端中的语言环境
        /// </summary>
        /// <param name="locale"></param>
        public void ChangeLanguage(string locale)
        {
            SDKMan.Instance.ChangeLanguage(locale);
        }

        public void OpenWeb()
        {
            // On Oasis the SDK's BBS is shown. Otherwise the in-game web navigator opens at the
            // configured start URL.
            if (SDKMan.Instance.IsOasis())
            {
                SDKMan.Instance.ShowBBS();
            }
            else
            {
                UIMan.Instance.NavigateShow(new CALTAVIA.Game.GUIWebNavigator.Cmd()
                {
                    home = Config.webnavigatorconst.start_url
                });
            }
        }
    }
}
