using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// One row per command, keyed by id. children and requires start as empty arrays, so a row that
	/// leaves them out never yields null.
	/// </summary>
	[XmlTypeAttribute("cmd")]
	public class ConfCmd
	{
		public enum Category
		{
			Group,
			Stack,
			Window,
		}
		//command id
		[ID]
		public CmdID id;		
		//window id, 只在Cmd 类型为Window时适用
		[Optional]
		public WindowID window_id;
		//command 类型
		public Category category;
		//背后的UI是否要被Lock cache time 因为UI栈的缘故
		[Optional]
		public bool lock_back = false;
		//背后UI是否需要变暗,对整个Command起作用, Load出来的所有窗口都会变暗
		[Optional]
		public bool darken_back = false;
		//是否允许打开同一个cmd多个实例
		[Optional]
		public bool allow_multi_instances = false;
		//子Command, Group类型时才可能会有，  只有当本身是Window类型时才起作用
		[Optional]
        public CmdID[] children = new CmdID[0];
		//只有当本command中的子command全部关闭后，本cmd才允许被关闭
		[Optional]
		public CmdID[] requires = new CmdID[0];
		//点击窗口空白处能关闭窗口
		[Optional]
		public bool click_back_to_close = true;
		// 可以系统滚动消息
		[Optional]
		public bool allow_roll_message = true;
		//窗口可否用ESC关闭
		[Optional]
		public Escape navigation_escape = Escape.Default;
		//窗口子窗口(自定义)是否能用ESC关闭
		[Optional]
		public Escape children_navigation_escape = Escape.Default;
		/// <summary>
		/// Default is the initial value of both escape fields, so rows that omit them keep it.
		/// </summary>
		public enum Escape
		{
			Default,
			//前端通过UI栈 判断
			Enable,
			//永远不能被ESC 关闭
			Disable,
		}
	}
}
