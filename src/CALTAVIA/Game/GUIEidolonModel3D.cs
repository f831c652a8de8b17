/*
 * Wraps the model view with two buttons. The demo button plays the next sample motion on click and
 * turns the model on drag. The activate button asks EidolonMan to activate the creature last
 * passed to Setup.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIEidolonModel3D : GUIView
    {
        [SerializeField]
        GUIEidolonModel model;

        [SerializeField]
        Collider btnDemo;

        [SerializeField]
        GameObject activationSign;

        [SerializeField]
        Collider btnActivate;

        [SerializeField]
        UILabel labelActivate;

        const string LabelTextActivated = "ui.eidolon.model.label.activated";

        DataEidolon currentlyDisplaying;

        bool started = false;

        void Start()
        {
            // Keeps the click and drag handlers from being registered twice.
            if (started)
                return;
            started = true;
            UIEventUtils.OnClick(btnActivate, OnClickBtnActivate);
            UIEventUtils.OnClick(btnDemo, OnClickBtnDemo);
            UIEventUtils.OnDrag(btnDemo, OnDragDemo);
        }

        public void OnClickBtnActivate()
        {
            Bean<EidolonMan>.Instance.Activate(currentlyDisplaying);
        }

        public void OnClickBtnDemo()
        {
            if (model != null)
                model.PlayNextAnimClip();
        }

        public void OnDragDemo(Vector2 delta)
        {
            if (model != null)
                model.Rotate(-delta.x);
        }

        public void Setup(DataEidolon eidolon)
        {
            // A null creature leaves the previous display and currentlyDisplaying untouched.
            if (eidolon == null)
                return;
            if (model != null)
                model.Setup(eidolon);
            // Activation is offered only for an unlocked creature that is not yet active; an
            // active creature shows the sign instead.
            btnActivate.SetActiveEx(eidolon.Unlocked && !eidolon.Active);
            activationSign.SetActiveEx(eidolon.Active);

            currentlyDisplaying = eidolon;
        }

        public void Clear()
        {
            model.Clear();
        }
    }
}
