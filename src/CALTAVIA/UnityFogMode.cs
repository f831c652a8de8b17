/*
 * Fog modes start at one, so Exponential is 2, ExponentialSquared 3, and zero matches no member.
 */
namespace CALTAVIA
{
	public enum UnityFogMode
	{
		Linear = 1,
		Exponential,
		ExponentialSquared
	}
}
