namespace CALTAVIA
{
	/// <summary>
	/// The platforms a fake activity (ConfFakeActivity.access) shows on; the config holds it as a number, no code names a member.
	/// </summary>
	public enum PlatformAccess
	{
	}
}
