using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// Keyed by WindowID. When a row omits visibility_3d_camera or weight, the initializers give
	/// NoNeed and 1.
	/// </summary>
	[XmlTypeAttribute("window")]
	public class ConfWindow
	{
		public enum CameraVisibility
		{
			NoNeed,
			ShowAsMuchAsPossible,
			ShowIfVisible,
		}

		/// <summary>
		/// Members take implicit values counting up from 0, so reordering or inserting one changes
		/// the number of every later member.
		/// </summary>
		public enum Occasion
		{
			OCCASION_NONE,
			OCCASION_COMMON,
			OCCASION_BOOT,
			OCCASION_ENTER,
			OCCASION_CREATEROLE,	// 创角界面
			OCCASION_MAIN,
			OCCASION_FIGHT,			// 战斗 UI 的处理
			OCCASION_WEDDING,        // 婚礼窗口
		}

		[ID]
		//平台独一无二的id
		public WindowID id;
		//资源名称(包括目录) Path relative to Bundle
		public string resource;
		//Lua require, if there is no lua related to it, it's ignored.
		[Optional, LuaConf(false)]
		public string lua_require;
		//更换场景时的处理
		public Occasion occasion = Occasion.OCCASION_NONE;
		//是否会遮挡3d摄像机                                          
		[Optional]
		public CameraVisibility visibility_3d_camera = CameraVisibility.NoNeed;
		//权重 （推送类型的滚动消息，无权重才可显示）
		[Optional]
		public int weight = 1;
	}
}
