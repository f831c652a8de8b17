/*
 * Holds the scene references for the in-city chat window: its list, buttons, speech control,
 * labels, background and panel, with no behaviour in this class.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIChatInCity : GUIWindow {
        public UIList chatDataItemList;
        public Collider bgButton;
        public Collider spreadButton;
        public Collider settingButton;
        public Collider msgButton;
        public GUIChatSpeechControl speechControl;
        public UIEmoticonLabel testLabel;
        public UISprite chatDataShowBg;
        public UIPanel uilistPanel;
        public UISprite spreadButtonSprite;
        public UIEmoticonLabel testVoiceLabel;
    }
}
