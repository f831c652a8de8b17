/*
 * Saves and restores a UIRect's four anchors and its GameObject's active flag as one serializable
 * status entry. CreateDefaultStatus reads the attached UIRect into a new RectStatus. ApplyStatus
 * writes the stored values back onto a given object and asks its UIRect to recompute. UpdateAnchor
 * copies target, relative and absolute into an existing AnchorPoint, so a status and a rect never
 * share anchor objects.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 用于保存控件位置以及是否激活
    /// </summary>
    [RequireComponent(typeof(UIRect))]
    public class UIRectStatus : UIStatus<UIRectStatus.RectStatus>
    {
        protected override UIRectStatus.RectStatus CreateDefaultStatus()
        {
            UIRect rect = GetComponent<UIRect>();
            // Returns null when no UIRect is found on this object, so no status is created.
            if (rect == null)
                return null;
            RectStatus status = new RectStatus()
            {
                activeSelf = this.gameObject.activeSelf
            };
            // The destination is the RectStatus's own anchors, so later changes to the rect leave
            // the saved status unchanged.
            RectStatus.UpdateAnchor(status.leftAnchor, rect.leftAnchor);
            RectStatus.UpdateAnchor(status.rightAnchor, rect.rightAnchor);
            RectStatus.UpdateAnchor(status.topAnchor, rect.topAnchor);
            RectStatus.UpdateAnchor(status.bottomAnchor, rect.bottomAnchor);
            return status;
        }

        [Serializable]
        public class RectStatus : UIStatusData
        {
            public bool activeSelf;
            public UIRect.AnchorPoint leftAnchor;
            public UIRect.AnchorPoint rightAnchor;
            public UIRect.AnchorPoint topAnchor;
            public UIRect.AnchorPoint bottomAnchor;

            /// <summary>
            /// All four anchors are allocated here so UpdateAnchor always has a destination to
            /// write into.
            /// </summary>
            public RectStatus()
            {
                leftAnchor = new UIRect.AnchorPoint();
                rightAnchor = new UIRect.AnchorPoint();
                topAnchor = new UIRect.AnchorPoint();
                bottomAnchor = new UIRect.AnchorPoint();
            }

            public override void ApplyStatus(GameObject go)
            {
                if (go != null)
                {
                    go.SetActive(activeSelf);
                    UIRect rect = go.GetComponent<UIRect>();
                    // The direction is reversed from CreateDefaultStatus: the rect's anchors are
                    // now written from the stored values.
                    UpdateAnchor(rect.leftAnchor, this.leftAnchor);
                    UpdateAnchor(rect.rightAnchor, this.rightAnchor);
                    UpdateAnchor(rect.topAnchor, this.topAnchor);
                    UpdateAnchor(rect.bottomAnchor, this.bottomAnchor);
                    // This runs only after all four anchors are restored, so the rect recalculates
                    // from a complete set.
                    rect.UpdateAnchors();
                }
            }

            public static void UpdateAnchor(UIRect.AnchorPoint point, UIRect.AnchorPoint source)
            {
                point.target = source.target;
                point.relative = source.relative;
                point.absolute = source.absolute;
            }
        }
    }
}
