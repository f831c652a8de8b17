/*
 * Turns clicks on NGUI label hyperlinks into hyperlink actions. Get attaches one listener per
 * label object and makes sure the label has a trigger collider that NGUI resizes to the text. On
 * click, the link text under the hit point is split into a type and a value. If chat messages are
 * clickable and the type is legal, the link is passed to VirtualUIMan.
 */
using UnityEngine;

namespace CALTAVIA.Game{
    //处理label上超链接的点击事件
    public class UILabelEventListener : MonoBehaviour
    {
        public UILabel cachedLabel;

        /// <summary>
        /// Does the same as Get, without returning the listener.
        /// </summary>
        public static void AddCilckEvent(UILabel label)
        {
            Get(label);
        }

        public static UILabelEventListener Get(UILabel label)
        {
            if (label == null)
            {
                return null;
            }
            GameObject go = label.gameObject;
            if (go == null)
            {
                return null;
            }

            UILabelEventListener listener = go.GetComponent<UILabelEventListener>();
            // Repeated calls reuse the existing listener instead of adding a second one.
            if (listener == null) listener = go.AddComponent<UILabelEventListener>();
            listener.cachedLabel = label;
            Collider col = go.GetComponent<Collider>();
            if (col == null)
            {
                col = go.AddComponent<BoxCollider>();
            }

            if (col != null) col.isTrigger = true;
            label.autoResizeBoxCollider = true;
            return listener;
        }

        private ELabelHyperlinkType GetCurrentLabelHyperlinkType(string value)
        {
            if(value == null)
            {
                return ELabelHyperlinkType.None;
            }
            // The first two characters are read as the numeric type, so in "12:abc" the type is
            // 12.
            string head = value.Substring(0,2);
            int result = 0;
            if(int.TryParse(head, out result))
            {
                return (ELabelHyperlinkType)result;
            }
            return ELabelHyperlinkType.None;
        }

        private void OnClick()
        {
            if(cachedLabel != null){
                // The hyperlink is looked up at the world point of NGUI's last raycast hit.
                var url = cachedLabel.GetUrlAtPosition(UICamera.lastHit.point);
                if(!string.IsNullOrEmpty(url)){
                    ELabelHyperlinkType t = GetCurrentLabelHyperlinkType(url);
                    // The parsed number is only trusted after
                    // VirtualUIMan.CheckELabelHyperlinkTypeLegal accepts it.
                    if(ChatHyperlinkTool.CanClickMessage() && VirtualUIMan.CheckELabelHyperlinkTypeLegal(t)){
                        VirtualUIMan.OnClickLabelHyperlink(t, GetCurLabelHyperlinkValue(url));
                        GUIChatListItemInCity ctrl = cachedLabel.GetComponentInParent<GUIChatListItemInCity>();
                        // This is set to true only when the clicked label sits inside a
                        // GUIChatListItemInCity.
                        GUIPublicChatSimple.HasRespondHyperlink = ctrl != null;
                    }
                    
                }
            }
        }

        private string GetCurLabelHyperlinkValue(string value)
        {
            if(string.IsNullOrEmpty(value))
                return "";
            // Skips the two type digits and the character after them, so "12:abc" yields "abc".
            // Links of three characters or fewer yield "".
            if (value.Length <= 3)
                return "";
            return value.Substring(3, value.Length-3);
        }

    }

}
