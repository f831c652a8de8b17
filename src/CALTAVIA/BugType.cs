/*
 * Bug kinds, with one entry: a coin count below zero, at 0.
 */
namespace CALTAVIA
{
	public enum BugType
	{
		CoinLessThanZero = 0,
	}
}
