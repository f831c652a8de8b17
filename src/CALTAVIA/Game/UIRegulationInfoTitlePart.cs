/*
 * Regulation panel part tagged INFOTITLE whose OnRefresh sets its one label to the given title.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class UIRegulationInfoTitlePart : UIRegulationPartBase
    {
        public UILabel                titleLabel;

        public override RegulationPartType PartType
        {
            get { return RegulationPartType.INFOTITLE; }
        }

        public void OnRefresh(string title)
        {
            titleLabel.SetTextEx(title);
        }
    }
}
