using System;

namespace CALTAVIA
{
	/// <summary>
	/// 时间属性。
	/// </summary>
	public class CTimeAttribute : Attribute, IEditorMark
	{
	}
}
