/*
 * Stores which hero skill is selected, as an index that starts at 0.
 */
using UnityEngine;

using Client.Character;
using Unique;

using CALTAVIA.Unity;


namespace CALTAVIA.Game
{
    public class HeroSkillPaneModel
    {
        public int SelectedHeroSkillIndex = 0;
    }
}
