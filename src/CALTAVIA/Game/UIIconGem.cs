/*
 * A gem slot icon for a troop view. It shows the equipped gem, a lock label with the unlock level
 * for an empty slot, a suit effect, and one quality effect object per gem qualification. Quality
 * effects are cloned on first need and kept in a dictionary, then toggled so that effects of other
 * qualifications are hidden. PreloadBeforeShow queues loads for every configured equipped effect,
 * which are the same paths SetEffect clones.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIIconGem : GUIView
	{
		public UnityEngine.GameObject suitEff;
		public UIUnifiedIcon icon;
		public UILabel lock_label;
		public GUIHeroEquipStatusIndicator indicator;
		/// <summary>
		/// Cloned quality effects keyed by gem qualification. Entries are only ever added, so a
		/// qualification is cloned again only if its earlier clone failed.
		/// </summary>
		private Dictionary<int, UnityEngine.GameObject> effects = new Dictionary<int, UnityEngine.GameObject>();

		public void SetGemData(DataItemGem gem, int unlockLevel, TroopDataProvider provider, int troopIndex, int gemSlot)
		{
			bool active = gem != null;
			icon.gameObject.SetActiveEx(active);
			if (active)
			{
				icon.ShowEx(gem);
			}
			// Called even for a null gem, so effects left from a previous gem are hidden.
			SetEffect(gem, provider, troopIndex, gemSlot);
			// The label appears only for an empty slot with a positive unlock level: a null gem
			// with unlockLevel 30 shows 30, while unlockLevel 0 hides the label.
			if (!active && unlockLevel > 0)
			{
				lock_label.SetActiveEx(true);
				lock_label.SetTextEx(Locale.L("ui.gem.hero.slot.unlock.level", unlockLevel));
			}
			else
			{
				lock_label.SetActiveEx(false);
			}
		}

		public void SetIndicator(ItemMan.SuggestType status)
		{
			if (indicator)
			{
				indicator.SetStatus(status);
			}
		}

		public void SetEffect(DataItemGem gem, TroopDataProvider provider, int troopIndex, int gemSlot)
		{
			if (gem != null)
			{
				suitEff.SetActiveEx(provider.GetGemSuitEffActive(troopIndex, gemSlot));
				ConfGemComposeEffect gemComposeEffect = Config.itemgemconst.GetComposeEffect(gem.Qualification);
				if (gemComposeEffect != null && !string.IsNullOrEmpty(gemComposeEffect.equiped_effect))
				{
					if (this.effects.ContainsKey(gem.Qualification))
					{
						Dictionary<int, UnityEngine.GameObject>.Enumerator enumerator = this.effects.GetEnumerator();
						while (enumerator.MoveNext())
						{
							enumerator.Current.Value.SetActiveEx(enumerator.Current.Key == gem.Qualification);
						}
					}
					else
					{
						// All cached effects are hidden before the new clone is added, so a
						// previous qualification's effect does not stay visible beside it.
						this.HideQualityEffect();
						UnityEngine.GameObject gameObject = Singleton<ResourceManAsync>.Instance.CloneLoadedWithReference(gemComposeEffect.equiped_effect);
						if (gameObject)
						{
							gameObject.SetParentExAndResetLocal(base.transform);
							this.effects[gem.Qualification] = gameObject;
						}
					}
				}
				else
				{
					this.HideQualityEffect();
				}
			}
			else
			{
				this.HideAllEffects();
			}
		}

		private void HideAllEffects()
		{
			this.HideQualityEffect();
			this.HideSuitEffect();
		}

		private void HideSuitEffect()
		{
			this.suitEff.SetActiveEx(false);
		}

		private void HideQualityEffect()
		{
			Dictionary<int, UnityEngine.GameObject>.Enumerator enumerator = this.effects.GetEnumerator();
			while (enumerator.MoveNext())
			{
				enumerator.Current.Value.SetActiveEx(false);
			}
		}

		public void OnHide()
		{
		}

		public static void PreloadBeforeShow(System.Collections.Generic.IList<CALTAVIA.Unity.IBundleLoadOperation> operations)
		{
			int i = 0;
			int num = Config.itemgemconst.compose_effects.Length;
			while (i < num)
			{
				if (!string.IsNullOrEmpty(Config.itemgemconst.compose_effects[i].equiped_effect))
				{
					IBundleLoadOperation item = Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(Config.itemgemconst.compose_effects[i].equiped_effect);
					operations.Add(item);
				}
				i++;
			}
		}
	}
}
