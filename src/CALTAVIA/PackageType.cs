namespace CALTAVIA
{
	/// <summary>
	/// What a misc patch package holds (its type name in the patch list); None for a name not known.
	/// </summary>
	public enum PackageType
	{
		None,
		BGM,
		Voice,
		Painting,
		Video,
		Animation,
	}
}
