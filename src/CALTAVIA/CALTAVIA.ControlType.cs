/*
 * Lists the control states a unit can be under.
 */
namespace CALTAVIA {
	public enum ControlType
	{
		/// <summary>
		/// NOCTRL is 0, so an unset ControlType reads as no control.
		/// </summary>
		NOCTRL,
		FREEZE,
		DIZZY,
		CONFUSION,
		ELECTRIFICATION,
		FEAR,
		STUN,
		SILENCE,
		WEAKNESS
	}
}
