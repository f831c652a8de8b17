/*
 * Picks fight settings for each mode from the global Config tables according to DungeonPlayType.
 * Each getter switches on the play type. Some modes read a dedicated const table directly; others
 * read a nested fightsettingconst section only after null checks and break out of the switch when
 * it is missing. Unmatched modes take a fallback, usually the arena constants. The crystal
 * transport beat-back, PVP damage and defender buff lookups instead index the crystal transport
 * quality table by plunderMaxColor from the DataRun singleton, so they use whatever that singleton
 * holds at call time.
 */
using UnityEngine;

namespace CALTAVIA {
    public static class FightSettingMan {
		/// <summary>
		/// The type argument is ignored. A template with PVPCameraData returns that array;
		/// otherwise the result is a new one-element array wrapping CameraData. A null template
		/// returns null. For example, a template without PVP data yields an array of length 1.
		/// </summary>
		public static Metadata.CameraMetadata[] GetCameraPoses (DungeonPlayType type, Metadata.StageTemplate template) {
			if (template != null) {
				if (template.PVPCameraData != null) {
					return template.PVPCameraData;
				} else {
					return new Metadata.CameraMetadata[] { template.CameraData };
				}
			} else {
				return null;
			}
		}

		/// <summary>
		/// A mode whose section exists but lacks a camera block breaks out of the switch and, like
		/// any unlisted mode, gets the arena value. For example, FactionBattle with factionBattle
		/// null returns arenaconst.cameraFollowSmoothTime.
		/// </summary>
		public static float GetCameraFollowSmoothTime (DungeonPlayType type) {
			switch (type) {
				case DungeonPlayType.TreasurePlunder:
					return Config.treasureplunderconst.cameraFollowSmoothTime;
				case DungeonPlayType.CrystalTransport:
					// Checking both levels means a missing section or camera block does not throw
					// NullReferenceException; the lookup falls through to the arena value instead.
					if (Config.fightsettingconst.crystalExport != null
						&& Config.fightsettingconst.crystalExport.camera != null) {
						return Config.fightsettingconst.crystalExport.camera.cameraFollowSmoothTime;
					}
					break;
				case DungeonPlayType.FactionBattle:
					if (Config.fightsettingconst.factionBattle != null 
						&& Config.fightsettingconst.factionBattle.camera != null) {
						return Config.fightsettingconst.factionBattle.camera.cameraFollowSmoothTime;
					}
					break;
                case DungeonPlayType.Tower:
					if (Config.fightsettingconst.tower != null 
						&& Config.fightsettingconst.tower.camera != null) {
						return Config.fightsettingconst.tower.camera.cameraFollowSmoothTime;
					}
					break;
			}
			return Config.arenaconst.cameraFollowSmoothTime;
		}

		/// <summary>
		/// Uses the same dispatch and null checks as GetCameraFollowSmoothTime, but returns the FOV
		/// change speed, with the same arena fallback.
		/// </summary>
		public static float GetCameraFovChangeSpeed (DungeonPlayType type) {
			switch (type) {
				case DungeonPlayType.TreasurePlunder:
					return Config.treasureplunderconst.fovChangeSpeed;
                case DungeonPlayType.CrystalTransport:
					if (Config.fightsettingconst.crystalExport != null
						&& Config.fightsettingconst.crystalExport.camera != null) {
						return Config.fightsettingconst.crystalExport.camera.fovChangeSpeed;
					}
					break;
				case DungeonPlayType.FactionBattle:
					if (Config.fightsettingconst.factionBattle != null 
						&& Config.fightsettingconst.factionBattle.camera != null) {
						return Config.fightsettingconst.factionBattle.camera.fovChangeSpeed;
					}
					break;
                case DungeonPlayType.Tower:
					if (Config.fightsettingconst.tower != null 
						&& Config.fightsettingconst.tower.camera != null) {
						return Config.fightsettingconst.tower.camera.fovChangeSpeed;
					}
					break;
			}
			return Config.arenaconst.fovChangeSpeed;
		}

		/// <summary>
		/// Crystal transport needs only the crystalExport section here, not its camera block. Tower
		/// reads towerconst rather than the tower section used for the camera values.
		/// </summary>
		public static bool GetCastEidolonSkill (DungeonPlayType type) {
			switch (type) {
				case DungeonPlayType.TreasurePlunder:
					return Config.treasureplunderconst.cast_eidolon_skill;
				case DungeonPlayType.CrystalTransport:
					if (Config.fightsettingconst.crystalExport != null) {
						return Config.fightsettingconst.crystalExport.cast_eidolon_skill;
					}
					break;
				case DungeonPlayType.FactionBattle:
					if (Config.fightsettingconst.factionBattle != null 
						&& Config.fightsettingconst.factionBattle.fight != null) {
						return Config.fightsettingconst.factionBattle.fight.cast_eidolon_skill;
					}
					break;
				case DungeonPlayType.Tower:
					return Config.towerconst.cast_eidolon_skill;
			}
			return Config.arenaconst.cast_eidolon_skill;
		}

		/// <summary>
		/// Reads each mode from the same source as GetCastEidolonSkill, but returns the eidolon
		/// damage factor.
		/// </summary>
		public static float GetEidolonDamageFactor (DungeonPlayType type) {
			switch (type) {
				case DungeonPlayType.TreasurePlunder:
					return Config.treasureplunderconst.eidolon_damage_factor;
				case DungeonPlayType.CrystalTransport:
					if (Config.fightsettingconst.crystalExport != null) {
						return Config.fightsettingconst.crystalExport.eidolon_damage_factor;
					}
					break;
				case DungeonPlayType.FactionBattle:
					if (Config.fightsettingconst.factionBattle != null 
						&& Config.fightsettingconst.factionBattle.fight != null) {
						return Config.fightsettingconst.factionBattle.fight.eidolon_damage_factor;
					}
					break;
				case DungeonPlayType.Tower:
					return Config.towerconst.eidolon_damage_factor;
			}
			return Config.arenaconst.eidolon_damage_factor;
		}

		/// <summary>
		/// Unlike the getters above, the fallback is the caller's beatBackFactor, and Arena is a
		/// named case. FactionBattle without a fight block, and any unlisted mode, return that
		/// argument unchanged.
		/// </summary>
		public static float GetBeatBackFactor (DungeonPlayType type, float beatBackFactor) {
			switch (type) {
				case DungeonPlayType.TreasurePlunder:
					return Config.treasureplunderconst.beatBackFactor;
				case DungeonPlayType.CrystalTransport:
					// The color's int value indexes quality directly, so it must be a valid index
					// into that table.
					var colorConf = Config.crystaltransportconst.quality[(int)Singleton<DataRun>.Instance.crystalTransportData.plunderMaxColor];
					return colorConf.pvpFactor.beatBackFactor;
				case DungeonPlayType.FactionBattle:
					if (Config.fightsettingconst.factionBattle != null 
						&& Config.fightsettingconst.factionBattle.fight != null) {
						return Config.fightsettingconst.factionBattle.fight.beatBackFactor;
					}
					break;
				case DungeonPlayType.Arena:
					return Config.arenaconst.beatBackFactor;
				case DungeonPlayType.Tower:
					return Config.towerconst.beatBackFactor;
			}
			return beatBackFactor;
		}

		/// <summary>
		/// The fallback here is false, not an arena value. Arena is a named case, and FactionBattle
		/// without a fight block returns false.
		/// </summary>
		public static bool GetEnablePVPDamageFactor (DungeonPlayType type) {
			switch (type) {
				case DungeonPlayType.TreasurePlunder:
					return Config.treasureplunderconst.enablePVPDamageFactor;
				case DungeonPlayType.CrystalTransport:
					 var colorConf = Config.crystaltransportconst.quality[(int)Singleton<DataRun>.Instance.crystalTransportData.plunderMaxColor];
					return colorConf.pvpFactor.enablePVPDamageFactor;
				case DungeonPlayType.FactionBattle:
					if (Config.fightsettingconst.factionBattle != null 
						&& Config.fightsettingconst.factionBattle.fight != null) {
						return Config.fightsettingconst.factionBattle.fight.enablePVPDamageFactor;
					}
					break;
				case DungeonPlayType.Arena:
					return Config.arenaconst.enablePVPDamageFactor;
				case DungeonPlayType.Tower:
					return Config.towerconst.enablePVPDamageFactor;
			}
			return false;
		}

		/// <summary>
		/// Returns null when no buff array applies: the crystal transport host side, FactionBattle
		/// without a fight block, Tower, and any unlisted mode. isHost is read only for crystal
		/// transport.
		/// </summary>
		public static ConfRealFightAttributeBuff[] GetAttributeBuffs (DungeonPlayType type, bool isHost) {
			switch (type) {
				case DungeonPlayType.TreasurePlunder:
					return Config.treasureplunderconst.attributeBuff;
				case DungeonPlayType.CrystalTransport:
					if (!isHost) {	// 攻击方buff在PVPInfo中
						var colorConf = Config.crystaltransportconst.quality[(int)Singleton<DataRun>.Instance.crystalTransportData.plunderMaxColor];
						return colorConf.pvpFactor.attributeBuff;
					}
					break;
				case DungeonPlayType.FactionBattle:
					if (Config.fightsettingconst.factionBattle != null 
						&& Config.fightsettingconst.factionBattle.fight != null) {
						return Config.fightsettingconst.factionBattle.fight.attributeBuff;
					}
					break;
				case DungeonPlayType.Arena:
					return Config.arenaconst.attributeBuff;
			}
			return null;
		}
	}
}
