//------------------------------------------------------------------------------
// NetworkCommitTask.cs
//------------------------------------------------------------------------------

using LANRAREL;

//------------------------------------------------------------------------------

namespace CALTAVIA
{
	/// <summary>
	/// A task that wait for a commit answer.
	/// </summary>
	public abstract class NetworkCommitTask : NetworkTask
	{
		/// <summary>
		/// Always ends the task as rejected, carrying the server's retcode and message. Only if
		/// ErrorMan enables a floating message for that retcode does it also show the formatted
		/// error through VirtualUIMan.
		/// </summary>
		protected virtual void OnErrorInfo(LANRAREL.Realm.ErrorInfo error)
		{
			SetFinishReject(new RejectReason(FFResult.RejectByRetcode, error.retcode, error.msg));
			if (ErrorMan.IsEnabledFloatingMessage(error.retcode))
				Singleton<VirtualUIMan>.Instance.ShowNetworkErrorMessage(ErrorMan.Format(error.retcode, error.msg));
		}
		
		/// <summary>
		/// A dropped answer ends the task as rejected with Net_AnswerDropped.
		/// </summary>
		public override void OnAnswerDropped()
		{
			SetFinishReject(new RejectReason(FFResult.Net_AnswerDropped));
		}

		/// <summary>
		/// Logout cancels the task instead of rejecting it, with Net_UserLogout as the reason.
		/// </summary>
		public override void OnUserLogout()
		{
			Cancel(new RejectReason(FFResult.Net_UserLogout));
		}
	}
}
