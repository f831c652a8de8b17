/*
 * Regulation panel part tagged INFODETAILS; OnRefresh writes the given detail text into its single
 * label as is.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRegulationInfoDetailsPart : UIRegulationPartBase
    {
        public UILabel                detailsLabel;

        public override RegulationPartType PartType
        {
            get { return RegulationPartType.INFODETAILS; }
        }

        //刷新
        public void OnRefresh(string info)
        {
            detailsLabel.SetTextEx(info);
        }
    }
}
