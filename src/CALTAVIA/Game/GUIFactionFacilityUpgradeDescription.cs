/*
 * Fills the upgrade window's description panel with the facility's name, its current level and
 * description, and its next level and description. One pooled StringBuilder formats both level
 * texts and is reset by setting Length to 0 before each use. At max level the next-level labels
 * are emptied instead of filled.
 */
using CALTAVIA.Unity;
using System.Text;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIFactionFacilityUpgradeDescription : GUIView
	{
		[SerializeField] UILabel labelName;
		[SerializeField] UILabel labelLevelBefore;
		[SerializeField] UILabel labelLevelAfter;
		[SerializeField] UILabel labelDescBefore;
		[SerializeField] UILabel labelDescAfter;

		public void Setup(DataFactionFacility facility)
		{
            labelName.SetTextEx(facility.Name);

            var sb = ObjectPool<StringBuilder>.Alloc();
			sb.Length = 0;
            sb.AppendFormat(FactionStrings.Facilities.CurrentLevel, facility.Level);
			labelLevelBefore.SetTextEx(sb.ToString());
            labelDescBefore.SetTextEx(facility.CurrentLevelDescription.L());

            sb.Length = 0;
            // At max level the "after" labels are cleared so no text from an earlier setup
            // remains.
            if(facility.IsMaxLevel)
            {
                labelLevelAfter.SetTextEx(string.Empty);
                labelDescAfter.SetTextEx(string.Empty);
            }
            else
            {
                // The next level is the current level plus one, so a level 4 facility shows level
                // 5 here.
                sb.AppendFormat(FactionStrings.Facilities.NextLevel, facility.Level + 1);
                labelLevelAfter.SetTextEx(sb.ToString());
                labelDescAfter.SetTextEx(facility.NextLevelDescription.L());
                sb.Length = 0;
            }

            // The builder goes back to the pool on both paths, after its last use.
            ObjectPool<StringBuilder>.Dealloc(sb);
		}
	}
}
