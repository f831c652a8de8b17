namespace CALTAVIA
{
	/// <summary>
	/// Marks a config attribute that the config editor shows on its field.
	/// </summary>
	public interface IEditorMark
	{
	}
}
