/*
 * Ranking row for endless-challenge stars, built on the common top-rank list item.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIEndlessChallengeRankItem : GUICommonTopRankListItem {

		//
		//	Serializable field definitions
		//

		public UILabel field3;		//	name=field3
		public UILabel field4;		//	name=field4
		//
		//	Serializable field definitions end
		//



		protected override bool HookRightItemForData(DataRank d) {
			// Accepts only rows of the endless-challenge star ranking type.
			return d.rankingType == RankingType.RankingEndlessChallengeStar;
		}

		protected override void SetFirstFiledFollowingData (DataRank dataRank)
		{			
			field2.SetTextEx (dataRank.name);
			// An empty extraName shows the localized none text instead.
			field3.SetTextEx (string.IsNullOrEmpty(dataRank.extraName)?Locale.L("ui.rankinglist.none"):dataRank.extraName);
			field4.SetTextEx (dataRank.value);
		}
	}
}
