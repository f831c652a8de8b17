/*
 * Draws one composite icon for many kinds of game data (currencies, items, heroes, pets, skills,
 * titles and more) by stacking pooled sprites under a UIWidget, and fills the attached labels. A
 * public Show overload calls Begin, which rejects null and undarkens. It then calls a BuildIcon or
 * _Show method. That method uses IsSameIcon against the last built object: a match keeps the
 * current sprites, a mismatch resets the "used" bitmask and loads sprites through SpriteManager.
 * End records the data, loads flag-driven overlay sprites, then frees every sprite type not loaded
 * in this pass. A click goes first to OnClickIcon, else to an info dialog described by
 * OpenDialogArgs, else to a tip built by TipCmdCreator_.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
	/// <summary>
	/// The widget supplies the size, depth and layer that every loaded sprite copies, so a UIWidget
	/// must be on the same object. FindWidget can also find one on an ancestor.
	/// </summary>
	[RequireComponent(typeof(UIWidget))]
	public sealed class UIUnifiedIcon : GUIView
	{
		#region Nested Types

		/// <summary>
		/// SetCustomUsageText adds an index to Custom0, so Custom0 to Custom9 must stay consecutive
		/// (4 to 13).
		/// </summary>
		public enum LabelUsage
		{
			Name = 0,
			Count = 1,
			Description = 3,
			Custom0 = 4,
			Custom1 = 5,
			Custom2 = 6,
			Custom3 = 7,
			Custom4 = 8,
			Custom5 = 9,
			Custom6 = 10,
			Custom7 = 11,
			Custom8 = 12,
			Custom9 = 13,
		}
		/// <summary>
		/// A 1-based ordinal among label slots that share one usage. GetLabelSlot counts it down
		/// once per matching slot.
		/// </summary>
		public enum Kth
		{
			_1 = 1,
			_2 = 2,
			_3 = 3,
			_4 = 4,
			_5 = 5,
			_6 = 6,
			_7 = 7,
			_8 = 8,
			_9 = 9,
		}
		/// <summary>
		/// Chooses how SetCount formats the Count label. Fraction also makes the one-argument
		/// SetCount do nothing, because that mode needs a denominator.
		/// </summary>
		public enum CountDisplayMode
		{
			Normal = 0,
			xCount = 1,
			Fraction = 2,
			CostCount = 3,
			Percentage = 4,
			Rank = 7,
			Level = 5,
			RomanNumber = 6,
			CostDetailCount = 8,
		}
		/// <summary>
		/// Picks which info dialog OpenDialogArgs.Show opens when the icon is clicked.
		/// </summary>
		public enum DialogStyle
		{
			None = 0,
			Gem = 1,
			Pet = 2,
			Hero = 3,
			Fashion = 4,
			Treasure = 5,
			Equipment = 6,
			GemFragment = 7,
			PetFragment = 8,
			HeroFragment = 9,
			TreasureFragment = 10,
			EquipmentFragment = 11,
			SuperWeaponFragment = 12,
			Decoration = 13,
		}
		/// <summary>
		/// Fixed icons that Show(CustomIcon) draws after clearing everything else.
		/// </summary>
		public enum CustomIcon
		{
			Moogle = 0,
			FactionBadge = 1,
			HeroTrialShop = 2,
			MysteriousShop = 3,
		}

		/// <summary>
		/// Equality tests passed to IsSameIcon. True means the object matches the one last drawn,
		/// so the build is skipped and the existing sprites stay.
		/// </summary>
		private static class IconComparer
		{
			/// <summary>
			/// Signature shared by the comparers so IsSameIcon can take any of them for type T.
			/// </summary>
			public delegate bool Template<T>(T lhs, T rhs);

			public static bool ConfCurrency(ConfCurrency lhs, ConfCurrency rhs)
			{
				return lhs.id == rhs.id && lhs.type == rhs.type;
			}
			public static bool ConfItem(ConfItem lhs, ConfItem rhs)
			{
				return lhs.id == rhs.id && lhs.type == rhs.type;
			}
			public static bool ConfHero(ConfHero lhs, ConfHero rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfEidolon(ConfEidolon lhs, ConfEidolon rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool DataHero(DataHero lhs, DataHero rhs)
			{
				// Two main heroes never compare equal, so a main hero is always rebuilt. Their
				// look comes from player face, hair and colour data, not only cfgId and Star.
				return (!lhs.IsMainHero || !rhs.IsMainHero) && lhs.cfgId == rhs.cfgId && lhs.Star == rhs.Star;
			}
			public static bool DataItemEquipment(DataItemEquipment lhs, DataItemEquipment rhs)
			{
				// Always false, so every Show of an equipment item rebuilds its sprites. Star
				// count and star-up icon are reapplied each time.
				return false;
			}
			public static bool HeroIconViewData(HeroIconViewData lhs, HeroIconViewData rhs)
			{
				return lhs.faceId == rhs.faceId && lhs.heroId == rhs.heroId && lhs.hairId == rhs.hairId && lhs.upStar == rhs.upStar && lhs.hairColorId == rhs.hairColorId && lhs.augiteId == rhs.augiteId;
			}
			public static bool BaseChatItemData(BaseChatItemData lhs, BaseChatItemData rhs)
			{
				return lhs.HeroCfgId == rhs.HeroCfgId && lhs.HeroFaceId == rhs.HeroFaceId && lhs.HeroHairId == rhs.HeroHairId && lhs.HeroHairColorId == rhs.HeroHairColorId && lhs.HeroUpStarLevel == rhs.HeroUpStarLevel;
			}
			public static bool PlayerInfo(Client.PlayerInfo lhs, Client.PlayerInfo rhs)
			{
				return lhs.HeroId == rhs.HeroId && lhs.FaceStyle == rhs.FaceStyle && lhs.HairStyle == rhs.HairStyle && lhs.HairColorID == rhs.HairColorID;
			}
			public static bool HeroSkillData(HeroSkillData lhs, HeroSkillData rhs)
			{
				return lhs.SkillId == rhs.SkillId && lhs.SkillLevel == rhs.SkillLevel;
			}
			public static bool NPCPresentTemplate(Metadata.NPCPresentTemplate lhs, Metadata.NPCPresentTemplate rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool DataHeroSkin(Client.Character.DataCharacterSkin lhs, Client.Character.DataCharacterSkin rhs)
			{
				// Reference identity: only the very same skin instance counts as unchanged.
				return (object)lhs == (object)rhs;
			}
			public static bool NPCTemplate(Metadata.NPCTemplate lhs, Metadata.NPCTemplate rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfTitle(ConfTitle lhs, ConfTitle rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfGalleryItem(ConfGalleryItem lhs, ConfGalleryItem rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfDungeon(ConfDungeon lhs, ConfDungeon rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfHeroPotentialAttributeLib(ConfHeroPotentialAttributeLib lhs, ConfHeroPotentialAttributeLib rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfFactionGamblingAwardQuality(ConfFactionGamblingAwardQuality lhs, ConfFactionGamblingAwardQuality rhs)
			{
				return (object)lhs == (object)rhs;
			}
			public static bool ConfFactionGamblingBonus(ConfFactionGamblingBonus lhs, ConfFactionGamblingBonus rhs)
			{
				return (object)lhs == (object)rhs;
			}
			public static bool ConfSentence(ConfSentence lhs, ConfSentence rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfLuckyBoardBonus(ConfLuckyBoardBonus lhs, ConfLuckyBoardBonus rhs)
			{
				return (object)lhs == (object)rhs;
			}
			public static bool ConfPet(ConfPet lhs, ConfPet rhs)
			{
				return lhs.id == rhs.id;
			}
			public static bool ConfDecoration(ConfHomeLandDecorationBase lhs, ConfHomeLandDecorationBase rhs)
			{
				
				// Both the decoration type and the id must match, so same-id entries of the two
				// decoration types are told apart.
				return lhs.type == rhs.type && lhs.id == rhs.id;
			}
			public static bool DataPetIconView(DataPetIconView lhs, DataPetIconView rhs)
			{
				
				return lhs.cfgid == rhs.cfgid && lhs.star == rhs.star;
			}
		}

		/// <summary>
		/// Compares SpriteType values directly and hashes by their numeric value. Both sprite
		/// dictionaries use it.
		/// </summary>
		private class SpriteTypeEqualityComparer : Singleton<SpriteTypeEqualityComparer>, IEqualityComparer<SpriteType>
		{
			public bool Equals(SpriteType x, SpriteType y)
			{
				return x == y;
			}
			public int GetHashCode(SpriteType obj)
			{
				// The hash is the low 32 bits of the enum's numeric value.
				return (int)(long)obj;
			}
		}
		/// <summary>
		/// Owns at most one pooled SpriteObject per SpriteType, parented under the icon's widget.
		/// It gives each sprite a depth from its type and a size from the widget or from
		/// ConfCommonIcon. It also tracks which types the current build used, so leftovers can be
		/// returned to the pool.
		/// </summary>
		private class SpriteManager
		{
			private UIWidget Widget_;
			/// <summary>
			/// One live sprite per type. Load reuses an entry when its type is already present.
			/// </summary>
			private Dictionary<SpriteType, SpriteObject> Container_;
			/// <summary>
			/// Bitmask of types loaded since the last ResetUsingFlag. ClearUnused frees every
			/// container entry whose bit is not set.
			/// </summary>
			private SpriteType UsingSrptieTypes_;
			/// <summary>
			/// Depth step between layers. GetDepthOffset multiplies a layer index by it, leaving 5
			/// depth units per layer.
			/// </summary>
			public readonly static int Ratio = 5;
			/// <summary>
			/// Upper bound on sprite depth offsets, as the number of SpriteType names times Ratio
			/// (for example 40 names give 200). InitLabelSlots puts labels above it.
			/// </summary>
			public readonly static int MaxDepth = Enum.GetValues(typeof(SpriteType)).Length * Ratio;
			/// <summary>
			/// Mask of types Load may create. It starts as _All_. A cleared bit makes Load skip
			/// that type and return null.
			/// </summary>
			private SpriteType SpriteFilterFlag_ = SpriteType._All_;

			public SpriteManager(UIWidget widget)
			{
				Widget_ = widget;
				Container_ = new Dictionary<SpriteType, SpriteObject>(Singleton<SpriteTypeEqualityComparer>.Instance);
			}
			/// <summary>
			/// Only shows or hides a sprite that is already loaded. It never loads one.
			/// </summary>
			public void SetObjectActive(SpriteType type, bool active)
			{
				SpriteObject obj = null;
				if (Container_.TryGetValue(type, out obj)) obj.Node.SetActiveEx(active);
			}
			/// <summary>
			/// MakeColorDarken halves the RGB on darken and doubles it on undarken. That only
			/// round-trips because UIUnifiedIcon.SetDarken forwards state changes only.
			/// </summary>
			public void SetDarken(bool is_darken)
			{
				var iter = Container_.GetEnumerator();
				while (iter.MoveNext())
				{
					SpriteObject obj = iter.Current.Value;
					UIUnifiedIcon.MakeColorDarken(obj.Sprite, is_darken);
					
					if (obj.Sprite != null)
						obj.Sprite.grayScale = is_darken;
				}
			}
			/// <summary>
			/// Shifts every loaded sprite. Sprites loaded later get Widget_.depth plus offset, so
			/// they follow too when the caller also moved the widget.
			/// </summary>
			public void AddDepthOffset(int offset)
			{
				var iter = Container_.GetEnumerator();
				while (iter.MoveNext())
				{
					SpriteObject obj = iter.Current.Value;
					if (obj.Sprite != null) obj.Sprite.depth += offset;
				}
			}
			public SpriteType GetFilterFlag()
			{
				return SpriteFilterFlag_;
			}
			public void SetFilterFlag(SpriteType type)
			{
				SpriteFilterFlag_ = type;
			}
			/// <summary>
			/// Sets or clears the given bits and leaves the other filter bits alone.
			/// </summary>
			public void ToggleFilterFlag(SpriteType type, bool enable)
			{
				if (enable) 
				{
					SpriteFilterFlag_ |= type;
				} 
				else 
				{
					SpriteFilterFlag_ &= ~type;
				}
			}
			/// <summary>
			/// Returns null, with nothing created or marked used, when the widget is missing, the
			/// type is filtered out or the path is empty. In the empty-path case an existing sprite
			/// of that type is left alone; ClearUnused frees it if the used bits were reset.
			/// Otherwise the sprite is reused or allocated, then reset, parented, sized and marked
			/// used.
			/// </summary>
			public SpriteObject Load(SpriteType type, string image_path)
			{
				if (!Widget_) 
				{
					return null;
				}
				
				if (Container_ == null)
				{
					LogMan.Error("SpriteManager.Load: Container_ is null.");
					return null;
				}
 
				if ((SpriteFilterFlag_ & type) == 0)
				{
					if (PrintDebugInfo)
						LogMan.Log("!!skip load!! type = {0}", type.ToString());
					return null;
				}

				if (string.IsNullOrEmpty(image_path))
				{
					LogMan.Warning("type = {0}, image_path = null or empty.", type.ToString());
					return null;
				}

				SpriteObject obj;
				if (Container_.TryGetValue(type, out obj) == false)
				{
					//for rare situatios
					Unload(type);
					
					// A type with no entry takes a fresh object from the shared pool and keeps it
					// until Unload, ClearUnused, Clear or DestroyAllSprites.
					obj = SpritePool.Instance.Alloc();
					Container_.Add(type, obj);
				}
				Global.Assert(obj != null);

				// Marks the type as used by this build so End's ClearUnused keeps it.
				UsingSrptieTypes_ |= type;

				//set attribute
				obj.Type = type;
				
				// A sprite reused from Container_ still carries the last build's settings, such as
				// Sliced type, quality tint, grey scale or size. Every property is reset before
				// the new image is set.
				obj.Sprite.type = UIBasicSprite.Type.Simple;
				obj.Sprite.flip = UIBasicSprite.Flip.Nothing;
				obj.Sprite.pivot = UIWidget.Pivot.Center;
				obj.Sprite.color = Color.white;
				// Depth is widget depth plus the type's layer offset. For example, widget depth 10
				// and Icon (4 × 5) give depth 30.
				obj.Sprite.depth = GetDepth(type);
				obj.Sprite.grayScale = false;
				obj.SetSprite(image_path);

				//set parent
				obj.Node.SetParentExAndResetLocal(Widget_.transform);
				obj.Node.SetActiveEx(true);

				//set property
				SetSize(obj);
				SetTweenAlphaEnable(obj);
				// The sprite copies the widget's layer so it renders together with the widget.
				obj.Sprite.gameObject.layer = Widget_.gameObject.layer;

				//print info
				if (PrintShowInfo)
				{
					string atlas = "atlas: NotImpl";
					int cur_widget_code = Widget_.GetHashCode();
					if (WidgetCode == 0 || WidgetCode == cur_widget_code)
						LogMan.Log("frame = {6}, widget = {0}, sprite = {1}, type = {2}, path = {3}, atlas = {4}, spname = {5}, storage = {7}", cur_widget_code, obj.Sprite.GetHashCode(), type, image_path, atlas, "spriteName: NotImpl", Time.frameCount, "sprite");
				}
				return obj;
			}
			/// <summary>
			/// A false condition unloads the type, so a boolean option can remove a sprite that an
			/// earlier build added.
			/// </summary>
			public SpriteObject LoadIf(bool condition, SpriteType type, string image_path)
			{
				if (condition) 
				{
					return Load(type, image_path);
				}
				else 
				{
					Unload(type);
					return null;
				}
			}
			/// <summary>
			/// Returns the sprite to the pool, drops the entry and clears its used bit. A type that
			/// is not loaded is ignored.
			/// </summary>
			public void Unload(SpriteType type)
			{
				SpriteObject obj = null;
				if (Container_.TryGetValue(type, out obj)) 
				{
					SpritePool.Instance.Dealloc(obj);
					Container_.Remove(type);
					RemoveFlag(type);
				}
			}
			/// <summary>
			/// UITexture sprites are skipped. The scan stops at the first UISprite with no atlas,
			/// or with an atlas that has no texture, and reports true.
			/// </summary>
			public bool HasAnyAtlasError()
			{
				bool failed = false;
				var iter = Container_.GetEnumerator();
				while (iter.MoveNext())
				{
					SpriteObject obj = iter.Current.Value;
					UIBasicSprite sp = obj != null ? obj.Sprite : null;
					if (sp == null || sp is UITexture) continue;

					UISprite sp1 = (UISprite)sp;
					bool no_atlas = sp1.atlas == null;
					bool no_texture = no_atlas || sp1.atlas.texture == null;
					if (no_texture)
					{
						if (PrintShowInfo)
						{
							LogMan.Warning("type = {0}, path = {1}, no atlas.{2}", iter.Current.Key, sp1.spriteName, no_atlas ? string.Empty : "texture.");
						}
						failed = true;
						break;
					}
				}
				return failed;
			}
			public void ResetUsingFlag()
			{
				UsingSrptieTypes_ = SpriteType._None_;
			}
			private void RemoveFlag(SpriteType type)
			{
				UsingSrptieTypes_ &= ~type;
			}
			/// <summary>
			/// If nothing was marked used, it returns without freeing anything, so a build that
			/// loaded no sprite keeps the previous ones. Unused types are collected first and
			/// removed afterwards, because a Dictionary cannot be changed while it is being
			/// enumerated.
			/// </summary>
			public void ClearUnused()
			{
				if (UsingSrptieTypes_ == SpriteType._None_) return;

				using (TempList<SpriteType> unused_types = TempList<SpriteType>.Alloc())
				{
					var iter = Container_.GetEnumerator();
					while (iter.MoveNext())
					{
						SpriteType type = iter.Current.Key;
						if ((type & UsingSrptieTypes_) == 0)
						{
							SpritePool.Instance.Dealloc(iter.Current.Value);
							unused_types.Add(type);
						}
					}

					int unused_len = unused_types.Count;
					for (int i = 0; i < unused_len; ++i)
					{
						SpriteType type = unused_types[i];
						Container_.Remove(type);

						if (PrintShowInfo)
						{
							LogMan.Info("unused icon type = {0}", type.ToString());
						}
					}
				}
			}
			/// <summary>
			/// Returns every sprite to the pool but leaves the used bitmask as it is.
			/// </summary>
			public void Clear()
			{
				Clear(Container_);
			}
			private void Clear(Dictionary<SpriteType, SpriteObject> container)
			{
				var iter = container.GetEnumerator();
				while (iter.MoveNext())
				{
					SpritePool.Instance.Dealloc(iter.Current.Value);
				}
				container.Clear();
			}
			/// <summary>
			/// Unlike Clear, this destroys the sprites instead of pooling them. OnDestroy uses it
			/// when the icon itself goes away.
			/// </summary>
			public void DestroyAllSprites()
			{
				DestroyAllSprites(Container_);
			}
			private void DestroyAllSprites(Dictionary<SpriteType, SpriteObject> container)
			{
				var iter = container.GetEnumerator();
				while (iter.MoveNext())
				{
					SpritePool.Instance.DestroySprite(iter.Current.Value);
				}
				container.Clear();
			}

			/// <summary>
			/// Layer index × Ratio, added to the widget depth. Higher layers draw on top. For
			/// example, HeroFace gets 4 × 5 = 20 and HeroHair gets 5 × 5 = 25, so hair covers the
			/// face. Types not listed get 0, the widget's own depth. Equal offsets, such as Frame
			/// and HeroFrame, share a depth.
			/// </summary>
			public static int GetDepthOffset(SpriteType type)
			{
				switch (type)
				{
				case SpriteType.Fragment: return 7 * Ratio;
				case SpriteType.GemRune: return 13 * Ratio;
				case SpriteType.Indicator: return 15 * Ratio;
				case SpriteType.OutOfDate: return 16 * Ratio;
				case SpriteType.VipFrame: return 11 * Ratio;
				case SpriteType.PetFrame: return 9*Ratio;
				case SpriteType.PetStar: return 14*Ratio;
				case SpriteType.Overlay: return 6 * Ratio;
				case SpriteType.CrossMark: return 12 * Ratio;
				case SpriteType.Frame: return 9 * Ratio;
				case SpriteType.Leader: return 12 * Ratio;
				case SpriteType.Lock: return 8 * Ratio;
				case SpriteType.FirstPass: return 12 * Ratio;
				case SpriteType.Icon: return 4 * Ratio;
				case SpriteType.IconFootnote:					return 6 * Ratio;
				case SpriteType.IconFarmFootNote:				return 6 * Ratio;
				case SpriteType.Background: return 2 * Ratio;
				case SpriteType.QualityBiasLight: return 3 * Ratio;
				case SpriteType.BiasLight: return 3 * Ratio;
				case SpriteType.ItemBiasLight: return 1 * Ratio;
				case SpriteType.New: return 13 * Ratio;
				case SpriteType.HeroBackground: return 2 * Ratio;
				case SpriteType.HeroFeature: return 10 * Ratio;
				case SpriteType.HeroStar: return 14 * Ratio;
				case SpriteType.HeroFrame: return 9 * Ratio;
				case SpriteType.HeroBiasLight: return 1 * Ratio;
				case SpriteType.HeroFace: return 4 * Ratio;
				case SpriteType.HeroHair: return 5 * Ratio;
				case SpriteType.FragmentMark: return 15 * Ratio;
				case SpriteType.DualOutput: return 16 * Ratio;
				case SpriteType.EquipStar:					return 16 * Ratio;
				case SpriteType.EquipStarBackground:		return 15 * Ratio;
				case SpriteType.CardBackground: return 2 * Ratio;
				case SpriteType.ChangeCardBackground: return 2 * Ratio;
				case SpriteType.DecorationPaper:			return 3 * Ratio;
				case SpriteType.DecorationGoods:			return 3 * Ratio;
				default: return 0 * Ratio;
				}
			}
			private int GetDepth(SpriteType type)
			{
				return Widget_.depth + GetDepthOffset(type);
			}
			/// <summary>
			/// Types listed in the switch take their layout from ConfCommonIcon, scaled by widget
			/// size / 100. Every other type simply fills the widget.
			/// </summary>
			private void SetSize(SpriteObject obj)
			{
				UIBasicSprite sp = obj.Sprite;
				SpriteType type = obj.Type;
				
				// Ratio of the widget to a 100-unit reference. For example, an 80×80 widget gives
				// wr = hr = 0.8.
				float wr = Widget_.width / 100f;
				float hr = Widget_.height / 100f;
				switch (type)
				{
				case SpriteType.CardBackground:
				case SpriteType.ChangeCardBackground:
				case SpriteType.QualityBiasLight:
				case SpriteType.ItemBiasLight:
				case SpriteType.HeroBackground:
				case SpriteType.HeroBiasLight:
				case SpriteType.CrossMark:
				case SpriteType.PetFrame:
				case SpriteType.Indicator:
				case SpriteType.OutOfDate:
				case SpriteType.New:
				case SpriteType.Leader:
				case SpriteType.Lock:
				case SpriteType.Fragment:
				case SpriteType.HeroStar:
				case SpriteType.HeroFrame:
				case SpriteType.HeroFeature:
				case SpriteType.PetStar:
				case SpriteType.GemRune:
				case SpriteType.FragmentMark:
				case SpriteType.DualOutput:
				case SpriteType.VipFrame:
				case SpriteType.FirstPass:
				case SpriteType.EquipStar:
				case SpriteType.EquipStarBackground:
				case SpriteType.DecorationPaper:
				case SpriteType.DecorationGoods:
				case SpriteType.IconFarmFootNote:
					break;
				default:
					sp.width = Widget_.width;
					sp.height = Widget_.height;
					return;
				}
				
				// With no config entry the sprite keeps the reset pivot and flip, and its size is
				// left unchanged.
				ConfCommonIcon ci = GetConfIcon(type);
				if (ci == null) 
				{
					LogMan.Warning("SpriteType = {0}，未支持的枚举", type.ToString());
					return;
				}

				sp.flip = (UIBasicSprite.Flip)ci.flip_type;
				sp.type = (UIBasicSprite.Type)ci.draw_type;
				sp.pivot = (UIWidget.Pivot)ci.pivot;
				// For example, with widget width 80 and config width 50 and x 30, the sprite
				// becomes 40 wide and sits at x = 24.
				sp.width = (int)(wr * ci.width);
				sp.height = (int)(hr * ci.height);
				// Rotate adds the configured angle to the transform's current rotation.
				sp.transform.Rotate(0f, 0f, ci.rotation);
				sp.transform.localPosition = new Vector3() {x = (int)(wr * ci.x), y = (int)(hr * ci.y), z = 0f};
				// Non-Tiled sprites already had width and height scaled, so their localScale uses
				// the config scale alone. Tiled sprites also multiply the scale by the widget
				// ratio.
				if (ci.draw_type != ConfCommonIcon.DrawType.Tiled)
				{
					wr = 1f;
					hr = 1f;
				}
				sp.transform.localScale = new Vector3() { x = wr * ci.x_scale, y = hr * ci.y_scale, z = 1f };
			}

			/// <summary>
			/// A GemRune pulses its alpha between 0.5 and 1 every second (ping-pong). Any other
			/// type switches off a TweenAlpha that may remain from when this pooled sprite was a
			/// GemRune.
			/// </summary>
			private void SetTweenAlphaEnable(SpriteObject obj)
			{
				if (obj.Type == SpriteType.GemRune)
				{
					TweenAlpha ta = obj.Sprite.GetComponent<TweenAlpha>();
					if (ta) ta.enabled = true;
					else
					{
						ta = obj.Sprite.gameObject.AddComponent<TweenAlpha>();
						ta.from = 0.5f;
						ta.to = 1f;
						ta.duration = 1f;
						ta.ignoreTimeScale = false;
						ta.method = UITweener.Method.EaseInOut;
						ta.style = UITweener.Style.PingPong;
					}
				}
				else
				{
					TweenAlpha ta = obj.Sprite.GetComponent<TweenAlpha>();
					if (ta) ta.enabled = false;
				}
			}
		}

		/// <summary>
		/// Records what an info dialog should show for the current icon. The BuildIcon paths fill
		/// it through the Set overloads. OnClick opens it only while Unknown is false and
		/// Params.HasInfoDialog is set.
		/// </summary>
		public class OpenDialogArgs
		{
			public DialogStyle Style;
			public bool Unknown;	// 是否是未知的道具类型
			public int Id;

			/// <summary>
			/// Passed only to the fashion dialog. BuildIcon(ConfItem) sets it, and Reset does not
			/// clear it.
			/// </summary>
			public int Quality;

			#region Methods

			/// <summary>
			/// Unknown = true blocks the dialog until a Set call marks the data as known.
			/// </summary>
			public void Reset()
			{
				Style = DialogStyle.None;
				Unknown = true;
				Id = 0;
			}
			/// <summary>
			/// Pet, Decoration, GemFragment and TreasureFragment open nothing. SuperWeaponFragment
			/// and None fall to the default Lua item dialog.
			/// </summary>
			public void Show()
			{
				switch (Style)
				{
					case DialogStyle.Gem:
						GemTool.OpenGemInfoFromConfId(Id);
						break;
					case DialogStyle.Pet:
						break;
					case DialogStyle.Decoration:
						break;
					case DialogStyle.Hero:
						HeroTool.OpenHeroInfoDialog(Id, 1, 0);
						 break;
					case DialogStyle.Fashion:
						HeroTool.OpenFashionInfoDialog(Id, Quality);
						break;
					case DialogStyle.Treasure:
						TreasureTool.OpenTreasureInfoWithInfo(Id);
						break;
					case DialogStyle.Equipment:
						EquipmentTool.OpenEquipmentInfoFromShop(Id);
						break;
					case DialogStyle.GemFragment:
						break;
					case DialogStyle.PetFragment:
						this.CallLua("OpenItemDialogById", Id);
						break;
					case DialogStyle.HeroFragment:
						HeroTool.OpenHeroFragmentInfoById(Id, 1);
						break;
					case DialogStyle.TreasureFragment:
						break;
					case DialogStyle.EquipmentFragment:
						EquipmentTool.OpenEquipmentFragmentInfoById(Id);
						 break;
					default:
						this.CallLua("OpenItemDialogById", Id);
						 break;
				}
			}
			
			/// <summary>
			/// A null argument leaves the current arguments unchanged. The same holds for every Set
			/// overload.
			/// </summary>
			public void Set(ConfItemGem data)
			{
				if (data == null) return;
				Style = DialogStyle.Gem;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfHero data)
			{
				if (data == null) return;
				Style = DialogStyle.Hero;
				Unknown = false;
				Id = data.id;
			}

			/// <summary>
			/// Keeps the current Style, so after Reset a plain item stays None and Show sends it to
			/// the Lua item dialog. Lua decides whether the item type is known: a result of 0 or
			/// less marks it unknown.
			/// </summary>
			public void Set(ConfItem data)
			{
				if (data == null) return;
				Id = data.id;
				double unkown = this.CallLuaReturnNumber("_GetConfItemUnkown", data.type);
				Unknown = (unkown <= 0);
			}

			public void Set(ConfHeroFashion data)
			{
				if (data == null) return;
				Style = DialogStyle.Fashion;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfItemHeroFragment data)
			{
				if (data == null) return;
				Style = DialogStyle.HeroFragment;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfItemTreasure data)
			{
				if (data == null) return;
				Style = DialogStyle.Treasure;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfItemTreasureFragment data)
			{
				if (data == null) return;
				Style = DialogStyle.TreasureFragment;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfItemEquipment data)
			{
				if (data == null) return;
				Style = DialogStyle.Equipment;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfItemEquipmentFragment data)
			{
				if (data == null) return;
				Style = DialogStyle.EquipmentFragment;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfItemSuperWeaponFragment data)
			{
				if (data == null) return;
				Style = DialogStyle.SuperWeaponFragment;
				Unknown = false;
				Id = data.id;
			}
			public void Set(ConfPet data)
			{
				if (data == null) return;
				Style = DialogStyle.Pet;
				Unknown = false;
				Id = data.id;
			}

			public void Set(ConfHomeLandDecorationBase data)
			{
				if (data == null) return;
				Style = DialogStyle.Decoration;
				Unknown = false;
				Id = data.id;
			}
			#endregion
		}
		// 设计思路：
		// 1.负责现实、隐藏
		// 2.管理、显示、加载、移除外部UIWidget
		// 3.响应点击事件
		#endregion
		#region Fields
		
		#region Parameters

		[Serializable]
		public class LabelSlot
		{
			/// <summary>
			/// Links a UILabel in the inspector to a usage. Every setter does nothing when Label is
			/// unassigned, so an empty slot is harmless.
			/// </summary>
			public LabelUsage Usage;
			public UILabel Label;

			private bool HasRef
			{
				get
				{
					bool no_ref = Label == null;
					return !no_ref;
				}
			}

			public void SetText(string text) { if (HasRef) Label.text = text; }
			public void SetColor(Color color) { if (HasRef) Label.color = color; }
			public void SetDepth(int depth) { if (HasRef) Label.depth = depth; }
			public void SetActive(bool active) { if (HasRef) Label.gameObject.SetActiveEx(active); }
			public void SetDarken(bool darken) { if (HasRef) Label.grayScale = darken; }
			public void SetAlpha(float alpha) { if (HasRef) Label.alpha = alpha; }
			public void AddDepthOffset(int offset) { if (HasRef) Label.depth += offset; }
		}
		/// <summary>
		/// Display options read by the build and count methods. The setters return the same
		/// instance so calls can be chained.
		/// </summary>
		[Serializable]
		public class Parameters
		{
			/// <summary>
			/// SetCount reads this field.
			/// </summary>
			public CountDisplayMode CountDisplayMode = CountDisplayMode.Normal;
			public bool ShowTip = false;
			/// <summary>
			/// Draws only the main picture and skips frames, backgrounds and bias lights where the
			/// build method checks it.
			/// </summary>
			public bool OnlyMain = false;
			/// <summary>
			/// Hides the Count label for counts of 0 or less, but not when Data_ is a ConfCost.
			/// </summary>
			public bool HideZeroCount = false;
			/// <summary>
			/// Awake sets this to true again after deserialisation. LoadIf on HeroStar unloads the
			/// stars when it is false.
			/// </summary>
			public bool HasHeroStar = true;
			public bool HasVipFrame = false;
			public bool HasNew = false;
			public bool HasLock = false;
			public bool HasLeader = false;
			public bool HasFirstPass = false;
			
			public bool HasIndicator = false;
			public bool HasOutOfDate = false;
			public bool HasDualOutput = false;
			/// <summary>
			/// Gives the info dialog priority over the tip in OnClick.
			/// </summary>
			public bool HasInfoDialog = true;
			
			/// <summary>
			/// Must be above 0, together with HasVipFrame, for the VIP frame sprite.
			/// _Show(HeroIconViewData) overwrites it on every call.
			/// </summary>
			public int VipLevel = 0;
			/// <summary>
			/// Read only by CostDetailCount, to decide whether a shortfall uses the warning text.
			/// </summary>
			public bool LessThanOwnedShowRed = true;

			#region Methods

			public Parameters SetShowTip(bool state) { ShowTip = state; return this; }
			public Parameters SetOnlyMain(bool state) { OnlyMain = state; return this; }
			public Parameters SetHideZeroCount(bool state) { HideZeroCount = state; return this; }
			public Parameters SetHasNew(bool state) { HasNew = state; return this; }
			public Parameters SetHasLock(bool state) { HasLock = state; return this; }
			public Parameters SetHasLeader(bool state) { HasLeader = state; return this; }
			public Parameters SetHasHeroStar(bool state) { HasHeroStar = state; return this; }
			public Parameters SetHasVipFrame(bool state) { HasVipFrame = state; return this; }
			public Parameters SetHasFirstPass(bool state) { HasFirstPass = state; return this; }
			public Parameters SetHasIndicator(bool state) { HasIndicator = state; return this; }
			public Parameters SetHasOutOfDate(bool state) { HasOutOfDate = state; return this; }
			public Parameters SetHasDualOutput(bool state) { HasDualOutput = state; return this; }
			public Parameters SetHasInfoDialog(bool state) { HasInfoDialog = state; return this; }
			public Parameters SetVipLevel(int level) { VipLevel = level; return this; }
			public Parameters SetLessThanOwnedShowRed(bool state) { LessThanOwnedShowRed = state; return this; }
			public Parameters SetCountDisplayMode(CountDisplayMode mode) { CountDisplayMode = mode;return this; }
			#endregion
		}

		#endregion
		#region External References

		/// <summary>
		/// FindWidget fills this from this object or an ancestor when it is left empty.
		/// </summary>
		public UIWidget Widget;
		
		#endregion
		#region Parameters

		/// <summary>
		/// Public so it serialises. The Params property creates a default instance when this is
		/// null.
		/// </summary>
		public Parameters Parameters_;
		public Parameters Params
		{
			get
			{
				if (Parameters_ == null)
				{
					Parameters_ = new Parameters();
				}
				return Parameters_;
			}
		}
		/// <summary>
		/// Every loop reads LabelSlots.Length, so the array must be assigned. An empty array is
		/// fine.
		/// </summary>
		public LabelSlot[] LabelSlots;
		
		#endregion

		/// <summary>
		/// Lets SetDarken skip repeated requests. Darkening is multiplicative and must not be
		/// applied twice.
		/// </summary>
		private bool IsDarken_;

		#region Model	
		/// <summary>
		/// The last non-null object given to a public Show. SetCount reads it as a ConfCost.
		/// </summary>
		private object Data_;

		/// <summary>
		/// The object the current sprites were built from. IsSameIcon compares against it and
		/// ShowTip passes it to the tip creator. Nested builds overwrite it with the inner object,
		/// for example the ConfHero behind a DataHero.
		/// </summary>
		private object TipData_;
#endregion
		private UIScrollView ScrollView_;
		/// <summary>
		/// Makes the parent search happen once. A missing scroll view is not searched for again.
		/// </summary>
		private bool HasScrollViewSearched_ = false;
		public UIScrollView ScrollView { get { if (!HasScrollViewSearched_ && ScrollView_ == null) { FindScrollView(); HasScrollViewSearched_ = true; } return ScrollView_; } }
		private SpriteManager SpriteManager_;
		private TipCmdCreator TipCmdCreator_;
		private IconEffectManager EffectManager_;
		/// <summary>
		/// Created on first access against the current Widget.
		/// </summary>
		public IconEffectManager EffectManager { get { if (EffectManager_ == null) { EffectManager_ = new IconEffectManager(Widget); } return EffectManager_; } }
		private OpenDialogArgs DialogArgs_;
		private OpenDialogArgs DialogArgs { get { if (DialogArgs_ == null) { DialogArgs_ = new OpenDialogArgs(); } return DialogArgs_; } }
		/// <summary>
		/// Logging filters shared by all icons. They only affect the log output.
		/// </summary>
		public static int WidgetCode = 0;
		public static bool PrintShowInfo = false;
		public static bool PrintDebugInfo = false;
		#endregion
		#region Properties
		/// <summary>
		/// Created lazily and calls FindWidget first, so sprite calls work even before Awake has
		/// run.
		/// </summary>
		private SpriteManager IconManager { get { if (SpriteManager_ == null) { FindWidget(); SpriteManager_ = new SpriteManager(Widget); } return SpriteManager_; } }
		/// <summary>
		/// Shared cache of common icon layouts keyed by SpriteType. It is built once from
		/// Config.commonconst.icons; for a duplicate usage the first entry is kept and an error is
		/// logged.
		/// </summary>
		private static Dictionary<SpriteType, ConfCommonIcon> ConfCommonIcons_ = null;
		private static ConfCommonIcon GetConfIcon(SpriteType type)
		{
			if (ConfCommonIcons_ == null)
			{
				ConfCommonIcons_ = new Dictionary<SpriteType, ConfCommonIcon>(Singleton<SpriteTypeEqualityComparer>.Instance);
				ConfCommonIcon[] cs = Config.commonconst.icons;
				int cs_len = cs.Length;
				for (int i = 0; i < cs_len; ++i)
				{
					ConfCommonIcon ci = cs[i];
					SpriteType usage = ci.sprite_usage;
					if (ConfCommonIcons_.ContainsKey(usage))
					{
						LogMan.Error("sprite_usage = {0}，重复的枚举", usage);
					}
					else
						ConfCommonIcons_.Add(usage, ci);
				}
			}

			ConfCommonIcon conf = null;
			ConfCommonIcons_.TryGetValue(type, out conf);
			
			if (conf == null)
			{
				LogMan.Warning("type = {0}，取不到相应配置", type);
			}
			return conf;
		}
		/// <summary>
		/// Scales RGB by 0.5 or 2 and leaves alpha alone. For example, r 0.8 becomes 0.4 when
		/// darkened and 0.8 again when undarkened, while a channel above 0.5 that was never halved
		/// would exceed 1.
		/// </summary>
		private static void MakeColorDarken(UIWidget widget, bool darken)
		{
			if (widget == null) return;
			float ratio = darken ? 0.5f : 2.0f;
			Color c = widget.color;
			c.r *= ratio;
			c.g *= ratio;
			c.b *= ratio;
			widget.SetColorEx(c);
		}
		#endregion
		#region Events
		/// <summary>
		/// Same object: returns true and keeps every sprite and the used bits, so the caller's
		/// return leaves the icon as it was. Different object: clears the used bits and dialog
		/// arguments and records the new object, so only sprites loaded from here on survive End.
		/// </summary>
		private bool IsSameIcon<T>(T data, IconComparer.Template<T> predicate) where T : class
		{
			T t = TipData_ as T;
			bool same = (t != null) && (predicate(t, data));
			
			//If it is not the same icon, the using flag will be denied.
			if (!same)
			{
				IconManager.ResetUsingFlag();
				DialogArgs.Reset();
				TipData_ = data;
			}
			return same;
		}

		public event Action OnClickIcon;

		private void Awake()
		{
			// Looks up the widget first, because InitLabelSlots reads Widget.depth.
			FindWidget();
			InitLabelSlots();

			Params.HasHeroStar = true;
		}
		private void FindWidget()
		{
			if (Widget == null) Widget = FindComponentInParent<UIWidget>(transform);
			if (Widget == null) LogMan.Error("Icon 没有 Widget 就不能好好工作啦>_<");
		}
		private void FindScrollView()
		{
			if (ScrollView_ == null) ScrollView_ = FindComponentInParent<UIScrollView>(transform);
		}
		/// <summary>
		/// Checks the transform itself, then walks up the ancestors and stops at the first one with
		/// a T. Returns null when none has one.
		/// </summary>
		private T FindComponentInParent<T>(Transform trans) where T : Component
		{
			if (trans == null) return default(T);
			T t = trans.GetComponent<T>();
			for (Transform p = trans.transform.parent; t == null && p != null; t = p.GetComponent<T>(), p = p.parent) ;
			return t;
		}
		/// <summary>
		/// Puts labels above every possible sprite layer. For example, MaxDepth 200 and widget
		/// depth 10 give depths 230, 235, 240 for the first three slots.
		/// </summary>
		private void InitLabelSlots()
		{
			int count = LabelSlots.Length;
			int depth = SpriteManager.MaxDepth + Widget.depth + 20;

			for (int i = 0; i < count; ++i)
			{//由于SpriteObject的内部还需要深度调整，所以就这样咯~
				LabelSlot slot = LabelSlots[i];
				slot.SetDepth(depth + i * SpriteManager.Ratio);
			}
		}
		/// <summary>
		/// Forwards NGUI press, drag and scroll to the enclosing scroll view, so a list of icons
		/// can still be scrolled by dragging on an icon.
		/// </summary>
		private void OnPress(bool pressed)
		{
			if (ScrollView != null) ScrollView.Press(pressed);
		}
		private void OnDrag(Vector2 delta)
		{
			if (ScrollView != null) ScrollView.Drag();
		}
		private void OnScroll(float delta)
		{
			if (ScrollView != null) ScrollView.Scroll(delta);
		}
		/// <summary>
		/// A registered OnClickIcon handler replaces the built-in behaviour completely. Otherwise a
		/// known info dialog comes first, and the tip is shown only when there is no dialog and
		/// ShowTip is set.
		/// </summary>
		private void OnClick()
		{
			if (OnClickIcon != null)
			{
				OnClickIcon();
				return;
			}

			if (Params.HasInfoDialog && !DialogArgs.Unknown)
			{
				DialogArgs.Show();
			}
			else if (Params.ShowTip)
			{
				ShowTip();
			}
		}
		#endregion
		#region Interface
		/// <summary>
		/// Does nothing until a build method has set a tip creator. The tip is placed using the
		/// widget's rectangle in UI-root space.
		/// </summary>
		public void ShowTip()
		{
			if (TipCmdCreator_ == null) return;

			Rect wr = UIUtils.WidgetRectInUIRoot(CacheGameObject);
			CmdTip cmd = TipCmdCreator_(TipData_, wr);
			Bean<UIMan>.Instance.NavigateShow(cmd);
		}
		/// <summary>
		/// 清空所有OnClick的侦听。请小心调用，这将可能会对其他代码造成破坏！！
		/// </summary>
		public void ResetClickEvent()
		{
			OnClickIcon = null;
		}
		/// <summary>
		/// Destroys the sprites instead of pooling them, and drops every listener added to
		/// OnClickIcon.
		/// </summary>
		private void OnDestroy()
		{
			Data_ = null;
			TipData_ = null;
			TipCmdCreator_ = null;
			DialogArgs_ = null;
			IconManager.DestroyAllSprites();
			ClearLabelTexts();
			ResetClickEvent();
		}

		/// <summary>
		/// Also shows or hides every label, including labels that may not sit under the widget.
		/// </summary>
		public UIUnifiedIcon SetActive(bool active)
		{
			Widget.SetActiveEx(active);
			SetAllTextsActive(active);
			return this;
		}
		/// <summary>
		/// As UIUnifiedIconExtension.SetActiveEx, so calls chain (GUIView's returns nothing).
		/// </summary>
		public new UIUnifiedIcon SetActiveEx(bool active)
		{
			return SetActive(active);
		}
		/// <summary>
		/// Applies only on a change, because MakeColorDarken multiplies the colour. Begin undarkens
		/// on every non-null Show.
		/// </summary>
		public UIUnifiedIcon SetDarken(bool darken)
		{
			if (IsDarken_ != darken)
			{
				IsDarken_ = darken;
				MakeColorDarken(Widget, darken);
				IconManager.SetDarken(darken);
				int count = LabelSlots.Length;
				for (int i = 0; i < count; ++i)
				{
					LabelSlot slot = LabelSlots[i];
					slot.SetDarken(darken);
				}
			}
			return this;
		}
		/// <summary>
		/// Alpha is clamped to 0..1, so for example 1.5 becomes 1.
		/// </summary>
		public UIUnifiedIcon SetAlpha(float alpha)
		{
			alpha = Mathf.Clamp01(alpha);
			Widget.SetAlphaEx(alpha);
			SetAllTextsAlpha(alpha);
			return this;
		}
		/// <summary>
		/// Moves the widget, its sprites and its labels by the same amount, so their relative
		/// layering stays the same.
		/// </summary>
		public UIUnifiedIcon AddDepthOffset(int offset)
		{
			Widget.depth += offset;
			IconManager.AddDepthOffset(offset);
			int count = LabelSlots.Length;
			for (int i = 0; i < count; ++i)
			{
				LabelSlot slot = LabelSlots[i];
				slot.AddDepthOffset(offset);
			}
			return this;
		}
		
		/// <summary>
		/// 每个 UsageType 里面 Kth 都对应一个 UILabel，考虑到该类结构，
		/// 如果想增加默认情况下涵盖的 Label 数来自定义 Icon 的话，可以
		/// 通过 UIUnifiedIcon.LabelUsage.Custom0（至 Custom9）以及
		/// UIUnifiedIcon.Kth 来赋值，上者对应种类，下者对应序号。
		/// </summary>
		public UIUnifiedIcon SetText(LabelUsage usage, string text, Kth kth = Kth._1)
		{	
			LabelSlot slot = GetLabelSlot(usage, kth);
			if (slot != null)
			{
				slot.SetText(text);
			}
			return this;
		}
		public UIUnifiedIcon SetTextAlpha(LabelUsage usage, float alpha, Kth kth = Kth._1)
		{
			LabelSlot slot = GetLabelSlot(usage, kth);
			if (slot != null)
			{
				slot.SetAlpha(alpha);
			}
			return this;
		}
		public UIUnifiedIcon SetTextColor(LabelUsage usage, Color color, Kth kth = Kth._1)
		{
			LabelSlot slot = GetLabelSlot(usage, kth);
			if (slot != null)
			{
				slot.SetColor(color);
			}
			return this;
		}
		public UIUnifiedIcon SetTextDarken(LabelUsage usage, bool darken, Kth kth = Kth._1)
		{
			LabelSlot slot = GetLabelSlot(usage, kth);
			if (slot != null)
			{
				slot.SetDarken(darken);
			}
			return this;
		}
		public UIUnifiedIcon SetTextEmpty(LabelUsage usage, Kth kth = Kth._1)
		{
			return SetText(usage, string.Empty, kth);
		}
		public UIUnifiedIcon SetTextActive(LabelUsage usage, bool is_active, Kth kth = Kth._1)
		{
			LabelSlot slot = GetLabelSlot(usage, kth);
			if (slot != null)
			{
				slot.SetActive(is_active);
			}
			return this;
		}
		public UIUnifiedIcon SetAllTextsActive(bool is_active)
		{
			int count = LabelSlots.Length;
			for (int i = 0; i < count; ++i)
			{
				LabelSlot slot = LabelSlots[i];
				slot.SetActive(is_active);
			}
			return this;
		}
		public UIUnifiedIcon SetAllTextsAlpha(float alpha)
		{
			int count = LabelSlots.Length;
			for (int i = 0; i < count; ++i)
			{
				LabelSlot slot = LabelSlots[i];
				slot.SetAlpha(alpha);
			}
			return this;
		}

		public UIUnifiedIcon SetName(string text, Kth kth = Kth._1)
		{
			return SetText(LabelUsage.Name, text, kth);
		}
		/// <summary>
		/// SetCount便捷方法，物品类请务必调用此接口
		/// </summary>
		public UIUnifiedIcon SetCount(long count, Kth kth = Kth._1)
		{
			if (this.Params.CountDisplayMode == CountDisplayMode.Fraction) return this;
			return SetCount(count, 0, kth);
		}
		/// <summary>
		/// SetCount便捷方法，现在可以用来显示小数和分母了
		/// </summary>
		public UIUnifiedIcon SetCount(long numerator, int denominator, Kth kth = Kth._1)
		{
			LabelSlot slot = GetLabelSlot(LabelUsage.Count, kth);
			if (slot == null) return this;
			
			ConfCost cost = Data_ as ConfCost;
			bool has_cost = cost != null;
			
			// 为零不显示
			bool hide_count = Params.HideZeroCount && !has_cost && (numerator <= 0);
			// Hides by alpha rather than deactivating, and the next visible count sets alpha back
			// to 1.
			slot.SetAlpha(hide_count ? 0 : 1);
			if (hide_count) return this;
			
			// 否则，显示之~
			string n = numerator.ToString();
			switch(Params.CountDisplayMode)
			{
			case CountDisplayMode.Normal:
				slot.SetText(n);
				break;
			case CountDisplayMode.xCount:
				slot.SetText(string.Format("x{0}", n));
				break;
			case CountDisplayMode.Fraction:
				if (has_cost && numerator < denominator) n = Locale.L("ui.faction.found.label.cash_not_enough", n);
				slot.SetText(string.Format("{0}/{1}", n, denominator.ToString()));
				break;
			case CountDisplayMode.CostCount:
				// Compares the owned amount of the cost item with numerator. Only the number turns
				// into the shortage text.
				long owned = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
				if (has_cost && owned < numerator) n = Locale.L("ui.faction.found.label.cash_not_enough", n);
				slot.SetText(n);
				break;
			case CountDisplayMode.Percentage:
				slot.SetText(string.Format("{0}%", n));
				break;
			case CountDisplayMode.Level:
				slot.SetText(string.Format(StringConstants.LevelTemplate, n));
				break;
			case CountDisplayMode.Rank:
				slot.SetText(Locale.L("ui.hero.troop.equip.rank", n));
				break;
			case CountDisplayMode.RomanNumber:
				// Numerator is cast to int before conversion.
				slot.SetText(CommonTools.GetRomanNumber((int)numerator));
				break;
			case CountDisplayMode.CostDetailCount:
				long count = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
				if (has_cost && count < numerator && Params.LessThanOwnedShowRed) n = Locale.L("ui.faction.found.label.cash_not_enough", string.Format("{0}/{1}", count, n));
				else n = string.Format("{0}/{1}", count, n);
				slot.SetText(n);
				break;
			default:
				slot.SetText(n);
				break;
			}
			return this;
		}
		public UIUnifiedIcon SetDescription(string text, Kth kth = Kth._1)
		{
			return SetText(LabelUsage.Description, text, kth); 
		}
		/// <summary>
		/// For example, i = 3 maps to Custom3. Values outside 0..9 are ignored.
		/// </summary>
		public UIUnifiedIcon SetCustomUsageText(int i, string text, Kth kth = Kth._1)
		{
			return (0 <= i && i < 10) ? SetText(LabelUsage.Custom0 + i, text, kth) : this;
		}
		/// <summary>
		/// Returns the kth matching slot in array order. For example, Kth._2 with slots [Name,
		/// Count, Count] takes kth to 1 at index 1 and to 0 at index 2, so it returns index 2.
		/// Returns null when there are fewer matches.
		/// </summary>
		private LabelSlot GetLabelSlot(LabelUsage usage, Kth kth = Kth._1)
		{
			int count = LabelSlots.Length;
			for (int i = 0; i < count; ++i)
			{
				LabelSlot slot = LabelSlots[i];
				if (slot.Usage == usage && --kth <= 0)
				{
					return slot;
				}
			}
			return null;
		}

		/// <summary>
		/// Replaces the whole filter mask. The next Load calls skip any type whose bit is cleared.
		/// </summary>
		public UIUnifiedIcon SetSpriteFilterFlag(SpriteType type)
		{
			IconManager.SetFilterFlag(type);
			return this;
		}
		public UIUnifiedIcon ToggleSpriteFilterFlag(SpriteType type, bool enable)
		{
			IconManager.ToggleFilterFlag(type, enable);
			return this;
		}
		public static int GetSpriteDepthOffset(SpriteType type)
		{
			return SpriteManager.GetDepthOffset(type);
		}

		/// <summary>
		/// Every public Show follows the same pattern: Begin rejects null and undarkens, the build
		/// draws, and End records the data and frees sprites not used by this build.
		/// </summary>
		public UIUnifiedIcon Show(ConfCost data)
		{
			if (Begin(data))
			{
				_Show(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfBonus data)
		{
			if (Begin(data))
			{
				_Show(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataAward data)
		{
			if (Begin(data))
			{
				_Show(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfCurrency data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItem data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfHero data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfEidolon data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemGem data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemCard data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataLuckyBoardChangeCard data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemMagic data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemTreasure data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemEquipment data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemPetFragment data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemHeroFragment data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemTreasureFragment data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemEquipmentFragment data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfItemSuperWeaponFragment data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		/// <summary>
		/// Wrapper objects call the inner Show, which runs its own Begin and End. The outer End
		/// then records the wrapper as Data_ and runs the overlay and cleanup steps again.
		/// </summary>
		public UIUnifiedIcon Show(DataItem data)
		{
			if (Begin(data))
			{
				Show(data.Conf);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataHero data)
		{
			if (Begin(data))
			{
				_Show(data);
				End(data);
			}
			return this;
		}
        public UIUnifiedIcon Show(DataEidolon data)
        {
            if (Begin(data))
            {
                Show(data.Conf);
                End(data);
            }
            return this;
        }
		public UIUnifiedIcon Show(DataItemGem data)
		{
			if (Begin(data))
			{
				Show(data.GemConf);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataItemCard data)
		{
			if (Begin(data))
			{
				Show(data.ItemCardConf);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataItemMagic data)
		{
			if (Begin(data))
			{
				Show(data.MagicConf);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataItemTreasure data)
		{
			if (Begin(data))
			{
				Show(data.TreasureConf);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataItemEquipment data)
		{
			if (Begin(data))
			{
				_Show(data);
				End(data);
			}
			return this;
		}

		public UIUnifiedIcon Show(DataItemHeroFragment data)
		{
			if (Begin(data))
			{
				Show(data.ConfFragment);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataItemTreasureFragment data)
		{
			if (Begin(data))
			{
				Show(data.ConfFragment);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataItemEquipmentFragment data)
		{
			if (Begin(data))
			{
				Show(data.ConfFragment);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(Client.PlayerInfo data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(HeroSkillData data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(HeroIconViewData data)
		{
			if (Begin(data))
			{
				_Show(data);
				End(data);
			}
			return this;
		}

		public UIUnifiedIcon Show(BaseChatItemData data)
		{
			if (Begin(data))
			{
				_Show(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(Metadata.NPCTemplate data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfTitle data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfGalleryItem data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfDungeon data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfSentence data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfLuckyBoardBonus data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfFactionGamblingBonus data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfHeroPotentialAttributeLib data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfFactionGamblingAwardQuality data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfFarmArea.ConfFarmAssistant data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		/// <summary>
		/// Begin checks only the skin. data2 must not be null, because BuildIcon reads its Conf.
		/// </summary>
		public UIUnifiedIcon Show(Client.Character.DataCharacterSkin data1, DataHero data2)
		{
			if (Begin(data1))
			{
				BuildIcon(data1, data2);
				End(data1);
			}
			return this;
		}
		/// <summary>
		/// Begin checks only data2. data1 must not be null, because BuildIcon reads its Conf.
		/// </summary>
		public UIUnifiedIcon Show(DataHero data1, Metadata.NPCPresentTemplate data2)
		{
			if (Begin(data2))
			{
				BuildIcon(data1, data2);
				End(data2);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfSkill data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfPet data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(DataPetIconView data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		public UIUnifiedIcon Show(ConfHomeLandDecorationBase data)
		{
			if (Begin(data))
			{
				BuildIcon(data);
				End(data);
			}
			return this;
		}
		/// <summary>
		/// Clears everything first, including TipData_, so the next Show always rebuilds. End is
		/// not called, so flag overlays are not loaded here.
		/// </summary>
		public UIUnifiedIcon Show(CustomIcon data)
		{
			Clear();
			switch (data)
			{
			case CustomIcon.Moogle:
				// Moogle draws the local main hero's main icon from its config.
				DataHero dh = Bean<HeroMan>.Instance.GetMain();
				ConfHero ch = Config.Get<ConfHero>(dh.cfgId);
				IconManager.Load(SpriteType.Icon, ch.MainIcon);
				break;
			case CustomIcon.FactionBadge:
				string bg_path = string.Empty;
				string fg_path = string.Empty;
				Bean<FactionMan>.Instance.GetBadgeSprites(Bean<LocalUserFactionMan>.Instance.MyFaction.Badge, out bg_path, out fg_path);
				IconManager.Load(SpriteType.Background, bg_path);
				IconManager.Load(SpriteType.Icon, fg_path);
				break;
			case CustomIcon.HeroTrialShop:
				IconManager.Load(SpriteType.Icon, Config.Get<ConfFurnaceConst>().HeroTrialShopSprite);
				break;
			case CustomIcon.MysteriousShop:
				IconManager.Load(SpriteType.Icon, Config.Get<ConfFurnaceConst>().MysteriousShopSprite);
				break;
			default: break;
			}
			return this;
		}
		/// <summary>
		/// Shows a single image by path. Labels, tip and dialog are cleared.
		/// </summary>
		public UIUnifiedIcon ShowIconSprite(string path)
		{
			Clear();
			IconManager.Load(SpriteType.Icon, path);
			return this;
		}

		/// <summary>
		/// Returns all sprites to the pool, empties label texts and forgets the data. With TipData_
		/// null the next Show cannot match and rebuilds fully.
		/// </summary>
		public void Clear()
		{
			Data_ = null;
			TipData_ = null;
			TipCmdCreator_ = null;
			IconManager.Clear();
			DialogArgs.Reset();

			ClearLabelTexts();
		}
		private void ClearLabelTexts()
		{
			int count = LabelSlots.Length;
			for (int i = 0; i < count; ++i)
			{
				LabelSlot slot = LabelSlots[i];
				slot.SetText(string.Empty);
			}
		}
		/// <summary>
		/// Undarkens before building, so a previous SetDarken(true) never carries over into new
		/// content.
		/// </summary>
		private bool Begin(object data)
		{
			bool success = data != null;
			if (success)
			{
				SetDarken(false);
			}
			return success;
		}
		/// <summary>
		/// The order matters: overlays are loaded first so they get their used bits, then
		/// ClearUnused frees whatever neither the build nor the overlays loaded.
		/// </summary>
		private void End(object data)
		{
			Data_ = data;
			LoadSpecialSprites();
			IconManager.ClearUnused();
		}

		//for dynamicly add or remove component without Show
		public void LoadSpecialSprites()
		{
			IconManager.LoadIf(Params.HasNew, SpriteType.New, GetConfIcon(SpriteType.New).path);
			IconManager.LoadIf(Params.HasLock, SpriteType.Lock, GetConfIcon(SpriteType.Lock).path);
			IconManager.LoadIf(Params.HasLeader, SpriteType.Leader, GetConfIcon(SpriteType.Leader).path);
			IconManager.LoadIf(Params.HasFirstPass, SpriteType.FirstPass, GetConfIcon(SpriteType.FirstPass).path);
			IconManager.LoadIf(Params.HasIndicator, SpriteType.Indicator, GetConfIcon(SpriteType.Indicator).path);
			IconManager.LoadIf(Params.HasOutOfDate, SpriteType.OutOfDate, GetConfIcon(SpriteType.OutOfDate).path);
			IconManager.LoadIf(Params.HasDualOutput, SpriteType.DualOutput, GetConfIcon(SpriteType.DualOutput).path);
			
			ShowVipLevel();
		}
		private void ShowVipLevel(int level = -1)
		{


			// The VIP frame needs every condition: not switched off, VIP display on, not an App
			// Store server, HasVipFrame set, and VipLevel above 0. Otherwise LoadIf unloads it.
			bool has_vip = !AppConfig.functionswitchconst.disable_unifiedicon_vip
				&& Bean<VIPMan>.Instance.IsShowVIP()
				&& !Bean<ServerMan>.Instance.IsAppStore()
				&& Params.HasVipFrame && Params.VipLevel > 0;
			
			if (has_vip) 
			{
				string path = Bean<VIPMan>.Instance.GetVipTagSpriteName(Params.VipLevel);
				IconManager.LoadIf(has_vip, SpriteType.VipFrame, path);
				return;
			}
			else 
			{
				IconManager.LoadIf(has_vip, SpriteType.VipFrame, null);
				return;
			}
		}
		private void _Show(ConfCost data)
		{
			_ShowGoods(data.cost_type, data.cost_id, data.cost_count);
		}
		private void _Show(ConfBonus data)
		{
			_ShowGoods(data.bonus_type, data.bonus_id, data.bonus_count);
		}
		private void _Show(DataAward data)
		{
			_ShowGoods(data.type, data.id, data.num);
		}
		/// <summary>
		/// Sends a goods type and id to the matching Show. Currencies also get a common tip for the
		/// count. Types listed in the last group, and types not listed, load nothing and never call
		/// IsSameIcon. The used bits are not reset, so the previous build's sprites stay in place.
		/// </summary>
		private void _ShowGoods(EGoodsType type, int id, int count)
		{
			switch (type)
			{
				case EGoodsType.GOODS_CASH:
				case EGoodsType.GOODS_MONEY:
				case EGoodsType.GOODS_EXP:
				case EGoodsType.GOODS_HERO_POINT:
				case EGoodsType.GOODS_SKILL_POINT:
				case EGoodsType.GOODS_ACTIVITY_POINT:
				case EGoodsType.GOODS_ACHIEVEMENT_POINT:
				case EGoodsType.GOODS_SPIRIT:
				case EGoodsType.GOODS_MYSTERIOUS_MONEY:				
				case EGoodsType.GOODS_ARENA_MONEY:					
				case EGoodsType.GOODS_TOWER_MONEY:					
				case EGoodsType.GOODS_TOWER_POINT:					
				case EGoodsType.GOODS_STAMINA:
				case EGoodsType.GOODS_PRESTIGE:
				case EGoodsType.GOODS_CHAT_ENERGY:
				case EGoodsType.GOODS_VIP_EXP:
				case EGoodsType.GOODS_HONOUR_POINT:
				case EGoodsType.GOODS_SHOP_CASH:
				case EGoodsType.GOODS_FACTION_TECH_POINT:				
				case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
				case EGoodsType.GOODS_GEM_COIN:						
				case EGoodsType.GOODS_BOUNTY_MISSION_MONEY:			
				case EGoodsType.GOODS_FACTION_MONEY:					
				case EGoodsType.GOODS_POPULARIZING_POINT:				
				case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:			
				case EGoodsType.GOODS_STOCK_FUND:						
				case EGoodsType.GOODS_SUMMON_COIN:						
				case EGoodsType.GOODS_PET_COIN:	
				case EGoodsType.GOODS_FACTION_FUNDS:	
				case EGoodsType.GOODS_FACTION_WAR_SCORE:
					Show(Bean<CurrencyMan>.Instance.GetCurrencyConfig(type));
					TipCmdCreator_ = UITipTool.CreateCommonTip(type, count);
					break;
				case EGoodsType.GOODS_ITEM:
				case EGoodsType.GOODS_GIFT_BAG:
				case EGoodsType.GOODS_LUHAN_PICTURE:
				case EGoodsType.GOODS_JOYCARD_ODDS:
					Show(Config.Get<ConfItem>(id));
					break;

				case EGoodsType.GOODS_HERO:
					ConfHero ch = Config.Get<ConfHero>(id);
					Show(ch);
					// Set runs after Show because IsSameIcon inside Show can reset the dialog
					// arguments.
					DialogArgs.Set(ch);
					break;
				case EGoodsType.GOODS_EIDOLON:
                    Show(Bean<EidolonMan>.Instance.GetEidolonById(id));
					break;
				case EGoodsType.GOODS_TITLE:
					Show(Config.Get<ConfTitle>(id));
					break;
				case EGoodsType.GOODS_GALLERY:
					Show(Config.Get<ConfGalleryItem>(id));
					break;
				case EGoodsType.GOODS_FASHION:
					ConfHeroFashion chf = Config.Get<ConfHeroFashion>(id);
					if (chf != null)
					{
						// A fashion is drawn as the hero it belongs to, but its dialog opens the
						// fashion.
						Show(chf.Hero);
						DialogArgs.Set(chf);
					}
					break;
				case EGoodsType.GOODS_PET:
					ConfPet cp = Config.Get<ConfPet>(id);
					if (cp != null)
					{
						Show(cp);
						DialogArgs.Set(cp);
					}
					break;
				case EGoodsType.GOODS_DECORATION_PAPER:
				case EGoodsType.GOODS_DECORATION_GOODS:
                    ConfHomeLandDecorationBase chhd = Config.Get<ConfHomeLandDecorationBase>(id);
					if (chhd != null)
					{
						Show(chhd);
						DialogArgs.Set(chhd);
					}

					break;
				//??暂时不处理
				case EGoodsType.GOODS_CHANGE_MAINHERO_ID:
				case EGoodsType.GOODS_TIME_SECOND:
                case EGoodsType.GOODS_FEATURE_POINT:
				case EGoodsType.GOODS_TOP_ARENA_BATTLE_COUNT:
				case EGoodsType.GOODS_TOP_TOURNAMENT_CHALLENGE_COUNT:
				case EGoodsType.GOODS_HERO_TRIAL_CLEANOUT_VALUE:
				case EGoodsType.GOODS_FACTION_BATTLE_COUNT:
				case EGoodsType.GOODS_TOURNAMENT_CHALLENGE_COUNT:
				case EGoodsType.GOODS_ENDLESS_CHALLENGE_BATTLE_VALUE:
				case EGoodsType.GOODS_ENDLESS_CHALLENGE_RESET_VALUE:
				case EGoodsType.GOODS_WORLD_BOSS_CHALLENGE_COUNT:
				case EGoodsType.GOODS_TEAM_RANDOM_DUNGEON_AWARD_COUNT:
				case EGoodsType.GOODS_SERVER_BATTLE_CHALLENGE_COUNT:
				case EGoodsType.GOODS_AUGITE:
					break;
			}
		}

		/// <summary>
		/// OnlyMain uses icon_path. Otherwise the drop icon is drawn with a sliced frame and two
		/// quality-tinted bias lights.
		/// </summary>
		private void BuildIcon(ConfCurrency data)
		{
			if (IsSameIcon<ConfCurrency>(data, IconComparer.ConfCurrency)) return;

			string ck_path = Params.OnlyMain ? data.icon_path : data.icon_drop_path;
			IconManager.Load(SpriteType.Icon, ck_path);

			if (!Params.OnlyMain)
			{
				SpriteObject so = IconManager.Load(SpriteType.Background, data.icon_frame_path);
				if (so != null)
				{
					so.Sprite.type = UIBasicSprite.Type.Sliced;
				}
				_BuildBiasLight(SpriteType.ItemBiasLight, data.quality);
				_BuildBiasLight(SpriteType.QualityBiasLight, data.quality);
			}
		}
		/// <summary>
		/// Chooses a builder by item type. Each cast assumes the config object for that type is of
		/// the matching subclass. A virtual item draws its own item icon, except titles that exist,
		/// while its dialog targets the goods it stands for. BuildIcon(t) replaces TipData_ with
		/// the title, so that item is rebuilt on its next Show.
		/// </summary>
		private void BuildIcon(ConfItem data)
		{
			if (IsSameIcon<ConfItem>(data, IconComparer.ConfItem)) return;
			// Stored before dispatch so a later fashion dialog can use the item's quality.
			DialogArgs.Quality = data.quality;
			switch (data.type)
			{
			case ConfItem.Type.ITEM_TYPE_GEM:
				_BuildIcon((ConfItemGem)data);
				DialogArgs.Set((ConfItemGem)data);
				break;
			case ConfItem.Type.ITEM_TYPE_TRADE_CARD:
				_BuildIcon((ConfItemCard)data);
				break;
			case ConfItem.Type.ITEM_TYPE_HERO_MATERIAL:
				_BuildIcon((ConfItemHeroFragment)data);
				DialogArgs.Set((ConfItemHeroFragment)data);
				break;
			case ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL:
				_BuildIcon((ConfItemEquipmentFragment)data);
				DialogArgs.Set((ConfItemEquipmentFragment)data);
				break;
			case ConfItem.Type.ITEM_TYPE_TREASURE_FRAGMENT:
				// The fragment's dialog is set after _BuildIcon, so it replaces the target
				// treasure's dialog that _BuildItemIcon set.
				_BuildIcon((ConfItemTreasureFragment)data);
				DialogArgs.Set((ConfItemTreasureFragment)data);
				break;
			case ConfItem.Type.ITEM_TYPE_SUPER_WEAPON_FRAGMENT:
				_BuildIcon((ConfItemSuperWeaponFragment)data);
				DialogArgs.Set((ConfItemSuperWeaponFragment)data);
				break;
			case ConfItem.Type.ITEM_TYPE_PET_FRAGMENT:
				_BuildIcon((ConfItemPetFragment)data);
				DialogArgs.Set(data);
				break;
			case ConfItem.Type.ITEM_TYPE_VIRTUAL:
				ConfItemVirtual civ = Config.Get<ConfItemVirtual>(data.id);
				switch (civ.goods_type)
				{
				case EGoodsType.GOODS_TITLE:
					ConfTitle t = Config.Get<ConfTitle>(civ.goods_id, false);
					if (t != null) BuildIcon(t);
					else _BuildItemIcon(civ);
					break;
				case EGoodsType.GOODS_HERO:
					_BuildItemIcon(civ);
					DialogArgs.Set(Config.Get<ConfHero>(civ.goods_id));
					break;
				case EGoodsType.GOODS_FASHION:
					_BuildItemIcon(civ);
					DialogArgs.Set(Config.Get<ConfHeroFashion>(civ.goods_id));
					break;
				case EGoodsType.GOODS_PET:
					_BuildItemIcon(civ);
					DialogArgs.Set(Config.Get<ConfPet>(civ.goods_id));
					break;
				case EGoodsType.GOODS_DECORATION_PAPER:
				case EGoodsType.GOODS_DECORATION_GOODS:
					_BuildItemIcon(civ);
					DialogArgs.Set(Config.Get<ConfHomeLandDecorationBase>(civ.goods_id));
					break;
				default:
					_BuildItemIcon(civ);
					break;
				}
				break;
			default:
				DialogArgs.Set(data);
				_BuildItemIcon(data);
				break;
			}
			// A Lua hook runs after every item build that was not skipped as the same icon.
			this.CallLua("BuildIcon", data);
		}

		/// <summary>
		/// A null item draws nothing. The footnote is loaded only when set, so without one its used
		/// bit stays clear and End frees an old footnote. Equipment, treasure and gem items also
		/// set their dialog here.
		/// </summary>
		private void _BuildItemIcon(ConfItem data)
		{
			if (data == null) return;
			IconManager.Load(SpriteType.Icon, data.icon_path);
			if (!string.IsNullOrEmpty(data.icon_footnote_path)) IconManager.Load(SpriteType.IconFootnote, data.icon_footnote_path);
			
			if (!Params.OnlyMain)
			{
				SpriteObject so = IconManager.Load(SpriteType.Background, data.icon_frame_path);
				if (so != null)
				{
					so.Sprite.type = UIBasicSprite.Type.Sliced;
				}
				_BuildBiasLight(SpriteType.ItemBiasLight, data.quality);
				_BuildBiasLight(SpriteType.QualityBiasLight, data.quality);
			}
			_CreateItemTip();

			switch (data.type)
			{
				case ConfItem.Type.ITEM_TYPE_EQUIPMENT:
					DialogArgs.Set((ConfItemEquipment)data);
					break;
				case ConfItem.Type.ITEM_TYPE_TREASURE:
					DialogArgs.Set((ConfItemTreasure)data);
					break;
				case ConfItem.Type.ITEM_TYPE_GEM:
					DialogArgs.Set((ConfItemGem)data);
					break;
				default:
					break;
			}
		}
		private void _CreateItemTip()
		{
			// The creator runs on click with TipData_. It takes a ConfItem directly or the Conf of
			// a DataItem, and gives a null conf otherwise.
			TipCmdCreator_ = (Data, Rect) =>
			{
				ConfItem item = Data is ConfItem ? Data as ConfItem : Data is DataItem ? (Data as DataItem).Conf : null;
				CmdTipItem cmd = new CmdTipItem(Rect);
				cmd.conf = item;
				return cmd;
			};
		}
		/// <summary>
		/// Tints the config image with the quality colour. Every type except QualityBiasLight is
		/// then resized by 30% of the widget's difference from 100. For example, a 140-wide widget
		/// loses 12, a 100-wide widget keeps its size, and an 80-wide widget gains 6.
		/// </summary>
		private void _BuildBiasLight(SpriteType sprite_type, int quality)
		{
			ConfCommonIcon ci = GetConfIcon(sprite_type);
			if (ci == null) return;

			SpriteObject so = IconManager.Load(sprite_type, ci.path);
			if (so == null) return;
			so.Sprite.SetColorEx(quality.GetCommonQualityColor());
			if (sprite_type != SpriteType.QualityBiasLight)
			{	//品阶辉光不动尺寸，有点curr-dirty的感觉了=_=
				so.Sprite.width -= (int)((Widget.width - 100) * 0.3f);
				so.Sprite.height -= (int)((Widget.height - 100) * 0.3f);
			}
		}

		/// <summary>
		/// A hero config alone is drawn at upgrade level 0.
		/// </summary>
		private void BuildIcon(ConfHero data)
		{
			_BuildNormalHero(data, 0);
		}
		/// <summary>
		/// Calls Clear inside the Show, so label texts set before Show are emptied and TipData_ is
		/// dropped.
		/// </summary>
		private void BuildIcon(DataLuckyBoardChangeCard data)
		{
			Clear();

			if (data != null && data.conf != null)
			{
				IconManager.Load(SpriteType.Icon, data.conf.unified_icon_path);
				IconManager.Load(SpriteType.ChangeCardBackground, data.conf.element_icon_path);
				IconManager.Load(SpriteType.Background, data.conf.icon_frame_path);
			}
		}
		/// <summary>
		/// Does not use IsSameIcon, so the used bits are not reset. ClearUnused then also keeps the
		/// previous build's other sprites.
		/// </summary>
		private void BuildIcon(ConfFarmArea.ConfFarmAssistant data)
		{
			IconManager.Load(SpriteType.Icon, data.icon);
			IconManager.Load(SpriteType.IconFarmFootNote, GetConfIcon(SpriteType.IconFarmFootNote).path);
		}
		/// <summary>
		/// The displayed star level is the upgrade level plus InitStar. It selects the quality,
		/// which selects the frame, bias light and star sprite. For example, InitStar 2 and upgrade
		/// 1 give level 3. A negative upgrade level skips stars. The star strip width is config
		/// width × displayed star count, for example 20 × 3 = 60.
		/// </summary>
		private void _BuildHeroCommon(ConfHero data, int hero_star_level)
		{
			if (!Params.OnlyMain)
			{
				int star_level = hero_star_level + data.InitStar;
				int hero_quality = Config.heroconst.GetHeroQualityByStar(star_level);
				string hero_frame = Config.heroconst.GetHeroFrameSpriteNameByQuality(hero_quality);
				IconManager.Load(SpriteType.HeroFrame, hero_frame);
				IconManager.Load(SpriteType.HeroFeature, data.feature_icon_sprite);
				_BuildBiasLight(SpriteType.HeroBiasLight, hero_quality);

				string bl = Config.heroconst.GetBiasLightSpriteNameByQulaity(hero_quality);
				SpriteObject so = IconManager.Load(SpriteType.BiasLight, bl);
				if (so != null)
				{
					so.Sprite.type = UIBasicSprite.Type.Sliced;
				}
				ConfCommonIcon ci = GetConfIcon(SpriteType.HeroBackground);
				if (ci != null) 
				{
					IconManager.Load(SpriteType.HeroBackground, ci.path);
				}
				ConfCommonIcon cis = hero_star_level >= 0 ? GetConfIcon(SpriteType.HeroStar) : null;
				if (cis != null)
				{
					int hero_star_display_count = Config.heroconst.GetHeroStarDisplayCount(star_level);
					string hero_star = Config.heroconst.GetHeroIconStarSpriteNameByQuality(hero_quality);
					SpriteObject ss = IconManager.LoadIf(Params.HasHeroStar, SpriteType.HeroStar, hero_star);
					if (ss != null)
					{
						ss.Sprite.width = (int)(cis.width * hero_star_display_count);
						ss.Sprite.height = (int)cis.height;
					}
				}
			}
		}
		/// <summary>
		/// The main image takes priority over face. Each part is unloaded when its path is empty,
		/// and hair is tinted with the skin's hair colour.
		/// </summary>
		private void _BuildHeroPortrait(Client.Character.DataCharacterSkin data)
		{
			if (data == null) return;
			string path_face = (data.icon.main.IsNullOrEmpty() ? data.icon.face : data.icon.main);
			IconManager.LoadIf(!string.IsNullOrEmpty(path_face), SpriteType.HeroFace, path_face);

			SpriteObject so = IconManager.LoadIf(!string.IsNullOrEmpty(data.icon.hair), SpriteType.HeroHair, data.icon.hair);
			if (so != null)
			{
				so.Sprite.SetColorEx(data.icon.hairColor);
			}
		}
		/// <summary>
		/// Hero configs and NPC present data both reach this overload. The hair is tinted only when
		/// GetHairColor reports a colour.
		/// </summary>
		private void _BuildHeroPortrait(CharacterPresent data)
		{
			if (data == null) return;
			string path_face = data.MainIcon;
			IconManager.LoadIf(!string.IsNullOrEmpty(path_face), SpriteType.HeroFace, path_face);

			SpriteObject so = IconManager.LoadIf(!string.IsNullOrEmpty(data.HairIcon), SpriteType.HeroHair, data.HairIcon);
			FFColor ffc = FFColor.white;
			if (so != null && data.GetHairColor(ref ffc))
			{
				so.Sprite.SetColorEx(ffc);
			}
		}
        private void BuildIcon(ConfEidolon data)
        {
            if (IsSameIcon<ConfEidolon>(data, IconComparer.ConfEidolon)) return;

            IconManager.Load(SpriteType.Icon, data.icon_path);

            if (!Params.OnlyMain)
            {
                IconManager.Load(SpriteType.Frame, data.icon_frame_path);
            }
        }
		private void BuildIcon(ConfItemGem data)
		{
			BuildIcon((ConfItem)data);
		}
		/// <summary>
		/// An empty rune path only hides an existing rune sprite. Its used bit stays clear, so End
		/// returns it to the pool when this build reset the bits.
		/// </summary>
		private void _BuildIcon(ConfItemGem data)
		{
			_BuildItemIcon(data);
			
			string gr_path = data.gem_rune;
			if (string.IsNullOrEmpty(gr_path)) IconManager.SetObjectActive(SpriteType.GemRune, false);
			else IconManager.Load(SpriteType.GemRune, gr_path);
		}
		private void _BuildIcon(ConfItemCard data)
		{
			IconManager.Load(SpriteType.Icon, data.icon_path);
			
			if (!Params.OnlyMain && !string.IsNullOrEmpty(data.card_icon_frame_path))
			{
				IconManager.Load(SpriteType.CardBackground, data.card_icon_frame_path);
			}
		}
		private void BuildIcon(ConfItemMagic data)
		{
			BuildIcon((ConfItem)data);
		}
		private void BuildIcon(ConfItemTreasure data)
		{
			BuildIcon((ConfItem)data);
		}
		private void BuildIcon(ConfItemEquipment data)
		{
			BuildIcon((ConfItem)data);
		}
		private void BuildIcon(ConfItemHeroFragment data)
		{
			BuildIcon((ConfItem)data);
		}
		/// <summary>
		/// Draws the hero's frame and portrait, then a fragment overlay tinted by the hero's
		/// starting quality, with an item tip.
		/// </summary>
		private void _BuildIcon(ConfItemHeroFragment data)
		{
			ConfHero ch = Config.Get<ConfHero>(data.hero_id);
			_BuildHeroCommon(ch, 0);
			_BuildHeroPortrait(ch);
			_BuildFragmentIcon(data.icon_path, ch.InitQuality);
			_CreateItemTip();
		}
		private void BuildIcon(ConfItemTreasureFragment data)
		{
			BuildIcon((ConfItem)data);
		}
		/// <summary>
		/// Draws the target treasure's item icon, then the fragment overlay tinted with the
		/// target's quality.
		/// </summary>
		private void _BuildIcon(ConfItemTreasureFragment data)
		{
			ConfItem cit = Config.Get<ConfItem>(data.target_treasure_id);
			_BuildItemIcon(cit);
			_BuildFragmentIcon(data.icon_path, cit.quality);
		}
		private void BuildIcon(ConfItemEquipmentFragment data)
		{
			BuildIcon((ConfItem)data);
		}
		private void _BuildIcon(ConfItemEquipmentFragment data)
		{
			ConfItem cie = Config.Get<ConfItem>(data.target_equipment_id);
			_BuildItemIcon(cie);
			_BuildFragmentIcon(data.icon_path, cie.quality);
		}
		private void BuildIcon(ConfItemSuperWeaponFragment data)
		{
			BuildIcon((ConfItem)data);
		}
		private void _BuildIcon(ConfItemSuperWeaponFragment data)
		{
			ConfItem cis = Config.Get<ConfItem>(data.super_weapon_id);
			_BuildItemIcon(cis);
			_BuildFragmentIcon(data.icon_path, cis.quality);
		}

		/// <summary>
		/// The overlay is tinted by quality. The mark sprite's path must exist in ConfCommonIcon,
		/// since it is read directly.
		/// </summary>
		private void _BuildFragmentIcon(string path, int quality)
		{
			SpriteObject so = IconManager.Load(SpriteType.Fragment, path);
			if (so != null)
			{
				so.Sprite.SetColorEx(quality.GetCommonQualityColor());
			}
			
			string mark_path = GetConfIcon(SpriteType.FragmentMark).path;
			IconManager.Load(SpriteType.FragmentMark, mark_path);
		}
		/// <summary>
		/// Non-main heroes and fashion heroes use their config. A local main hero uses host player
		/// info. A remote main hero uses cached troop data, or requests it and draws the portrait
		/// in the callback, after this Show's End has already run.
		/// </summary>
		private void _Show(DataHero data)
		{
			if (IsSameIcon<DataHero>(data, IconComparer.DataHero)) return;

			if (!data.IsMainHero || data.isFashionHero)
			{
				_BuildNormalHero(data.Conf, data.upStar);
			}
			else
			{
				if (data.IsLocal)
				{
					Client.HostPlayerInfo pi = Client.PlayerInfoManager.Instance.GetHostPlayerInfo();
					_BuildMainHero(pi);
				}
				else
				{
					DataRemotePlayerExtendedTroop player_troop_info = Bean<RemotePlayerMan>.Instance.GetPlayer(data.OwnerId);
					if (player_troop_info != null)
					{
						_BuildMainHero(player_troop_info);
					}
					else
					{
						Bean<RemotePlayerMan>.Instance.RequestExtendedPlayerData(data.OwnerId, delegate(DataRemotePlayerExtendedTroop player_info)
						{
							_BuildMainHero(player_info);
						});
					}
				}
			}
		}

		/// <summary>
		/// A starred item temporarily removes Icon from the filter, so _BuildItemIcon skips the
		/// base icon. The filter is then restored and the star-up icon loaded. For example, 3 stars
		/// out of 5 make EquipStar 3 and EquipStarBackground 5 config heights tall.
		/// </summary>
		private void _Show(DataItemEquipment data)
		{
			if (IsSameIcon<DataItemEquipment>(data, IconComparer.DataItemEquipment)) return;

			int star_count = data.StarCount;
			bool is_star_up = star_count > 0;
			SpriteType sprite_filter_flag = IconManager.GetFilterFlag();
			ToggleSpriteFilterFlag(SpriteType.Icon, !is_star_up);
			_BuildItemIcon(data.Conf);
			SetSpriteFilterFlag(sprite_filter_flag);
			
			if (is_star_up)
			{
				IconManager.Load(SpriteType.Icon, data.EquipmentConf.star_up_icon_path);
	
				_BuildEquipStar(SpriteType.EquipStar, star_count);
				_BuildEquipStar(SpriteType.EquipStarBackground, data.EquipmentConf.star_up_max_star);
			}
		}

		private void _BuildEquipStar(SpriteType type, int count)
		{
			ConfCommonIcon ci = GetConfIcon(type);
			if (ci == null) return;
			SpriteObject so = IconManager.Load(type, ci.path);
			if (so == null) return;
			so.Sprite.width = (int)ci.width;
			so.Sprite.height = (int)(ci.height * count);
		}

		private void _Show(HeroIconViewData data)
		{
			// Set before the sameness check, so the VIP level updates even when sprites are kept.
			// int.MinValue fails the VipLevel > 0 test for non-main heroes.
			Params.VipLevel = data.isMain ? data.vipLevel : int.MinValue;
			if (IsSameIcon<HeroIconViewData>(data, IconComparer.HeroIconViewData)) return;

			if (data.isMain)
			{
				_BuildMainHero(data);
			}
			else
			{
				_BuildNormalHero(HeroMan.GetConfHero(data.heroId, data.augiteId), data.upStar);
			}
		}

		/// <summary>
		/// Copies the chat data into a pooled view object only for the duration of the build, then
		/// returns it to the pool. Nothing keeps a reference to it.
		/// </summary>
		private void _Show(BaseChatItemData data)
		{
			if (IsSameIcon<BaseChatItemData>(data, IconComparer.BaseChatItemData)) return;

			var viewData=ObjectPool<HeroIconViewData>.Alloc();
			viewData.Update(data);
			Params.VipLevel = data.vipLevel;
			_BuildMainHero(viewData);
			ObjectPool<HeroIconViewData>.Dealloc(viewData);
		}


		private void BuildIcon(Client.PlayerInfo data)
		{
			if (IsSameIcon<Client.PlayerInfo>(data, IconComparer.PlayerInfo)) return;
			_BuildMainHero(data);
		}
		/// <summary>
		/// Its own IsSameIcon replaces TipData_ with the ConfHero, which the hero tip creator then
		/// casts back.
		/// </summary>
		private void _BuildNormalHero(ConfHero data, int hero_star_level)
		{
			if (IsSameIcon<ConfHero>(data, IconComparer.ConfHero)) return;

			_BuildHeroCommon(data, hero_star_level);
			_BuildHeroPortrait(data);

			TipCmdCreator_ = (Data, Rect) =>
				{
					CmdTipHero cmd = new CmdTipHero(Rect);
					cmd.conf = (ConfHero)Data;
					return cmd;
				};
		}
		/// <summary>
		/// Any missing face, hair or hero config falls back to the Moogle icon, and that clears
		/// every sprite and label. A hair colour index outside diy_colors gives white.
		/// </summary>
		private void _BuildMainHeroPortrait(int hero_id, int face_id, int hair_id, int hair_color_id)
		{
			ConfHero ch = Config.Get<ConfHero>(hero_id);
			ConfRoleFace cf = Config.Get<ConfRoleFace>(face_id);
			ConfRoleHair ch2 = Config.Get<ConfRoleHair>(hair_id);
			
			bool bad = cf == null || ch2 == null || ch == null;
			if (bad)
			{
				LogMan.Warning("UIUnifiedIcon._BuildMainHero: hero id = {0}, face id = {1}, hair id = {2}.", hero_id, face_id, hair_id);
				Show(CustomIcon.Moogle);
			}
			else
			{
				string path_face = cf.face_icon_only;
				string path_hair = ch2.hair_icon_only;
				Color hair_color = (0 <= hair_color_id && hair_color_id < ch2.diy_colors.Length) ? (Color)ch2.diy_colors[hair_color_id] : Color.white;
				IconManager.Load(SpriteType.HeroFace, path_face);
				SpriteObject so = IconManager.Load(SpriteType.HeroHair, path_hair);
				if (so != null) so.Sprite.SetColorEx(hair_color);
			}
		}
		private void _BuildMainHero(DataRemotePlayer data)
		{
			if (data == null)
			{
				LogMan.Warning("_BuildMainHero: data is null");
				return;
			}
			_BuildMainHero(data.MainHeroId, data.FaceId, data.HairId, data.HairColor, data.UpStar, data.PlayerId);
		}
		private void _BuildMainHero(HeroIconViewData data)
		{
			if (data == null)
			{
				LogMan.Warning("_BuildMainHero: data is null");
				return;
			}
			else
			{
				_BuildMainHero(data.heroId, data.faceId, data.hairId, data.hairColorId, data.upStar, data.playerId);
				return;
			}
		}
		private void _BuildMainHero(Client.PlayerInfo data)
		{
			if (data == null)
			{
				LogMan.Warning("_BuildMainHero: data is null");
				return;
			}
			_BuildMainHero(data.HeroId, data.FaceStyle, data.HairStyle, data.HairColorID, data.HeroUpStars, data.playerId);
		}
		/// <summary>
		/// ~x == 0 holds only for x == -1. Hero, face and hair all -1 for a faction member draws
		/// the faction badge instead of a portrait. Fashion heroes are drawn like normal heroes.
		/// Other heroes get the custom portrait plus the common frame and stars.
		/// </summary>
		private void _BuildMainHero(int hero_id, int face_id, int hair_id, int hair_color_id, int hero_star_level, PlayerId player_id)
		{
			if (~hero_id == 0 && ~face_id == 0 && ~hair_id == 0 && Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
			{
				Show(CustomIcon.FactionBadge);
			}
			else
			{
				ConfHero ch = Config.Get<ConfHero>(hero_id);
				if (ch != null && ch.IsFashion)
				{
					_BuildNormalHero(ch, hero_star_level);
				}
				else
				{
					_BuildMainHeroPortrait(hero_id, face_id, hair_id, hair_color_id);
					if (ch != null) _BuildHeroCommon(ch, hero_star_level);
				}
				
				// The cross-server mark appears only when the filter mask is exactly
				// _MainCharacterView_ and the player is from another server.
				bool cross = !player_id.IsSameServer && IconManager.GetFilterFlag() == SpriteType._MainCharacterView_;
				if (cross)
				{
					ConfCommonIcon covers = GetConfIcon(SpriteType.CrossMark);
					IconManager.Load(SpriteType.CrossMark, covers.path);
				}
			}
		}
		/// <summary>
		/// The tip creator is set before the sameness check, so an unchanged skill icon still gets
		/// a fresh tip.
		/// </summary>
		private void BuildIcon(HeroSkillData data)
		{
			// 这样设置后会在ShowHeroSkillTip时更新对象
			TipCmdCreator_ = data.Hero != null ? UITipTool.CreateSkillTip(data) : UITipTool.CreateEidolonSkillTip(data.SkillId);
			
			if (IsSameIcon<HeroSkillData>(data, IconComparer.HeroSkillData)) return;
			
			ConfSkill cs = Config.Get<ConfSkill>(data.SkillId);
			if (cs == null)
			{
				LogMan.Warning("id = {0}, 找不到技能配置呀~", data.SkillId);
			}
			else BuildIcon(cs);
		}
		/// <summary>
		/// The skill icon is shrunk to 80%, framed unless OnlyMain is set, and the Count label is
		/// hidden.
		/// </summary>
		private void BuildIcon(ConfSkill data)
		{
			SpriteObject so = IconManager.Load(SpriteType.Icon, data.icon_path);
			if (so != null)
			{
				so.Sprite.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
			}
			if (!Params.OnlyMain)
			{
				string path = Config.heroconst.icon_path_skill_normal_frame;
				IconManager.Load(SpriteType.Background, path);
			}

			SetTextActive(LabelUsage.Count, false, Kth._1);
		}
		private void BuildIcon(Client.Character.DataCharacterSkin data, DataHero data2)
		{
			if (IsSameIcon<Client.Character.DataCharacterSkin>(data, IconComparer.DataHeroSkin)) return;

			_BuildHeroCommon(data2.Conf, data2.upStar);
			_BuildHeroPortrait(data);
		}
		private void BuildIcon(DataHero data1, Metadata.NPCPresentTemplate data2)
		{
			if (IsSameIcon<Metadata.NPCPresentTemplate>(data2, IconComparer.NPCPresentTemplate)) return;

			_BuildHeroCommon(data1.Conf, data1.upStar);
			_BuildHeroPortrait(data2);
		}

		private void BuildIcon(Metadata.NPCTemplate data)
		{
			if (IsSameIcon<Metadata.NPCTemplate>(data, IconComparer.NPCTemplate)) return;

			_BuildHeroPortrait(data.Present);
		}
		private void BuildIcon(ConfTitle data)
		{
			if (IsSameIcon<ConfTitle>(data, IconComparer.ConfTitle)) return;
			IconManager.Load(SpriteType.Icon, data.icon_path);
			if (!Params.OnlyMain)
			{
				SpriteObject so = IconManager.Load(SpriteType.Background, data.icon_frame_path);
				if (so != null)
				{
					so.Sprite.type = UIBasicSprite.Type.Sliced;
				}
				_BuildBiasLight(SpriteType.ItemBiasLight, data.quality);
				_BuildBiasLight(SpriteType.QualityBiasLight, data.quality);
			}
			TipCmdCreator_ = UITipTool.CreateTitleTip(data);
		}
		private void BuildIcon(ConfGalleryItem data)
		{
			if (IsSameIcon<ConfGalleryItem>(data, IconComparer.ConfGalleryItem)) return;
			IconManager.Load(SpriteType.Icon, data.icon_path);
			TipCmdCreator_ = UITipTool.CreateGalleryItemTip(data);
		}
		private void BuildIcon(ConfDungeon data)
		{
			if (IsSameIcon<ConfDungeon>(data, IconComparer.ConfDungeon)) return;
			IconManager.Load(SpriteType.Icon, data.boss_portrait);
		}
		/// <summary>
		/// Only ids above 0 draw a picture. specific_hero_id -1 draws the local main hero's
		/// portrait, using config id 0 if there is no main hero. The background frame loads
		/// whenever it is configured, even for id 0.
		/// </summary>
		private void BuildIcon(ConfHeroPotentialAttributeLib data)
		{
			if (IsSameIcon<ConfHeroPotentialAttributeLib>(data, IconComparer.ConfHeroPotentialAttributeLib)) return;
			if (data.id > 0)
			{
				if (data.specific_hero_id == -1)
				{
					DataHero dh = Bean<HeroMan>.Instance.GetMain();
					Client.HostPlayerInfo hpi = Client.PlayerInfoManager.Instance.GetHostPlayerInfo();
					int real_cfg_id = dh != null ? dh.realCfgId : 0;
					int face_style = hpi.FaceStyle;
					int hair_style = hpi.HairStyle;
					int hair_color_id = hpi.HairColorID;
					_BuildMainHeroPortrait(real_cfg_id, face_style, hair_style, hair_color_id);
				}
				else
				{
					IconManager.Load(SpriteType.Icon, data.icon_path);
				}
				_BuildBiasLight(SpriteType.ItemBiasLight, data.quality);
				_BuildBiasLight(SpriteType.QualityBiasLight, data.quality);
			}
			string background_path = Config.heropotentialconst.icon_frame_path;
			if (!string.IsNullOrEmpty(background_path))
			{
				SpriteObject so = IconManager.Load(SpriteType.Background, background_path);
				if (so != null)
				{
					so.Sprite.type = UIBasicSprite.Type.Sliced;
				}
			}
		}
		private void BuildIcon(ConfFactionGamblingAwardQuality data)
		{
			if (IsSameIcon<ConfFactionGamblingAwardQuality>(data, IconComparer.ConfFactionGamblingAwardQuality)) return;
			IconManager.Load(SpriteType.Icon, data.packet_icon_path);
		}
		private void BuildIcon(ConfLuckyBoardBonus data)
		{
			if (IsSameIcon<ConfLuckyBoardBonus>(data, IconComparer.ConfLuckyBoardBonus)) return;

			// Turns HideZeroCount on in Params, so later SetCount calls on this icon keep hiding
			// zero counts until a caller turns it off.
			Params.HideZeroCount = true;
			IconManager.Load(SpriteType.Icon, data.specialIcon);
			SpriteObject so = IconManager.Load(SpriteType.Background, data.framePath);
			if (so != null)
			{
				so.Sprite.type = UIBasicSprite.Type.Sliced;
			}
			_BuildBiasLight(SpriteType.ItemBiasLight, data.quality);
			_BuildBiasLight(SpriteType.QualityBiasLight, data.quality);
		}
		private void BuildIcon(ConfFactionGamblingBonus data)
		{
			if (IsSameIcon<ConfFactionGamblingBonus>(data, IconComparer.ConfFactionGamblingBonus)) return;
			IconManager.Load(SpriteType.Icon, data.awardIcon);
		}
		/// <summary>
		/// An empty role icon for the host player draws the host portrait; other roles with an
		/// empty icon load nothing.
		/// </summary>
		private void BuildIcon(ConfSentence data)
		{
			if (IsSameIcon<ConfSentence>(data, IconComparer.ConfSentence)) return;

			if (data.roleIcon.IsNullOrEmpty())
			{
				if (data.roleType == SentenceRoleType.ROLE_TYPE_HOST_PLAYER)
				{
					BuildIcon(Client.PlayerInfoManager.Instance.GetHostPlayerInfo());
				}
			}
			else
			{
				IconManager.Load(SpriteType.Icon, data.roleIcon);
			}
		}

		/// <summary>
		/// Pet and decoration icons use the hero bias light plus the quality light, tinted by the
		/// config quality.
		/// </summary>
		private void _BuildPetIconMain(ConfPet data)
		{
			IconManager.Load(SpriteType.Icon, data.icon);
			IconManager.Load(SpriteType.PetFrame, data.icon_frame);
			_BuildBiasLight(SpriteType.HeroBiasLight, data.quality);
			_BuildBiasLight(SpriteType.QualityBiasLight, data.quality);
		}
        private void _BuildDecorationIconMain(ConfHomeLandDecorationBase data)
        {
            SpriteType sprite=data.type == ConfHomeLandDecorationBase.DecorationType.DecorationGoods ? SpriteType.DecorationGoods : SpriteType.DecorationPaper;
            IconManager.Load(SpriteType.Icon, data.icon_path);
            IconManager.Load(sprite, data.icon_frame_path);
            _BuildBiasLight(SpriteType.HeroBiasLight, data.quality);
            _BuildBiasLight(SpriteType.QualityBiasLight, data.quality);
        }

		private void BuildIcon(ConfItemPetFragment data)
		{
			BuildIcon((ConfItem)data);
		}

		/// <summary>
		/// An unknown pet id draws nothing and sets no tip.
		/// </summary>
		private void _BuildIcon(ConfItemPetFragment data)
		{
			ConfPet pet = Config.Get<ConfPet>(data.pet_id);
			if (pet == null) return;
			_BuildPetIconMain(pet);
			_CreateItemTip();
			_BuildFragmentIcon(data.icon_path, pet.quality);
		}
		private void BuildIcon(ConfPet data)
		{
			if (IsSameIcon<ConfPet>(data, IconComparer.ConfPet)) return;

			_BuildPetIconMain(data);
		}

        private void BuildIcon(ConfHomeLandDecorationBase data)
        {
            if (IsSameIcon<ConfHomeLandDecorationBase>(data, IconComparer.ConfDecoration)) return;

            _BuildDecorationIconMain(data);
        }

		/// <summary>
		/// Stars are drawn only for star &gt; 0, as one strip whose width is config width × star.
		/// For example, 4 stars at width 18 give 72.
		/// </summary>
		private void BuildIcon(DataPetIconView data)
		{
			if (IsSameIcon<DataPetIconView>(data, IconComparer.DataPetIconView)) return;
			ConfPet pet = Config.Get<ConfPet>(data.cfgid);
			if (pet == null) return;

			_BuildPetIconMain(pet);

			int star = data.star;
			if (star <= 0) return;

			ConfCommonIcon cis = GetConfIcon(SpriteType.PetStar);
			if (cis != null)
			{
				string path = cis.path;
				SpriteObject so = IconManager.Load(SpriteType.PetStar, path);
				if (so != null)
				{
					so.Sprite.width = (int)(cis.width * star);
					so.Sprite.height = (int)cis.height;
				}
			}
		}
		#endregion


		/// <param name="usage">使用目的</param>
		/// <param name="kth">第几个，要传该参数的话就是UIUnifiedIcon.Kth._1等</param>
		/// <returns>是否有能够用的标签，以及第几个Icon</returns>
		public bool IsLabelAvailable(LabelUsage usage, Kth kth = Kth._1)
		{
			return GetLabelSlot(usage, kth) != null;
		}
	}
}
