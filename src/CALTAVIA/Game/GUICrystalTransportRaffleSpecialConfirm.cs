/*
 * A confirmation dialog for the special roll, which always targets the Red carrier. On show it
 * fills in the Red carrier sprite and background, the colour name, and a tip with the special
 * income factor as a percentage. It also shows the special cost for the current roll count and the
 * Red bonus icons. OK passes true to Finish and Cancel passes false, so the two buttons differ
 * only in that flag.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUICrystalTransportRaffleSpecialConfirm : GUIWindow
    {
        public UISprite spriteCarrier;
        public UISprite spriteCarrierBg;
        public UILabel nameLabel;
        public UILabel infoLabel;
        public UIUnifiedIcon[] uiAwardIcons;

        public Collider btnCancel;
        public Collider btnOk;

        public GameObject goSpecialCost;
        public UILabel labelSpecialCost;

        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdCrystalTransportRaffleSpecialConfirm)
            {
            }
        }

        private Cmd Command
        {
            get
            {
                return GetCmd<Cmd>();
            }
        }

        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(btnCancel, OnClickCancel);
            UIEventUtils.OnClick(btnOk, OnClickYes);
        }

        protected override void OnShow()
        {
            base.OnShow();

            RefreshContent();
        }

        /// <summary>
        /// Only OnShow calls this, so the cost shown matches the roll count at the moment the
        /// window opens.
        /// </summary>
        private void RefreshContent()
        {
            CarrierSpriteHelp.SetCarrierSprite(spriteCarrier, RaffleColorType.Red);

            CarrierSpriteHelp.SetCarrierBackgroundSprite(spriteCarrierBg, RaffleColorType.Red);
            
            nameLabel.SetTextEx(Locale.L("ui_crystal_transport_target_color", 
                CrystalTransportTool.GetColorString(RaffleColorType.Red)));

            // The factor is multiplied by 100 for display, so a factor of 0.5 appears as 50 in the
            // localized tip.
            infoLabel.SetTextEx(Locale.L("ui_crystal_transport_special_tip", 
                Config.crystaltransportconst.special_income_factor * 100));

            ConfRaffle conf = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport, true);

            // The special cost tier is chosen by how many transport rolls have been made so far,
            // read from the run data.
            labelSpecialCost.SetTextEx(
                conf.GetSpecialCost(Singleton<DataRun>.Instance.crystalTransportData.crystalTransportRollCount)
                .cost_count);

            // Icons map to bonuses by index. With 4 icons and 2 Red bonuses, icons 0 and 1 are
            // shown and icons 2 and 3 are hidden. Null icon slots are skipped without changes.
            if (uiAwardIcons != null && uiAwardIcons.Length > 0)
            {
                ConfBonus[] bonuses = Bean<CrystalTransportMan>.Instance.GetBonusesByColor(RaffleColorType.Red);
                for (int i = 0; i < uiAwardIcons.Length; ++i)
                {
                    if (uiAwardIcons[i] == null)
                        continue;
                    if (bonuses == null || i >= bonuses.Length)
                    {
                        uiAwardIcons[i].SetActiveEx(false);
                        continue;
                    }

                    uiAwardIcons[i].SetActiveEx(true);
                    uiAwardIcons[i].Params.CountDisplayMode = UIUnifiedIcon.CountDisplayMode.xCount;
                    uiAwardIcons[i].Params.ShowTip = true;
                    // Show returns the icon result, and the bonus count is then applied to it in
                    // xCount form.
                    var result = uiAwardIcons[i].Show(bonuses[i]);
                    result.SetCount(bonuses[i].bonus_count, UIUnifiedIcon.Kth._1);
                }
            }
        }

        public void OnClickYes()
        {
            Finish(true);
        }

        public void OnClickCancel()
        {
            Finish(false);
        }
    }
}
