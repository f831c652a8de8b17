/*
 * Gathers the equipment helpers the UI calls: opening equipment, fragment, develop and resonance
 * windows, formatting names and attribute text, and deciding on and committing quick
 * strengthening. Windows open by building a command object with a nested action and passing it to
 * Bean<UIMan>.Instance.NavigateShow. Most entry points take an item uuid, resolve it through
 * Bean<EquipmentMan>.Instance.GetDataItemEquipment, and return silently when that gives null. Slot
 * checks first turn a hero index and a slot index into one position index with GetPosIndex, then
 * ask EquipmentMan what sits there. The class keeps no state; every call reads the singletons and
 * Config afresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public static class EquipmentTool
	{
		/// <summary>
		/// Shows the strengthen result window. The list length is reported as StrengthenCount, and
		/// CriticalCount is the sum of its entries. IsCritical is set if any entry is above 0, and
		/// IsSuperCritical if any is above 1. For example, [0,2,1] gives StrengthenCount 3,
		/// CriticalCount 3, and both flags true.
		/// </summary>
		public static void OpenEquipmentStrengthenSuccess(long uuid, List<int> critical_counts, int oldLv, int newLv)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			// A missing item or a null list shows nothing, so every later step can assume both
			// exist.
			if (equipment == null || critical_counts == null) return;

			bool isCritical = critical_counts.Any(x => x > 0);
			bool isSuperCritical = critical_counts.Any(x => x > 1);
			int criticalCount = 0;
			for (int i = 0; i < critical_counts.Count; ++i)
			{
				criticalCount += critical_counts[i];
			}

			// A value above -1 means the item sits on a troop hero, and only then are resonance
			// levels computed. The else branch sends the same action with both resonance fields
			// left unset.
			int heroIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(uuid);
			int equipmentIndex = EquipmentMan.GetEquipmentIndex(equipment);

			if (heroIndex > -1)
			{
				// Holds one strengthen level per slot of that hero, indexed by slot. Empty slots
				// keep the default 0.
				int[] oldLvList = new int[Config.equipconst.equipment_count_per_hero_pos];

				for (int i = 0; i < oldLvList.Length; ++i)
				{
					int itemIndex = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, i);
					var item = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(itemIndex);
					if (item == null) continue;

					// The upgraded slot takes oldLv rather than the item's StrengthenLevel, so the
					// array describes the hero before this strengthen.
					if (i == equipmentIndex)
					{
						oldLvList[i] = oldLv;
					}
					else
					{
						oldLvList[i] = item.StrengthenLevel;
					}
				}

				// Resonance is computed from the per-slot levels as a whole. Running it before and
				// after a single change shows whether this upgrade moved it.
				int oldLvResolve = Bean<EquipmentMan>.Instance.GetEquipmentResonanceLv(oldLvList);

				// Reuses the same array with only the upgraded slot changed. With slots [5,5,3,5]
				// and the item in slot 2 going from 3 to 5, the second call sees [5,5,5,5].
				// equipmentIndex must fall inside the array, or this assignment throws.
				oldLvList[equipmentIndex] = newLv;

				int newLvResolve = Bean<EquipmentMan>.Instance.GetEquipmentResonanceLv(oldLvList);

				// Closes any success window already open before navigating to a fresh one, so the
				// new result is what gets shown.
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentDevelopSuccess);

				Bean<UIMan>.Instance
					.NavigateShow(new GUIEquipmentDevelopSuccess.Cmd
					{
						action = new GUIEquipmentDevelopSuccess.CmdActionOpenStrengthenSuccess
						{
							Equipment = equipment,
							StrengthenCount = critical_counts.Count,
							CriticalCount = criticalCount,
							DeltaLv = newLv - oldLv,
							IsCritical = isCritical,
							IsSuperCritical = isSuperCritical,
							OldResonanceLv = oldLvResolve,
							NewResonanceLv = newLvResolve
						}
					});
			}
			else
			{
				Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentDevelopSuccess);

				Bean<UIMan>.Instance
					.NavigateShow(new GUIEquipmentDevelopSuccess.Cmd
					{
						action = new GUIEquipmentDevelopSuccess.CmdActionOpenStrengthenSuccess
						{
							Equipment = equipment,
							StrengthenCount = critical_counts.Count,
							CriticalCount = criticalCount,
							DeltaLv = newLv - oldLv,
							IsCritical = isCritical,
							IsSuperCritical = isSuperCritical
						}
					});
			}
		}

		/// <summary>
		/// Shows the refine result window and registers a listener beside the command. Its
		/// onNodeFinish callback announces every extra refine attribute pack that unlocks exactly
		/// at the item's refine level.
		/// </summary>
		public static void OpenEquipmentRefineSuccess(long uuid, bool isDirectLvUp)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null) return;

			Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEquipmentDevelopSuccess);

			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentDevelopSuccess.Cmd
				{
					action = new GUIEquipmentDevelopSuccess.CmdActionOpenRefineSuccess
					{
						Equipment = equipment,
						IsDirectLvUp = isDirectLvUp
					}
				}
				,
				new UINodeEventListener
				{
					onNodeFinish = (UINodeEvent e) =>
					{
						// The captured equipment is read when the callback fires, so RefineLevel
						// is the value at that moment, not at the time the window was opened.
						var packs = equipment.EquipmentConf.refine_attrs_extra;
						if (packs == null || packs.Length == 0)
						{
							return;
						}
						for (int i = 0; i < packs.Length; i++)
						{
							// An equality test, not at-or-below: only packs unlocked by this exact
							// level produce a message. If several packs share the level, each one
							// gets its own message.
							if (packs[i].unlock_refine_level == equipment.RefineLevel)
							{
								VirtualUIMan.Instance.ShowMessage(Locale.L("ui.equip.attr.refine.get", Locale.L(packs[i].desc)));
							}
						}
					}
				}
				);
		}

		/// <summary>
		/// Opens the equipment picker for one hero slot. ShowOnlyAvailable is always true from
		/// here.
		/// </summary>
		public static void OpenSelectEquipmentWindow(int heroLevel, int posIndex)
		{
			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentList.Cmd
				{
					action = new GUIEquipmentList.CmdActionOpen
					{
						HeroLevel = heroLevel,
						EquipmentPos = posIndex,
						ShowOnlyAvailable = true
					}
				});
		}

		/// <summary>
		/// Picks the bag variant by whether GetPosIndex finds the item in a slot. When it does, the
		/// found slot index travels along as PosIndex.
		/// </summary>
		public static void OpenEquipmentInfoFromBag(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null)
			{
				return;
			}
			int index;
			if (Bean<EquipmentMan>.Instance.GetPosIndex(uuid, out index))
			{
				Bean<UIMan>.Instance
					.NavigateShow(new GUIEquipmentInfo.Cmd
					{
						action = new GUIEquipmentInfo.CmdActionOpenInBagEquipped
						{
							PosIndex = index,
							Equipment = equipment
						}
					});
			}
			else
			{
				Bean<UIMan>.Instance
					.NavigateShow(new GUIEquipmentInfo.Cmd
					{
						action = new GUIEquipmentInfo.CmdActionOpenInBagNotEquipped
						{
							Equipment = equipment
						}
					});
			}
		}

		public static void OpenEquipmentInfoFromShop(int id)
		{
			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentInfo.Cmd
				{
					action = new GUIEquipmentInfo.CmdActionOpenPreview
					{
						EquipmentId = id
					}
				});
		}

		public static void OpenEquipmentObtainWay(int id)
		{
			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentInfo.Cmd
				{
					action = new GUIEquipmentInfo.CmdActionOpenObtainWay
					{
						EquipmentId = id
					}
				});
		}

		/// <summary>
		/// Unlike the bag and list entry points, there is no not-equipped variant here. An item
		/// that is not in a slot opens nothing.
		/// </summary>
		public static void OpenEquipmentInfoFromHeroTroop(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null)
			{
				return;
			}
			int index;
			if (Bean<EquipmentMan>.Instance.GetPosIndex(uuid, out index))
			{
				Bean<UIMan>.Instance
					.NavigateShow(new GUIEquipmentInfo.Cmd
					{
						action = new GUIEquipmentInfo.CmdActionOpenInTroopEquipped
						{
							PosIndex = index,
							Equipment = equipment
						}
					});
			}
		}

		public static void OpenEquipmentInfoFromEquipmentList(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null) return;

			int index;
			if (Bean<EquipmentMan>.Instance.GetPosIndex(uuid, out index))
			{
				Bean<UIMan>.Instance
					.NavigateShow(new GUIEquipmentInfo.Cmd
					{
						action = new GUIEquipmentInfo.CmdActionOpenInEquipmentListEquipped
						{
							PosIndex = index,
							Equipment = equipment
						}
					});
			}
			else
			{
				Bean<UIMan>.Instance
					.NavigateShow(new GUIEquipmentInfo.Cmd
					{
						action = new GUIEquipmentInfo.CmdActionOpenInEquipmentListNotEquipped
						{
							Equipment = equipment
						}
					});
			}
		}

		/// <summary>
		/// The as-cast yields null for any main-pack item that is not an equipment fragment, and
		/// then nothing opens. TabIndex 1 selects the info tab; the obtain-way entry below opens
		/// the same window with TabIndex 0.
		/// </summary>
		public static void OpenEquipmentFragmentInfoFromBag(long uuid)
		{
			var fragment = Bean<ItemMan>.Instance.GetItem(BagType.MAIN_PACK, uuid) as DataItemEquipmentFragment;
			if (fragment == null) return;

			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentFragmentInfo.Cmd
				{
					action = new GUIEquipmentFragmentInfo.CmdActionOpenInBag
					{
						Fragment = fragment,
						TabIndex = 1
					}
				});
		}

		public static void OpenEquipmentFragmentInfoById(int id)
		{
			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentFragmentInfo.Cmd
				{
					action = new GUIEquipmentFragmentInfo.CmdActionOpenById
					{
						FragmentId = id,
						TabIndex = 1
					}
				});
		}

		public static void OpenEquipmentFragmentObtainWayFromBag(long uuid)
		{
			var fragment = Bean<ItemMan>.Instance.GetItem(BagType.MAIN_PACK, uuid) as DataItemEquipmentFragment;
			if (fragment == null) return;

			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentFragmentInfo.Cmd
				{
					action = new GUIEquipmentFragmentInfo.CmdActionOpenInBag
					{
						Fragment = fragment,
						TabIndex = 0
					}
				});
		}

		/// <summary>
		/// This and the next three entry points open the develop window on one tab each. Refine and
		/// alchemy first check the item's CanRefine or CanAlchemy flag and show a localized error
		/// instead when it is false.
		/// </summary>
		public static void OpenEquipmentStarLift(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null) return;

			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentDevelop.Cmd
				{
					action = new GUIEquipmentDevelop.CmdActionOpenTabStarLift
					{
						Equipment = equipment
					}
				});
		}

		public static void OpenEquipmentStrengthen(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null) return;

			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentDevelop.Cmd
				{
					action = new GUIEquipmentDevelop.CmdActionOpenTabStrengthen
					{
						Equipment = equipment
					}
				});
		}

		public static void OpenEquipmentRefine(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null) return;

			if (equipment.CanRefine == false)
			{
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.tip.equipment.can.not.refine"));
				return;
			}

			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentDevelop.Cmd
				{
					action = new GUIEquipmentDevelop.CmdActionOpenTabRefine
					{
						Equipment = equipment
					}
				});
		}

		public static void OpenEquipmentAlchemy(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment == null) return;

			if (equipment.CanAlchemy == false)
			{
				UIUtils.ShowSystemErrorMessage(Locale.L("ui.equipment.only.red.could.alchemy"));
				return;
			}

			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentDevelop.Cmd
				{
					action = new GUIEquipmentDevelop.CmdActionOpenTabAlchemy
					{
						Equipment = equipment
					}
				});
		}

		/// <summary>
		/// The hero index is passed on unchecked.
		/// </summary>
		public static void OpenEquipmentResonance(int heroIndex)
		{
			Bean<UIMan>.Instance
				.NavigateShow(new GUIEquipmentResonance.Cmd
				{
					action = new GUIEquipmentResonance.CmdActionOpen
					{
						HeroIndex = heroIndex
					}
				});
		}

		/// <summary>
		/// Compares the fragment count held in the main bag, looked up by the same id, with the
		/// config's compose_need_count. Holding 50 with a need of 50 returns true. An id with no
		/// fragment config returns false.
		/// </summary>
		public static bool CanEquipmentFragmentCompose(int id)
		{
			var fragmentConf = Config.Get<ConfItemEquipmentFragment>(id, false);
			if (fragmentConf != null)
			{
				var count = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, id);
				return fragmentConf.compose_need_count <= count;
			}

			return false;
		}

		/// <summary>
		/// Produces the coloured name, a space, StringConstants.Level and the number, for example
		/// name then Level then 12. A missing item returns an empty string.
		/// </summary>
		public static string GetEquipmentNameWithStrengthenLevel(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment != null)
			{
				return string.Format("{0} {1}{2}", equipment.ShowNameWithColor, StringConstants.Level,
					equipment.StrengthenLevel);
			}

			return string.Empty;
		}

		/// <summary>
		/// A config-only variant for items the player may not own, with the level supplied by the
		/// caller.
		/// </summary>
		public static string GetEquipmentNameWithStrengthenLevel(int equipmentId, int strengthen_lv)
		{
			var equipmentConf = Config.Get<ConfItemEquipment>(equipmentId, true);
			if (equipmentConf != null)
			{

				return string.Format("{0} {1}{2}", equipmentConf.NameWithColor, StringConstants.Level, strengthen_lv);
			}

			return string.Empty;
		}

		public static string GetEquipmentConfigName(int equipmentId)
		{
			var equipmentConf = Config.Get<ConfItemEquipment>(equipmentId, true);
			if (equipmentConf != null)
			{
				return equipmentConf.NameWithColor;
			}

			return string.Empty;
		}

		public static string GetEquipmentNameWithRefineLevel(long uuid)
		{
			var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (equipment != null)
			{
				return string.Format("{0} {1}{2}", equipment.ShowNameWithColor, StringConstants.Level,
					equipment.RefineLevel);
			}

			return string.Empty;
		}

		public static string GetEquipmentNameWithRefineLevel(int equipmentId, int refine_lv)
		{
			var equipmentConf = Config.Get<ConfItemEquipment>(equipmentId, true);
			if (equipmentConf != null)
			{
				return string.Format("{0} {1}{2}", equipmentConf.NameWithColor, StringConstants.Level, refine_lv);
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns null, not an empty string, for a missing item, unlike the name-with-level
		/// helpers above.
		/// </summary>
		public static string GetEquipmentName(DataItemEquipment item)
		{
			return item != null ? item.ShowNameWithColor : null;
		}

		public static string GetEquipmentName(long uuid)
		{
			var item = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			return GetEquipmentName(item);
		}

		public static DataHero GetEquipmentEquippedOn(long uuid)
		{
			return EquipmentMan.GetEquipmentEquippedOn(uuid);
		}

		public static string GetEquipmentEquippedOnDesc(long uuid)
		{
			var hero = GetEquipmentEquippedOn(uuid);
			if (hero != null)
			{
				return Locale.L("ui.equipment.equipped.on", hero.Name);
			}

			return string.Empty;
		}

		/// <summary>
		/// Builds the suit hint only when fitting the item into pos would activate suit pieces. The
		/// arguments are the suit name, the activation count and the number of entries in suit_ids.
		/// Otherwise it returns null, including when the suit config is missing.
		/// </summary>
		public static string GetEquipmentSuitAtiveationDesc(int pos, long uuid)
		{
			var suitActivationCount = EquipmentMan.GetEquipmentSuitAtiveationCountIfPutOn(pos, uuid);
			if (suitActivationCount != 0)
			{
				var item = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
				if (item != null)
				{
					var suitConf = Config.Get<ConfEquipmentSuit>(item.EquipmentConf.suit_id, true);
					return suitConf == null
						? null
						: string.Format(Locale.L("ui.equip.list.can.activate.suit"), Locale.L(suitConf.name),
							suitActivationCount.ToString(), suitConf.suit_ids.Length.ToString());
				}
			}

			return null;
		}

		/// <summary>
		/// Returns null rather than "0" text when no relation would count, so callers can hide the
		/// line.
		/// </summary>
		public static string GetEquipmentRelationCountDesc(int pos, long uuid)
		{
			var relationCount = EquipmentMan.GetEquipmentRelationCount(pos, uuid);
			return relationCount == 0 ? null : string.Format(Locale.L("ui.equip.relation.count"), relationCount.ToString());
		}

		/// <summary>
		/// Uses the strengthen level only. GetEquipmentAttrDesc below also folds in the refine
		/// bonus.
		/// </summary>
		public static string GetEquipmentAttrAddDesc(long uuid)
		{
			var item = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (item != null)
			{
				return GetStrengthenAttrAddValueTotal(item.id, item.StrengthenLevel);
			}
			return string.Empty;
		}

		public static string GetEquipmentAttrDesc(long uuid)
		{
			var item = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
			if (item != null)
			{
				return GetStrengthenAttrAddValueBasedOnStrengthen(item.id, item.StrengthenLevel, item.RefineLevel);
			}
			return string.Empty;
		}

		public static string GetEquipmentPositionDesc(ConfItemEquipment.EquipPosition pos)
		{ 
			// The localization key is built from the enum value's ToString, so each EquipPosition
			// member needs a matching key.
			return Locale.L(string.Format("ui.equipment.position.desc.{0}", pos));
		}

		public static int GetEquipmentFragmentComposeNeedCount(int fragmentId)
		{
			var fragmentConf = Config.Get<ConfItemEquipmentFragment>(fragmentId, false);
			if (fragmentConf != null)
			{
				return fragmentConf.compose_need_count;
			}

			return 0;
		}

		public static int GetEquipmentFragmentComposeTotalCount(int fragmentId)
		{
			return Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, fragmentId);
		}

		/// <summary>
		/// Can go above 1 when more fragments are held than needed: 30 of 50 gives 0.6, and 75 of
		/// 50 gives 1.5. A need of 0, which a missing config also produces, returns 0 instead of
		/// dividing by zero.
		/// </summary>
		public static float GetEquipmentFragmentComposeProgress(int fragmentId)
		{
			var composeNeedCount = GetEquipmentFragmentComposeNeedCount(fragmentId);
			var totalCount = GetEquipmentFragmentComposeTotalCount(fragmentId);
			if (composeNeedCount == 0)
			{
				return 0;
			}

			return (float)totalCount / composeNeedCount;
		}

		public static string GetEquipmentFragmentComposeProgressDesc(int fragmentId)
		{
			var composeNeedCount = GetEquipmentFragmentComposeNeedCount(fragmentId);
			var totalCount = GetEquipmentFragmentComposeTotalCount(fragmentId);

			// There is no zero guard here, since nothing is divided. A missing config shows as
			// held count over 0.
			return string.Format("{0}/{1}", totalCount, composeNeedCount);
		}

		/// <summary>
		/// Collects uuids from the hero's equipped list that are nonzero (0 marks an empty slot),
		/// resolve to an item, and are still below the maximum strengthen level. The list is new on
		/// every call, in the hero list's order.
		/// </summary>
		private static List<long> GetCandidateQuickStrengthenEquipments(int hero_index)
		{
			var heroEquipments = Bean<EquipmentMan>.Instance.GetHeroEquippedEquipments(hero_index);
			var candidateIndexes = new List<long>();

			int max_level = GetMaxEquipmentStrengthenLevel();
			if (heroEquipments != null && heroEquipments.Count > 0)
			{
				for (int i = 0; i < heroEquipments.Count; ++i)
				{
					if (heroEquipments[i] != 0)
					{
						var _equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(heroEquipments[i]);
						if (_equipment != null)
						{
							if (_equipment.StrengthenLevel < max_level)
							{
								candidateIndexes.Add(heroEquipments[i]);
							}
						}
					}
				}
			}

			return candidateIndexes;
		}

        /// <summary>
        /// False while the strengthen module is locked. Otherwise it sorts the candidates with
        /// SortMan's quick-strengthen comparer and checks only the first one's next-level cost
        /// against the role's money.
        /// </summary>
        public static bool CanQuickStrengthen(int hero_index)
        {
			if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_EQUIP_STRENGTHEN))
				return false;
            var equipment_cost_available = false;
            var candidateEquipments = GetCandidateQuickStrengthenEquipments(hero_index);
            if (candidateEquipments.Count > 0)
            {
                candidateEquipments.Sort(Bean<SortMan>.Instance.EquipmentsQuickStrengthenComp);
                var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(candidateEquipments[0]);

                var strengthenCost = GetEquipmentStrengthenCost(equipment);
                // A missing cost row or a missing need_cost counts as not affordable.
                equipment_cost_available = strengthenCost != null && strengthenCost.need_cost != null
                 ? strengthenCost.need_cost.cost_count <= Bean<RoleMan>.Instance.Money
                 : false;
            }

            return equipment_cost_available;
        }
		/// <summary>
		/// Treats each position in the troop cache as the hero index passed to CanQuickStrengthen.
		/// Null entries are skipped, and the first hero that qualifies ends the scan.
		/// </summary>
		public static bool HasHeroAbleToQuickStrengthen()
		{
			var heros = Bean<HeroMan>.Instance.GetTroopCache(true);
			var count = heros.Count;

			for (int i = 0; i < count; ++i)
			{
				var hero = heros[i];
				if (hero != null)
				{
					if (CanQuickStrengthen(i))
						return true;
				}
			}

			return false;
		}
        /// <summary>
        /// Uses the same candidate selection and first-candidate cost check as CanQuickStrengthen,
        /// but skips the module check. It then commits the whole sorted candidate list. No
        /// candidates and too little money show different error messages.
        /// </summary>
        public static void QuickStengthenHero(int heroIndex)
        {
            var candidateEquipments = GetCandidateQuickStrengthenEquipments(heroIndex);
            if (candidateEquipments.Count > 0)
            {
                candidateEquipments.Sort(Bean<SortMan>.Instance.EquipmentsQuickStrengthenComp);
                var equipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(candidateEquipments[0]);

                var strengthenCost = GetEquipmentStrengthenCost(equipment);

                if (strengthenCost != null && strengthenCost.need_cost.cost_count <= Bean<RoleMan>.Instance.Money)
                {
                    Bean<EquipmentMan>.Instance.CommitEquipmentQuickStengthen(candidateEquipments);
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.tip.equipment.can.not.quick.strengthen.money"));
                }
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("ui.tip.equipment.can.not.quick.strengthen"));
            }
        }
		public static int GetMaxEquipmentStrengthenLevel()
		{
			return EquipmentMan.GetMaxEquipmentStrengthenLevel();
		}

		/// <summary>
		/// Scans the full strengthen config dictionary with a predicate on strengthen_lv. The
		/// as-cast returns null when nothing usable comes back.
		/// </summary>
		public static ConfEquipmentStrengthen GetEquipmentStrengthenConf(int strengthenLv)
		{
			var conf = Config.ReadFullDict<ConfEquipmentStrengthen>().GetElem(x =>
			{
				var conf_EquipmentStrengthen = x as ConfEquipmentStrengthen;
				if (conf_EquipmentStrengthen != null && conf_EquipmentStrengthen.strengthen_lv == strengthenLv)
				{
					return true;
				}

				return false;
			}) as ConfEquipmentStrengthen;

			return conf;
		}

		/// <summary>
		/// Returns the first cost entry in that level's row whose qualification matches, or null
		/// when either the row or the entry is absent.
		/// </summary>
		public static ConfEquipmentStrengthen.StrengthenCost GetEquipmentStrengthenCost(int strengthenLv, int qualification)
		{
			var conf_EquipmentStrengthen = GetEquipmentStrengthenConf(strengthenLv);
			if (conf_EquipmentStrengthen != null)
			{
				for (int i = 0; i < conf_EquipmentStrengthen.strengthen_costs.Length; i++)
				{
					var costConf = conf_EquipmentStrengthen.strengthen_costs[i];
					if (costConf.qualification == qualification)
						return costConf;
				}
			}

			return null;
		}

		public static ConfEquipmentStrengthen.StrengthenCost GetEquipmentStrengthenCost(DataItemEquipment equipment)
		{
			if (equipment != null)
				return GetEquipmentStrengthenCost(equipment.StrengthenLevel, equipment.EquipmentConf.qualification);
			else
				return null;
		}

		/// <summary>
		/// The value is the base plus one strengthen_attr_val for every level above 1, so level 1
		/// shows the base alone. With a base of 100, a step of 8 and level 5: 100 + 4*8 = 132. The
		/// base is truncated to int first.
		/// </summary>
		public static string GetStrengthenAttrAddValueTotal(int equipmentId, int strengthenLv)
		{
			var equipmentConf = Config.Get<ConfItemEquipment>(equipmentId, true);
			if (equipmentConf == null) return string.Empty;

			var baseValue = equipmentConf.basic_attr.attrset_count;
			var addValue = (int)baseValue + (strengthenLv - 1) * equipmentConf.strengthen_attr_val;
			return string.Format("{0} {1}", equipmentConf.basic_attr.AttrSetName,
				equipmentConf.basic_attr.GetAttrSetValue(addValue));
		}

		/// <summary>
		/// Starts from the same strengthen value, then adds each add in refine_attrs[refineLv - 1]
		/// whose attrset_id matches the basic attribute. Refine level 2 reads refine_attrs[1], and
		/// level 0 adds nothing.
		/// </summary>
		public static string GetStrengthenAttrAddValueBasedOnStrengthen(int equipmentId, int strengthenLv, int refineLv)
		{
			var equipmentConf = Config.Get<ConfItemEquipment>(equipmentId, true);
			if (equipmentConf == null) return string.Empty;

			var baseValue = equipmentConf.basic_attr.attrset_count;
			var addValue = (int)baseValue + (strengthenLv - 1) * equipmentConf.strengthen_attr_val;

			if (refineLv > 0)
			{
				if (refineLv <= equipmentConf.refine_attrs.Length)
				{
					for (int i = 0; i < equipmentConf.refine_attrs[refineLv - 1].attr_adds.Length; i++)
					{
						if (equipmentConf.refine_attrs[refineLv - 1].attr_adds[i].attrset_id ==
							equipmentConf.basic_attr.attrset_id)
						{
							addValue += (int)equipmentConf.refine_attrs[refineLv - 1].attr_adds[i].attrset_count;
						}
					}
				}
				else
				{
					// A refine level past the end of refine_attrs is reported through LogMan.Crash
					// with the equipment id.
					LogMan.Crash("@策划  出错了，装备的当前精炼等级大于配置的refine_attrs属性的长度： " + equipmentId);
				}
			}

			return string.Format("{0} {1}", equipmentConf.basic_attr.AttrSetName,
				equipmentConf.basic_attr.GetAttrSetValue(addValue));
		}

		/// <summary>
		/// Works the same way as GetEquipmentStrengthenConf, matching on refine_lv instead.
		/// </summary>
		public static ConfEquipmentRefine GetEquipmentRefineConf(int refineLv)
		{
			var conf = Config.ReadFullDict<ConfEquipmentRefine>().GetElem(x =>
			{
				var conf_EquipmentRefine = x as ConfEquipmentRefine;
				if (conf_EquipmentRefine != null && conf_EquipmentRefine.refine_lv == refineLv)
				{
					return true;
				}

				return false;
			}) as ConfEquipmentRefine;

			return conf;
		}

		public static ConfEquipmentRefine.RefineCost GetEquipmentRefineCost(int refineLv, int qualification)
		{
			return Bean<EquipmentMan>.Instance.GetEquipmentRefineCost(refineLv, qualification);
		}

		public static ConfEquipmentRefine.RefineCost GetEquipmentRefineCost(DataItemEquipment equipment)
		{
			return Bean<EquipmentMan>.Instance.GetEquipmentRefineCost(equipment);
		}

		/// <summary>
		/// Maps a 1-based position index onto the 1-based slot number of one hero. With 4 slots per
		/// hero, indexes 1 to 4 give 1 to 4, 5 gives 1 and 6 gives 2. Index 0 gives 0, because C#
		/// keeps the sign of -1 % 4.
		/// </summary>
		public static ConfItemEquipment.EquipPosition GetEquipmentPos(int posIndex)
		{
			return (ConfItemEquipment.EquipPosition)((posIndex - 1) % Config.equipconst.equipment_count_per_hero_pos + 1);
		}

		/// <summary>
		/// Checks hero_count_per_troop times equipment_count_per_hero_pos positions and returns at
		/// the first slot holding this uuid.
		/// </summary>
		public static bool IsEquippedOnAnyHero(long uuid)
		{
			for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
			{
				for (int j = 0; j < Config.equipconst.equipment_count_per_hero_pos; ++j)
				{
			        var finalIndex = Bean<EquipmentMan>.Instance.GetPosIndex(i, j);
					if (Bean<EquipmentMan>.Instance.IsEquippedOnPos(finalIndex, uuid))
                        return true;
				}
			}

		    return false;
		}

		/// <summary>
		/// Matches one exact item across all of the hero's slots. The overload below checks a
		/// single slot.
		/// </summary>
		public static bool IsEquippedOnHeroByUuid(int heroIndex, long uuid)
		{
			for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
			{
			    var finalIndex = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, i);
			    if (Bean<EquipmentMan>.Instance.IsEquippedOnPos(finalIndex, uuid))
			        return true;
			}

		    return false;
		}

		public static bool IsEquippedOnHeroByUuid(int heroIndex, int equipmentIndex, long uuid)
		{
			var finalIndex = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, equipmentIndex);
			if (Bean<EquipmentMan>.Instance.IsEquippedOnPos(finalIndex, uuid))
				return true;

			return false;
		}


		/// <summary>
		/// Matches by config id, so any copy of that equipment in any slot of the hero counts. The
		/// overload below checks a single slot.
		/// </summary>
		public static bool IsEquippedOnHeroById(int heroIndex, int equipmentId)
		{
			for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
			{
				var finalIndex = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, i);
				if (Bean<EquipmentMan>.Instance.IsEquippedOnPosById(finalIndex, equipmentId))
					return true;
			}

			return false;
		}


		public static bool IsEquippedOnHeroById(int heroIndex, int equipmentIndex, int equipmentId)
		{
			var finalIndex = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, equipmentIndex);
			if (Bean<EquipmentMan>.Instance.IsEquippedOnPosById(finalIndex, equipmentId))
				return true;

			return false;
		}

		/// <summary>
		/// Resolves a fragment to the config of the equipment it composes into. Returns null when
		/// the fragment config is missing.
		/// </summary>
		public static ConfItemEquipment GetComposedEquipmentConf(int fragmentId)
		{
			var conf = Config.Get<ConfItemEquipmentFragment>(fragmentId, true);
			if (conf != null)
			{
				return Config.Get<ConfItemEquipment>(conf.target_equipment_id, true);
			}

			return null;
		}

		/// <summary>
		/// equipment must be non-null, since its levels are read right away. Strengthen level goes
		/// in the count slot. A null name keeps whatever ShowEx set.
		/// </summary>
		public static void SetEquipmentUnifiedIcon(UIUnifiedIcon icon, DataItemEquipment equipment, string name = null)
		{
			icon.ShowEx(equipment).SetCount(equipment.StrengthenLevel);

			if (name != null) icon.SetName(name);
			if (equipment.RefineLevel > 0)
			{
				icon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom0, true);
				icon.SetText(UIUnifiedIcon.LabelUsage.Custom0, string.Format(Locale.L("ui.item.refineLevel"), equipment.RefineLevel));
			}
			else
			{
				// The Custom0 label is switched off explicitly when there is no refine level, so
				// it never shows text from an earlier call on the same icon.
				icon.SetTextActive(UIUnifiedIcon.LabelUsage.Custom0, false);
			}
		}
	}
}
