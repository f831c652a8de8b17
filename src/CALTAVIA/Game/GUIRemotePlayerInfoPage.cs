/*
 * Base class for one page of the remote player info window. The window calls Setup with the
 * player's troop data, which stores it in Player and then calls the protected Setup hook so
 * subclasses can fill their widgets. Show and Hide toggle the serialized root object, and the
 * lifecycle hooks are empty for subclasses to override. CloseWindow raises RequestCloseWindow so
 * the owning window can close itself.
 */
using Log = CALTAVIA.LogMan;

using UnityEngine;
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public abstract class GUIRemotePlayerInfoPage : GUIView
	{
		[SerializeField]
		private GameObject go;

        /// <summary>
        /// 跨服系统的模块名
        /// </summary>
        const ModuleName ModuleXServer = ModuleName.MODULE_NAME_CROSSED_SERVER;

        /// <summary>
        /// 请求关闭当前详情信息窗口
        /// </summary>
        public FFAction<object, EventArgs> RequestCloseWindow {
            get;
            set;
        }

        /// <summary>
        /// 当前详情信息窗口
        /// </summary>
        public GUIShowFriendInfo Window
        {
            get;
            set;
        }

        /// <summary>
        /// 当前主角的数据
        /// </summary>
        protected DataRemotePlayerTroop Player
        { 
            get; private set;
        }

        /// <summary>
        /// 玩家双方是否同服或已解锁连接跨服状态（可达到同跨服务器）
        /// </summary>
        protected bool ServersIdenticalOrConnected {
            // Returns true as soon as both players are on the same server. Otherwise it returns
            // false unless the cross-server module is unlocked, and then true only when
            // Player.HasXedServer. Player must be set through Setup before this is read.
            get {
                bool identical = false;
                bool unlocked = false;
                bool ret = false;

                identical = Bean<ServerMan>.Instance.IsSameServer(Player.PlayerId);

                if(identical)
                {
                    return identical;
                }

                unlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleXServer);

                if(!unlocked)
                {
                    return false;
                }

                ret = identical || unlocked && Player.HasXedServer;

                return ret;
            }
        }

        /// <summary>
        /// 基类接口：当窗体初始化
        /// </summary>
        public virtual void OnWindowInit()
        {
        }

        /// <summary>
        /// 基类接口：当窗体开始显示
        /// </summary>
        public virtual void OnWindowShow()
        {
        }

        /// <summary>
        /// 基类接口：当窗体开始隐藏
        /// </summary>
        public virtual void OnWindowHide()
        {
        }

        /// <summary>
        /// 基类接口：设置页面数据
        /// </summary>
		public virtual void Setup(DataRemotePlayerTroop player)
		{
			// Player is assigned before the hook runs, so subclass Setup overrides can read it.
			this.Player = player;
            this.Setup();
		}

        /// <summary>
        /// 基类接口：清理页面数据
        /// </summary>
        public virtual void Clear()
        {
        }

        /// <summary>
        /// 基类接口：显示页面
        /// </summary>
        public virtual void Show()
        {
            go.SetActiveEx(true);
        }

        /// <summary>
        /// 基类接口：隐藏页面
        /// </summary>
        public virtual void Hide()
        {
            go.SetActiveEx(false);
        }

        /// <summary>
        /// 辅助接口：对当前页面设置数据
        /// </summary>
        protected virtual void Setup()
        {

        }

        /// <summary>
        /// 辅助接口：通知玩家详情信息窗口关闭
        /// </summary>
        protected virtual void CloseWindow()
        {
            // Does nothing when no handler is assigned. The page itself is passed as sender, with
            // empty args.
            if(RequestCloseWindow != null)
            {
                RequestCloseWindow(this, EventArgs.Empty);
            }
        }
    }
}
