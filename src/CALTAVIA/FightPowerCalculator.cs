/*
 * Computes a hero's fight power and collects it for display. FightPowerSummarizer keeps one
 * FightPowerUnit per configured setting; unit values are summed, divided by the scale rate, then
 * merged with skill power and the skill factor sum into FightPower. A static table built by the
 * first summarizer maps each real attribute type to the units that read it, so
 * ProcessAttributeChangeMessage recomputes only the units hit by RealAttributeChangeList.
 * FightPowerSnapshot collects base attributes, real attributes, unit values and totals from a hero
 * and writes them as indented text, optionally with deltas against another snapshot.
 */
namespace CALTAVIA
{
	using System;
	using System.Collections.Generic;
	using System.Text;


	/// <summary>
	/// Can only be created through Take, which fills every field.
	/// </summary>
	public class FightPowerSnapshot
	{
		private List<BaseAttribute> baseAttributes;

		private List<RealAttribute> realAttributes;

		private List<CalcUnit> units;

		private Total total;


		/// <summary>
		/// Lookups over the two captured lists keyed by type, used by GetBase and GetReal while
		/// unfolding.
		/// </summary>
		private Dictionary<AttributeType, BaseAttribute> baseMap;

		private Dictionary<RealAttributeType, RealAttribute> realMap;


		private FightPowerSnapshot()
		{
		}


		public List<BaseAttribute> Bases
		{
			get {
				return baseAttributes;
			}
		}


		public List<RealAttribute> Reals
		{
			get {
				return realAttributes;
			}
		}


		public List<CalcUnit> Units
		{
			get {
				return units;
			}
		}


		public Total Miscellaneous
		{
			get {
				return total;
			}
		}


		public static FightPowerSnapshot Take(DataHero hero)
		{
			if (hero == null) {
				return null;
			}

			var result = new FightPowerSnapshot();

			result.baseAttributes = hero.BaseData.SnapshotBase();
			result.realAttributes = hero.RealData.SnapshotReal();
			result.units = hero.FightPowerSummarizer.SnapshotUnits();
			result.total = hero.FightPowerSummarizer.SnapshotTotal();

			result.baseMap = new Dictionary<AttributeType, BaseAttribute>();
			result.realMap = new Dictionary<RealAttributeType, RealAttribute>();

			// Dictionary.Add throws on a repeated key, so each captured list must hold any type at
			// most once.
			foreach (var v in result.baseAttributes) {
				result.baseMap.Add(v.Type, v);
			}
			foreach (var v in result.realAttributes) {
				result.realMap.Add(v.Type, v);
			}

			return result;
		}


		public BaseAttribute GetBase(AttributeType type)
		{
			BaseAttribute result = null;
			// A missing type yields null, and the unfolding code skips such entries.
			baseMap.TryGetValue(type, out result);
			return result;
		}


		public RealAttribute GetReal(RealAttributeType type)
		{
			RealAttribute result = null;
			realMap.TryGetValue(type, out result);
			return result;
		}


		public class BaseBlock : IEquatable<BaseBlock>
		{
			public int Source { get; set; }

			public double Value { get; set; }

			public long Extra { get; set; }


			/// <summary>
			/// Writes one line of the form Source(Extra): Value at the given depth, followed by the
			/// change against counterpart when one is given.
			/// </summary>
			public void Literalize(StringBuilder sb, BaseBlock counterpart, int indent)
			{
				CommonText.Indent(sb, indent);
				sb.Append(Source);
				sb.Append("(");
				sb.Append(Extra);
				sb.Append("): ");
				sb.Append(Value);

				if (counterpart != null) {
					CommonText.AppendDelta(sb, Value, counterpart.Value);
				}

				sb.AppendLine();
			}


			public bool Equals(BaseBlock other)
			{
				return Source == other.Source
					&& Value == other.Value
					&& Extra == other.Extra;
			}
		}


		public class BaseAttribute : IEquatable<BaseAttribute>
		{
			public AttributeType Type { get; set; }

			public double Value { get; set; }

			public List<BaseBlock> AttributeBlocks { get; set; }


			public void Literalize(StringBuilder sb, BaseAttribute counterpart, int indent, bool unfold)
			{
				CommonText.Indent(sb, indent);
				sb.Append(Type);
				sb.Append(": ");
				sb.Append(Value);

				if (counterpart != null) {
					CommonText.AppendDelta(sb, Value, counterpart.Value);
				}

				sb.AppendLine();

				if (!unfold) return;

				int num = AttributeBlocks.Count;
				for (int i = 0; i < num; ++i) {
					// Blocks are paired with the counterpart's blocks by position only.
					AttributeBlocks[i].Literalize(sb, GetBlockAt(counterpart, i), indent + 1);
				}
			}


			private static BaseBlock GetBlockAt(BaseAttribute baseAttribute, int index)
			{
				// With no counterpart, every block prints without a delta.
				if (baseAttribute == null) return null;

				return CollectionUtils.GetItemEx(baseAttribute.AttributeBlocks, index);
			}


			public bool Equals(BaseAttribute other)
			{
				// Order matters: two attributes holding the same blocks in a different order are
				// unequal.
				if (Type != other.Type || Value != other.Value) {
					return false;
				}

				int count = AttributeBlocks.Count;
				int otherCount = other.AttributeBlocks.Count;

				if (count != otherCount) {
					return false;
				}

				for (int i = 0; i < count; ++i) {
					if (!AttributeBlocks[i].Equals(other.AttributeBlocks[i])) return false;
				}

				return true;
			}
		}


		public class RealAttribute : IEquatable<RealAttribute>
		{
			public RealAttributeType Type { get; set; }

			public double Value { get; set; }

			public AttributeType[] BaseTypes { get; set; }


			public void Literalize(StringBuilder sb, FightPowerSnapshot snapshot, RealAttribute counterpart, int indent, bool unfold)
			{
				CommonText.Indent(sb, indent);
				sb.Append(Type);
				sb.Append(": ");
				sb.Append(Value);

				if (counterpart != null) {
					CommonText.AppendDelta(sb, Value, counterpart.Value);
				}

				sb.AppendLine();

				if (!unfold) return;

				BaseAttribute baseAttribute = null;
				foreach (var t in BaseTypes) {
					baseAttribute = snapshot.GetBase(t);
					if (baseAttribute == null) {
						continue;
					}
					// Nested base attributes print one level deeper, without a delta and without
					// their blocks.
					baseAttribute.Literalize(sb, null, indent + 1, false);
				}
			}


			public bool Equals(RealAttribute other)
			{
				// BaseTypes is not part of the comparison.
				return Type == other.Type && Value == other.Value;
			}
		}


		public class CalcUnit : IEquatable<CalcUnit>
		{
			public int Index { get; set; }

			public double Value { get; set; }

			public RealAttributeType[] RealTypes { get; set; }


			public void Literalize(StringBuilder sb, FightPowerSnapshot snapshot, CalcUnit counterpart, int indent, bool unfold)
			{
				CommonText.Indent(sb, indent);
				sb.Append("Unit[");
				sb.Append(Index);
				sb.Append("]: ");
				sb.Append(Value);

				if (counterpart != null) {
					CommonText.AppendDelta(sb, Value, counterpart.Value);
				}

				sb.AppendLine();

				if (!unfold) return;

				RealAttribute realAttribute = null;
				// Real types missing from the snapshot are skipped. Each one found prints one
				// level deeper, without a delta, and with unfold false so that its base types are
				// not listed.
				foreach (var t in RealTypes) {
					realAttribute = snapshot.GetReal(t);
					if (realAttribute == null) {
						continue;
					}
					realAttribute.Literalize(sb, snapshot, null, indent + 1, false);
				}
			}


			public bool Equals(CalcUnit other)
			{
				// RealTypes is not part of the comparison.
				return Index == other.Index && Value == other.Value;
			}
		}


		public class Total
		{
			public long Value { get; set; }

			public double SumPower { get; set; }

			public double SkillPower { get; set; }

			public double SkillCoef { get; set; }

			public float HeroCoef { get; set; }
		}


		private static class CommonText
		{
			public static void Indent(StringBuilder sb, int indent)
			{
				// Two spaces per level, so indent 3 gives 6 spaces.
				sb.Append(' ', indent << 1);
			}


			/// <summary>
			/// Same output as the double overload below, for float values.
			/// </summary>
			public static void AppendDelta(StringBuilder sb, float v1, float v2)
			{
				float delta = v1 - v2;
				if (delta == 0) return;

				sb.Append("    ");
				sb.Append(delta > 0 ? '↑' : '↓');
				sb.Append(Math.Abs(delta));
			}


			/// <summary>
			/// Prints nothing when the values are equal. Otherwise it writes four spaces, an up or
			/// down arrow for the sign of v1 - v2, then the magnitude; for example, v1 12 and v2 15
			/// give a down arrow followed by 3.
			/// </summary>
			public static void AppendDelta(StringBuilder sb, double v1, double v2)
			{
				double delta = v1 - v2;
				if (delta == 0) return;

				sb.Append("    ");
				sb.Append(delta > 0 ? '↑' : '↓');
				sb.Append(Math.Abs(delta));
			}
		}
	}


	/// <summary>
	/// The first instance builds the static reverse table and throws when no fight power settings
	/// exist. Unit i is created from confSettings[i], and the reverse table, SnapshotUnits and the
	/// incremental update all rely on that index matching the order of the settings array.
	/// </summary>
	public class FightPowerSummarizer
	{
		private SkillAttributeFactorComponents skillFactors;

		/// <summary>
		/// Nothing in this class adds to or clears this set; ProcessAttributeChangeMessage only
		/// reads it.
		/// </summary>
		private HashSet<RealAttributeType> realAttributeChangeList;

		private List<FightPowerUnit> units;

		/// <summary>
		/// Scratch set, so a unit reached through several changed types is recomputed only once.
		/// </summary>
		private HashSet<int> unitsToUpdate;

		private DataHero dataHero;

		/// <summary>
		/// Sum of unit values, already divided by the scale rate. It is kept as a double and
		/// truncated only when combined or packaged.
		/// </summary>
		private double attributeFightPower;

		private long skillFightPower;


		public FightPowerSummarizer(DataHero hero)
		{
			// The table is static and built once, so the settings captured at that time serve
			// every later instance.
			if (ReverseQueryTable == null) {
				EstablishReverseQueryTable();
			}

			skillFactors = new SkillAttributeFactorComponents();
			realAttributeChangeList= new HashSet<RealAttributeType>(Singleton<RealAttributeTypeEqualityComparer>.Instance);
			units = new List<FightPowerUnit>();
			unitsToUpdate = new HashSet<int>(Singleton<Int32EqualityComparer>.Instance);


			foreach (var setting in confSettings) {
				int element = 0;
				// A hero without Conf gets element 0, which matches only units whose setting
				// element is 0.
				var confHero = hero.Conf;
				if (confHero != null) {
					element = confHero.hero_element;
				}
				units.Add(new FightPowerUnit(setting, element));
			}

			dataHero = hero;

			// dataHero must be assigned before this call, because RecalcAllUnits returns early
			// when it is null.
			RecalcAllUnits();
		}


		public HashSet<RealAttributeType> RealAttributeChangeList
		{
			get
			{
				return realAttributeChangeList;
			}
		}


		public long FightPower { get; private set; }


		public double SkillAttributeEnhanceFactor
		{
			get
			{
				return skillFactors.Sum;
			}
		}


		#region Out Property Value

		private static ConfRoleFightPowerParamConst ConfigParams
		{
			get
			{
				return Config.rolefightpowerparamconst;
			}
		}


		private static ConfFightPowerSkillLevelRatioConst ConfigSkillRatio
		{
			get
			{
				return Config.fightpowerskilllevelratioconst;
			}
		}

		#endregion


		#region Fight Power

		// Clear all value and recalc all units.
		public void RecalcAllUnits()
		{
			Clear();

			if (dataHero == null) return;

			FightPowerUnit unit = null;
			int count = units.Count;

			for (int i = 0; i < count; ++i) {
				unit = units[i];
				unit.DoCalculation(dataHero);
				attributeFightPower += unit.Value;
			}

			// For example, unit values 400 and 600 with a scale rate of 10 give an
			// attributeFightPower of 100.
			attributeFightPower /= ConfigParams.GetScaleRate();
			// Passing false leaves the skill level ratio out. FightPower is then recombined, even
			// when the skill power stays at the 0 that Clear set.
			UpdateSkillFightPower(false);
			CombineAttributeAndSkill();
		}


		// Update units based on the presence of change list
		public void ProcessAttributeChangeMessage()
		{
			if (dataHero == null) return;

			// Emptying the scratch set first keeps units from an earlier call out of this pass.
			unitsToUpdate.Clear();

			LinkedList<int> linkedList = null;
			LinkedListNode<int> node = null;
			var etor = realAttributeChangeList.GetEnumerator();
			while (etor.MoveNext()) {
				// A changed type that no unit depends on is ignored.
				if (!ReverseQueryTable.TryGetValue(etor.Current, out linkedList)) continue;

				node = linkedList.First;
				while (node != null) {
					unitsToUpdate.Add(node.Value);
					node = node.Next;
				}
			}

			var delta = 0.0;
			var etor2 = unitsToUpdate.GetEnumerator();
			while (etor2.MoveNext()) {
				FightPowerUnit unit = units[etor2.Current];
				unit.DoCalculation(dataHero);
				// Difference is the unit's change since its last calculation. For example, a Value
				// going from 100 to 130 adds 30, and with a scale rate of 10 attributeFightPower
				// rises by 3.
				delta += unit.Difference;
			}

			delta /= ConfigParams.GetScaleRate();
			attributeFightPower += delta;

			// The skill part does not change here, so nothing is recombined when the attribute
			// part did not move.
			if (delta != 0) {
				CombineAttributeAndSkill();
			}
		}


		// Calc skill fight power based on current skill composition.
		// Pass in true to apply the skill level ratio.
		public void UpdateSkillFightPower(bool applyLevelRatio)
		{
			if (dataHero == null) return;

			List<HeroSkillData> list = dataHero.AllSkillData;
			double sum = 0.0;
			double ratio = 0.0;
			double unit = 0.0;
			long power = 0;

			int count = list.Count;
			for (int i = 0; i < count; ++i) {
				HeroSkillData skill = list[i];
				int index = skill != null ? skill.SlotIndex : -1;

				// Null skills, skills with SkillId 0, locked skills and skills without a slot are
				// left out.
				if (!(skill != null && skill.SkillId != 0 && skill.IsUnlocked) || index < 0) continue;

				// Configuration is looked up by slot index, and the per-level power is then picked
				// from fight_power_adds by skill level.
				ConfFightPowerSkillLevelParam conf = Config.Get<ConfFightPowerSkillLevelParam>(index, true);
				if (conf == null) continue;

				// All condition satisfied
				int skillLevel = skill.SkillLevel;
				unit = CollectionUtils.GetItemEx(conf.fight_power_adds, skillLevel);
				if (applyLevelRatio) {
					ratio = GetSkillLevelRatio(skillLevel);
					unit *= ratio;
				}
				sum += unit;
			}

			// The fractional part is dropped, so a sum of 250.8 becomes 250.
			power = (long)sum;

			// FightPower is recombined only when the truncated skill power changes.
			if (power != skillFightPower) {
				skillFightPower = power;
				CombineAttributeAndSkill();
			}
		}


		public double GetSkillAttributeFactor(long identifier)
		{
			return skillFactors[identifier];
		}


		public void SetSkillAttributeFactor(long identifier, double value)
		{
			// Setting an equal value does nothing. Otherwise the running sum changes and
			// FightPower is recombined at once.
			if (skillFactors[identifier] == value) return;

			skillFactors[identifier] = value;
			CombineAttributeAndSkill();
		}


		public void ClearSkillAttributeFactors()
		{
			// FightPower is not recombined here or in CloneSkillAttributeFactors. It keeps its old
			// value until a method that recombines runs.
			skillFactors.Clear();
		}


		public void CloneSkillAttributeFactors(FightPowerSummarizer other)
		{
			if (other == null) return;

			skillFactors.Clone(other.skillFactors);
		}


		public ParameterPackage GetFightPowerParamterPackage()
		{
			var pack = new ParameterPackage();
			pack.QualityFactor = dataHero.Conf.quality_induced_fightpower_factor;
			pack.SkillBaseFactor = ConfigParams.skill_base_fight_power_factor;
			// Truncated to int here, while CombineAttributeAndSkill truncates it to long.
			pack.AttributeFightPower = (int)attributeFightPower;
			pack.SkillFightPower = skillFightPower;
			pack.SkillFactor = SkillAttributeEnhanceFactor;
			return pack;
		}


		public List<FightPowerSnapshot.CalcUnit> SnapshotUnits()
		{
			ConfRoleFightPowerParamConst.FightPowerSetting setting = null;
			List<RealAttributeType> listRealAttr = new List<RealAttributeType>();
			List<FightPowerSnapshot.CalcUnit> listResult = new List<FightPowerSnapshot.CalcUnit>();
			ConfRoleFightPowerParamConst.FightPowerSetting[] settings = ConfigParams.settings;
			int count = settings.Length;

			for (int i = 0; i < count; ++i) {
				setting = settings[i];
				listRealAttr.Clear();
				// RealTypes lists the base type first and then each attr_params type, the same
				// types FightPowerUnit reads.
				listRealAttr.Add(setting.base_type);

				if (setting.attr_params != null) {
					foreach (var attr in setting.attr_params) {
						listRealAttr.Add(attr.type);
					}
				}

				// units[i] is paired with settings[i], so the current settings array must not be
				// longer than units.
				listResult.Add(new FightPowerSnapshot.CalcUnit() {
					Index = i,
					Value = units[i].Value,
					RealTypes = listRealAttr.ToArray(),
				});
			}

			return listResult;
		}


		public FightPowerSnapshot.Total SnapshotTotal()
		{
			return new FightPowerSnapshot.Total() {
				HeroCoef = dataHero.Conf.quality_induced_fightpower_factor,
				SumPower = attributeFightPower,
				SkillCoef = SkillAttributeEnhanceFactor,
				SkillPower = skillFightPower,
				Value = FightPower,
			};
		}


		public class ParameterPackage
		{
			public float QualityFactor { get; set; }

			public int SkillBaseFactor { get; set; }

			public int AttributeFightPower { get; set; }

			public double SkillFightPower { get; set; }

			public double SkillFactor { get; set; }
		}
		#endregion


		#region Static

		/// <summary>
		/// Maps a real attribute type to the indices of every setting that reads it. A setting
		/// naming a type twice adds its index twice, and the HashSet in
		/// ProcessAttributeChangeMessage collapses the repeat.
		/// </summary>
		private static Dictionary<RealAttributeType, LinkedList<int>> ReverseQueryTable;
		private static ConfRoleFightPowerParamConst.FightPowerSetting[] confSettings;


		private static void EstablishReverseQueryTable()
		{
			if (ConfigParams == null || ConfigParams.settings == null
				|| ConfigParams.settings.Length == 0) {
				// A missing or empty settings array is a hard error here rather than yielding a
				// hero with zero power.
				throw new Exception("Invalid Fight Power Settings.");
			}

			ReverseQueryTable = new Dictionary<RealAttributeType, LinkedList<int>>(Singleton<RealAttributeTypeEqualityComparer>.Instance);

			var settings = ConfigParams.settings;
			confSettings = settings;

			int countSetting = settings.Length;
			for (int i = 0; i < countSetting; ++i) {
				var setting = settings[i];

				AddQueryTableItem(setting.base_type, i);

				if (setting.attr_params != null) {
					foreach (var param in setting.attr_params) {
						AddQueryTableItem(param.type, i);
					}
				}
			}
		}


		private static void AddQueryTableItem(RealAttributeType type, int index)
		{
			LinkedList<int> list = null;
			if (!ReverseQueryTable.TryGetValue(type, out list)) {
				list = new LinkedList<int>();
				ReverseQueryTable[type] = list;
			}
			list.AddLast(index);
		}


		private double GetSkillLevelRatio(int level)
		{
			int count = 0;
			// Levels outside the table use ratio 1; this covers a negative level and a missing
			// table. For example, with five ratios, level 7 gives 1 and level 2 gives
			// level_ratios[2].
			if (level < 0) {
				return 1;
			}
			if (ConfigSkillRatio.level_ratios != null) {
				count = ConfigSkillRatio.level_ratios.Length;
			}

			if (level >= count) {
				return 1;
			}

			return ConfigSkillRatio.level_ratios[level];
		}
		#endregion


		private void CombineAttributeAndSkill()
		{
			if (dataHero == null) return;

			// Example: quality 1.5, base factor 10000, factor sum 0.2, attribute power 1000.7 and
			// skill power 300 give 1.5 × (1.2 × 1000 + 300) = 2250.
			long numAttribute = (long)attributeFightPower;
			FightPower = (long)(dataHero.Conf.quality_induced_fightpower_factor
				* ((ConfigParams.skill_base_fight_power_factor / 10000.0 + SkillAttributeEnhanceFactor) * numAttribute + skillFightPower));
		}


		private void Clear()
		{
			// Resets the cached totals and each unit's Value and Difference; skill factors are
			// kept.
			FightPower = 0;

			attributeFightPower = 0;
			skillFightPower = 0;

			int count = units.Count;
			for (int i = 0; i < count; ++i) {
				units[i].Clear();
			}
		}
	}
}
