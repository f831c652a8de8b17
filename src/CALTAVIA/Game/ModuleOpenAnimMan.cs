/*
 * Shows and clears the module-open animation panel. ShowModuleOpenAnim reads the module's
 * animation config and sends the panel a command filled with its timings, icon, name, target
 * position and finish callback. HideModuleOpenAnim clears the icons of a panel that is open.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class ModuleOpenAnimMan : Bean<ModuleOpenAnimMan>
	{
		/// <summary>
		/// 模块开启动画
		/// </summary>
		/// <param name="module">模块id</param>
		/// <param name="targetPos">动画飞行到的位置</param>
		public void ShowModuleOpenAnim(OpenAnimModule module ,Vector3 targetPos,Action finishBackcall = null)
		{
			ConfModuleOpenAnim moduleOpenAnimConf = Config.Get_E<OpenAnimModule, ConfModuleOpenAnim>(module);
			// No config means no panel, and finishBackcall is never called.
			if (moduleOpenAnimConf==null ) return;
			Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIModuleOpenCommonPanel.Cmd>(new GUIModuleOpenCommonPanel.Cmd(),
				(cmd)=>
				{
					cmd.SetAnimTime(moduleOpenAnimConf.idelDuration,moduleOpenAnimConf.animDuration);
					cmd.SetModuleInfo(moduleOpenAnimConf.moduleIconPath,moduleOpenAnimConf.moduleName,targetPos);
					cmd.SetShowFinished(finishBackcall);
				});
		}

		/// <summary>
		/// 关闭模块开启动画
		/// </summary>
		public void HideModuleOpenAnim()
		{
			var uiModuleOpenPanel = Bean<UIMan>.Instance.GetWindow<GUIModuleOpenCommonPanel>(WindowID.WinModuleOpenCommonPanel);
			// If the window is not open there is nothing to clear.
			if (uiModuleOpenPanel != null)
			{
				uiModuleOpenPanel.ClearModuleIcons();
			}
		}
	}
}
