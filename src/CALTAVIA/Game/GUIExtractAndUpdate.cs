/*
 * Shows progress of an extract-and-update step. Whoever opens the window supplies a Cmd holding a
 * message and a 0-to-1 progress fraction, and each refresh copies both onto the labels and the
 * optional bar. A contact button, shown only when a config switch allows it, asks the player to
 * confirm and then opens a configured link.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIExtractAndUpdate : GUIWindow
    {
        new public class Cmd : CmdBase
        {
            public string message = null;
            public float process = 0.0f;
            public Cmd() : base(CmdID.CmdExtractAndUpdate)
            {
            }
        }
        public UILabel process = null;
        public UIProgressBar processBar = null;
        public UILabel info = null;
        public GameObject btnContactCustomerServices = null;

        protected override void OnInit()
        {
            UIEventUtils.OnClick(btnContactCustomerServices, OnClickBtnContactCustomerServices);
        }

        protected override void OnShow()
        {
            btnContactCustomerServices.SetActiveEx(AppConfig.functionswitchconst.download_and_login_feecback);
        }

        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (null == cmd)
            {
                return;
            }
            info.SetTextEx(cmd.message);
            // The fraction is shown as a rounded percent: 0.456 becomes 45.6, which rounds to 46%.
            process.SetTextEx(Mathf.RoundToInt(cmd.process * 100) + "%");
            // The progress bar may be left unassigned in the scene, so only it is checked for null
            // before use.
            if (null != processBar)
            {
                processBar.value = cmd.process;
            }
        }

        private void OnClickBtnContactCustomerServices()
        {
            // Clicks are ignored while bundle loading is in progress.
            bool isLoading = Singleton<CALTAVIA.Unity.BundlePathMan>.Instance.IsLoading;
            if (isLoading)
            {
                return;
            }
            Singleton<VirtualUIMan>.Instance.
                ShowYesNoMessage(Locale.L("game.tip"),
                Locale.L("download.contact.custom.services.msg"),
                Locale.L("download.contact.custom.services.yes"),
                Locale.L("download.contact.custom.services.no"),
                delegate (bool openUrl)
                {
                    // Nothing opens when the player declines or when no link is configured.
                    if (openUrl && !string.IsNullOrEmpty(AppConfig.functionswitchconst.contact_customer_services_url))
                    {
                        Singleton<VirtualUIMan>.Instance.OpenUrl(AppConfig.functionswitchconst.contact_customer_services_url);
                    }
                });
        }
    }
}
