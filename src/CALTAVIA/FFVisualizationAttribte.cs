using System;

namespace CALTAVIA
{
	/// <summary>
	/// 可视化元素，包括逃跑行为，频道，语音，骑乘模式 打开 关闭等
	/// </summary>
	public class FFVisualizationAttribte : Attribute
	{
		/// <summary>
		/// Marker attribute with no data; only its presence on a member matters.
		/// </summary>
		public FFVisualizationAttribte ()
		{
		}
	}
}
