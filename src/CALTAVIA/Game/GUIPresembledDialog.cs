/*
 * Collects command types for preset dialogs. Each is a GUISembleDialog.Cmd bound to its own CmdID,
 * so callers fill Contents and navigate to the matching window.
 */
namespace CALTAVIA.Game
{
    /// <summary>
    /// Adds no behaviour to GUIPresetDialog; it only groups the nested command types.
    /// </summary>
    public class GUIPresembledDialog : GUIPresetDialog
    {
        public new class CmdWaitOrCancel : GUISembleDialog.Cmd
        {
            /// <summary>
            /// The command's only difference from the base is the CmdID that picks the window to
            /// open.
            /// </summary>
            public CmdWaitOrCancel() : base(CmdID.CmdDialogWaitOrCancel) { }
        }

        public new class CmdConsumeItem : GUISembleDialog.Cmd
        {
            public CmdConsumeItem() : base(CmdID.CmdDialogConsumeItem) { }
        }

        public new class CmdConsumeSpecified : GUISembleDialog.Cmd
        {
            public CmdConsumeSpecified() : base(CmdID.CmdDialogConsumeSpecified) { }
        }

        public new class CmdExhaustItem : GUISembleDialog.Cmd
        {
            public CmdExhaustItem() : base(CmdID.CmdDialogExhaustItem) { }
        }

        public new class CmdBattleConfirm : GUISembleDialog.Cmd
        {
            public CmdBattleConfirm() : base(CmdID.CmdDialogBattleConfirm) { }
        }

        public new class CmdMessageWithCaption : GUISembleDialog.Cmd
        {
            public CmdMessageWithCaption() : base(CmdID.CmdDialogMessageWithCaption) { }
        }

        /// <summary>
        /// The faction commands use ids from the faction dialog range, not the CmdDialog ones.
        /// </summary>
        public new class CmdFactionEditRemarks : GUISembleDialog.Cmd
        {
            public CmdFactionEditRemarks() : base(CmdID.CmdFactionDialogEditRemarks) { }
        }

        public new class CmdFactionModifyBulletin : GUISembleDialog.Cmd
        {
            public CmdFactionModifyBulletin() : base(CmdID.CmdFactionDialogModifyBulletin) { }
        }

        public new class CmdFactionModifyName : GUISembleDialog.Cmd
        {
            public CmdFactionModifyName() : base(CmdID.CmdFactionDialogModifyName) { }
        }

        public new class CmdFactionNotice : GUISembleDialog.Cmd
        {
            public CmdFactionNotice() : base(CmdID.CmdFactionDialogSendNotice) { }
        }
    }
}
