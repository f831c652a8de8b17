/*
 * Turns faction event log records into display text by filling a format template with the log's
 * player name and its numeric or string parameters. Literalize takes a pooled StringBuilder,
 * clears it, lets the subclass append the formatted text, copies the result into log.Text and
 * returns the builder to the pool. Each subclass chooses the template arguments for one kind of
 * event. Most subclasses first check that the parameter arrays are long enough. When a check
 * fails, nothing is appended and log.Text ends up as an empty string. Template, and the three rank
 * templates of the hierarchy literalizer, must be set before Literalize runs.
 */
using System.Text;

namespace CALTAVIA.Game
{
	public abstract class FactionLogLiteralizer
	{
		public string Template { get; set; }

		public void Literalize(DataFactionEventLog log)
		{
			StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
			// A pooled builder may still hold text from its previous user, so it is emptied before
			// this log's text is built.
			sb.Length = 0;
			FillInParams(sb, log);
			// If FillInParams returned early without appending, this stores an empty string rather
			// than leaving the old Text in place.
			log.Text = sb.ToString();
			// The builder goes back to the pool only after ToString has copied its contents, so no
			// reference to it may be kept past this point.
			ObjectPool<StringBuilder>.Dealloc(sb);
		}

		/// <summary>
		/// Implementations append to sb, which arrives empty, and return without appending when the
		/// log lacks the parameters they need.
		/// </summary>
		protected abstract void FillInParams(StringBuilder sb, DataFactionEventLog log);
	}

	public abstract class NameOnlyLogLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			// The template receives the player name as {0}.
			sb.AppendFormat(Template, log.PlayerName);
		}
	}

	public class FactionFoundLogLiteralizer : NameOnlyLogLiteralizer
	{
	}

	public class FactionJoinLogLiteralizer : NameOnlyLogLiteralizer
	{
	}

	public class FactionQuitLogLiteralizer : NameOnlyLogLiteralizer
	{
	}

	public class FactionExpelLogLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.StringParams == null || log.StringParams.Length == 0)
			{
				return;
			}
			// Arguments: {0} is the player name and {1} is the first string parameter.
			sb.AppendFormat(Template, log.PlayerName, log.StringParams[0]);
		}
	}

	public class FactionHierarchyOperationLogLiteralizer : FactionLogLiteralizer
	{
		/// <summary>
		/// The three rank templates are used only for ranks other than Master, which uses the
		/// inherited Template.
		/// </summary>
		public string TemplateViceMaster { get; set; }

		public string TemplateCoutesan { get; set; }

		public string TemplateRegular { get; set; }

		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 1)
			{
				return;
			}
			// The first Int64 parameter holds the member's new rank as a FactionMemberHierarchy
			// value.
			FactionMemberHierarchy factionMemberHierarchy = (FactionMemberHierarchy)log.Int64Params[0];
			if (factionMemberHierarchy == FactionMemberHierarchy.Master)
			{
				sb.AppendFormat(Template, log.PlayerName);
			}
			else
			{
				// A null or empty StringParams leaves the text empty here, like the other
				// guards.
				if (log.StringParams == null || log.StringParams.Length == 0)
				{
					return;
				}
				// Any rank other than Master, ViceMaster or Courtesan falls through to
				// TemplateRegular.
				string format = string.Empty;
				if (factionMemberHierarchy == FactionMemberHierarchy.ViceMaster)
				{
					format = TemplateViceMaster;
				}
				else if (factionMemberHierarchy == FactionMemberHierarchy.Courtesan)
				{
					format = TemplateCoutesan;
				}
				else
				{
					format = TemplateRegular;
				}
				sb.AppendFormat(format, log.PlayerName, log.StringParams[0]);
			}
		}
	}

	public class FactionRenameLogLiteralizer : NameOnlyLogLiteralizer
	{
	}

	public class FactionModifyBadgeLogLiteralizer : NameOnlyLogLiteralizer
	{
	}

	public class FactionModifyBulletinLogLiteralizer : NameOnlyLogLiteralizer
	{
	}

	public class FactionDonationLogLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 1)
			{
				return;
			}
			// The first Int64 parameter is the donation level, which is looked up in the faction
			// donation configuration.
			ConfFactionDonation donationByLevelEnumValue = Bean<FactionMan>.Instance.GetDonationByLevelEnumValue((int)log.Int64Params[0]);
			if (donationByLevelEnumValue == null || donationByLevelEnumValue.costs == null || donationByLevelEnumValue.costs.Length < 1)
			{
				return;
			}
			// The builder is reused as scratch space for the cost text, then cleared again so the
			// final format starts empty.
			sb.Length = 0;
			AppendCost(sb, donationByLevelEnumValue.costs[0]);
			string arg = sb.ToString();
			sb.Length = 0;
			sb.AppendFormat(Template, log.PlayerName, arg);
		}

		private void AppendCost(StringBuilder sb, ConfCost cost)
		{
			// The count and the currency name are appended with no separator between them, e.g. a
			// count of 100 directly followed by the name.
			sb.Append(cost.cost_count);
			sb.Append(Bean<CurrencyMan>.Instance.GetCurrencyName(cost.cost_type));
		}
	}

	public abstract class FactionFacilityEventLogLiteralizer : FactionLogLiteralizer
	{
		/// <summary>
		/// Reads the facility type from the first Int64 parameter and returns its localized name,
		/// or an empty string when the parameter or its configuration entry is missing.
		/// </summary>
		protected virtual string GetFacilityName(DataFactionEventLog log)
		{
			if (log == null || log.Int64Params == null || log.Int64Params.Length < 1)
			{
				return string.Empty;
			}
			ConfFactionFacility facilityByTypeEnumValue = Bean<FactionMan>.Instance.GetFacilityByTypeEnumValue((int)log.Int64Params[0]);
			if (facilityByTypeEnumValue == null)
			{
				return string.Empty;
			}
			return Locale.L(facilityByTypeEnumValue.name);
		}
	}

	public class FactionStartFacilityUpgradingLogLiteralizer : FactionFacilityEventLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 3)
			{
				return;
			}
			// Arguments: {0} is the facility name, and {1} and {2} are the second and third Int64
			// parameters.
			sb.AppendFormat(Template, GetFacilityName(log), log.Int64Params[1], log.Int64Params[2]);
		}
	}

	public class FactionFinishFacilityUpgradingLogLiteralizer : FactionFacilityEventLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 2)
			{
				return;
			}
			// Arguments: {0} is the facility name and {1} is the second Int64 parameter.
			sb.AppendFormat(Template, GetFacilityName(log), log.Int64Params[1]);
		}
	}

	public class FactionLevelUpLogLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 1)
			{
				return;
			}
			// The first Int64 parameter is passed as {0}.
			sb.AppendFormat(Template, log.Int64Params[0]);
		}
	}

	public class FactionWarApplyLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			sb.AppendFormat(Template, log.PlayerName);
		}
	}

	public class FactionWarOccupyCityLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 3)
			{
				return;
			}
			// The first three Int64 parameters are the area type and two further values that
			// together identify the city. Arguments: {0} is the player name and {1} is the city
			// name.
			sb.AppendFormat(Template, log.PlayerName, Bean<FactionWarMan>.Instance.GetCityName((FactionWarAreaType)log.Int64Params[0], log.Int64Params[1], log.Int64Params[2]));
		}
	}

	public class FactionWarLoseCityLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 3)
			{
				return;
			}
			// The arguments come in the reverse order of the occupy case: {0} is the city name and
			// {1} is the player name.
			sb.AppendFormat(Template, Bean<FactionWarMan>.Instance.GetCityName((FactionWarAreaType)log.Int64Params[0], log.Int64Params[1], log.Int64Params[2]), log.PlayerName);
		}
	}

	public class FactionRoutineDungeonSettingsLogLiteralizer : FactionLogLiteralizer
	{
		protected override void FillInParams(StringBuilder sb, DataFactionEventLog log)
		{
			if (log.Int64Params == null || log.Int64Params.Length < 1)
			{
				return;
			}
			int num = (int)log.Int64Params[0];
			// A value of 1 selects the current-chapter text, and any other value selects the
			// previous-chapter text.
			string arg = ((num != 1) ? FactionRoutineDungeonStrings.SettingsPreviousChapter : FactionRoutineDungeonStrings.SettingsCurrentChapter);
			sb.AppendFormat(Template, log.PlayerName, arg);
		}
	}
}
