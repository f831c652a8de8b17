/*
 * Abstract base for ranking list rows. It casts each item's data to DataRank, shows the rank
 * number and picks a medal and background by rank. Subclasses choose which rankings they accept
 * and fill the remaining fields.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public abstract class GUICommonTopRankListItem : UIListItem
    {
        public UISprite[] rankMedal;                // 前4名，前三名有奖杯
        public UISprite[] itemBGs;
        public UILabel field1;
        public UILabel field2;

        protected abstract void SetFirstFiledFollowingData(DataRank dataRank);
        protected abstract bool HookRightItemForData(DataRank d);
        
        /// <summary>
        /// A non-DataRank object arrives at the hook as null.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return HookRightItemForData(d as DataRank);
        }

        public override void OnItemDataUpdated(int index, object data)
        {
            base.OnItemDataUpdated(index, data);
            // Data is assumed to be a DataRank; anything else leaves d null and fails at the rank
            // read.
            var d = data as DataRank;
            SetFirstFieldData(d.rank);
            SetItemBG(d.rank);
            SetFirstFiledFollowingData(d);
        }

        private void SetFirstFieldData(int rank)
        {
            field1.SetTextEx(rank);
            for (int i = 0; i < rankMedal.Length; i++)
            {
                rankMedal[i].SetActiveEx(false);
            }
            // Medals show only for ranks 1 to 3 that fit the array; rank 2 lights rankMedal[1],
            // while rank 0 or 4 and above show none.
            if (rank < 4 && rank != 0 && rank <= rankMedal.Length)
            {
                rankMedal[rank - 1].SetActiveEx(true);
            }
        }

        private void SetItemBG(int rank)
        {
            // Ranks 1 to 3 get their own background and every rank from 4 up shares the fourth.
            // Example: rank 7 gives idx 3, and rank 0 gives -1, so no background shows.
            var idx = Math.Min(rank, 4) - 1;
            for (int i = 0; i < itemBGs.Length; i++)
            {
                itemBGs[i].SetActiveEx(idx == i);
            }
        }

    }
}
