/*
 * Fills one row of the member ranking list from a DataRank entry. The row shows the rank, the
 * member's name, fight power and points, plus a portrait. The entry's id is looked up in the local
 * user's faction members, and the name, fight power and portrait come from that member record. Any
 * other data type, or an id with no matching member, blanks the row.
 */
using System.Text;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 인 업무->오늘 활약 랭킹 목록 아이템.
	/// </summary>
	public class GUIFactionRoutineDungeonMemberRankingListItem : UIListItem
	{
#pragma warning disable 649
		[SerializeField]
		private UILabel labelRanking;
		[SerializeField]
		private UILabel labelName;
		[SerializeField]
		private UILabel labelFightPower;
		[SerializeField]
		private UILabel labelPoints;
		[SerializeField]
		private UIUnifiedIcon iconPortrait;
#pragma warning restore 649

		/// <summary>
		/// 현재 표시되고 있는 항목 자료.
		/// </summary>
		private DataRank currentlyDisplaying;

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			// The as-cast gives null for data of any other type, and that case is handled just
			// below as an empty row.
			currentlyDisplaying = d as DataRank;
			//--------------------
			if(currentlyDisplaying == null)
			{
				Clear();
				return;
			}
			//--------------------
			// DataRank 안에 저장된 멤버 정보.
			DataFactionMember member = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.Find(currentlyDisplaying.id);
			if(member == null)
			{
				Clear();
				return;
			}
			//-----------------------
			// 아이콘 설정.
			if(iconPortrait != null)
			{
				iconPortrait.Show(FactionUITool.ViewMainHero(member));
			}
			//-----------------------
			// 순위 설정.
			labelRanking.SetTextEx(currentlyDisplaying.rank);
			//-----------------------
			// 멤버 이름 설정.
			labelName.SetTextEx(member.Name);
			//-----------------------
			string formattedString = string.Empty;
			// One pooled builder serves both formatted labels, with Length reset before each so
			// texts do not run together.
			StringBuilder stringBuilder = ObjectPool<StringBuilder>.Alloc();
			//-----------------------
			stringBuilder.Length = 0;
			formattedString = FactionRoutineDungeonStrings.MemberFightPower;
			stringBuilder.AppendFormat(formattedString, member.FightPower);
			labelFightPower.SetTextEx(stringBuilder.ToString());
			//-----------------------
			stringBuilder.Length = 0;
			formattedString = FactionRoutineDungeonStrings.MemberPoints;
			stringBuilder.AppendFormat(formattedString, currentlyDisplaying.value);
			labelPoints.SetTextEx(stringBuilder.ToString());
			ObjectPool<StringBuilder>.Dealloc(stringBuilder);
		}

		/// <summary>
		/// Blanks the labels and portrait but leaves currentlyDisplaying as it was set.
		/// </summary>
		private void Clear()
		{
			labelRanking.SetTextEx(string.Empty);
			labelName.SetTextEx(string.Empty);
			labelFightPower.SetTextEx(string.Empty);
			labelPoints.SetTextEx(string.Empty);
			if(iconPortrait != null)
			{
				iconPortrait.Clear();
			}
		}
	}

}// end of namespace
