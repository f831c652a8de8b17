/*
 * Tip section that shows one description string in its label and reports itself as the DESC part.
 */
namespace CALTAVIA.Game
{
    using UnityEngine;
    using CALTAVIA.Unity;

    public class UITipDescPart : UITipPartBase
    {
        public UILabel descLabel;

        public override TipPartType PartType { get { return TipPartType.DESC; } }

        public void OnRefresh(string desc)
        {
            descLabel.SetTextEx(desc);
        }
    }
}
