/*
 * Adapts a game character and its view to the animation system's IAnimCharacter contract, so a
 * storyboard can drive it while a scripted animation plays. An instance is built either from a
 * Character, which also looks up its view through the stage model view system and takes its stage
 * unit, or from a bare CharacterView, in which case calls that need the character do nothing. Init
 * stores the storyboard and unit config and marks the stage unit as in-animation. Tick advances
 * the character or view each frame, and Finish clears that mark and puts the character back at a
 * kept or current position. Destroy detaches the object and removes the stage unit. Storyboard
 * action names pass through ParseActionName, which maps built-in names to the character's own
 * actions, before DoPlayAction plays them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Unique;
using Unique.Cameras;
using Unique.Scripts;
using Unique.StageUnits;
using Anim;
using Client.Character;
using CALTAVIA.Unity;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 动画角色基类。
	/// </summary>
	public abstract class FFAnimCharacter : IAnimCharacter
	{
		/// <summary>
		/// 站立。
		/// </summary>
		public const string ActionStand = "stand";

		/// <summary>
		/// 主城站立。
		/// </summary>
		public const string ActionStandInTown = "standintown";

		/// <summary>
		/// 移动。
		/// </summary>
		public const string ActionMove = "move";

		/// <summary>
		/// 死亡。
		/// </summary>
		public const string ActionDie = "die";

		/// <summary>
		/// 出生。
		/// </summary>
		public const string ActionBorn = "born";

		/// <summary>
		/// 受击。
		/// </summary>
		public const string ActionDamage = "damage";

		/// <summary>
		/// 飞行受击
		/// </summary>
		public const string ActionFlyingDamage = "flydamage";

		/// <summary>
		/// 翻滚
		/// </summary>
		public const string ActionRoll = "roll";

		/// <summary>
		/// 冲天。
		/// </summary>
		public const string ActionFly = "fly";

		/// <summary> 
		/// 倒地。
		/// </summary>
		public const string ActionFallDown = "falldown";

		/// <summary>
		/// 起身。
		/// </summary>
		public const string ActionGetUp = "getup";

		/// <summary>
		/// 晕眩。
		/// </summary>
		public const string ActionDizzy = "dizzy";

		/// <summary>
		/// 胜利。
		/// </summary>
		public const string ActionVictory = "victory";

		/// <summary>
		///换装或换法宝。
		/// </summary>
		public const string ActionSwitch = "switch";

		/// <summary>
		/// 撤退
		/// </summary>
		public const string ActionWithdraw = "withdraw";

		/// <summary>
		/// 虚弱
		/// </summary>
		public const string ActionWeak = "weak";

		/// <summary>
		/// 选中
		/// </summary>
		public const string ActionSelection = "selection";

		/// <summary>
		/// 节点
		/// </summary>
		protected StageUnit stageUnit;
        /// <summary>
        /// Set only by the Character constructor; null when the instance was built from a view
        /// alone.
        /// </summary>
        protected Character character;
		/// <summary>
		/// The visual side; a view-only instance still plays actions and attaches resources through
		/// it.
		/// </summary>
		protected CALTAVIA.Fight.CharacterView characterView;

		/// <summary>
		/// Set by Init; Finish needs both this and animUnit before it restores the transform.
		/// </summary>
		private StoryBoard storyBoard;
		private Anim.Config.AnimUnit animUnit;

		/// <summary>
		/// 0 when there is no character behind the view.
		/// </summary>
		public int ID
		{
			get { return this.character != null ? this.character.ID : 0; }
		}

		public bool Visible
		{
			get { return this.character != null && this.character.Visible; }
			// Sets Render together with Visible, so hiding also stops rendering; does nothing
			// without a character.
			set {
				if (this.character != null)
				{
                    this.character.Visible = value;
                    this.character.Render = value;
				}
			}
		}
		public GameObject UnityGameObject
		{
			get { return this.characterView != null ? this.characterView.Root : null; }
		}

		/// <summary>
		/// The chained constructor resolves and stores the view first, then this body fills in
		/// character and stage unit.
		/// </summary>
		protected FFAnimCharacter(Character character)
			: this(Singleton<Fight.UnityStageModelViewSystem>.Instance.GetView(character))
		{
			this.character = character;
			this.stageUnit = character.stageUnit;
		}

		private bool shadowVisible = true;
		/// <summary>
		/// Records that the foot effect was showing when AI was disabled, so Finish or
		/// SetAIEnabled(true) can turn it back on.
		/// </summary>
		private bool footGfxVisible = false;
		/// <summary>
		/// Cache for GetActionNames, built on its first call and reused afterwards.
		/// </summary>
		private Dictionary<string, string> actionNames = null;

		protected FFAnimCharacter(Fight.CharacterView characterView)
		{
			this.characterView = characterView;
		}


		/// <summary>
		/// For units without input the select collider is disabled so the character cannot be
		/// picked; the stage unit is flagged InAnim until Finish clears it, and buffs and shader
		/// are refreshed for the animation.
		/// </summary>
		public void Init(StoryBoard storyBoard, Anim.Config.AnimUnit unit)
		{
			this.storyBoard = storyBoard;
			this.animUnit = unit;
			if (!unit.input && this.character != null)
				this.character.Disable(Fight.CharacterViewFlag.SelectCollider);
			if (this.stageUnit != null)
				this.stageUnit.InAnim = true;
            if (this.character != null)
                this.character.RefreshBuffVisibility();
			if (this.characterView != null)
				this.characterView.ResetShader();
		}

		/// <summary>
		/// Ticks the character when there is one, which is used instead of ticking the view
		/// directly; the stage unit is ticked after either.
		/// </summary>
		public virtual void Tick(float deltaTime)
		{
			if (this.character != null)
				this.character.Tick(deltaTime);
			else if (this.characterView != null)
				this.characterView.Tick(deltaTime);
			if (this.stageUnit != null)
				this.stageUnit.Tick(deltaTime);
		}

		public virtual void Destroy()
		{
			// 先解除绑定，再销毁
			// 避免如果角色在这帧被销毁，导致在LateUpdate时进入绑定节点逻辑
			if (this.UnityGameObject != null)
				this.UnityGameObject.transform.SetParent(null);

			Singleton<StageUnitManager>.Instance.DestroyStageUnit(this.stageUnit);
		}

		/// <summary>
		/// Undoes Init: clears InAnim and restores the foot effect, then, only for input units with
		/// a character and game object, re-syncs position.
		/// </summary>
		public void Finish()
		{
			if (this.stageUnit != null)
				this.stageUnit.InAnim = false;
			if (footGfxVisible && this.character != null)
				this.character.Enable(Fight.CharacterViewFlag.FootGfx);

			if (this.storyBoard != null && this.character != null && this.animUnit != null && this.animUnit.input 
				&& this.UnityGameObject != null)
			{
				var state = this.character.GetFSMState();

				// 脚本动作不播放站立或者跑的情况下
				// 如果需要保存位置
				if (this.animUnit.keep_position_after_anim)
				{
					var state_data = this.animUnit.FindFinishState("");

					if (state_data != null)
					{
						// The finish state is stored relative to the storyboard, so the
						// storyboard's world position and angles are added; e.g. a state at
						// (1,0,2) under a storyboard at (10,0,0) puts the character at (11,0,2).
						this.character.Position = (FFVector3)(state_data.position + storyBoard.transform.position);
						this.character.Rotation = FFRotation1.Euler((FFVector3)(state_data.euler_angles + storyBoard.transform.eulerAngles));

						// Only IDLE or MOVE is reset to Idle, so a character in any other state
						// keeps it.
						if (state == CharacterFSMStateType.IDLE || state == CharacterFSMStateType.MOVE)
							this.character.Idle();

						// Returns early so the view transform is not overwritten with the values
						// below.
						return;
					}
				}

				// Otherwise the Unity object is snapped to the character's logical position and
				// rotation and its scale reset to one, dropping whatever transform the animation
				// left on the view.
				var tf = this.UnityGameObject.transform;
				tf.position = this.character.Position;
				tf.rotation = this.character.Rotation.ToQuaternion();
				tf.localScale = Vector3.one;

				if (state == CharacterFSMStateType.IDLE || state == CharacterFSMStateType.MOVE)
					this.character.Idle();
			}
		}

		/// <summary>
		/// Disabling hides a showing foot effect and remembers it; enabling restores it only if
		/// remembered. The character becomes not targetable while AI is off, and the stage unit's
		/// AI follows the flag.
		/// </summary>
		public virtual void SetAIEnabled(bool enabled)
		{
			if (this.characterView != null && this.character != null)
			{
				if (!enabled && this.characterView.IsShowFootGfx())
				{
					footGfxVisible = true;
					this.character.Disable(Fight.CharacterViewFlag.FootGfx);
				}
				else if (enabled && footGfxVisible)
				{
					this.character.Enable(Fight.CharacterViewFlag.FootGfx);
				}
			}

			if (this.character != null)
				this.character.SetStatus(StatusType.STAGE_NOT_TARGETABLE, !enabled);

			if (this.stageUnit != null)
				this.stageUnit.SetAIActive(enabled);
		}

		public Character GetCharacter()
		{
			return this.character;
		}

		/// <summary>
		/// The value is stored even without a model; when a model exists it toggles the
		/// p_common_shadow bone.
		/// </summary>
		public bool ShadowVisible
		{
			get { return this.shadowVisible; }
			set
			{
				this.shadowVisible = value;
				if (this.characterView != null && this.characterView.GetModel() != null)
					this.characterView.GetModel().SetBoneVisible("p_common_shadow", value);
			}
		}

		public bool WeaponVisible
		{
			get { return this.character != null && this.characterView.WeaponVisible; }
			set { if (this.character != null) this.characterView.WeaponVisible = value; }
		}

		/// <summary>
		/// Returns 0 without a character; DoPlayAction treats a length of 0 as unknown and skips
		/// normalization.
		/// </summary>
		public float GetActionLength(string actionName)
		{
			if (this.character != null)
			{
				return this.character.GetActionLength(actionName);
			}

			return 0;
		}

		public void DoMoveTo(Vector3 pos)
		{
			if (this.character != null)
			{
				this.character.SetNavigationMove(pos);
			}
		}

		/// <summary>
		/// With a character and builtin set, known built-in keys map to the character's own action
		/// properties, and unknown ones give null, which is returned as null. Otherwise the name
		/// passes through unchanged. Results go through ParseActionNameWithEscapeToken, except the
		/// idle_town early return, which skips it.
		/// </summary>
		public virtual string ParseActionName(string actionName, bool builtin)
		{
			string _actionName = null;
			if (this.character != null && builtin)
			{
				if (actionName == ActionMove)
				{
					_actionName = this.character.MoveAction;
				}
				else if (actionName == ActionStand)
				{
					_actionName = this.character.StandAction;
				}
				else if (actionName == ActionStandInTown)
                {
                    if (this.character.HasAction("idle_town")) // Town的身体部分由模型非换装本身提供，可根据需要切换类型。如多人登录页uisix02
                        return "idle_town";
                    if (this.character is Hero) // DemoHero.GetActionName对主城站立有特殊处理
                    {
                        _actionName = this.character.StandTownAction;
                    }
                    else
                    {
                        // 主角以外的Character.StandTownAction还是返回的战斗动作
                        _actionName = this.character.StandAction;
                    }
				}
				else if (actionName == ActionDie)
				{
					_actionName = this.character.DeadAction;
				}
				else if (actionName == ActionBorn)
				{
					_actionName = this.character.BornAction;
				}
				else if (actionName == ActionDamage)
				{
					_actionName = this.character.DamageAction;
				}
				else if (actionName == ActionFly)
				{
					_actionName = this.character.FlyAction;
				}
				else if (actionName == ActionGetUp)
				{
					_actionName = this.character.GetUpAction;
				}
				else if (actionName == ActionDizzy)
				{
					_actionName = this.character.DizzyAction;
                }
                else if (this.character is Hero)
                {
                    var hero = this.character as Hero;
                    if (hero.Data != null)
                    {
                        if (actionName == ActionVictory)
                        {
                            _actionName = hero.VictoryAction;
                        }
                        else if (actionName == ActionWeak)
                        {
                            _actionName = hero.WeakAction;
                        }
                        else if (actionName == ActionSelection)
                        {
                            _actionName = hero.SelectAction;
                        }
                    }
                }
			}
			else
			{
				// Also taken for built-in names when there is no character, so they are used
				// literally.
				_actionName = actionName;
			}

			return _actionName != null ? ParseActionNameWithEscapeToken(_actionName) : null;
		}

		/// <summary>
		/// Identity hook; FFAnimHero overrides it to substitute tokens into the name.
		/// </summary>
		protected virtual string ParseActionNameWithEscapeToken(string actionName)
		{
			return actionName;
		}

        /// <summary>
        /// Does nothing without a view or when ParseActionName produced null.
        /// </summary>
        public void DoPlayAction(string actionName, float speed, float startTime, float fadeTime, bool enableGfx)
        {
            if (this.characterView == null || actionName == null)
                return;

            // 如果是循环动作，对超出长度的起始时间尝试归一化为相同效果的短时间
            if (startTime > 0)
            {
                if (this.characterView.CurModel != null && this.characterView.CurModel.IsGfxActionLoop(actionName))
                {
                    var len = this.GetActionLength(actionName);
                    // Loop example: length 2 and start 5 gives FloorToInt(2.5) = 2, so start
                    // becomes 5 - 4 = 1; a zero length is skipped to avoid dividing by it.
                    if (startTime > len && len > 0) startTime -= Mathf.FloorToInt(startTime / len) * len;
                }
            }

            // At zero speed the GFX action is removed and control falls to the no-GFX branch
            // below, which plays the bare animation at speed 0.
            if (ExtendedFloat.IsZero(speed))
            {
                var model = this.characterView.CurModel;
                if (model != null) model.RemoveGFXAction(actionName);
            }

            if (enableGfx && !ExtendedFloat.IsZero(speed))  // 剧情编辑可能传递 0，必须区分开
				this.characterView.PlayGFXActionWithStartTime(actionName, startTime, fadeTime, speed);
			else
			{
				// The current action is stopped before the plain animation starts.
				this.characterView.StopAction();
				this.characterView.PlayNoGfxActionWithStartTime(actionName, startTime, fadeTime, speed);
			}
		}

		/// <summary>
		/// An empty bone attaches to the model root; an unknown bone, or no view or model, returns
		/// false.
		/// </summary>
		public bool DoAttachResource(GameObject res, string bone)
		{
			if (this.characterView != null && this.characterView.GetModel() != null)
			{
				if (string.IsNullOrEmpty(bone))
					this.characterView.CurModel.AttachToRoot(new TransformObject(res));
				else if (this.characterView.GetModel().HasBone(bone))
					this.characterView.CurModel.AttachChildToBone(new TransformObject(res), bone);
				else
					return false;
				return true;
			}

			return false;
		}

		public void DoPlay3DSound(int id, string sound)
		{
			if (!string.IsNullOrEmpty(sound))
				Unique.Audio.AudioEngine.PostEvent(sound, this.UnityGameObject);
		}

		/// <summary>
		/// Posts StopAll on this character's object whatever sound name is given.
		/// </summary>
		public void DoStop3DSound(int id, string sound)
		{
			Unique.Audio.AudioEngine.PostEvent("StopAll", this.UnityGameObject);
		}

		/// <summary>
		/// Looks up the MonsterPresentTemplate by id and, only if it has a model, starts
		/// transforming the view to its main and child models at high quality; DoResetChangeModel
		/// ends it with StopTransform.
		/// </summary>
		public void DoChangeModel(int modelId)
		{
			if (this.character != null)
			{
				MonsterPresentTemplate template = Config.Get<MonsterPresentTemplate>(modelId, true);
				if (template != null && template.HasModel)
				{
					this.characterView.StartTransform(
						ModelInfo.GetMainModelInfo(template.ViewID, true, false, PrefabQuality.High),
						ModelInfo.GetChildModelInfo(template.ViewID, true, false, PrefabQuality.High));
				}
			}
		}

		public void DoResetChangeModel()
		{
			if (this.characterView != null)
				this.characterView.StopTransform();
		}

		/// <summary>
		/// Needs a storyboard context and a character, and shows the line only if CheckTalkDistance
		/// passes.
		/// </summary>
		public void DoTalk(string content)
		{
			if (this.storyBoard != null && this.storyBoard.Context != null && this.character != null)
			{
				if (CheckTalkDistance(character))
				{
					Singleton<DialogueMan>.Instance.ShowAnimDialogue(this.character, content, null);
				}
			}
		}

		/// <summary>
		/// Measures from the storyboard's animation camera when it is visible, otherwise from the
		/// SmartCamera when visible; if neither is visible the distance stays MaxValue and the
		/// check fails. The comparison is strict.
		/// </summary>
		private bool CheckTalkDistance(Client.Character.Character character)
		{
			float dist = float.MaxValue;
			AnimResource animRes = this.storyBoard.Context.GetResourceOfType(Anim.Config.AnimUnitType.AnimUnitCamera);
			Vector3 pos = Singleton<Fight.UnityStageModelViewSystem>.Instance.GetView(character).GetPosition();

			if (animRes != null && animRes.Visible)
			{
				dist = (animRes.GetPosition(Space.World) - pos).magnitude;
			}
			else if (SmartCamera.Instance.Visible)
			{
				dist = ((Vector3)SmartCamera.Instance.GetPosition() - pos).magnitude;
			}

			return dist < Config.systemconst.anim_dialogue_visible_distance;
		}

		/// <summary>
		/// Keys are category/name: "attack_01" becomes "attack/attack_01", and a name with no
		/// underscore is its own key. The first call returns entries ordered by key; the cache is
		/// kept even when view or model is missing, so the result stays empty.
		/// </summary>
		public IEnumerable<KeyValuePair<string, string>> GetActionNames(bool enableGfx)
		{
			if (this.actionNames != null)
				return this.actionNames;

			actionNames = new Dictionary<string, string>();

			if (this.characterView == null)
				return this.actionNames;

			var model = this.characterView.CurModel;

			if (model == null)
				return this.actionNames;

			var gfxData = GFXActionDataManager.Instance.GetGFXActionDataMap(model.Bundle);
			if (gfxData != null)
			{
				foreach (var name in gfxData.DataMap.Keys)
				{
					var index = name.IndexOf('_');
					var cate = index >= 0 ? name.Substring(0, index) + "/" + name : name;
					actionNames.Add(cate, name);
				}
			}

			var anim = model._UnityGameObject.GetComponentInChildren<Animation>();
			if (anim != null)
			{
				foreach (AnimationState state in anim)
				{
					var name = state.name;
					// Clip names lose a trailing _x plus digits first, e.g. "run_x2" becomes
					// "run"; GFX entries win when both sources give the same key.
					var count = Regex.Match(name, @"(_x\d+)$");
					if (count.Success)
					{
						name = name.Substring(0, name.Length - count.Groups[0].Length);
					}
					var index = name.IndexOf('_');
					var cate = index >= 0 ? name.Substring(0, index) + "/" + name : name;
					if (!actionNames.ContainsKey(cate))
						actionNames.Add(cate, name);
				}
			}

			return actionNames.OrderBy(m=> m.Key);
		}

        public void TriggerCustomEvent(Anim.Config.TimelineEventParam param)
        {
        }

        public void ApplyCustomKeyValue(Anim.Config.CustomCurveKey key)
        {
        }

        public bool Moving 
        { 
            // True for either navigation movement or manual movement.
            get { return this.character != null && (this.character.IsMoving() || this.character.IsManuallyMoving()); } 
        }

        public virtual bool IsDead 
        {
            // Disappeared counts as dead; false without a character.
            get { return this.character != null && (this.character.IsDead() || this.character.IsDisapper()); } 
        }

        /// <summary>
        /// Pauses only the view's ticking; DoResumeAction resumes it.
        /// </summary>
        public void DoPauseAction()
        {
            this.characterView.OnPauseTick();
        }

        public void DoResumeAction() 
        {
            this.characterView.OnResumeTick();
        }

        public void DoResume3DSound() 
        {
            Unique.Audio.AudioEngine.ResumeEvent(this.UnityGameObject);
        }

        /// <summary>
        /// Pauses every audio event on this character's object; DoResume3DSound resumes them.
        /// </summary>
        public void DoPause3DSound() 
        {
            Unique.Audio.AudioEngine.PauseEvent(this.UnityGameObject);
        }
	}
}
