namespace CALTAVIA.Game
{
	/// <summary>
	/// The pet operations the debug console sends as the id of a pet debug command (key 44). Ids 0
	/// to 3 are the pet list, acquire, rename and train commands TaskDebugCommand queues itself,
	/// so these follow them.
	/// </summary>
	public enum EPetOpType
	{
		OP_UPSTAR = 4,
		OP_PANNING,
		OP_NRETAIN,
		OP_SET_CAPTAIN,
	}
}
