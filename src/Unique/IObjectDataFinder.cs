namespace Unique
{
	/// <summary>
	/// Finds the actor an object reference of AI data names (itself, or a stage unit by type and id).
	/// </summary>
	public interface IObjectDataFinder : IActorFinder
	{
	}
}
