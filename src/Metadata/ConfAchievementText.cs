using System;

namespace Metadata
{
	/// <summary>
	/// The text of each kind of sub achievement.
	/// </summary>
	[Serializable]
	public class ConfAchievementText
	{
		[Serializable]
		public class AchievementDescription
		{
			public string text;
			public SubAchievementType type;
		}

		public AchievementDescription[] descriptions;
	}
}
