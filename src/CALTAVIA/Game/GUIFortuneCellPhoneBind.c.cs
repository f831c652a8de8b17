/*
 * Welfare panel for phone binding. It lists the bind rewards from the award config with id 1 and,
 * on first view, records that the panel was seen and notifies welfare listeners. Its button opens
 * GUICellphoneBindValidate with OnRefresh as the callback, so a successful bind switches the
 * button to its bound, disabled state.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFortuneCellPhoneBind : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdFortuneCellphoneBind) { }
        }

        public UIUnifiedIcon[] bonusIcons;
        public Collider bindBtn;
        public UILabel bindBtnDesc;

        protected override void OnInit()
        {
            bindBtn.OnClick(OnBindBtnClick);
        }

        protected override void OnShow()
        {
            if(!Bean<SettingsMan>.Instance.CellphoneBindViewed) {
                Bean<SettingsMan>.Instance.CellphoneBindViewed = true;
                Bean<ActivityMan>.Instance.BroadCastChangeEventInWelfare();
            }
            // All icons are hidden first so that only as many are shown as the config has bonuses.
            for (int i = 0; i < bonusIcons.Length; i++)
            {
                bonusIcons[i].SetActiveEx(false);
            }
            var cfg = Config.Get<ConfFortuneCellphoneBindAward>(1, true);
            for (int i = 0; i < cfg.bonuses.Length; i++)
            {
                bonusIcons[i].SetActiveEx(true);
                bonusIcons[i].Show(cfg.bonuses[i]).SetCount(cfg.bonuses[i].bonus_count, UIUnifiedIcon.Kth._1);
            }
        }

        protected override void OnRefresh() {
            // While unbound, only the text changes; the button's enabled state is left as it is.
            if(Bean<RoleMan>.Instance.IsCellphoneBind()) {
                bindBtn.SetEnabledEx(false);
                bindBtnDesc.SetTextEx(Locale.L("ui.cellphone.bind.bound.button"));
            } else {
                bindBtnDesc.SetTextEx(Locale.L("ui.cellphone.bind.bind.button"));
            }
        }

        private void OnBindBtnClick() {
            Bean<UIMan>.Instance.NavigateShow(new GUICellphoneBindValidate.CmdCellphoneFortune(OnRefresh));
        }
    }
}
