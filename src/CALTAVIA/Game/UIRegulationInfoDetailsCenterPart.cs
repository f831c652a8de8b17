/*
 * Regulation panel part tagged INFODETAILSCENTER; OnRefresh writes the given detail text into its
 * single label as is.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRegulationInfoDetailsCenterPart : UIRegulationPartBase
    {
        public UILabel                detailsLabel;

        public override RegulationPartType PartType
        {
            get { return RegulationPartType.INFODETAILSCENTER; }
        }

        //刷新
        public void OnRefresh(string info)
        {
            detailsLabel.SetTextEx(info);
        }
    }
}
