/*
 * Builds the view of one fight character: a pooled root GameObject carrying a trigger capsule
 * collider, plus two CharacterSkin forms, a normal one and an optional transform one. The
 * transform form, when present, is the current skin. Actions, material changes, sounds and GFX go
 * to the current skin, while ticking, pausing and unloading reach both forms. Visibility, weapon
 * visibility and collider selectability are recomputed from the visible, render, weaponVisible and
 * selectable flags whenever one of them changes or a skin reports its model loaded. Tick must run
 * each frame to return to the stand action, advance a dissolve, update the foot effect and tick
 * the skins. Roots come from a static pool built in the static constructor and go back to it in
 * Destroy.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;
using Unique;
using Unique.StageUnits;
using Client.Character;

namespace CALTAVIA.Fight
{
	/// <summary>
	/// Owns one pooled root and up to two skins; call InitParam before the first load, because a
	/// skin copies usePrefabPool and layer when it is created.
	/// </summary>
	public class CharacterView
	{
		/// <summary>
		/// Handed to each CharacterSkin and used to tag GFX created on the current model.
		/// </summary>
		public ResourceGameObjectTag Tag;

		/// <summary>
		/// Created lazily by InitNormalViewModel and reused across loads; UnloadAll empties it but
		/// keeps the object.
		/// </summary>
		private CharacterSkin normalViewForm;
		/// <summary>
		/// Non-null only between StartTransform and StopTransform; while set it is CurrentSkin and
		/// the normal form is hidden.
		/// </summary>
		private CharacterSkin transViewForm;

		/// <summary>
		/// Taken from _emptyRootPool in the constructor and returned to it in Destroy.
		/// </summary>
		private readonly GameObject root;
		private readonly SimpleTransformObject trans;
		/// <summary>
		/// Comes from the pool prefab's CapsuleCollider; SetCollider and UpdateSelectable still
		/// check for null.
		/// </summary>
		private readonly CapsuleCollider collider;
		private readonly StageUnitTag stageUnitTag;

		private string standAction;
		private GfxEffectType footGfxType;
		private GfxEffect footGfx;

		/// <summary>
		/// Name of the last action passed to a play method; TickActionFinish reads it to decide
		/// when to go back to standAction.
		/// </summary>
		private string playingAction;
		/// <summary>
		/// Exceeded in the constructor, so _TickDissolve does nothing until one of the dissolve
		/// methods redefines it.
		/// </summary>
		private readonly Counter _dissolveTimer = new Counter (0);
		private bool autoStandAction = true;
		private float scale = 1f;
		private bool visible = true;
		private bool render = true;
		private bool weaponVisible = true;
		private bool selectable = true;
		/// <summary>
		/// Set by Destroy; later calls read it to refuse a second destroy, to ignore late load
		/// callbacks and to avoid reading the pooled root.
		/// </summary>
		private bool destoryed = false;
		public bool AutoStand { get { return autoStandAction; } set { autoStandAction = value; } }
		private bool usePrefabPool = true;
		public bool UsePrefabPool { get { return usePrefabPool; } set { usePrefabPool = value; } }
		private float volume = 1.0f;
		/// <summary>
		/// -1 means leave model layers as they are; SetModelLayer returns before touching the
		/// skins.
		/// </summary>
		private int layer = -1;
		private float footGfxSize = 1f;
		/// <summary>
		/// Records whether the foot effect should be shown, apart from whether it is loaded, so
		/// Visible = true can reload it after a hide.
		/// </summary>
		private bool isShowFootGfx = true;
		/// <summary>
		/// Gates the three play methods, but not Pose or StopAction.
		/// </summary>
		private bool enableAction = true;

		private CharacterSkin CurrentSkin { get { if (transViewForm != null) return transViewForm; else return normalViewForm; } }

		public CharacterView(ResourceGameObjectTag tag, string name)
		{
			Tag = tag;

			root = _emptyRootPool.Alloc();
			root.name = name;
			root.layer = Client.LayerConstants.SelectableUnitLayer;
			collider = root.GetComponent<CapsuleCollider>();
			stageUnitTag = root.GetComponent<StageUnitTag>();

			trans = new SimpleTransformObject(root.transform);

			// Marks the dissolve timer finished so a freshly built view starts with no dissolve
			// running.
			_dissolveTimer.Exceed();
		}

		public ITransformObject GetSimpleTransform()
		{
			return trans;
		}

		/// <summary>
		/// Setup for a character: the prefab pool is always used, and auto stand is switched off.
		/// </summary>
		public void InitParam(Client.Character.Character character)
		{
			usePrefabPool = true;
			// Non-boss NPCs take the configured minor volume; SetSFXRTPCValue applies it after
			// each load.
			volume = GetVolume(character);
			layer = -1;
			standAction = character.StandAction;
			footGfxType = character.GetFootGfx();
			autoStandAction = false; //角色表演的模型是否需要播放待机动作要特殊考虑。默认不播放
		}

		/// <summary>
		/// Setup for a plain model: pooling is off on limited-memory systems, and autoStandAction
		/// keeps its value.
		/// </summary>
		public void InitParam(string standAction, int layer = -1, float volume = 1f, GfxEffectType footGfxType = GfxEffectType.None)
		{
			usePrefabPool = ShouldUsePrefabPool();
			this.volume = volume;
			this.layer = layer;
			this.standAction = standAction;
			this.footGfxType = footGfxType;
		}

		private bool ShouldUsePrefabPool()
		{
			return !Os.IsLimitedSystemMemory;
		}

		public void SetStandAction(string stand)
		{
			standAction = stand;
		}

		/// <summary>
		/// Only the first call tears down; a repeated call logs an error and returns without
		/// touching the pooled root again.
		/// </summary>
		public void Destroy()
		{
			if (destoryed)
			{
				LogMan.Error("CharacterView被多次销毁！");
				return;
			}

			// Stops any running dissolve so later ticks write no shader properties.
			_dissolveTimer.Exceed();

			// Unloads everything before the root goes back to the pool, because the pool's release
			// handler only deactivates the root and clears its stage unit.
			UnloadAll();

			_emptyRootPool.Dealloc(root);
			destoryed = true;
		}

		/// <summary>
		/// Unloads actions, then both skins' models, then the foot effect; UnloadFootGfx also
		/// clears isShowFootGfx, so making the view visible again won't bring the effect back.
		/// </summary>
		public void UnloadAll()
		{
			UnloadAllActions();

			if (normalViewForm != null)
				normalViewForm.UnloadAll();
			if (transViewForm != null)
				transViewForm.UnloadAll();

			UnloadFootGfx();
		}

		/// <summary>
		/// Unlike UnloadAll, this leaves the transform form's models and the foot effect loaded,
		/// but it still clears actions on both forms.
		/// </summary>
		public void UnloadNormalView()
		{
			UnloadAllActions();

			if (normalViewForm != null)
				normalViewForm.UnloadAll();
		}

		/// <summary>
		/// For example, a non-boss NPC gets Config.fight.audio.minorCharacterVolume, while a boss
		/// NPC or any other character gets 1.
		/// </summary>
		private float GetVolume(Client.Character.Character character)
		{
			if (character is Client.Character.NPC)
			{
				Client.Character.NPC npc = character as Client.Character.NPC;

				if (!npc.IsBoss())
				{
					return Config.fight.audio.minorCharacterVolume;
				}
			}

			return 1f;
		}

		/// <summary>
		/// Main model of the transform form while one exists, otherwise of the normal form; null
		/// before any skin exists.
		/// </summary>
		public Model CurModel
		{
			get
			{
				CharacterSkin curSkin = CurrentSkin;
				if (curSkin != null)
					return curSkin.MainModel;
				else
					return null;
			}
		}

		public void SetStageUnit(TransformableStageUnit unit)
		{
			// Cleared again by the pool's release handler when the root is returned.
			stageUnitTag.stageUnit = unit;
		}

		/// <summary>
		/// Steps in order: choose the stand action, advance the dissolve, toggle the foot effect,
		/// then tick the skins.
		/// </summary>
		public void Tick(float deltaTime)
		{
			TickActionFinish(deltaTime);
			_TickDissolve(deltaTime);
			_TickFootGfx();
			TickSkin(deltaTime);
		}

		private void TickSkin(float deltaTime)
		{
			if (transViewForm != null)
			{
				transViewForm.Tick(deltaTime);
			}
			if (normalViewForm != null)
			{
				normalViewForm.Tick(deltaTime);
			}
		}

		private void _TickFootGfx()
		{
			if (footGfx != null)
			{
				// Reads visible but not render, so Render = false alone leaves the foot effect
				// active.
				footGfx.SetActive(visible && CurModel != null && CurModel.Visible);
			}
		}

		/// <summary>
		/// A skin whose model asks for combining turns off prefab pooling first, so a normal form
		/// created just after also gets it turned off.
		/// </summary>
		public void Load(DataCharacterSkin skin)
		{
			if (skin != null && skin.model != null && skin.model.combineType != CALTAVIA.Fight.CombineType.C_None)
			{
				SetCombine();
			}

			InitNormalViewModel();
			// Clears the normal form's main and child models before loading the new skin.
			normalViewForm.UnloadAll();
			normalViewForm.Load(skin);
			// Goes to CurModel, which is the transform model while a transform is active.
			SetSFXRTPCValue(volume);
		}

		/// <summary>
		/// Replaces the normal form's main model and drops its children; weapons have to be loaded
		/// again afterwards.
		/// </summary>
		public void LoadModel(ModelInfo info)
		{
			InitNormalViewModel();
			normalViewForm.UnloadAll();

			normalViewForm.LoadMainModel(info, false);
			SetSFXRTPCValue(volume);
		}

		/// <summary>
		/// For example, LoadModel("x", 2f) loads a ModelInfo with Model "x" and Scale 2.
		/// </summary>
		public void LoadModel(string path, float scale = 1f)
		{
			var info = ModelInfo.Create();
			info.Model = path;
			info.Scale = scale;

			LoadModel(info);
		}

		/// <summary>
		/// Adds a child model without unloading the others; a ModelInfo with an empty model path is
		/// skipped.
		/// </summary>
		public void LoadChildModel(ModelInfo info)
		{
			InitNormalViewModel();

			if (!info.Model.IsNullOrEmpty())
				normalViewForm.LoadChildModel(info, false);
		}

		private void InitNormalViewModel()
		{
			if (normalViewForm == null)
				normalViewForm = new CharacterSkin(Tag, usePrefabPool, layer, OnCharacterModelLoaded);
		}

		/// <summary>
		/// Each hand is optional and built on its own; the offset and scale are copied from config,
		/// and the rotation is built from Euler angles.
		/// </summary>
		public void LoadWeapon(ConfRoleWeapon weapon)
		{
			if (weapon == null)
				return;

			if (weapon.left_weapon != null)
			{
				var modelInfo = ModelInfo.Create();
				modelInfo.Type = ModelType.WEAPON_LEFT_HAND;
				modelInfo.Model = weapon.left_weapon.model;
				modelInfo.AttachBone = weapon.left_weapon.attach;
				modelInfo.Position = weapon.left_weapon.offest;
				modelInfo.Rotation = Quaternion.Euler(weapon.left_weapon.rotate);
				modelInfo.Scale = weapon.left_weapon.scale;

				LoadChildModel(modelInfo);
			}

			if (weapon.right_weapon != null)
			{
				var modelInfo = ModelInfo.Create();
				modelInfo.Type = ModelType.WEAPON_RIGHT_HAND;
				modelInfo.Model = weapon.right_weapon.model;
				modelInfo.AttachBone = weapon.right_weapon.attach;
				modelInfo.Position = weapon.right_weapon.offest;
				modelInfo.Rotation = Quaternion.Euler(weapon.right_weapon.rotate);
				modelInfo.Scale = weapon.right_weapon.scale;

				LoadChildModel(modelInfo);
			}
		}

		/// <summary>
		/// Reuses an existing transform form but empties it first; no UpdateVisible call here,
		/// because OnCharacterModelLoaded recomputes visibility and hides the normal form.
		/// </summary>
		public void StartTransform(ModelInfo main, TempList<ModelInfo> children = null)
		{
			if (transViewForm == null)
				transViewForm = new CharacterSkin(Tag, usePrefabPool, layer, OnCharacterModelLoaded);
			transViewForm.UnloadAll();
			transViewForm.LoadMainModel(main, false);

			if (children != null)
			{
				for (int i = 0; i < children.Count; i++)
				{
					ModelInfo info = children[i];
					children[i] = info;
					transViewForm.LoadChildModel(children[i], false);
				}
			}
		}

		/// <summary>
		/// Destroys the transform form rather than unloading it, so the next StartTransform builds
		/// a new one; UpdateVisible then shows the normal form again.
		/// </summary>
		public void StopTransform()
		{
			if (transViewForm != null)
				transViewForm.Destroy();
			transViewForm = null;
			UpdateVisible();
		}

		/// <summary>
		/// Adds the pending bundle loads of both forms to the caller's list.
		/// </summary>
		public void GetBunldeLoadOperation(IList<IBundleLoadOperation> oplist)
		{
			if (normalViewForm != null)
			{
				normalViewForm.GetBunldeLoadOperation(oplist);
			}
			if (transViewForm != null)
			{
				transViewForm.GetBunldeLoadOperation(oplist);
			}
		}

		public void SetModelLayer(int layer)
		{
			// Stored even when -1, so a skin created later picks the value up.
			this.layer = layer;

			if (layer == -1)
				return;

			if (normalViewForm != null)
				normalViewForm.SetLayer(layer);
			if (transViewForm != null)
				transViewForm.SetLayer(layer);
		}

		/// <summary>
		/// For example, radius 0.5 and height 2 give collider height 2.5 and center y 0.75; if
		/// radius exceeds height, Math.Max keeps the center at 0 instead of below the root.
		/// </summary>
		public void SetCollider(float radius, float height)
		{
			if (collider != null)
			{
				collider.radius = radius;
				collider.height = height + radius;
				collider.center = Vector3.up * Math.Max((height - radius) / 2f, 0);
			}
		}

		/// <summary>
		/// Write-only; the collider stays disabled while the view is hidden or not rendered,
		/// whatever this is set to.
		/// </summary>
		public bool Selectable
		{
			set
			{
				selectable = value;
				UpdateSelectable();
			}
		}

		public bool WeaponVisible
		{
			get { return weaponVisible; }
			set
			{
				weaponVisible = value;
				UpdateWeaponVisible();
			}
		}

		/// <summary>
		/// Scales the whole root uniformly; PlayGFX also uses it as the scale of effects that are
		/// not attached to a bone.
		/// </summary>
		public float Scale
		{
			get
			{
				return scale;
			}

			set
			{
				scale = value;
				root.transform.localScale = Vector3.one * scale;
			}
		}

		/// <summary>
		/// Hiding drops the foot effect but keeps isShowFootGfx, so showing the view again reloads
		/// it.
		/// </summary>
		public bool Visible
		{
			set
			{
				visible = value;
				UpdateVisible();
				if (!value) //设为不可见特效也不可见。
				{
					_UnloadFootGfx();
				}
				else if (isShowFootGfx) //设为可见并且设置过应该要显示特效的
				{
					LoadFootGfx();
				}
			}
		}

		/// <summary>
		/// Affects the skins and the collider only; the foot effect is left as it is.
		/// </summary>
		public bool Render
		{
			set
			{
				render = value;
				UpdateVisible();
			}
		}

		public GameObject Root
		{
			get
			{
				return root;
			}
		}

		public Transform transform
		{
			get
			{
				return root.transform;
			}
		}

		public void SetRootName(string name)
		{
			if (root != null)
				root.name = name;
		}

		public Vector3 GetPosition()
		{
			return trans.GetPosition();
		}

		public bool SetGFXActionSpeed(string action, float speed)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				return curSkin.SetGFXActionSpeed(action, speed);
			}
			else
				return false;
		}

		/// <summary>
		/// Always the normal form's model, even during a transform, unlike CurModel.
		/// </summary>
		public Model GetModel()
		{
			if (normalViewForm != null)
				return normalViewForm.MainModel;
			else
				return null;
		}

		/// <summary>
		/// Returns null when skill effects are switched off in settings and force is false, when
		/// the path is empty, or when there is no current model; a missing SettingsMan instance
		/// counts as switched on.
		/// </summary>
		public IGFX PlayGFX(string path, float lifeTime, float disapperTime, string bone, bool force)
		{
			if (Bean<SettingsMan>.Instance != null && !Bean<SettingsMan>.Instance.SkillGfxOn && !force)
			{
				//技能特效不打开，则不显示
				return null;
			}
			else if (!string.IsNullOrEmpty(path) && CurModel != null)
			{
				GFX gfx = Singleton<GFXManager>.Instance.CreateGFX(CurModel, CurModel.Tag);
				// An empty bone or "0" means the effect is placed once at the root's position,
				// rotation and scale and does not follow it afterwards.
				if (!string.IsNullOrEmpty(bone) && bone != "0")
				{
					// A model that is still loading can't be checked for the bone, so the GFX is
					// attached to it anyway; on a loaded model that lacks the bone, the GFX is
					// parented to the root instead.
					if (CurModel != null && (!CurModel.IsLoaded || CurModel.HasBone(bone)))
						CurModel.AttachChildToBone(gfx, bone);
					else
						_Attach(gfx);
				}
				else
				{
					gfx.SetPosition(root.transform.position);
					gfx.SetRotation(root.transform.rotation);
					gfx.SetScale(scale);
				}
				gfx.SetLifeTime(lifeTime);
				gfx.SetDisapperTime(disapperTime);
				gfx.SFXEventName = null;
				gfx.Load(path, PrefabQuality.High);
				gfx.Play();
				return new GFXWrapper(gfx);
			}
			else
				return null;
		}

		private void _Attach(TransformObject main)
		{
			if (main != null)
				main.SetParent(root.transform, false);
		}

		public void PlaySFX(string sfx)
		{
			if (CurModel != null)
				CurModel.PlaySFX(sfx);
		}

		public void StopSFX()
		{
			if (CurModel != null)
				CurModel.StopSFX();
		}

		public void SetSFXRTPCValue(double RTPCValue)
		{
			if (CurModel != null)
				CurModel.SetSFXRTPCValue(RTPCValue);
		}

		/// <summary>
		/// Sets one texture on four texture properties and a translucent black rim on the current
		/// skin; the original look is brought back through the _Reset methods.
		/// </summary>
		public void SetStatue()
		{
			_SetModelProperty("_MainTex", "t_shitou");
			_SetModelProperty("_ClothingMainTex", "t_shitou");
			_SetModelProperty("_HairMainTex", "t_shitou");
			_SetModelProperty("_HeadMainTex", "t_shitou");
			_SetModelRimColor(new Color(0, 0, 0, 0.6f));
		}

		public bool IsShowFootGfx()
		{
			return isShowFootGfx;
		}

		/// <summary>
		/// The new type and size are stored in any case; the effect is rebuilt only when it is
		/// meant to be shown.
		/// </summary>
		public void ChangeFootGfx(GfxEffectType effectType, float size)
		{
			footGfxType = effectType;
			footGfxSize = size;
			if (isShowFootGfx)
			{
				_UnloadFootGfx();
				LoadFootGfx();
			}
		}

		/// <summary>
		/// Creates nothing if an effect exists or the type is None, but still marks the effect as
		/// wanted for later Visible toggles.
		/// </summary>
		public void LoadFootGfx()
		{
			if (footGfx == null && footGfxType != GfxEffectType.None)
			{
				footGfx = Singleton<GfxEffectMan>.Instance.ShowGfx(footGfxType, trans, true, false);
				if (footGfx != null)
					footGfx.SetScale(footGfxSize, footGfxSize, footGfxSize);
			}
			isShowFootGfx = true;
		}

		public void UnloadFootGfx()
		{
			_UnloadFootGfx();
			isShowFootGfx = false;
		}

		/// <summary>
		/// Removes the effect but keeps isShowFootGfx; UnloadFootGfx also clears it.
		/// </summary>
		private void _UnloadFootGfx()
		{
			if (footGfx != null)
			{
				footGfx.Hide();
				footGfx = null;
			}
		}

		public void LoadGfxAction(string clipName)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.LoadGfxAction(clipName);
			}
		}

		public void UnloadAllActions()
		{
			if (transViewForm != null)
				transViewForm.UnloadAllActions();
			if (normalViewForm != null)
				normalViewForm.UnloadAllActions();
		}

		/// <summary>
		/// Clearing playingAction makes the next Tick start standAction again if AutoStand is on.
		/// </summary>
		public void StopAction()
		{
			playingAction = null;
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.StopAction();
			}
		}

		public bool CanStopCurrentAction()
		{
			// With no model there is nothing to interrupt, so stopping is allowed.
			if (CurModel == null)
			{
				return true;
			}
			else
				return CurModel.CanStopGFXAction(playingAction);
		}

		public bool IsPlayingAction(string actionName)
		{
			return CurModel != null && (CurModel.IsPlayingAnimationClip(actionName) || CurModel.IsPlayingGFXAction(actionName));
		}

		private void TickActionFinish(float deltaTime)
		{
			if (autoStandAction && CurModel != null)
			{
				// Restarts standAction when nothing is recorded as playing, or when the recorded
				// action has no time left and a stand action is set; playing it records it again,
				// so the stand loops.
				if (playingAction.IsNullOrEmpty() || (CurModel.GetGFXActionRemainTime(playingAction).IsZero() && !string.IsNullOrEmpty(standAction)))
				{
					PlayGFXAction(standAction);
				}
			}
		}

		public float GetGFXActionLength(string actionName)
		{
			if (CurModel != null)
			{
				return CurModel.GetGFXActionLength(actionName);
			}
			else
				return 0f;
		}

		/// <summary>
		/// playingAction is recorded before the skin is asked, so it changes even if the skin's
		/// play returns false; it stays untouched when actions are disabled or no skin exists.
		/// </summary>
		public bool PlayGFXAction(string actionName, float speed = 1f, float fadeLength = 0.2f)
		{
			if (!enableAction)
			{
				return false;
			}

			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				playingAction = actionName;
				return curSkin.PlayGFXAction(actionName, speed, fadeLength);
			}
			else
				return false;
		}

		public void PlayGFXActionWithStartTime(string actionName, float startTime, float fadeLength, float speed)
		{
			if (!enableAction)
			{
				return;
			}

			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				playingAction = actionName;
				curSkin.PlayGFXActionWithStartTime(actionName, startTime, fadeLength, speed);
			}
		}

		public void PlayNoGfxActionWithStartTime(string actionName, float startTime, float fadeLength, float speed)
		{
			if (!enableAction)
			{
				return;
			}

			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				playingAction = actionName;
				curSkin.PlayNoGfxActionWithStartTime(actionName, startTime, fadeLength, speed);
			}
		}

		/// <summary>
		/// Not blocked by EnableAction; it turns auto stand off so TickActionFinish won't replace
		/// the pose with the stand action.
		/// </summary>
		public void Pose(string actionName, float startTime)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.Pose(actionName, startTime);
			}
			autoStandAction = false;
		}

		public Vector3 GetBonePostion(string bone)
		{
			// After Destroy the root belongs to the pool, so a zero vector is returned rather than
			// its position.
			if (destoryed)
			{
				return Vector3.zero;
			}

			return CurModel == null ? root.transform.position : CurModel.GetBonePostion(bone);
		}

		public ITransformObject GetBoneTransformObject(string bone)
		{
			// Without a model, bone lookups fall back to the root's transform wrapper.
			return CurModel == null ? GetSimpleTransform() : CurModel.GetBoneTransformObject(bone);
		}

		public void SetActionTimeScale(float scale)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetActionTimeScale(scale);
			}
		}

		public Vector3 GetBoneLocalPosition(string bone)
		{
			return CurModel == null ? Vector3.zero : CurModel.GetBoneLocalPosition(bone);
		}

		public void SetModelShader(Shader shader)
		{
			_SetModelShader(shader);
		}

		public void SetModelProperty(string key, float value)
		{
			_SetModelProperty(key, value);
		}

		public void SetModelProperty(string key, Color color)
		{
			_SetModelProperty(key, color);
		}

		public void SetModelProperty(string key, FFColor color)
		{
			_SetModelProperty(key, color);
		}

		public void SetModelProperty(string key, Vector4 vec)
		{
			_SetModelProperty(key, vec);
		}

		public void SetModelProperty(string key, string tex)
		{
			_SetModelProperty(key, tex);
		}

		public void ResetShader()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ResetShader();
			}
		}

		public bool IsVisibleByAnyCamera()
		{
			return CurModel != null && CurModel.IsVisibleByAnyCamera();
		}

		public void _ShowShell()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ShowShell();
			}
		}

		public void _HideShell()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.HideShell();
			}
		}

		/// <summary>
		/// Pause and resume reach both forms, so the hidden normal form stays in step during a
		/// transform.
		/// </summary>
		public void OnPauseTick()
		{
			if (transViewForm != null)
			{
				transViewForm.OnPauseTick();
			}
			if (normalViewForm != null)
			{
				normalViewForm.OnPauseTick();
			}
		}

		public void OnResumeTick()
		{
			if (transViewForm != null)
			{
				transViewForm.OnResumeTick();
			}
			if (normalViewForm != null)
			{
				normalViewForm.OnResumeTick();
			}
		}

		/// <summary>
		/// This and the following _Set and _Reset methods act only on the current skin, so changes
		/// made during a transform do not reach the normal form.
		/// </summary>
		public void _SetModelMainTexture(string tex)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelMainTexture(tex);
			}
		}

		public void _ResetModelLayer()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ResetModelLayer();
			}
		}

		public void _SetModelRimColor(Color rimColor)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelRimColor(rimColor);
			}
		}

		public void _SetModelRimPower(float rimPower)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelRimPower(rimPower);
			}
		}

		public void _SetModelRimSize(float rimSize)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelRimSize(rimSize);
			}
		}

		public void _ResetModelMainTexture()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ResetModelMainTexture();
			}
		}

		public void _ResetModelRimColor()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ResetModelRimColor();
			}
		}

		public void _ResetModelRimPower()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ResetModelRimPower();
			}
		}

		public void _ResetModelRimSize()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ResetModelRimSize();
			}
		}

		public void _ResetModelShader()
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.ResetModelShader();
			}
		}

		private void _SetModelShader(Shader shader)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelShader(shader);
			}
		}

		private void _SetModelProperty(string key, float value)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelProperty(key, value);
			}
		}

		private void _SetModelProperty(string key, FFColor color)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelProperty(key, color);
			}
		}

		private void _SetModelProperty(string key, Color color)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelProperty(key, color);
			}
		}

		private void _SetModelProperty(string key, Vector4 vec)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelProperty(key, vec);
			}
		}

		private void _SetModelProperty(string key, string tex)
		{
			CharacterSkin curSkin = CurrentSkin;
			if (curSkin != null)
			{
				curSkin.SetModelProperty(key, tex);
			}
		}

		/// <summary>
		/// Switches the current skin to the dissolve shader, sets its look, then restarts the timer
		/// that _TickDissolve uses to drive _Amount over totalTime seconds.
		/// </summary>
		public void _FireDissolve(float totalTime)
		{
			_SetModelShader(ShaderManager.Find("TelroNix/FF_Battle/FFT0_Battle_DiffuseOnly_Dissolve", true));
			_SetModelProperty("_DissolveSrc", "t_dissolve");
			_SetModelRimColor(new Color(0.5529412f, 0.28627452f, 0f, 0f));
			_SetModelRimPower(5);
			_SetModelProperty("_Amount", 0f);
			_SetModelProperty("_StartAmount", 0.15f);
			_SetModelProperty("_Illuminate", 0f);
			_SetModelProperty("_Tile", 2f);
			_SetModelProperty("_DissColor", new Color(1f, 0f, 0f, 1f));
			_SetModelProperty("_ColorAnimate", new Vector4(0f, 1f, 0f, 0f));
			_dissolveTimer.Redefine(totalTime);
		}

		public void _ThunderDissolve(float totalTime)
		{
			_SetModelShader(ShaderManager.Find("TelroNix/FF_Battle/FFT0_Battle_DiffuseOnly_Dissolve", true));
			_SetModelProperty("_DissolveSrc", "t_dissolve");
			_SetModelRimColor(new Color(0f, 0.25490198f, 0.3372549f, 0f));
			_SetModelRimPower(1.7f);
			// The starting _Amount lasts only until the next Tick, when _TickDissolve overwrites
			// it with the timed value.
			_SetModelProperty("_Amount", 0.29f);
			_SetModelProperty("_StartAmount", 0.48f);
			_SetModelProperty("_Illuminate", 0.5f);
			_SetModelProperty("_Tile", 1f);
			_SetModelProperty("_DissColor", new Color(0.16078432f, 0.5137255f, 1f, 1f));
			_SetModelProperty("_ColorAnimate", new Vector4(0f, 0f, 1f, 0.0f));
			_dissolveTimer.Redefine(totalTime);
		}

		public void _PoisonDissolve(float totalTime)
		{
			_SetModelShader(ShaderManager.Find("TelroNix/FF_Battle/FFT0_Battle_DiffuseOnly_Dissolve", true));
			_SetModelProperty("_DissolveSrc", "t_dissolve");
			_SetModelRimColor(new Color(0, 0, 0, 0f));
			_SetModelRimPower(5);
			_SetModelProperty("_Amount", 0f);
			_SetModelProperty("_StartAmount", 0.15f);
			_SetModelProperty("_Illuminate", 0f);
			_SetModelProperty("_Tile", 2f);
			_SetModelProperty("_DissColor", new Color(0, 0, 0, 1f));
			_SetModelProperty("_ColorAnimate", new Vector4(1f, 0, 1f, 0));
			_dissolveTimer.Redefine(totalTime);
		}

		/// <summary>
		/// While the timer runs, _Amount is the square of its normalized progress, so halfway
		/// through it is 0.25; on the tick where Increase reports true it is set to 1.1.
		/// </summary>
		private void _TickDissolve(float deltaTime)
		{
			if (_dissolveTimer.IsNotExceed())
			{
				if (_dissolveTimer.Increase(deltaTime))
				{
					_SetModelProperty("_Amount", 1.1f);
				}
				else
				{
					_SetModelProperty("_Amount", 1f * _dissolveTimer.CurrentNormalized * _dissolveTimer.CurrentNormalized);
				}
			}
		}

		/// <summary>
		/// Renders the current skin as a flat, opaque black shape using an alpha-blended shader.
		/// </summary>
		public void Silhouette()
		{
			_SetModelShader(ShaderManager.Find("Unique/GFX/Plane(Alpha Blended)", true));
			_SetModelProperty("_TintColor", new Color(0, 0, 0, 1f));
		}

		/// <summary>
		/// The normal form is shown only when visible, rendered and not transformed; the transform
		/// form needs visible and rendered. Weapons and the collider are then brought in line.
		/// </summary>
		private void UpdateVisible()
		{
			if (normalViewForm != null)
			{
				normalViewForm.UpdateVisible(visible && render && transViewForm == null, true, ModelType.MAIN_BODY);
			}
			if (transViewForm != null)
			{
				transViewForm.UpdateVisible(visible && render, true, ModelType.MAIN_BODY);
			}
			UpdateWeaponVisible();
			UpdateSelectable();
		}

		private void UpdateWeaponVisible()
		{
			if (normalViewForm != null)
			{
				normalViewForm.UpdateWeaponVisible(visible && render && transViewForm == null && weaponVisible);
			}
			if (transViewForm != null)
			{
				transViewForm.UpdateWeaponVisible(visible && render && weaponVisible);
			}
		}

		/// <summary>
		/// A hidden, unrendered or unselectable view has its collider disabled, so it can't be
		/// picked through the collider.
		/// </summary>
		private void UpdateSelectable()
		{
			if (collider != null)
				collider.enabled = selectable && visible && render;
		}

		/// <summary>
		/// Turns pooling off for this view and for any skins it already has; only InitParam turns
		/// it back on.
		/// </summary>
		private void SetCombine()
		{
			usePrefabPool = false;
			if (transViewForm != null)
			{
				transViewForm.usePrefabPool = false;
			}
			if (normalViewForm != null)
			{
				normalViewForm.usePrefabPool = false;
			}
		}

		private void OnCharacterModelLoaded(CharacterSkin skin)
		{
			// Loads that finish after Destroy are ignored, so a root returned to the pool is not
			// changed.
			if (destoryed)
				return;

			if (skin != null)
			{
				// Parents the loaded main model under the root, then combines the skin before
				// visibility is recomputed.
				_Attach(skin.MainModel);
				skin.Combine();
			}

			UpdateVisible();

			if (OnModelLoaded != null)
			{
				OnModelLoaded();
			}
		}

		/// <summary>
		/// Raised after each skin model load once visibility has been updated; not raised after
		/// Destroy.
		/// </summary>
		public FFAction OnModelLoaded;

		/// <summary>
		/// Shared by every CharacterView; its prefab and handlers are set up once in the static
		/// constructor.
		/// </summary>
		private static GameObjectPool _emptyRootPool;
		private static Transform _emptyRootTransform;
		/// <summary>
		/// Builds an inactive prefab with a trigger capsule and a kinematic Rigidbody without
		/// gravity, so pooled roots can be detected but are never moved by physics.
		/// </summary>
		static CharacterView()
		{
			GameObject viewRoot = new GameObject("CharacterViewRoot");
			_emptyRootTransform = viewRoot.transform;

			GameObject emptyViewPrefab = new GameObject("prefab");
			emptyViewPrefab.transform.parent = _emptyRootTransform;
			var collider = emptyViewPrefab.AddComponent<CapsuleCollider>();
			collider.isTrigger = true;
			var rb = emptyViewPrefab.AddComponent<Rigidbody>();
			rb.useGravity = false;
			rb.isKinematic = true;
			emptyViewPrefab.AddComponent<StageUnitTag>();
			emptyViewPrefab.SetActive(false);

			_emptyRootPool = new GameObjectPool(emptyViewPrefab);
			// Resets the pose and scale of a reused root, so it doesn't keep the transform of the
			// view that last used it.
			_emptyRootPool.OnAlloc = (GameObject go) =>
			{
				go.transform.parent = null;
				go.transform.position = Vector3.zero;
				go.transform.rotation = Quaternion.identity;
				go.transform.localScale = Vector3.one;
				go.SetActive(true);
			};
			// Puts the root back under the shared parent, drops its stage unit link and
			// deactivates it.
			_emptyRootPool.OnDelloc = (GameObject go) =>
			{
				go.transform.parent = _emptyRootTransform;
				var tag = go.GetComponent<StageUnitTag>();
				if (tag != null)
					tag.stageUnit = null;
				go.SetActive(false);
			};
		}

		public static void ReleasePool()
		{
			_emptyRootPool.Release();
		}

		/// <summary>
		/// Turning actions off makes the play methods return early; the current action and the auto
		/// stand flag are left as they are.
		/// </summary>
		public void EnableAction(bool enable)
		{
			enableAction = enable;
		}
	}
}
