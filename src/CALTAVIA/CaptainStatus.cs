/*
 * Whether a captain is owned: unobtained 0, obtained 1.
 */
namespace CALTAVIA
{
	public enum CaptainStatus
	{
		CAPTAIN_UNOBTAINED,
		CAPTAIN_OBTAINED
	};
}
