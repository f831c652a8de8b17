/*
 * Gadget state switching: step forward or back unless mid-transition, jump to a state id, or gate
 * whether changes happen.
 */
namespace Client.StageUnits
{
	public interface IGadgetState
	{
		void ChangeStateIfNotTransiting(bool forward);
		void ChangeState(int targetStateID);
		void EnableChangeState(bool enabel);
		bool CanChangeState();
	}
}
