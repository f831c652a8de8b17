using System;
using CALTAVIA;

namespace CALTAVIA
{
	/// <summary>
	/// Tells how to read a blackboard entry; None is 0 for unset.
	/// </summary>
	public enum BlackBoardValueType
	{
		None,
		Float,   //浮点数型
		Object,//关联物体型
		Vector3, //坐标点
		Int,//整数型
	}
}
