using System;

namespace CALTAVIA
{
	/// <summary>
	/// 不参与宏开关: marks a config field that keeps its value whatever the macro switches say.
	/// </summary>
	public class NoMacroSwitchAttribute: Attribute
	{
	}
}
