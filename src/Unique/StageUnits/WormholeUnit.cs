/*
 * Stage unit that teleports the host player. Its visuals are a Gadget created through
 * StageUnitManager. While the unit is enabled, each tick tests whether the host leader's position
 * inside or outside the configured shape matches the metadata's IsEnterActive setting. After that
 * has held for the delay time, it picks an exit by weight and either moves the player within the
 * stage or changes stage. The periodic status refresh toggles visibility, activity and
 * IsEffective. A template with a lua name turns on Lua hooks, and one hook can replace the default
 * move.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CALTAVIA;
using Metadata;
using Client.StageUnits;
using Client.Character;
using Unique.BlackBoard;
using Unique.BlackBoard.Expression;

namespace Unique.StageUnits
{
	//配置传送点单位(本类是由2个单位,一个隐形的,一个虚拟的组成)
	public class WormholeUnit : StageUnit
	{
		/// <summary>
		/// Gates transport separately from visibility; the status refresh switches it for OPEN and
		/// NOT_OPEN.
		/// </summary>
		private bool isEffective = true;
		public bool IsEffective
		{
			get { return isEffective; }
			set { isEffective = value; }
		}

		//data member
		private float elaspedTime;
		/// <summary>
		/// Copied from the metadata at setup; each tick forces the gadget's visibility to match it.
		/// </summary>
		private bool enable;
		private Gadget gadget;
		/// <summary>
		/// Set by _TryTransport to Working while the trigger condition holds and to Normal
		/// otherwise; _GetStateID maps it to a gadget state.
		/// </summary>
		private State state;
		private WormholeUnitTemplate template;

		private MathUtility.IShape shape;

		public Gadget GadgetObject
		{
			get { return gadget; }
		}

		public WormholeUnitTemplate WormholeTemplate
		{
			get { return template; }
		}

		public WormholeUnit(CALTAVIA.Fight.FightCore core, WormholeUnitMetadata meta) : base(core)
		{
			this.meta = meta;
		}

		private enum State
		{
			Normal = 0,
			Working,
		}

		public override UnitType type
		{
			get { return UnitType.UnitTypeWormhole; }
		}

		/// <summary>
		/// Reads and writes go to the gadget; with no gadget the unit reports invisible and writes
		/// are dropped.
		/// </summary>
		public override bool Visible
		{
			get
			{
				if (gadget != null)
					return gadget.Visible;

				return false;
			}
			set
			{
				if (gadget != null)
					gadget.Visible = value;
			}
		}

		public bool Enable
		{
			get { return enable; }
			set { enable = value; }
		}

		protected override void _HideRenderer()
		{
			if (gadget != null)
				gadget.HideTemporial();
		}

		protected override void _ShowRenderer()
		{
			if (gadget != null)
				gadget.ShowAfterTemporialHide();
		}

        private WormholeUnitMetadata WormHoleMeta { get { return meta as WormholeUnitMetadata; } }

		protected override void _InitialseImpl()
		{
			// Loaded before _GetStateID, which returns 0 without a template. The state is still
			// Normal here, so the gadget starts in its normal state.
			template = Config.Get<WormholeUnitTemplate>(WormHoleMeta.wormholeUnitTemplateID, true);

			Enable = WormHoleMeta.enable;
			shape = WormHoleMeta.shape.CreateInstance();

			int stateID = _GetStateID(state);
			gadget = Singleton<StageUnitManager>.Instance.CreateRawStageUnit(-1, new Gadget(core, stateID, template.gadgetTemplateID)) as Gadget;
			gadget.SetPosition(WormHoleMeta.position);
			gadget.SetRotation(FFRotation1.Euler(WormHoleMeta.orientation));
			gadget.SetScale(WormHoleMeta.scale);

			_status = StageUnitStatus.Create(type, WormHoleMeta.id);
			// Runs the status once at once, so the initial status applies without waiting a full
			// refresh interval.
			_TickStatus();

			if (IsLua)
			{
				this.CallLua("InitialseImpl");
			}
		}

		protected override void _TickImpl(float deltaTime)
		{
			if (gadget.Visible != Enable)
				gadget.Visible = Enable;

			if (Enable)
			{
				_TryTransport(deltaTime);

				int stateID = _GetStateID(state);
				// The gadget state is changed only when the mapped id differs, so an unchanged
				// state is not re-entered every tick.
				if (stateID != gadget.CurrentStateId)
				{
					gadget.ChangeState(stateID);
				}

				gadget.Tick(deltaTime);
			}
		}

		protected override void _DestroyImpl()
		{
			gadget.Destroy();
			if (IsLua)
			{
				this.CallLua("DestroyImpl");
			}
		}

		private void _TryTransport(float deltaTime)
		{
			// Returning here leaves the elapsed time and state as they were.
			if (false == IsEffective || false == Visible || WormHoleMeta.exits.Count == 0)
				return;
				
			bool movable = _CheckHostPlayerMovable();

			if (movable)
			{
				elaspedTime += deltaTime;
				// The timer starts over after a jump, so while the condition keeps holding the
				// transport fires again only after the delay has passed anew.
				if (elaspedTime > WormHoleMeta.delayTime)
				{
					elaspedTime = 0;
					_TransportHostPlayer();
				}
			}
			else
			{
				// Leaving the condition resets the timer, so the delay must pass without a break.
				elaspedTime = 0;
			}
			
			if (movable)
			{
				state = State.Working;
			}
			else
			{
				state = State.Normal;
			}
		}

		private void _TransportHostPlayer()
		{
			List<WormholeExit> exits = WormHoleMeta.exits;

			//计算总权重系数
			float weightSum = 0;
			// Weights are normalised by this sum, so they need not add up to 1.
			for (int i = 0; i < exits.Count; i++)
				weightSum += exits[i].weight;

			//权重法则随机一个出口
			float rangeBegin = 0;
			float randomValue = Singleton<CALTAVIA.Fight.FightRandomMan>.Instance.RandomSingle();
            
			int selectedIndex = 0;
			// Example: weights 1 and 3 give ranges [0,0.25) and [0.25,1). A roll of 0.5 misses the
			// first and picks index 1. A roll outside every range ends the loop on the last exit.
			for (int i = 0; i < exits.Count; i++)
			{
				selectedIndex = i;
				float weight = exits[i].weight / weightSum;
				if(rangeBegin <= randomValue && randomValue < rangeBegin + weight)
				{
					break;
				}
				rangeBegin += weight;
			}
			
			WormholeExit exit = WormHoleMeta.exits[selectedIndex];
			// If a Lua handler exists and returns true, the default move is skipped; the transport
			// effect below still plays either way.
			if (false == IsLua || false == this.CallLuaReturnBoolean("TransportHostPlayer", exit))
			{
				// A positive stage id other than the current one changes stage; 0 or the current
				// id moves the player within this stage.
				if(exit.stageID > 0 && exit.stageID != CALTAVIA.Fight.StageManager.Instance.CurrentStage.template.id)
				{
					Singleton<CALTAVIA.Fight.FightExteranlAPI>.Instance.ChangeGameStage(exit);
				}
				else
				{
					_TransportPlayer(PlayerManager.Instance.GetHostPlayer(), exit);
					Singleton<FightCameraManager>.Instance.UpdateTransformImmediately();
				}
			}
			
			// 播放传送后的特效
			_PlayGFX(template.transportedGFX, template.transportedGFXLiftTime, template.transportedGFXDisappearTime, Singleton<HeroManager>.Instance.GetHostLeader());
		}

		private void _TransportPlayer(Player p,  WormholeExit exit)
		{
			if (p == null || exit == null)
				return;

			p.Avatar.Rotation = FFRotation1.Euler(exit.orientation);
			// The avatar is placed on the ground using its skin width, not at the raw exit height.
			p.Avatar.Position = CALTAVIA.Fight.StageManager.GetCharacterPositionOnGround(exit.position, p.Avatar.SkinWidth);

			for (int i = 0; i < Player.HeroNum; i++)
			{
				Hero hero = p.GetHero(i);
				// Dead heroes and the avatar itself are left out; the rest get the exit
				// orientation and their team position.
				if (hero != null && false == hero.HPIsZero() && false == hero.IsAvatar())
				{
					hero.Rotation = FFRotation1.Euler(exit.orientation);
					hero.Position = hero.GetPositionInTeam(true);
				}
			}

			p.ResetBehavior(false);
		}

		private bool _CheckHostPlayerMovable()
		{
			Hero hero = Singleton<HeroManager>.Instance.GetHostLeader();
			if (hero != null)
			{
				FFVector3 pos = hero.Position;
				bool isInside = MathUtility.PointInRegion(pos, shape);
				if (isInside == WormHoleMeta.IsEnterActive())
				{
					// The entry effect is played on every call in which the condition holds, so it
					// repeats each tick while the player stays in trigger.
					_PlayGFX(template.entryGFX, template.entryGFXLiftTime, template.entryGFXDisappearTime, hero);
					return true;
				}
				return false;
			}

			return false;
		}

		private void _PlayGFX(string path, float liftTime, float disappearTime, Character parent)
		{
			// Without a parent the effect gets no resource tag and is placed at the wormhole's own
			// position and orientation.
			IGFX gfx = Singleton<FightGFXManager>.Instance.CreateGFX(path, WormHoleMeta.scale, liftTime, disappearTime, parent != null ? parent.ResourceTag : ResourceGameObjectTag.GameObjectTagNone);
			if (gfx == null)
				return;

			if (parent != null)
			{
				gfx.SetPosition(parent.GetSimpleTransform().GetPosition());
				gfx.SetRotation(parent.GetSimpleTransform().GetRotation().ToQuaternion());
			}
			else
			{
				gfx.SetPosition(WormHoleMeta.position);
				gfx.SetRotation(FFRotation1.Euler(WormHoleMeta.orientation).ToQuaternion());
			}
		}

		private int _GetStateID(State state)
		{
			if (template == null)
				return 0;

			switch (state)
			{
				case State.Normal:
					return template.normalStateIndex;
				case State.Working:
					return template.workingStateIndex;
			}

			return 0;
		}
		#region status control
		protected override void _TickStatus()
		{
			if (_status != null)
			{
				if (_status.Tick())
				{
					StageUnitStatusTemplate newstate = _status.GetCurrentStatus();
					if (newstate != null)
					{
						// Only the first matching branch runs for each status change. For example,
						// OPEN while hidden shows and activates the unit but does not touch
						// IsEffective in that pass.
						if (newstate.status == NPCStatus.OPEN && !Visible)
						{
							Active = true;
							Visible = true;
						}
						else if (newstate.status == NPCStatus.HIDE && Visible)
						{
							Active = false;
							Visible = false;
						}
						else if (newstate.status == NPCStatus.OPEN && !IsEffective)
						{
							IsEffective = true;
						}
						else if (newstate.status == NPCStatus.NOT_OPEN && IsEffective)
						{
							IsEffective = false;
						}
					}
				}
			}
		}
		#endregion
		#region lua支持
		public bool IsLua
		{
			// Worked out on each call from the template's lua name, so it is false until the
			// template is loaded.
			get { return !string.IsNullOrEmpty(LuaFileName()); }
		}

		public string LuaFileName()
		{
			return template == null ? null : template.luaName;
		}
		#endregion
	}
}
