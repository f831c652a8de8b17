/*
 * Lists the player's personal faction war battle records. Showing the window asks FactionWarMan
 * for the records and subscribes to their arrival and to the revenge button, which closes the
 * window. Hiding the window unsubscribes both. Arriving records are sorted newest first and handed
 * to the list.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;
	using CALTAVIA.Unity;

	public class GUIFactionWarPersonalRecord : GUIWindow
	{
		public class Cmd : CmdBase
		{
			public Cmd(CmdID id) : base(id) { }
		}

		public class CmdFationWarArea : Cmd
		{
			public CmdFationWarArea() : base(CmdID.CmdFactionWarPersonalRecordsArea) { }
		}

		public class CmdFationWarMap : Cmd
		{
			public CmdFationWarMap() : base(CmdID.CmdFactionWarPersonalRecordsMap) { }
		}

		public UILabel title;
		public Collider closeBtn;
		public UIList battleRecords;

		public Cmd Command { get { return GetCmd<Cmd>(); } }

		protected override void OnInit()
		{
			closeBtn.OnClick(() => Finish());
		}

		protected override void OnShow()
		{
			Bean<FactionWarMan>.Instance.CommitResrcPtPersonalRecords();
			Bean<FactionWarMan>.Instance.OnUpdatePersonalRecords += UpdateWindow;
			Bean<FactionWarMan>.Instance.OnClickRevengeBtn += FinishWindow;
		}

		protected override void OnHide()
		{
			Bean<FactionWarMan>.Instance.OnClickRevengeBtn -= FinishWindow;
			Bean<FactionWarMan>.Instance.OnUpdatePersonalRecords -= UpdateWindow;
		}

		private void FinishWindow()
		{
			Finish();
		}

		private void UpdateWindow(object sender, FactionWarPersonalEventArgs e)
		{
			e.personalRecords.Sort(Compare);
			battleRecords.SetData(new ListProvider(e.personalRecords));
		}

		/// <summary>
		/// Orders by descending time. With lhv.time 100 and rhv.time 200 the result is 100, so the
		/// later record comes first. The time difference is cast to int.
		/// </summary>
		private int Compare(DataFactionWarPersonalRecord lhv, DataFactionWarPersonalRecord rhv)
		{
			return (int)(rhv.time - lhv.time);
		}
	}
}
