/*
 * Builds and shows a battle confirmation dialog with a caption, a message, a lineup button, cancel
 * and confirm. Callers set Message and attach handlers, then call Show. The lineup button opens
 * the troop switch dialog for the position type and dungeon id given to the constructor. Cancel
 * and confirm forward to the public events.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class DialogBattleConfirm
	{
		public event EventHandler ClickButtonCancel;
		public event EventHandler ClickButtonConfirm;

		private const string CaptionText = "ui.dialog.battle_confirm.caption";
		private const string ButtonLineupText = "ui.dialog.battle_confirm.button_lineup";
        private BattlePositionType battlePositionType;
        private int battleDungeonId;

		private GUIPresembledDialog.CmdBattleConfirm cmd;

        public DialogBattleConfirm(BattlePositionType battlePositionType, int dungeonId)
        {
            this.battlePositionType = battlePositionType;
            this.battleDungeonId = dungeonId;
        }


		public string Message { get; set; }

		public void Show()
		{
			DialogLabelContent caption = new DialogLabelContent(Locale.L(CaptionText));
			DialogLabelContent text = new DialogLabelContent(this.Message);
			DialogButtonContent buttonLineup = new DialogButtonContent(Locale.L(ButtonLineupText), false, OnClickButtonAdjustLineup);
			// The cancel button receives the ClickButtonCancel delegate as it stands when Show
			// runs, so cancel handlers added after Show are not called. Confirm goes through
			// OnClickButtonConfirm instead, which reads its event at click time.
			DialogButtonContent buttonCancel = new DialogButtonContent(StringConstants.ButtonTextCancel, true, this.ClickButtonCancel);
			DialogButtonContent buttonConfirm = new DialogButtonContent(StringConstants.ButtonTextConfirm, true, this.OnClickButtonConfirm);

			this.cmd = new GUIPresembledDialog.CmdBattleConfirm()
			{
				Contents = new DialogContent[] { caption, buttonLineup, text, buttonCancel, buttonConfirm },
			};
			Bean<UIMan>.Instance.NavigateShow(this.cmd, null);
		}

		private void OnClickButtonAdjustLineup(object sender, EventArgs e)
		{
            HeroTool.OpenSwitchWarTroopDialog(battlePositionType, battleDungeonId, null);		
		}

		private void OnClickButtonConfirm(object sender, EventArgs e)
		{
			if (this.ClickButtonConfirm != null)
			{
				this.ClickButtonConfirm(sender, e);
			}
		}
    }
}
