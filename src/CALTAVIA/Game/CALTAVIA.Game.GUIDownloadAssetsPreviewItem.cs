/*
 * Renders one preview entry for the download window: it accepts only PreviewData items and shows
 * the item's texture on the UITexture before handing off to the base update.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIDownloadAssetsPreviewItem : UILayoutViewItem
    {
        public UITexture tex;

        public override bool IsRightItemForData(object d, int level)
        {
            return d != null && d is GUIDownloadAssets.PreviewData;
        }

        protected override void OnItemDataUpdated(int i, object d)
        {

            GUIDownloadAssets.PreviewData data = (GUIDownloadAssets.PreviewData)d;

            tex.mainTexture = data.tex;
            base.OnItemDataUpdated(i, d);
        }
    }
}
