/*
 * Two VIP award inherit kinds numbered from one; a default zero matches neither.
 */
namespace CALTAVIA
{
	public enum VIPInheritAwardType
	{
		DirectlyInherit = 1,
		LevelInherit
	}
}
