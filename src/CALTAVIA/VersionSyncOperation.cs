/*
 * Two version sync operations: Update is zero and so the default, Delete is one.
 */
namespace CALTAVIA
{
	public enum VersionSyncOperation
	{
		Update,
		Delete
	}
}
