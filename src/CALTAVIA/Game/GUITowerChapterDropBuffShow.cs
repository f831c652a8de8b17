/*
 * Window whose only wired behavior is closing. OnInit registers the close button's click, which
 * hides the window through the UI manager's navigation for the drop-buff command instead of
 * deactivating the object.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUITowerChapterDropBuffShow : GUIWindow
    {
        public Collider closeButton;

        public UITransformStatus dropBuffStatus;
        public UISprite[] dropBuffIconSprites;

        protected override void OnInit()
        {
            base.OnInit();

            InitUIEvent();
        }

        void InitUIEvent()
        {
            UIEventUtils.OnClick(closeButton, OnClickCloseButton);
        }

        void OnClickCloseButton()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdTowerChapterDropBuffShow);
        }
    }
}
