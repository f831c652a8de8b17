/*
 * One module button of the bag window. It shows a ConfBagShow's localized name, sprite and
 * indicator hint. A click queues a CmdAutoSelectPage for its module, which the bag window's next
 * refresh runs to open that module's first lit page.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainPackageRightButtonItem : UILayoutViewItem
    {
        public UnityEngine.Collider btn;
        public UnityEngine.GameObject hint;
        public UIToggle toggle;
        public UILabel btnName;
        public UISprite btnSp;
        private ConfBagShow conf;

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            conf = d as ConfBagShow;
            if (conf == null) return;
            btnName.SetTextEx(Locale.L(conf.btn_name));
            SetIndicator();
            btnSp.SetSpriteEx(conf.btn_sprite);
        }

        protected override void OnItemClick()
        {
            Bean<UIMan>.Instance.UpdateCmd<GUIMainPackage.Cmd>(cmd => cmd.autoSelectCmd = new GUIMainPackage.Cmd.CmdAutoSelectPage(conf.bag_module));
        }

        private void SetIndicator()
        {
            hint.SetActiveEx(ItemTool.GetConfBagShowIndicator(conf));
        }
    }
}
