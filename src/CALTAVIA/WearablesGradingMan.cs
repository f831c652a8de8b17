using System;

namespace CALTAVIA
{
	/// <summary>
	/// Scores equipment, treasures and gems by the fight power they add to the standard hero of
	/// Config.wearablesgrading (standard_hero_id, naked), scaled by the configured factors, and
	/// grades a score against the configured knots.
	/// </summary>
	public class WearablesGradingMan : Bean<WearablesGradingMan>
	{
		private DataHero templateHero;
		private bool equipmentsScoreDirty = true;
		private int localEquipmentsScore;

		/// <summary>
		/// When set, each scoring keeps snapshots of the standard hero before and after the items
		/// are put on (shown by the console's grading page).
		/// </summary>
		public bool DebugAttributes { get; set; }

		public FightPowerSnapshot SnapshotBefore { get; private set; }

		public FightPowerSnapshot SnapshotAfter { get; private set; }

		private static ConfWearablesGrading Conf
		{
			get { return Config.wearablesgrading; }
		}

		/// <summary>
		/// The standard hero, naked, built on first use from the config.
		/// </summary>
		public DataHero TemplateHero
		{
			get
			{
				if (templateHero == null && Conf != null)
				{
					templateHero = Bean<HeroMan>.Instance.CreateFakeHero(Conf.standard_hero_id);
					templateHero.SetIntrinsicSkillAttributeFactor();
					templateHero.DigestAttributeChanges();
					templateHero.UpdateSkillFightPower();
				}
				return templateHero;
			}
		}

		public int EquipmentSlotCount
		{
			get { return Config.equipconst.equipment_count_per_hero_pos; }
		}

		public int TreasureSlotCount
		{
			get { return Config.treasureconst.treasure_count_per_hero_pos; }
		}

		public int GemSlotCount
		{
			get { return Config.itemgemconst.gem_slot_main_hero_level.Length; }
		}

		/// <summary>
		/// Equipment and treasure score of the host's whole troop, kept until SetEquipmentsScoreDirty.
		/// </summary>
		public int LocalEquipmentsScore
		{
			get
			{
				if (equipmentsScoreDirty)
				{
					localEquipmentsScore = CalcEquipmentsScore(SelfTroopDataProvider.Default);
					equipmentsScoreDirty = false;
				}
				return localEquipmentsScore;
			}
		}

		public int LocalGemsScore
		{
			get { return CalcGemsScore(SelfTroopDataProvider.Default); }
		}

		public float EquipmentFactor
		{
			get { return Conf != null ? Conf.equipment_score_factor : 1.0f; }
		}

		public float GemFactor
		{
			get { return Conf != null ? Conf.gem_score_factor : 1.0f; }
		}

		public override void OnInit()
		{
			Clear();
		}

		public void Clear()
		{
			templateHero = null;
			equipmentsScoreDirty = true;
			localEquipmentsScore = 0;
			SnapshotBefore = null;
			SnapshotAfter = null;
		}

		public void SetEquipmentsScoreDirty()
		{
			equipmentsScoreDirty = true;
		}

		#region Grades

		/// <summary>
		/// The number of knots the score reaches: 0 below the first knot.
		/// </summary>
		private static int Grade(int[] knots, int score)
		{
			if (knots == null) return 0;
			int grade = 0;
			for (int i = 0; i < knots.Length; ++i)
			{
				if (score >= knots[i]) grade = i + 1;
			}
			return grade;
		}

		private static string Pick(string[] names, int grade)
		{
			if (names == null || grade < 0 || grade >= names.Length) return null;
			return names[grade];
		}

		public int GradeEquipmentsAndTreasures(int score)
		{
			return Grade(Conf != null ? Conf.equipment_grade_knots : null, score);
		}

		public int GradeGems(int score)
		{
			return Grade(Conf != null ? Conf.gem_grade_knots : null, score);
		}

		public string GetEquipmentGradeSprite(int grade)
		{
			return Pick(Conf != null ? Conf.equipment_sprites : null, grade);
		}

		public string GetGemGradeSprite(int grade)
		{
			return Pick(Conf != null ? Conf.gem_sprites : null, grade);
		}

		public string GetEquipmentGradeEffect(int grade)
		{
			return Pick(Conf != null ? Conf.equipment_grade_effects : null, grade);
		}

		public string GetGemGradeEffect(int grade)
		{
			return Pick(Conf != null ? Conf.gem_grade_effects : null, grade);
		}

		#endregion

		#region Measuring

		/// <summary>
		/// Puts the messages on the standard hero, with the skill factor under the given key, and
		/// returns the fight power they add times the factor; the hero is stripped again after.
		/// </summary>
		private int Measure(float factor, long skillKey, double skillCoef, params AttributeMessage[] messages)
		{
			DataHero hero = TemplateHero;
			if (hero == null)
			{
				foreach (AttributeMessage m in messages)
				{
					if (m != null) m.Recycle();
				}
				return 0;
			}

			long before = hero.FightPower;
			if (DebugAttributes) SnapshotBefore = FightPowerSnapshot.Take(hero);

			foreach (AttributeMessage m in messages)
			{
				if (m != null) hero.ProcessAttributeMessage(m);
			}
			hero.DigestAttributeChanges();
			hero.SetSkillAttributeFactor(skillKey, skillCoef);

			long after = hero.FightPower;
			if (DebugAttributes) SnapshotAfter = FightPowerSnapshot.Take(hero);

			hero.SetSkillAttributeFactor(skillKey, 0d);
			hero.ClearAttributeTarget(AttributeTarget.TroopMember);
			hero.DigestAttributeChanges();

			return (int)Math.Round((after - before) * factor);
		}

		private const long EquipmentSkillKey = (long)BattleSkillType.EQUIPMENT_SUIT;
		private const long GemSkillKey = (long)BattleSkillType.ORNAMENT_SUIT;

		#endregion

		#region Equipment and treasure

		/// <summary>
		/// Equipment and treasure score of the host's whole troop.
		/// </summary>
		public int CalcEquipmentsScore()
		{
			return CalcEquipmentsScore(SelfTroopDataProvider.Default);
		}

		/// <summary>
		/// Equipment and treasure score summed over every troop slot of the provider.
		/// </summary>
		public int CalcEquipmentsScore(TroopDataProvider provider)
		{
			if (provider == null) return 0;
			int sum = 0;
			for (int i = 0; i < FightPowerMan.TroopLength; ++i)
			{
				sum += CalcEquipmentsScore(provider, i);
			}
			return sum;
		}

		/// <summary>
		/// Equipment and treasure score of one troop slot: every item it wears, its suits and the
		/// equipment star skill factor, on the standard hero at once.
		/// </summary>
		public int CalcEquipmentsScore(TroopDataProvider provider, int troopIndex)
		{
			if (provider == null || provider.GetTroop(troopIndex) == null) return 0;

			var messages = new System.Collections.Generic.List<AttributeMessage>();
			for (int slot = 0; slot < EquipmentSlotCount; ++slot)
			{
				if (provider.FindEquipmentAt(troopIndex, slot) == null) continue;
				messages.Add(EquipmentBasicAttributeMessage.New(provider, troopIndex, slot));
				messages.Add(EquipmentRefineAttributeMessage.New(provider, troopIndex, slot));
				messages.Add(EquipmentStrengthenAttributeMessage.New(provider, troopIndex, slot));
				messages.Add(EquipmentAlchemyAttributeMessage.New(provider, troopIndex, slot));
			}
			for (int slot = 0; slot < TreasureSlotCount; ++slot)
			{
				if (provider.FindTreasureAt(troopIndex, slot) == null) continue;
				messages.Add(TreasureRefineAttributeMessage.New(provider, troopIndex, slot));
				messages.Add(TreasureStrengthenAttributeMessage.New(provider, troopIndex, slot));
			}
			messages.Add(EquipmentSuitAttributeMessage.New(provider, troopIndex));
			return Measure(EquipmentFactor, EquipmentSkillKey, provider.GetEquipmentsSkillCoef(troopIndex), messages.ToArray());
		}

		public int CalcEquipmentScore(TroopDataProvider provider, int troopIndex, int slotIndex)
		{
			if (provider == null || provider.FindEquipmentAt(troopIndex, slotIndex) == null) return 0;
			return Measure(EquipmentFactor, EquipmentSkillKey, provider.GetEquipmentSkillCoef(troopIndex, slotIndex),
				EquipmentBasicAttributeMessage.New(provider, troopIndex, slotIndex),
				EquipmentRefineAttributeMessage.New(provider, troopIndex, slotIndex),
				EquipmentStrengthenAttributeMessage.New(provider, troopIndex, slotIndex),
				EquipmentAlchemyAttributeMessage.New(provider, troopIndex, slotIndex));
		}

		public int CalcEquipmentScore(DataItemEquipment equipment)
		{
			if (equipment == null || equipment.EquipmentConf == null) return 0;
			return Measure(EquipmentFactor, EquipmentSkillKey, Bean<EquipmentMan>.Instance.GetPassiveSkillRatioFromEquipment(equipment),
				EquipmentBasicAttributeMessage.New(equipment),
				EquipmentRefineAttributeMessage.New(equipment),
				EquipmentStrengthenAttributeMessage.New(equipment),
				EquipmentAlchemyAttributeMessage.New(equipment));
		}

		/// <summary>
		/// Score of a fresh item of this config: strengthen level 1 (unstrengthened), no refining
		/// or stars.
		/// </summary>
		public int CalcEquipmentScore(ConfItemEquipment conf)
		{
			if (conf == null) return 0;
			return CalcEquipmentScore(new DataItemEquipment { id = conf.id, Extra = new ItemExtraEquipment { strengthen_level = 1 } });
		}

		public int CalcTreasureScore(TroopDataProvider provider, int troopIndex, int slotIndex)
		{
			if (provider == null || provider.FindTreasureAt(troopIndex, slotIndex) == null) return 0;
			return Measure(EquipmentFactor, EquipmentSkillKey, 0d,
				TreasureRefineAttributeMessage.New(provider, troopIndex, slotIndex),
				TreasureStrengthenAttributeMessage.New(provider, troopIndex, slotIndex));
		}

		public int CalcTreasureScore(DataItemTreasure treasure)
		{
			if (treasure == null || treasure.TreasureConf == null) return 0;
			return Measure(EquipmentFactor, EquipmentSkillKey, 0d,
				TreasureRefineAttributeMessage.New(treasure),
				TreasureStrengthenAttributeMessage.New(treasure));
		}

		/// <summary>
		/// Score of a fresh treasure of this config: strengthen level 1 (unstrengthened), unrefined.
		/// </summary>
		public int CalcTreasureScore(ConfItemTreasure conf)
		{
			if (conf == null) return 0;
			return CalcTreasureScore(new DataItemTreasure { id = conf.id, Extra = new ItemExtraTreasure { strengthen_level = 1 } });
		}

		public int CalcTreasureScoreByUuid(long uuid)
		{
			return CalcTreasureScore(Bean<TreasureMan>.Instance.GetDataItemTreasure(uuid));
		}

		#endregion

		#region Gems

		public int CalcGemsScore()
		{
			return CalcGemsScore(SelfTroopDataProvider.Default);
		}

		public int CalcGemsScore(TroopDataProvider provider)
		{
			if (provider == null) return 0;
			int sum = 0;
			for (int i = 0; i < FightPowerMan.TroopLength; ++i)
			{
				sum += CalcGemsScore(provider, i);
			}
			return sum;
		}

		/// <summary>
		/// Gem score of one troop slot: every gem it wears, the gem suits and the suit skill factor.
		/// </summary>
		public int CalcGemsScore(TroopDataProvider provider, int troopIndex)
		{
			if (provider == null || provider.GetTroop(troopIndex) == null) return 0;

			var messages = new System.Collections.Generic.List<AttributeMessage>();
			for (int slot = 0; slot < GemSlotCount; ++slot)
			{
				if (provider.FindGemAt(troopIndex, slot) == null) continue;
				messages.Add(GemLevelAttributeMessage.New(provider, troopIndex, slot));
			}
			messages.Add(GemSuitAttributeMessage.New(provider, troopIndex));
			return Measure(GemFactor, GemSkillKey, provider.GetGemsSkillCoef(troopIndex), messages.ToArray());
		}

		public int CalcGemScore(TroopDataProvider provider, int troopIndex, int slotIndex)
		{
			if (provider == null || provider.FindGemAt(troopIndex, slotIndex) == null) return 0;
			return Measure(GemFactor, GemSkillKey, 0d, GemLevelAttributeMessage.New(provider, troopIndex, slotIndex));
		}

		public int CalcGemScore(DataItemGem gem)
		{
			if (gem == null || gem.GemConf == null) return 0;
			return Measure(GemFactor, GemSkillKey, 0d, GemLevelAttributeMessage.New(gem));
		}

		/// <summary>
		/// Score of a gem of this config at level 1, the level a gem starts at.
		/// </summary>
		public int CalcGemScore(ConfItemGem conf)
		{
			if (conf == null) return 0;
			return CalcGemScore(new DataItemGem { id = conf.id, Extra = new ItemGemExtra { level = 1 } });
		}

		#endregion
	}
}
