namespace CALTAVIA
{
	/// <summary>
	/// Whom a treasure plunder targets (ConfTreasurePlunderProbability): another role or a robot.
	/// </summary>
	public enum PlunderType
	{
		Role,
		Robot,
	}
}
