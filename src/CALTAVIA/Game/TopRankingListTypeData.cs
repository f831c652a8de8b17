/*
 * Holds one entry of a ranking-list layout: its description and ranking type, plus the activity,
 * level, folding, selection and disabling flags that the implemented layout interfaces declare.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class TopRankingListTypeData : IUILayoutViewDataWithInactivity, IUILayoutViewDataWithLevel, IUILayoutViewDataFoldable, IUILayoutViewDataSelectable, IUILayoutViewDataDisable
    {
        public string desc;
        public RankingType type;
        public bool isSelect = false;

        public bool Active { get; set; }
        public int Level { get; set; }
        public bool Folding { get; set; }
        public bool DisableFoldOrUnFold { get; set; }
        public bool DisableManualFold { get; set; }
        public int FoldedByUpperLevel { get; set; }
        public bool Selected { get; set; }
        public bool Selectable { get; set; }
        public bool Disabled { get; set; }
    }
}
