/*
 * Ban kinds with fixed values: None 0, Login 1, Charge 2.
 */
namespace CALTAVIA
{
	public enum BanType
	{
		None = 0,
		Login = 1,
		Charge = 2
	}
}
