using System;
using CALTAVIA;

namespace Metadata
{
	/// <summary>
	/// One named value an AI template puts on its unit's black board at start.
	/// </summary>
	[Serializable]
	public class BlackBoardData
	{
		public string name;
		public BlackBoardValue value;
		public BlackBoardValueType valueType;
	}
}
