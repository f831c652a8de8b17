/*
 * Walks a battle unit's character back to the position stored in its stage-unit metadata, then
 * restores the orientation from that metadata and stops movement. _OnStart resolves the character
 * and records the target position and facing. Each _Tick sends a direction move event while the
 * character is idle or moving. It completes once the character is inside the arrival radius, or
 * once the approach direction flips near the target. Completion and interruption both run _Clear,
 * which applies the stored orientation and sends a stop event.
 */
using Client.Character;
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
  public class BackToBirthPoint : Unique.ActionBase<BackToBirthPointDescriptor>
	{
    public override ActionType type
		{
			get
			{
				return ActionType.BackToBirthPoint;
			}
		}

    protected override void _OnStart()
    {
      // Only battle units carry a character that can be moved; any other owner is logged and
      // interrupted before base._OnStart runs.
      BattleStageUnit battleStageUnit = _owner as BattleStageUnit;
      if (battleStageUnit == null)
      {
        LogMan.Error("BackToBirthPoint的执行者需要是战斗单位, 关卡{0}的{1}并不是", StageManager.Instance.CurrentStageID, _owner.ObjectData);
        _Interrupt();
        return;
      }
      _actor = battleStageUnit.Character;
      StageUnitMetadata stageUnitMetadata = _owner.MetaData;
      if (stageUnitMetadata == null)
      {
        LogMan.Error("关卡{0}的{1}的MetaData是空", StageManager.Instance.CurrentStageID, _owner.ObjectData);
        _Interrupt();
        return;
      }
      _birthPoint = stageUnitMetadata.position;
      _orientation = stageUnitMetadata.orientation;

      base._OnStart();
    }

    protected override void _OnInterrupt()
    {
      _Clear();
      base._OnInterrupt();
    }

    protected override void _OnCompleted()
    {
      _Clear();
      base._OnCompleted();
    }

    protected override void _Tick(float deltaTime)
    {
      FFVector3 currentPos = _actor.Position;
      var deltaPos = _birthPoint - currentPos;
      float actorRadius = _actor.GetActorRadius();
      float acceptRadiusSquare = actorRadius * actorRadius;
      float sqrMagn = deltaPos.sqrMagnitude;
      // The outer test uses twice the squared radius, a ring reaching out to about 1.41 radii;
      // e.g. a radius of 0.5 gives 0.25 for arrival and 0.5 for the ring.
      if (sqrMagn < acceptRadiusSquare * 2)
      {
        if (deltaPos.sqrMagnitude < acceptRadiusSquare)
        {
          _Complete();
          return;
        }
        // A zero _lastDir marks the first tick inside the ring; later ticks compare the new
        // direction against it.
        if (_lastDir == FFVector2.zero)
        {
          _lastDir = new FFVector2(deltaPos.x, deltaPos.z);
          _lastDir.Normalize();
        }
        else
        {
          FFVector2 currentDir = new FFVector2(deltaPos.x, deltaPos.z);
          currentDir.Normalize();
          // This is the dot product of two unit vectors; zero or below means the direction swung
          // 90 degrees or more, so the character has passed the target.
          float deltaAngle = FFVector2.Dot(_lastDir, currentDir);
          //方向不一致时结束，主要是防止几帧的浮动情况
          if (deltaAngle <= 0)
          {
            _Complete();
            return;
          }
          _lastDir = currentDir;
        }
      }
      // Move input is sent only in IDLE or MOVE, so the character gets no move events while in any
      // other FSM state.
      if (_actor.GetFSMState() == CharacterFSMStateType.IDLE || _actor.GetFSMState() == CharacterFSMStateType.MOVE)
      {
        deltaPos.Normalize();
        _actor.InputFSMEvent(MoveEvent.Create(MoveEvent.Mode.Direction, deltaPos));
      }
    }

    private void _Clear()
    {
      // _actor is still null when _OnStart interrupts early, so nothing is restored in that case.
      if (_actor == null)
        return;
      _actor.EulerAngles = _orientation;
      _actor.InputFSMEvent(new StopMoveEvent());
    }

    protected override void _PrepareRecycle()
    {
      _actor = null;
    }

    private Character.Character _actor;
    private FFVector2 _lastDir = FFVector2.zero;
    private FFVector3 _birthPoint;
    private FFVector3 _orientation;
  }
}
