/*
 * Tip section holding a single title label that OnRefresh sets, identified as the INFOTITLE part.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;
    public class UITipInfoTitlePart : UITipPartBase
    {
        public UILabel titleLabel;

        public override TipPartType PartType { get { return TipPartType.INFOTITLE; } }

        public void OnRefresh(string title)
        {
            titleLabel.SetTextEx(title);
        }
    }
}
