namespace CALTAVIA
{
	/// <summary>
	/// Where the download of the patch packages stands; kept as an int in the global save, where 0
	/// (a fresh save) is NOT_START. UNKNOW is the answer for a package with no record.
	/// </summary>
	public enum PatchDownloadStatus
	{
		NOT_START,
		ON_GOING,
		PAUSE,
		ON_EXTRACTING,
		EXTRACRTED,
		COMPLETED,
		UNKNOW,
	}
}
