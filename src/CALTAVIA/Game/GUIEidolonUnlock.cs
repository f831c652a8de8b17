/*
 * Window shown when a creature is acquired. It displays the creature's coloured name and model
 * and, when the Cmd says so, a line saying it was turned into fragments. OnRefresh reads the
 * creature from the Cmd each time. The info button opens the creature's detail window and closes
 * this one; the blank area only closes it.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEidolonUnlock : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd()
                : base(CmdID.CmdEidolonUnlock) { }
            public DataEidolon Eidolon { get; set; }
            public bool ConvertedToFragments { get; set; }
        }

        [SerializeField]
        UILabel name;
        [SerializeField]
        UILabel converted;
        [SerializeField]
        GUIEidolonModel model;
        [SerializeField]
        Collider btnInfo;
        [SerializeField]
        Collider btnBlank;

        const string ConversionTextTemplateKey = "ui.eidolon.label.acquisition.convert";


        void Start()
        {
            UIEventUtils.OnClick(btnInfo, OnClickBtnInfo);
            UIEventUtils.OnClick(btnBlank, OnClickBtnBlank);
        }

        protected override void OnHide()
        {
            base.OnHide();
            // Destroys the model's demo creature so it does not stay alive after the window is
            // hidden.
            if (model != null)
                model.Clear();
        }

        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            DataEidolon eidolon = cmd.Eidolon;
            if (eidolon == null)
                return;
            name.SetTextEx(eidolon.NameWithColor);
            model.Setup(eidolon);
            // After the model is shown, applies the scale the config sets for this window.
            model.SetScale(eidolon.Conf.proj_model_scale);
            // The conversion label is shown only when the creature became fragments.
            if (cmd.ConvertedToFragments)
                converted.SetTextEx(Locale.L(ConversionTextTemplateKey, eidolon.NameWithColor));
            converted.SetActiveEx(cmd.ConvertedToFragments);
        }

        public void OnClickBtnInfo()
        {
            Cmd cmd = GetCmd<Cmd>();
            // Passes the same creature on to the detail window before this one finishes.
            Bean<UIMan>.Instance.NavigateShow(new GUIEidolon.Cmd { Eidolon = cmd.Eidolon }, null, false, default(Vector3), false);
            Finish(null, false);
        }

        public void OnClickBtnBlank()
        {
            Finish(null, false);
        }
    }
}
