/*
 * Card view that can be dragged. A drag start on an owned card shows a separate dragCard copy at
 * this card's position and turns off card info. Drag deltas then move that copy, and drag end
 * hides it again. The card itself never moves.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIDragCard:GUICard {
        private bool isDargging = false;
        //卡片移动时效果
        public GUICard dragCard;
        //卡片的配置
        public ConfItem CardConfig
        {
            get
            {
                return confCardItem;
            }
        }
        
        //开始拖动卡片
        private void OnDragStart()
        {
            // Cards with a count of zero never start dragging, so the drag and end handlers do
            // nothing for them.
            var cNum = Bean<ItemMan>.Instance.GetItemCountByID(confCardItem.id);
            if (cNum> 0)
            {
                isDargging = true;
                dragCard.gameObject.SetActiveEx(true);
                dragCard.transform.position = CacheTransform.position;
                dragCard.SetCardInfo(confCardItem);
                bShowCardInfo = false;
            }
        }
        //结束拖动卡片
        private void OnDragEnd()
        {
            if (isDargging)
            {
                bShowCardInfo = true;
                dragCard.gameObject.SetActiveEx(false);
                isDargging = false;
            }
        }
        //拖动卡片
        private void OnDrag(Vector2 delta)
        {
            if (isDargging)
            {
                // The screen-pixel delta is scaled by the UI root's pixelSizeAdjustment so the
                // copy keeps pace with the pointer in UI units.
                CalculateCardPosition(delta*Bean<UIMan>.Instance.GetRoot().Root.pixelSizeAdjustment);
            }
        }

        private void CalculateCardPosition(Vector3 v3)
        {
            var dTrans = dragCard.transform;
            dTrans.localPosition += v3;
        }

        private Collider _collider = null;
        public bool ColliderEnable
        {
            get
            {
                // The collider is looked up on first use and cached; with none attached, the
                // getter returns false and the setter does nothing.
                if (_collider == null) _collider = GetComponent<Collider>();
                if(_collider)
                return _collider.enabled;
                return false;
            }
            set
            {
                if (_collider == null) _collider = GetComponent<Collider>();
                if (_collider) _collider.enabled = value;
            }
        }
    }
}
