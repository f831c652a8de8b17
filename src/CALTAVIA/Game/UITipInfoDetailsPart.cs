/*
 * Tip section that shows detail text in a label, tints the label with the caller's color on each
 * refresh, and reports the INFODETAILS part.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;

    public class UITipInfoDetailsPart : UITipPartBase
    {
        public UILabel detailsLabel;

        public override TipPartType PartType { get { return TipPartType.INFODETAILS; } }

        public void OnRefresh(string info, Color color)
        {
            detailsLabel.SetTextEx(info);
            detailsLabel.color = color;
        }
    }
}
