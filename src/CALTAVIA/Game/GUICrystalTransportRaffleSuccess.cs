/*
 * A result popup shown after a crystal transport roll, displaying the carrier colour carried in
 * its command. Content is drawn from OnRefresh, not OnShow. Both the close and OK colliders just
 * finish the window.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportRaffleSuccess : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public RaffleColorType raffleColor;
            public Cmd()
                : base(CmdID.CmdCrystalTransportRaffleSuccess)
            {
            }
        }

        public Collider btnClose;
        public Collider btnOk;

        public UISprite spriteCarrier;
        public UISprite spriteCarrierBg;
        public UILabel nameLabel;
        public UILabel infoLabel;

        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(btnClose, OnClickCloseButton);
            UIEventUtils.OnClick(btnOk, OnClickCloseButton);
        }

        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnRefresh()
        {
            RefreshContent();
        }

        private void RefreshContent()
        {
            // Without a command nothing is drawn, and the sprites and labels keep whatever they
            // last showed.
            if (Command != null)
            {
                CarrierSpriteHelp.SetCarrierSprite(spriteCarrier, Command.raffleColor);

                CarrierSpriteHelp.SetCarrierBackgroundSprite(spriteCarrierBg, Command.raffleColor);

                nameLabel.SetTextEx(Locale.L("ui_crystal_transport_target_color",
                    CrystalTransportTool.GetColorString(Command.raffleColor)));
                // The info label is hidden only for an Orange result; every other colour shows it.
                infoLabel.SetActiveEx(Command.raffleColor != RaffleColorType.Orange);
            }
        }

        private void OnClickCloseButton()
        {
            this.Finish();
        }
    }
}
