namespace CALTAVIA
{
	/// <summary>
	/// 功能开启动画的模块: the key of the module open animation table.
	/// </summary>
	public enum OpenAnimModule
	{
	}
}
