/*
 * Maps each ranking category to a lazily created singleton that labels the outer ranking list's
 * columns and fills them. Create switches on the RankingType and returns
 * CommonRankingType<X>.Instance for the matching subclass X. The first access builds X, whose
 * constructor passes its own RankingType up to the base constructor, which reads four localized
 * column titles from the config row for that type. Callers then read titles through GetFieldName
 * and hand each DataRank record to SetLastThreeFieldsValue, which chooses the values for the last
 * three columns and passes them to the caller's DoSet callback. Subclasses differ only in which
 * record fields, lookups or formats they feed into those three columns.
 */
using System;
using Unique;

namespace CALTAVIA
{
	/// <summary>
	/// Holds only the static Create method and is never instantiated itself, being abstract.
	/// </summary>
	public abstract class RankingTypeFactory
	{
		/// <summary>
		/// Returns the shared IOutterRankingType for a ranking category. Repeated calls with the
		/// same type return the same object, because each branch goes through that subclass's
		/// Instance property. An enum value with no case here is logged as an error and yields
		/// null, so callers must handle a null result.
		/// </summary>
		public static IOutterRankingType Create(RankingType type)
		{
			switch (type)
			{
				case RankingType.RankingArena:
					// Each branch returns the subclass singleton typed as the subclass. It
					// converts to IOutterRankingType because the subclass derives from
					// CommonRankingType of itself, which implements the interface.
					return CommonRankingType<RankingArena>.Instance;
				case RankingType.RankingCaptain:
					return CommonRankingType<RankingCaptain>.Instance;
				case RankingType.RankingDungeonStar:
					return CommonRankingType<RankingDungeonStar>.Instance;
				case RankingType.RankingFaction:
					return CommonRankingType<RankingFaction>.Instance;
				case RankingType.RankingLevel:
					return CommonRankingType<RankingLevel>.Instance;
				case RankingType.RankingPower:
					return CommonRankingType<RankingPower>.Instance;
				case RankingType.RankingTower:
					return CommonRankingType<RankingTower>.Instance;
				case RankingType.RankingCrossServerBattleAsync:
					return CommonRankingType<RankingCrossServerBattleAsync>.Instance;
				case RankingType.RankingHeroFightPower:
					return CommonRankingType<RankingHeroFightPower>.Instance;
				case RankingType.RankingCrystalTransport:
					return CommonRankingType<RankingCrystalTransport>.Instance;
				case RankingType.RankingFactionBoss:
					return CommonRankingType<RankingFactionBoss>.Instance;
				case RankingType.RankingFactionBossMemberPerformance:
					return CommonRankingType<RankingFactionBossMemberPerformance>.Instance;
				case RankingType.RankingHeroTrial:
					return CommonRankingType<RankingHeroTrial>.Instance;
				case RankingType.RankingStock:
					return CommonRankingType<RankingStock>.Instance;
				// Here and in a few later cases the class name is spelled differently from the
				// enum member it serves, so searching by one name will not find the other.
				case RankingType.RankingFactionWarPlayerTodayScore:
					return CommonRankingType<RankingFacionWarPlayerScoreTodayScore>.Instance;
				case RankingType.RankingFactionWarPlayerAccumulateScore:
					return CommonRankingType<RankingFacionWarPlayerScoreAccumulateScore>.Instance;
				case RankingType.RankingFactionWarFactionAccumulateScore:
					return CommonRankingType<RankingFacionWarFactionScoreAccumulateScore>.Instance;
				case RankingType.RankingFlowerSentTotal:
					return CommonRankingType<RankingFlowerSentTotal>.Instance;
				case RankingType.RankingFlowerSentWeekly:
					return CommonRankingType<RankingFlowerSendWeekly>.Instance;
				case RankingType.RankingFlowerReceivedTotal:
					return CommonRankingType<RankingFlowerReceivedTotal>.Instance;
				case RankingType.RankingFlowerReceivedWeekly:
					return CommonRankingType<RankingFlowerReceivedWeekly>.Instance;
				case RankingType.RankingCaptainPrestige1:
					return CommonRankingType<RankingCaptainPrestige1>.Instance;
				case RankingType.RankingCaptainPrestige2:
					return CommonRankingType<RankingCaptainPrestige2>.Instance;
				case RankingType.RankingCaptainPrestige3:
					return CommonRankingType<RankingCaptainPrestige3>.Instance;
				case RankingType.RankingCaptainPrestige4:
					return CommonRankingType<RankingCaptainPrestige4>.Instance;
				case RankingType.RankingTopArena:
					return CommonRankingType<RankingTopArena>.Instance;
				case RankingType.RankingGemScore:
					return CommonRankingType<RankingGemScore>.Instance;
				case RankingType.RankingEquipmentScore:
					return CommonRankingType<RankingEquipmentScore>.Instance;
				case RankingType.RankingPotentialScore:
					return CommonRankingType<RankingPotentialScore>.Instance;
				case RankingType.RankingWorldGemScore:
					return CommonRankingType<RankingWorldGemScore>.Instance;
				case RankingType.RankingWorldEquipmentScore:
					return CommonRankingType<RankingWorldEquipmentScore>.Instance;
				case RankingType.RankingWroldPotentialScore:
					return CommonRankingType<RankingWorldPotentialScore>.Instance;
				case RankingType.RankingWorldPower:
					return CommonRankingType<RankingWorldPower>.Instance;
				case RankingType.RankingWorldLevel:
					return CommonRankingType<RankingWorldLevel>.Instance;
				case RankingType.RankingWorldHeroFightPower:
					return CommonRankingType<RankingWorldHeroFightPower>.Instance;
				case RankingType.RankingWorldFactionFightPower:
					return CommonRankingType<RankingWorldFactionFightPower>.Instance;
				case RankingType.RankingWorldCrystalTransport:
					return CommonRankingType<RankingWorldCrystalTransport>.Instance;
				case RankingType.RankingWorldFlowerSentTotal:
					return CommonRankingType<RankingWorldFlowerSentTotal>.Instance;
				case RankingType.RankingWorldFlowerReceivedTotal:
					return CommonRankingType<RankingWorldFlowerReceivedTotal>.Instance;
				case RankingType.RankingWorldCaptainPrestigeTotal:
					return CommonRankingType<RankingWorldCaptainPrestigeTotal>.Instance;
				case RankingType.RankingWorldCaptainPrestige1:
					return CommonRankingType<RankingWorldCaptainPrestige1>.Instance;
				case RankingType.RankingWorldCaptainPrestige2:
					return CommonRankingType<RankingWorldCaptainPrestige2>.Instance;
				case RankingType.RankingWorldCaptainPrestige3:
					return CommonRankingType<RankingWorldCaptainPrestige3>.Instance;
				case RankingType.RankingWorldCaptainPrestige4:
					return CommonRankingType<RankingWorldCaptainPrestige4>.Instance;
				// Any RankingType value without a case lands here and produces null rather than an
				// exception.
				default:
					LogMan.Error("ranking type is {0}", type);
					return null;
			}
		}
	}

	/// <summary>
	/// Generic base that gives each concrete ranking class T its own singleton through the
	/// curiously recurring pattern. Because T derives from CommonRankingType&lt;T&gt;, the static
	/// instance field is separate per T. The new() constraint lets Instance build T without
	/// arguments, which is why each subclass shown has a parameterless constructor that forwards
	/// its RankingType to the base.
	/// </summary>
	public abstract class CommonRankingType<T>: IOutterRankingType where T : new()
	{
		/// <summary>
		/// Static fields of a generic class exist once per closed type, so
		/// CommonRankingType&lt;RankingArena&gt; and CommonRankingType&lt;RankingTower&gt; hold
		/// different instances here.
		/// </summary>
		private static T instance;
		/// <summary>
		/// Localized titles for the four outer columns, filled once in the constructor; only
		/// indices 0 to 3 are valid.
		/// </summary>
		protected string[] fieldNames = new string[4];

		/// <summary>
		/// Runs when Instance first creates T. Looks up the ConfRankingListSubItem row for the
		/// given type and localizes the first four outerFieldNames entries, so that config list
		/// must have at least four entries or the indexing throws.
		/// </summary>
		public CommonRankingType(RankingType type)
		{
			for (int i = 0; i < 4; i ++)
			{
				// The config row is fetched again on each of the four passes; only the localized
				// text is kept.
				this.fieldNames[i] = Locale.L(Config.Get_E<RankingType, ConfRankingListSubItem>(type, true).outerFieldNames[i]);
			}
		}

		/// <summary>
		/// Creates T on the first read and caches it in the static field, so every later read
		/// returns the same object.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (instance == null)
					instance = new T();
				return instance;
			}
		}

		/// <summary>
		/// Returns a title built in the constructor; an index outside 0 to 3 makes the array access
		/// throw IndexOutOfRangeException.
		/// </summary>
		public string GetFieldName(int index)
		{
			return this.fieldNames[index];
		}

		/// <summary>
		/// Default column fill for subclasses that do not override it: name and extraName become
		/// null when empty, and the numeric value goes last. DoSet receives the three values in
		/// column order, so swapping arguments changes what each column shows.
		/// </summary>
		public virtual void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}

	public class RankingArena: CommonRankingType<RankingArena>
	{
		public RankingArena(): base(RankingType.RankingArena)
		{

		}

		/// <summary>
		/// Unlike the default, passes name as is even when empty, and shows value1 instead of value
		/// in the last column.
		/// </summary>
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value1);
		}
	}
	public class RankingCaptain: CommonRankingType<RankingCaptain>
	{
		public RankingCaptain(): base(RankingType.RankingCaptain)
		{

		}

		/// <summary>
		/// Passes name without turning an empty string into null; otherwise matches the default
		/// fill.
		/// </summary>
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingPower : CommonRankingType<RankingPower>
	{
		public RankingPower() : base(RankingType.RankingPower)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingLevel : CommonRankingType<RankingLevel>
	{
		public RankingLevel() : base(RankingType.RankingLevel)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingTower : CommonRankingType<RankingTower>
	{
		public RankingTower() : base(RankingType.RankingTower)
		{

		}

		/// <summary>
		/// Same raw-name handling as the captain ranking.
		/// </summary>
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingFaction : CommonRankingType<RankingFaction>
	{
		public RankingFaction() : base(RankingType.RankingFaction)
		{

		}

		/// <summary>
		/// The middle column shows the record's level instead of extraName, so these rows pass a
		/// number rather than text there.
		/// </summary>
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.level, record.value);
		}
	}
	public class RankingDungeonStar : CommonRankingType<RankingDungeonStar>
	{
		public RankingDungeonStar() : base(RankingType.RankingDungeonStar)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	/// <summary>
	/// Has no override, so its rows use the inherited default fill.
	/// </summary>
	public class RankingCrossServerBattleAsync : CommonRankingType<RankingCrossServerBattleAsync>
	{
		public RankingCrossServerBattleAsync() : base(RankingType.RankingCrossServerBattleAsync)
		{

		}
	}
	public class RankingHeroFightPower : CommonRankingType<RankingHeroFightPower>
	{
		public RankingHeroFightPower() : base(RankingType.RankingHeroFightPower)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingCrystalTransport : CommonRankingType<RankingCrystalTransport>
	{
		public RankingCrystalTransport() : base(RankingType.RankingCrystalTransport)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			// As in the faction ranking, the middle column is record.level.
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.level, record.value);
		}
	}
	public class RankingFactionBoss: CommonRankingType<RankingFactionBoss>
	{
		public RankingFactionBoss() : base(RankingType.RankingFactionBoss)
		{
			
		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingFactionBossMemberPerformance: CommonRankingType<RankingFactionBossMemberPerformance>
	{
		public RankingFactionBossMemberPerformance() : base(RankingType.RankingFactionBossMemberPerformance)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			// The middle column is value1 and the last column is value.
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.value1, record.value);
		}
	}

	public class RankingHeroTrial : CommonRankingType<RankingHeroTrial>
	{
		public RankingHeroTrial() : base(RankingType.RankingHeroTrial)
		{

		}

		/// <summary>
		/// Shows the stage reached instead of a raw number. value is used as a ConfHeroTrialLevel
		/// id, that row's chapter_id leads to the chapter row, and the text is chapter_count, a
		/// dash, and the last decimal digit of level_id.
		/// </summary>
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var heroTrialLevelInfo = Config.Get<ConfHeroTrialLevel>((int)record.value, true);
			ConfHeroTrialChapter heroTrialChapterInfo = null;
			// When the level row is missing, the chapter lookup is skipped and the chapter stays
			// null, so the single check below covers both rows.
			if(heroTrialLevelInfo != null)
				heroTrialChapterInfo = Config.Get<ConfHeroTrialChapter>(heroTrialLevelInfo.chapter_id, true);
			// Example: level_id 1023 in a chapter whose chapter_count is 4 yields "4-3". If either
			// row is missing, the column shows "---" instead.
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, (heroTrialLevelInfo != null && heroTrialChapterInfo != null) ? string.Format("{0}-{1}", heroTrialChapterInfo.chapter_count.ToString(), (heroTrialLevelInfo.level_id % 10).ToString()) : "---");
		}
	}

	public class RankingStock: CommonRankingType<RankingStock>
	{
		public RankingStock() : base(RankingType.RankingStock)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			// extraId is cast to int and resolved to a full cross-server name through EnterMan; an
			// empty result is passed as null, like the name.
			var region = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, region.IsNullOrEmpty() ? null : region, record.value);
		}
	}
	/// <summary>
	/// No override, so the default fill applies.
	/// </summary>
	public class RankingFacionWarPlayerScoreTodayScore: CommonRankingType<RankingFacionWarPlayerScoreTodayScore>
	{
		public RankingFacionWarPlayerScoreTodayScore(): base(RankingType.RankingFactionWarPlayerTodayScore)
		{

		}
	}
	public class RankingFacionWarPlayerScoreAccumulateScore: CommonRankingType<RankingFacionWarPlayerScoreAccumulateScore>
	{
		public RankingFacionWarPlayerScoreAccumulateScore(): base(RankingType.RankingFactionWarPlayerAccumulateScore)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingFacionWarFactionScoreAccumulateScore: CommonRankingType<RankingFacionWarFactionScoreAccumulateScore>
	{
		public RankingFacionWarFactionScoreAccumulateScore(): base(RankingType.RankingFactionWarFactionAccumulateScore)
		{

		}

		/// <summary>
		/// The middle column carries value1 instead of extraName.
		/// </summary>
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.value1, record.value);
		}
	}
	public class RankingFlowerSentTotal: CommonRankingType<RankingFlowerSentTotal>
	{
		public RankingFlowerSentTotal(): base(RankingType.RankingFlowerSentTotal)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingFlowerReceivedTotal: CommonRankingType<RankingFlowerReceivedTotal>
	{
		public RankingFlowerReceivedTotal(): base(RankingType.RankingFlowerReceivedTotal)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingFlowerSendWeekly: CommonRankingType<RankingFlowerSendWeekly>
	{
		public RankingFlowerSendWeekly(): base(RankingType.RankingFlowerSentWeekly)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingFlowerReceivedWeekly: CommonRankingType<RankingFlowerReceivedWeekly>
	{
		public RankingFlowerReceivedWeekly(): base(RankingType.RankingFlowerReceivedWeekly)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingCaptainPrestige1 : CommonRankingType<RankingCaptainPrestige1>
	{
		public RankingCaptainPrestige1(): base(RankingType.RankingCaptainPrestige1)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingCaptainPrestige2: CommonRankingType<RankingCaptainPrestige2>
	{
		public RankingCaptainPrestige2(): base(RankingType.RankingCaptainPrestige2)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingCaptainPrestige3: CommonRankingType<RankingCaptainPrestige3>
	{
		public RankingCaptainPrestige3(): base(RankingType.RankingCaptainPrestige3)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingCaptainPrestige4: CommonRankingType<RankingCaptainPrestige4>
	{
		public RankingCaptainPrestige4(): base(RankingType.RankingCaptainPrestige4)
		{

		}

		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}
	public class RankingTopArena: CommonRankingType<RankingTopArena>
	{
		public RankingTopArena(): base(RankingType.RankingTopArena)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			// The last column is a description that TopArenaMan builds from the int value, and the
			// middle column is value1.
			var m = Bean<TopArenaMan>.Instance.GetDisplayMltryRankDesc((int)record.value);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.value1, m);
		}
	}
	/// <summary>
	/// This and the following world rankings put the cross-server name derived from extraId in the
	/// middle column instead of extraName.
	/// </summary>
	public class RankingWorldPower: CommonRankingType<RankingWorldPower>
	{
		public RankingWorldPower(): base(RankingType.RankingWorldPower)
		{
			
		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldLevel: CommonRankingType<RankingWorldLevel>
	{
		public RankingWorldLevel(): base(RankingType.RankingWorldLevel)
		{
			
		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldHeroFightPower: CommonRankingType<RankingWorldHeroFightPower>
	{
		public RankingWorldHeroFightPower(): base(RankingType.RankingWorldHeroFightPower)
		{
			
		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			// Joins extraName and the server name through a localized template, so the middle
			// column holds both; the result becomes null when empty, like the other texts.
			var d = Locale.L("ui.rankinglist.inner.rankinglist.tow.lines", record.extraName, server);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, d.IsNullOrEmpty() ? null : d, record.value);
		}
	}
	public class RankingWorldFactionFightPower: CommonRankingType<RankingWorldFactionFightPower>
	{
		public RankingWorldFactionFightPower(): base(RankingType.RankingWorldFactionFightPower)
		{
		
		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldCrystalTransport: CommonRankingType<RankingWorldCrystalTransport>
	{
		public RankingWorldCrystalTransport(): base(RankingType.RankingWorldCrystalTransport)
		{
			
		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldFlowerSentTotal: CommonRankingType<RankingWorldFlowerSentTotal>
	{
		public RankingWorldFlowerSentTotal(): base(RankingType.RankingWorldFlowerSentTotal)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldFlowerReceivedTotal: CommonRankingType<RankingWorldFlowerReceivedTotal>
	{
		public RankingWorldFlowerReceivedTotal(): base(RankingType.RankingWorldFlowerReceivedTotal)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldCaptainPrestigeTotal: CommonRankingType<RankingWorldCaptainPrestigeTotal>
	{
		public RankingWorldCaptainPrestigeTotal(): base(RankingType.RankingWorldCaptainPrestigeTotal)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldCaptainPrestige1: CommonRankingType<RankingWorldCaptainPrestige1>
	{
		public RankingWorldCaptainPrestige1(): base(RankingType.RankingWorldCaptainPrestige1)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldCaptainPrestige2: CommonRankingType<RankingWorldCaptainPrestige2>
	{
		public RankingWorldCaptainPrestige2(): base(RankingType.RankingWorldCaptainPrestige2)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
	public class RankingWorldCaptainPrestige3: CommonRankingType<RankingWorldCaptainPrestige3>
	{
		public RankingWorldCaptainPrestige3(): base(RankingType.RankingWorldCaptainPrestige3)
		{

		}
		public override void SetLastThreeFieldsValue(DataRank record, System.Action<object, object, object> DoSet)
		{
			var server = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, server.IsNullOrEmpty() ? null : server, record.value);
		}
	}
}
