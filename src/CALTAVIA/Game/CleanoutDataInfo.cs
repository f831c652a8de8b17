/*
 * Holds a CleanoutData value and an EndlessChallengeController together in one plain object.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;	
	public class CleanoutDataInfo
	{
		public CleanoutData cleanData;
		public EndlessChallengeController controller;
	}
}
