/*
 * Static helpers for player titles: a comparer for title lists, a comparer that puts the host
 * player first in room lists, name and tooltip text builders that read ConfTitle rows and locale
 * strings, and a check that applies a title to a copy of the main hero to see whether fight power
 * would drop.
 */
using System;
using CALTAVIA;

namespace CALTAVIA
{
	public class TitleTool
	{
		public static int SortForTitleList(DataTitle a, DataTitle b)
		{
			return a.TitleId.CompareTo(b.TitleId);
		}

		/// <summary>
		/// Puts the host first. When both items are the host, a is still ranked first, and any two
		/// non-host items compare equal.
		/// </summary>
		public static int SortRoomItems(DataRoomItem a, DataRoomItem b)
		{
			if (a.playerId.IsHostPlayer)
			{
				return -1;
			}

			if (b.playerId.IsHostPlayer)
			{
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Id 0 means no title and gets its own localized text; an id with no config row yields an
		/// empty string.
		/// </summary>
		public static string GetTitleNameById(int titleId)
		{
			if (titleId == 0)
			{
				return Locale.L("ui.title.player.title.no");
			}
			else
			{
				ConfTitle confInfo = Config.Get<ConfTitle>(titleId, false);
				if (confInfo != null)
				{
					return Locale.L(confInfo.name);
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public static string FormatTitleTipInfo(ConfTitle confTitle)
		{
			string content = "";
			if (confTitle != null)
			{
				content += string.Format("{0}\n", confTitle.Desc);
			}
			return content;
		}

		public static string FormatTitleTipAttrsDetatil(ConfTitle confTitle)
		{
			// The two section headers are added even when confTitle is null; only the attribute
			// lines depend on it.
			string content = Locale.L("ui.title.attr.passive.title");
			if (confTitle != null)
			{
				content += string.Format("{0}\n", AttributesTool.FormatCommonAttrSetPackDesc(confTitle.passive_attrs, false, " ", 1));
			}
			content += Locale.L("ui.title.attr.equiped.title");
			if (confTitle != null)
			{
				content += string.Format("{0}", AttributesTool.FormatCommonAttrSetPackDesc(confTitle.attrs, false, " ", 1));
			}
			return content;
		}

		public static string FormatTitleTipExtraDetail(ConfTitle confTitle)
		{
			string content = "";
			if (confTitle != null)
			{
				if (confTitle.expired)
				{
					content += Locale.L("ui.title.tip.expire.desc.time", TimeUtil.FormatTimeSpanDetailSecondSignificant(confTitle.duration_time));
				}
				else
				{
					content += Locale.L("ui.title.tip.expire.desc.forever");
				}
			}
			return content;
		}

		/// <summary>
		/// Applies the title's attributes to the result of DataHero.Copy and compares fight power
		/// before and after, returning true only on a strict drop. If the copy is null, it logs and
		/// returns false.
		/// </summary>
		public static bool WillTitleEquipGetLowFightPower(int titleId)
		{
			var copy = DataHero.Copy(Bean<HeroMan>.Instance.GetMain());
			if (copy == null)
			{
				LogMan.Log("获得主英雄副本失败");
				return false;
			}
			var old = copy.FightPower;
			copy.ProcessAttributeMessage(FakeTitleAttributeMessage.New(titleId));
			copy.DigestAttributeChanges();
			var delta = copy.FightPower - old;
			return delta < 0;
		}
	}
}
