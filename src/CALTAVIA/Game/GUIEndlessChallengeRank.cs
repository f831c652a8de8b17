/*
 * Shows the endless-challenge star ranking. On show it subscribes to the ranking manager and
 * requests the star ranking, and each reply fills the list; the handler is removed on hide. Each
 * refresh asks the challenge manager for the player's own rank, showing "--" for 0.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIEndlessChallengeRank : CALTAVIA.Unity.GUIWindow {

        //
        //  Serializable fields
        //

        public CALTAVIA.Unity.UIList   itemList;   //  name=itemList
        public BoxCollider   btnClose;   //  name=btnClose
        public UILabel   labRank;   //  name=labRank
        public UILabel    labDes;

        //
        //  Serializable fields end
        //

        protected override void OnInit ()
		{
			base.OnInit ();
			labDes.SetTextEx (Locale.L ("ui.rankinglist.network.tip"));
			btnClose.OnClick ( () => {
				Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateHide( CmdID.CmdEndlessChallengeRank );
			});
		}

		protected override void OnShow ()
		{
			base.OnShow ();
			// Subscribed before the request is committed, so the reply has a handler.
			Bean<TopRankingListMan>.Instance.onTopRankingListRet += OnTopRankingListRet;
			Bean<TopRankingListMan>.Instance.CommitRankingList (RankingType.RankingEndlessChallengeStar, 0, 0, 0);
		}

		protected override void OnRefresh ()
		{
			base.OnRefresh ();
			Bean< EndlessChallengeMan >.Instance.SetMyRank (r => labRank.SetTextEx (r == 0?"--":Locale.L("ui.endlesschallenge.my.rank", r.ToString())));
		}

		protected override void OnHide ()
		{
			base.OnHide ();
			Bean<TopRankingListMan>.Instance.onTopRankingListRet -= OnTopRankingListRet;
		}

		private void OnTopRankingListRet(List<DataRank> randData ) {
			// Each reply replaces the whole list.
			itemList.SetData (new CALTAVIA.Unity.ListProvider (randData), true);
		}

		public class Cmd : CALTAVIA.Unity.CmdBase {
			public Cmd() : base( CmdID.CmdEndlessChallengeRank ) { }
		}
	}
}
