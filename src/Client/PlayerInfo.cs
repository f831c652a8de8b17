/*
 * Holds one player's identity, appearance, main hero, pet and feature list. One constructor fills
 * it per data source: config defaults, the local role, fight data, two kinds of server role
 * records, or another PlayerInfo. While currentFightRoleInfo is set, most getters read from it
 * instead of their own fields, so fight data takes priority over stored values. Static helpers
 * turn career, face and hair ids into model paths through config lookups.
 */
using CALTAVIA;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace Client
{
	public class PlayerInfo
	{
		//Player数据
		public PlayerId playerId = new PlayerId(0, 0);
		/// <summary>
		/// This is true when no RoleMan exists, so every PlayerInfo counts as host then; otherwise
		/// both the role id and the server id must match the logged-in role's.
		/// </summary>
		public bool IsHost { get { return Bean<RoleMan>.Instance == null || (this.playerId.roleId == Bean<RoleMan>.Instance.RoleId && this.playerId.serverId == Bean<ServerMan>.Instance.GetCurrentServerId()); } }
		public bool IsRobot = false;
		//使用
		public long RoleID { get { return playerId.roleId; } }

		//玩家数据		
		public int Level;
		public string Name;
		public int TitleId;
		public string FactionName;
		private int careerId;
		/// <summary>
		/// While currentFightRoleInfo is set, this setter and the appearance setters below write
		/// only the private field, so a new value stays hidden until the fight info is cleared.
		/// </summary>
		public int CareerId {
			get { return currentFightRoleInfo != null ? currentFightRoleInfo.careerId : this.careerId; }
			set { this.careerId = value; }
		}

		private int heroId;//请使用HeroId
		/// <summary>
		/// This returns the first main hero in the fight info's hero list. It falls back to the
		/// stored field when there is no fight info, no list or no main hero.
		/// </summary>
		private int _HeroId {
			get {
				if (currentFightRoleInfo != null) {
					if (currentFightRoleInfo.dataHeros != null) {
						for (int i = 0; i < currentFightRoleInfo.dataHeros.Count; i++) {
							if (currentFightRoleInfo.dataHeros[i] != null && currentFightRoleInfo.dataHeros[i].IsMainHero) {
								return currentFightRoleInfo.dataHeros[i].cfgId;
							}
						}
					}
				}

				return this.heroId;
			}
			set { this.heroId = value; }
		}
		/// <summary>
		/// For the host, while a RoleMan exists, this reads HeroMan's main hero and ignores anything set, so HeroId =
		/// x followed by reading HeroId may not return x.
		/// </summary>
		public int HeroId { get { return Bean<RoleMan>.Instance != null && this.IsHost ? Bean<HeroMan>.Instance.GetMain().cfgId : this._HeroId; } set { this._HeroId = value; } }
		public Gender Gender;
		public int GenderInt { get { return (int)this.Gender; } }

		private int faceStyle;
		public int FaceStyle { get { return currentFightRoleInfo != null ? currentFightRoleInfo.faceStyleId : this.faceStyle; } set { this.faceStyle = value; } }
		private int clothStyle;
		public int ClothStyle { get { return currentFightRoleInfo != null ? currentFightRoleInfo.clothStyleId : this.clothStyle; } set { this.clothStyle = value; } }
		private int hairStyle;
		public int HairStyle { get { return currentFightRoleInfo != null ? currentFightRoleInfo.hairStyleId : this.hairStyle; } set { this.hairStyle = value; } }
		private int hairColorID;
		public int HairColorID { get { return currentFightRoleInfo != null ? currentFightRoleInfo.hairColorId : this.hairColorID; } set { this.hairColorID = value; } }
		private int skinColorID;
		public int SkinColorID { get { return currentFightRoleInfo != null ? currentFightRoleInfo.skinColorId : this.skinColorID; } set { this.skinColorID = value; } }
		private int voiceId;
		public int VoiceId { get { return currentFightRoleInfo != null ? currentFightRoleInfo.voiceId : this.voiceId; } set { this.voiceId = value; } }

		public int HeroUpStars;// 当前英雄Id的星级
		public int VipLevel;

		//装备随机Id==>对应的象装备Id(item id)		
		public List<int> features = new List<int>();
		private List<int> backupFeatures = new List<int>();

		private string petName;
		/// <summary>
		/// Unlike the appearance properties, pet setters write both the fight info and the private
		/// field, so the value reads back either way.
		/// </summary>
		public virtual string PetName {
			get {
				if (currentFightRoleInfo != null)
					return currentFightRoleInfo.petName;
				else
					return petName;
			}

			set {
				if (currentFightRoleInfo != null)
					currentFightRoleInfo.petName = value;

				petName = value;
			}
		}

		private int petId;
		public virtual int PetId {
			get {
				if (currentFightRoleInfo != null)
					return currentFightRoleInfo.petId;
				else
					return petId;
			}

			set {
				if (currentFightRoleInfo != null)
					currentFightRoleInfo.petId = value;

				petId = value;
			}
		}

		private int petStar;
		public virtual int PetStar {
			get {
				if (currentFightRoleInfo != null)
					return currentFightRoleInfo.petStar;
				else
					return petStar;
			}

			set {
				if (currentFightRoleInfo != null)
					currentFightRoleInfo.petStar = value;

				petStar = value;
			}
		}

		private int petLevel;
		public virtual int PetLevel {
			get {
				if (currentFightRoleInfo != null)
					return currentFightRoleInfo.petLevel;
				else
					return petLevel;
			}

			set {
				if (currentFightRoleInfo != null)
					currentFightRoleInfo.petLevel = value;

				petLevel = value;
			}
		}

		/// <summary>
		/// When non-null, this takes over most of the getters above; no constructor here sets it.
		/// </summary>
		public FightRoleInfo currentFightRoleInfo;
		/// <summary>
		/// This holds the last id returned by the Lua super-weapon lookup, which is also appended
		/// to features.
		/// </summary>
		public int cacheSuperWeaponFeatureId;

		public PlayerInfo(long id)
		{
			this.playerId = new PlayerId(id);
		}

		public PlayerInfo(PlayerId id)
		{
			this.playerId = id;
		}

		public PlayerInfo(ConfRoleCareer confCareer)
		{
			// A career config carries no role, so the id is -1 and the appearance takes fixed
			// defaults.
			this.playerId = new PlayerId(-1);

			this.CareerId = confCareer.id;
			this.Gender = confCareer.gender;
			this.HeroId = confCareer.hero_id;
			this.HairStyle = 1;
			this.HairColorID = 0;
			this.FaceStyle = 1;
			this.ClothStyle = 0;
			this.SkinColorID = 0;
		}

		public PlayerInfo(DataRoleRun role, int mainHeroId, int mainHeroUpStar)
		{
			this._SetPlayerInfoData(role, mainHeroId, mainHeroUpStar);
		}

		public PlayerInfo(FightRoleInfo role)
		{
			this.playerId = role.playerId;
			this.petId = role.petId;
			this.petStar = role.petStar;
			this.IsRobot = role.roleType == (int)FightRoleInfo.RoleType.Robot;

			this.Level = role.level;
			this.CareerId = role.careerId;
			this.Gender = role.mainHeroSex;
			this.Name = role.name;
			this.VipLevel = role.vipLevel;

			this.HairStyle = role.hairStyleId;
			this.HairColorID = role.hairColorId;
			this.FaceStyle = role.faceStyleId;
			this.ClothStyle = role.clothStyleId;
			this.SkinColorID = role.skinColorId;

			this.petId = role.petId;
			this.petName = role.petName;
			this.petLevel = role.petLevel;
			this.petStar = role.petStar;

			// HeroId is reset, then taken from the last hero marked main, or from the career
			// config if none is found. currentFightRoleInfo is still null here, so the zero check
			// reads the field, unless this counts as host while a RoleMan exists, in which case it
			// reads HeroMan's main hero.
			this.HeroId = 0;

			if (role.dataHeros != null) {
				for (int i = 0; i < role.dataHeros.Count; i++) {
					if (role.dataHeros[i] != null && role.dataHeros[i].IsMainHero) {
						this.HeroId = role.dataHeros[i].cfgId;
						this.HeroUpStars = role.dataHeros[i].upStar;
					}
				}
			}

			if (this.HeroId == 0) {
				ConfRoleCareer confCareer = Config.Get<ConfRoleCareer>(this.CareerId, false);
				if (confCareer != null) {
					this.HeroId = confCareer.hero_id;
				}
			}

			// role.features must be non-null; its ids are copied into this object's own list.
			for (int i = 0; i < role.features.Count; i++) {
				this.features.Add(role.features[i]);
			}
		}

		public PlayerInfo(GPlayer role)
		{
			this.playerId = new PlayerId(role.roleid);

			this.Level = role.level;
			this.CareerId = role.career;
			this.Gender = (Gender)role.sex;
			this.Name = role.rolename;
			this.TitleId = role.titleId;
			this.FactionName = role.factionName;
			this.VipLevel = role.vipLevel;
			this.HairStyle = role.body.hair_id;
			this.HairColorID = role.body.haircolor_id;
			this.FaceStyle = role.body.face_id;
			this.ClothStyle = role.body.clothes_id;
			this.SkinColorID = role.body.skin_id;
			this.HeroId = role.mainHeroId;
			this.HeroUpStars = role.up_star;

			// Pet fields keep their defaults when the record has no pet.
			if (role.pet != null) {
				this.petId = role.pet.id;
				this.petName = role.pet.name;
				this.petLevel = role.pet.level;
				this.petStar = role.pet.star;
			}

			// The feature id is looked up in config only while an ItemMan exists, and only when
			// featureId is nonzero.
			if (role.featureId != 0 && Bean<ItemMan>.Instance != null) {
				ConfItemFeature feature = Config.Get<ConfItemFeature>(role.featureId);
				if (feature != null) {
					this.features.Add(feature.featureId);
				}
			}

			// When the super-weapon model is enabled, a Lua function returns a number. It is
			// truncated to int and appended to features, even when zero.
			if (Singleton<VirtualLuaMan>.Instance != null && AppConfig.boot.enable_superweapon_model) {
				double val = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.SuperWeaponMan", "_GetLuaExtendedFeatureIdsFromGPlayer", role);
				cacheSuperWeaponFeatureId = (int)val;
				features.Add(cacheSuperWeaponFeatureId);
			}
		}

		public PlayerInfo(GSimpleRoleInfo role)
		{
			playerId = new PlayerId(role.roleid, role.serverId);
			Level = role.level;
			CareerId = role.career;
			Name = role.rolename;
			VipLevel = role.vip;
			HairStyle = role.hair_id;
			HairColorID = role.haircolor;
			FaceStyle = role.face_id;
			ClothStyle = 0;
			SkinColorID = 0;
			VoiceId = role.voiceId;

			ConfRoleCareer conf = Config.Get<ConfRoleCareer>(role.career);
			// Gender comes from the career config, which must exist for role.career; the same
			// config supplies the fallback hero below.
			this.Gender = conf.gender;

			HeroId = 0;
			if (role.heros != null) {
				for (int i = 0; i < role.heros.Count; i++) {
					// The last hero flagged main_partner wins.
					if (role.heros[i] != null && role.heros[i].main_partner) {
						HeroId = role.heros[i].heroid;
						HeroUpStars = role.heros[i].star;
					}
				}
			}

			if (HeroId == 0) {
				HeroId = conf.hero_id;
			}

			if (role.featureId != 0 && Bean<ItemMan>.Instance != null) {
				ConfItemFeature feature = Config.Get<ConfItemFeature>(role.featureId);
				if (feature != null) {
					features.Add(feature.featureId);
				}
			}

			if (Singleton<VirtualLuaMan>.Instance != null && AppConfig.boot.enable_superweapon_model) {
				double val = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.SuperWeaponMan", "_GetLuaExtendedFeatureIdsFromGSimpleRoleInfo", role);
				cacheSuperWeaponFeatureId = (int)val;
				features.Add(cacheSuperWeaponFeatureId);
			}
		}

		public PlayerInfo(PlayerInfo info)
		{
			this.Set (info);
		}

		//退下时装
		public void PutOffFeatures(){
			// This moves the current features into the backup and empties the list. A second call
			// in a row replaces the backup with the empty list.
			backupFeatures.Clear ();
			for (int i = 0; i < this.features.Count; i++) {
				backupFeatures.Add (features[i]);
			}
			this.features.Clear ();
		}
		
		//上时装
		public void PutOnFeatures() {
			// This restores the backup made by PutOffFeatures and clears it; without a prior
			// PutOffFeatures, features ends up empty.
			this.features.Clear ();
			for (int i = 0; i < this.backupFeatures.Count; i++) {
				features.Add (backupFeatures[i]);
			}
			this.backupFeatures.Clear ();

		}
	
		public void Set(PlayerInfo info)
		{
			// Values are read through the source's getters, so its fight-info values are captured,
			// and written through this object's setters. Pet data, IsRobot, the fight info and the
			// super-weapon id are not copied.
			this.playerId = info.playerId;

			this.Level = info.Level;
			this.Name = info.Name;
			this.TitleId = info.TitleId;
			this.FactionName = info.FactionName;

			this.CareerId = info.CareerId;
			this.HeroId = info.HeroId;
			this.Gender = info.Gender;		

			this.FaceStyle = info.FaceStyle;
			this.ClothStyle = info.ClothStyle;
			this.HairStyle = info.HairStyle;
			this.HairColorID = info.HairColorID;
			this.SkinColorID = info.SkinColorID;

			this.HeroUpStars = info.HeroUpStars;
			this.VipLevel = info.VipLevel;
			// This reads the source's private voiceId field rather than its VoiceId property, so a
			// voice from the source's fight info is not carried over.
			this.VoiceId = info.voiceId;
			
			// Features are appended, so any already in this list are kept.
			for (int i = 0; i < info.features.Count; i++) {
				this.features.Add(info.features[i]);
			}

		}
	
		protected void _SetPlayerInfoData(DataRoleRun role, int mainHeroId, int mainHeroUpStar)
		{
			this.playerId = new PlayerId(role.id);

			this.Level = role.level;
			this.CareerId = role.careerId;
			this.Gender = role.sex;
			this.Name = role.name;
			this.VipLevel = role.vip;
		
			this.HairStyle = role.hair_id;
			this.HairColorID = role.hair_color_id;
			this.FaceStyle = role.face_id;
			this.ClothStyle = role.cloth_id;
			this.SkinColorID = role.skin_id;
			this.HeroId = mainHeroId;
			this.HeroUpStars = mainHeroUpStar;
			this.VoiceId = role.voice_id;
			if (Singleton<VirtualLuaMan>.Instance != null) {
				// The pet comes from the Lua troop-captain data, not from role. It is skipped when
				// the Lua side is unavailable or returns null.
				DataPetIconView pet = (DataPetIconView)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnObject("FF.PetMan", "GetTroopCaptainData");
				if (pet != null) {
					this.petId = pet.cfgid;
					this.petStar = pet.star;
					this.petLevel = pet.level;
					this.petName = pet.name;
				}
			}
		
			if (this.HeroId == 0) {
				ConfRoleCareer confCareer = Config.Get<ConfRoleCareer>(this.CareerId, false);
				if (confCareer != null) {
					this.HeroId = confCareer.hero_id;
				}
			}

			// Features are rebuilt: role.featureId is used as an item uuid, and that item's config
			// is read as a ConfItemFeature to get the feature id.
			this.features.Clear();

			if (role.featureId != 0 && Bean<ItemMan>.Instance != null) {
				var feature = Bean<ItemMan>.Instance.GetItemByUuid(role.featureId);
				if (feature != null) {
					var ConfFeature = feature.Conf as ConfItemFeature;
					this.features.Add(ConfFeature.featureId);
				}
			}
		}
		
		public virtual void Dispose()
		{
		}

		public string GetModelPath() {
			return PlayerInfo.GetModelPath (this.CareerId);
		}

		public string GetFaceModelPath(bool highPoly) {
			return GetFaceModelPath (this.FaceStyle, highPoly);
		}
		
		public string GetFaceMorpherDataPath(bool highPoly) {
			return PlayerInfo.GetFaceMorpherDataPath (this.FaceStyle, highPoly);
		}

		public string GetHairModelPath() {
			return GetHairModelPath (this.HairStyle);
		}

		/// <summary>
		/// These static lookups return null when the config entry is missing; a career's model path
		/// is its cloth field.
		/// </summary>
		public static string GetModelPath(int carrerID)
		{
			ConfRoleCareer confCareer = Config.Get<ConfRoleCareer>(carrerID);
			if (confCareer != null)
				return confCareer.cloth;
			else
				return null;
		}

		public static string GetFaceModelPath(int faceID, bool highPoly)
		{
			ConfRoleFace confFace = Config.Get<ConfRoleFace>(faceID);
			return confFace != null ? (highPoly ? confFace.model_path_high_poly : confFace.model_path_low_poly) : null;
		}

		public static string GetHairModelPath(int hairID)
		{
			ConfRoleHair confHair = Config.Get<ConfRoleHair>(hairID);
			return confHair != null ? confHair.model_path : null;
		}

		public static string GetFaceMorpherDataPath(int faceID, bool highPoly)
		{
			ConfRoleFace confFace = Config.Get<ConfRoleFace>(faceID);
			// Morpher data is returned only for the high-poly face; low poly always yields null.
			return confFace != null && highPoly ? confFace.morpher_path : null;
		}
	}

}
