using CALTAVIA.Net;

namespace CALTAVIA.Unity
{
	/// <summary>
	/// Shows the waiting screen while the sync layer asks for the UI to be locked: a Lock (commits
	/// in flight) darkens the screen at once, a LockImmediate (login or reconnect) shows the full
	/// screen network wait; None takes both away.
	/// </summary>
	public class UINetworkLockScreenMan : Bean<UINetworkLockScreenMan>
	{
		private readonly UIWaitingLock commitLock = new UIWaitingLock(UIWaitingLock.Reason.Commit, false);
		private readonly UIWaitingLock networkLock = new UIWaitingLock(UIWaitingLock.Reason.NetworkTaking, false);

		public override void OnInit()
		{
			base.OnInit();
			Bean<SyncLayer>.Instance.OnLockUIChange += OnLockUIChange;
		}

		private void OnLockUIChange(SyncLayer.LockUIState state)
		{
			if (state == SyncLayer.LockUIState.Lock) commitLock.Lock(); else commitLock.Unlock();
			if (state == SyncLayer.LockUIState.LockImmediate) networkLock.Lock(); else networkLock.Unlock();
		}
	}
}
