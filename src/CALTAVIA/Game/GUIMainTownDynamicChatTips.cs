/*
 * Holds the background sprite, emoticon label and widget used for a chat tip.
 */
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
    public class GUIMainTownDynamicChatTips : MonoBehaviour
    {
        public UISprite chatBg;
        public UIEmoticonLabel chatLabel;
        public UIWidget chatGo;
    }
}
