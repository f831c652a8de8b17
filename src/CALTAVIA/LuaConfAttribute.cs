using System;

namespace CALTAVIA
{
	/// <summary>
	/// 生成lua属性配置; luaOnly: 只生成lua属性配置，不生成c#属性配置
	/// </summary>
	public class LuaConfAttribute: Attribute
	{
		public bool luaOnly;

		public LuaConfAttribute (bool luaOnly)
		{
			this.luaOnly = luaOnly;
		}
	}
}
