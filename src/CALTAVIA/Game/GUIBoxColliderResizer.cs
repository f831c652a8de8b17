/*
 * Keeps a BoxCollider's center and size matched to this widget's rectangle. The width and height
 * setters, OnStart and OnAnchor all lead to ResizeTargetCollider. That method converts the
 * widget's world corners into the collider's local space. OnAnchor compares the current world
 * center and size with a snapshot taken after the previous anchor pass, so the collider is only
 * recomputed when one of them changed.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIBoxColliderResizer : UIWidget
    {
        /// <summary>
        /// Collider to resize; when it is null, every resize call returns without doing anything.
        /// </summary>
        [SerializeField] private BoxCollider		targetCollider;
        
        /// <summary>
        /// Snapshot from the last OnStart or OnAnchor; OnAnchor uses it to tell whether the widget
        /// moved or resized since then.
        /// </summary>
        private Vector3                             previousWorldCenter;
        private int                                 previousWidth;
        private int                                 previousHeight;
            
        public new int width
        {
            get { return base.width; }
            set
            {
                // The stored width is read before and after the base setter runs, so the collider
                // is only resized when the assignment actually changed mWidth.
                int oldValue = mWidth;
                
                base.width = value;
                if ( oldValue != mWidth)
                {
                    ResizeTargetCollider();
                }
            }
        }
            
        public new int height
        {
            get { return base.height; }
            set
            {
                int oldValue = mHeight;
                    
                base.height = value;
                if (oldValue != mHeight)
                {
                    ResizeTargetCollider();
                }
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            previousWorldCenter = worldCenter;
            // Seeding the snapshot here means the first OnAnchor only resizes if anchoring changed
            // something after start.
            previousWidth = mWidth;
            previousHeight = mHeight;
            
            // Sizes the collider once at start, whether or not anything has changed yet.
            ResizeTargetCollider();
        }

        protected override void OnAnchor()
        {
            base.OnAnchor();

            if (worldCenter != previousWorldCenter || mWidth != previousWidth || mHeight != previousHeight)
            {
                ResizeTargetCollider();    
            }
        
            // The snapshot is refreshed on every anchor pass, including passes where nothing
            // changed.
            previousWorldCenter = worldCenter;
            previousWidth = mWidth;
            previousHeight = mHeight;
        }

        private void ResizeTargetCollider()
        {
            if (targetCollider == null) return;
            
            Vector3[] worldCorners = this.worldCorners;
            Matrix4x4 worldToLocal = targetCollider.transform.worldToLocalMatrix;

            // NGUI orders worldCorners as bottom-left, top-left, top-right, bottom-right, so
            // indices 0 and 2 are opposite corners. For example, local points (-50,-20,0) and
            // (50,20,0) give size (100,40,0) and center (0,0,0).
            Vector3 localHalfMin = worldToLocal.MultiplyPoint3x4(worldCorners[0]);
            Vector3 localHalfMax = worldToLocal.MultiplyPoint3x4(worldCorners[2]);
            
            Vector3 localTotalDistance = localHalfMax - localHalfMin;
            // Midpoint of the two opposite corners in the collider's local space.
            Vector3 localHalf = localHalfMin + localTotalDistance / 2;
            
            targetCollider.center = localHalf;
            
            targetCollider.size = localTotalDistance;
        }
    }
}
