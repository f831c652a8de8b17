/*
 * Turns each frame's virtual joystick input into commands for the host player's avatar. Tick uses
 * the left stick to start, steer or stop movement by direction. Outside town it also casts skills,
 * normal attacks, ultimates and partner switches, using the keys that the current IKeyParser
 * supplies. A tap that ends without moving is resolved by a camera raycast into a selected NPC,
 * hero, gadget or monster. In the main city, when EnableClickGroundWalk is set, it can instead
 * become a walk target moved onto reachable ground. City pinch and drag gestures zoom and rotate
 * the follow camera, and an idle timer restores the stage's default camera; Init must run first
 * because _cameraConfig is only assigned there, and click flags plus the timer persist across
 * ticks until _Reset clears them.
 */
using System;
using CALTAVIA;
using Metadata;
using Unique;
using Unique.Cameras;
using Unique.StageUnits;
using Client;
using Client.StageUnits;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using UnityEngine;

namespace Client.Character
{
    public static class HostPlayerController
    {
        /// <summary>
        /// When false, a tap on empty ground in the main city selects nothing and does nothing
        /// else; when true, it walks the avatar to the clicked point.
        /// </summary>
        public static bool EnableClickGroundWalk = false;

        /// <summary>
        /// Invoked at most once per Tick, after all input is handled, if any movement or skill
        /// command was issued that frame.
        /// </summary>
        public static CALTAVIA.FFAction OnControl;               //! 主角产生控制时触发，比如点击
        /// <summary>
        /// Compared against the stick vector's sqrMagnitude, so this is a squared length. Init
        /// replaces the default with (leftAxisIgnoreRadiusInInch * UIUtils.PPI) squared; for
        /// example, 0.1 inch at 300 PPI gives 30, stored as 900.
        /// </summary>
        public static float LeftAxisInvaildSizeSqr = 0.01f;      //! 左摇杆方向无效值索引，小于该值视为没有方向输入

        //一次性中间变量
        private static Metadata.ObjectData _selectedObject = new Metadata.ObjectData();      //透传用的总Data

        /// <summary>
        /// Assigned by SetHostPlayer. While it is null, _IsAvatarAIActive reports false and Tick
        /// ignores all input.
        /// </summary>
        private static HostPlayer _hostPlayer;
        private static bool _enable = true;
        /// <summary>
        /// Captured when a city hold first moves far enough to count as a drag, and read by
        /// _ReboundCameraRotation when that drag ends.
        /// </summary>
        private static Quaternion _orgFollowRotation;              //! 松手后回弹镜头前的原始旋转十数
        /// <summary>
        /// Screen position at the previous rotation step. The drag handlers advance it after every
        /// step, so each step only sees the movement since the last tick.
        /// </summary>
        private static Vector3 _prevClickPos;

        /// <summary>
        /// Counts idle time with no camera zoom or rotation. It starts with an infinite limit, and
        /// Init redefines the limit to resetCameraWaitTime.
        /// </summary>
        private static Counter _resetCameraTimer = new Counter(float.PositiveInfinity);
        /// <summary>
        /// Maps each SkillEnum slot to a VirtualJoystickKey for Tick; it can be replaced through
        /// SetKeyParser.
        /// </summary>
        private static IKeyParser _keyParser = new HostPlayerControllerKeyParser();

        private static Metadata.ConfFight.Camera _cameraConfig;

        public static void SetKeyParser(IKeyParser parser)
        {
            // A null parser is ignored and the previous one is kept, so Tick can call GetKey
            // without a null check.
            if (parser == null)
                return;

            _keyParser = parser;
        }

        public static IKeyParser GetKeyParser()
        {
            return _keyParser;
        }

        /// <summary>
        /// Must run before any main-city handling, because _DealWithScale, _UpdateCameraRotation
        /// and _ReboundCameraRotation read _cameraConfig, which is only set here.
        /// </summary>
        public static void Init()
        {
            ConfFight confFight = Config.fight;

            _cameraConfig = confFight.camera;

            _resetCameraTimer.Redefine(confFight.camera.resetCameraWaitTime);

            // Converts the ignore radius from inches to pixels, then squares it on the next line
            // so Tick can compare it with sqrMagnitude without taking a square root.
            LeftAxisInvaildSizeSqr = confFight.hero.leftAxisIgnoreRadiusInInch * UIUtils.PPI;
            LeftAxisInvaildSizeSqr *= LeftAxisInvaildSizeSqr;
        }

        public static void SetHostPlayer(HostPlayer player)
        {
            _hostPlayer = player;
        }

        public static void SetEnable(bool enable)
        {
            // Setting the same value again is a no-op, so a repeated call does not cancel a
            // gesture in progress or restart the camera timer.
            if (_enable == enable) return;

            _enable = enable;
            // Drops any half-finished hold or drag and restarts the idle camera timer, so a
            // gesture begun before the toggle is not continued after it.
            _Reset();
        }

        public static bool IsEnable()
        {
            return _enable;
        }

        //! 玩家的控制入口
        public static void Tick(float deltaTime)
        {
            // Returns without acting when there is no player or avatar, control is disabled, or
            // the avatar's AI is not ticking. Any change in AI ticking also resets click state
            // inside this check.
            if (_IsAvatarAIActive() == false)
                return;

            Hero avatar = _hostPlayer.Avatar;
            var behavior = avatar.Behavior;
            bool hasCommand = false;

            //! 逻辑移动
            //! 如果左摇杆有输入，开始移动
            if (VirtualJoystick.IsLeftAxisHold())
            {
                Vector2 followInputVector = VirtualJoystick.GetLeftAxisDirection();
                // Input inside the dead zone stops a move already in progress rather than steering
                // with a tiny, noisy vector.
                if (followInputVector.sqrMagnitude > LeftAxisInvaildSizeSqr)
                {
                    Vector3 intent = _GetMoveDirection(followInputVector);
                    // The first frame with valid input starts a direction move; later frames only
                    // update its direction.
                    if (!behavior.IsMoveByDirection())
                        behavior.StartMoveByDirection(intent);
                    else
                        behavior.SetMoveDirection(intent);
                }
                else if (behavior.IsMoveByDirection())
                    behavior.StopMoveByDirection();
                // Holding the stick counts as a command even inside the dead zone, so OnControl
                // still fires.
                hasCommand = true;

                // While the stick is held in the city, a second touch (index 1) can still drag the
                // camera. In battle the hold flag is cleared, so a city drag is not resumed later.
                if (_hostPlayer.Avatar.IsInTown)
                {
                    if (Game.Instance.IsCityControllerState())
                    {
                        _DealMoveClickCommand_MainCity(deltaTime);
                    }
                }
                else
                {
                    _isClickHold = false;
                }
            }
            //! 左摇杆无输入
            else
            {
                // On the frame the stick is released, the move is stopped first. In town no click
                // handling runs that frame; in battle a tap ending that frame is still checked.
                if (behavior.IsMoveByDirection())
                {
                    behavior.StopMoveByDirection();

                    if (!_hostPlayer.Avatar.IsInTown)
                    {
                        _DealWithClickCommand_Battle();
                    }
                }
                else if (_hostPlayer.Avatar.IsInTown)
                {
                    if (Game.Instance.IsCityControllerState())
                    {
                        _DealWithClickCommand_MainCity(deltaTime);
                    }
                }
                else
                {
                    _DealWithClickCommand_Battle();
                }
            }

            //非都城
            if (!avatar.IsInTown)
            {
                //! 施放逻辑技能
                for (int index = 0; index < (int)SkillEnum.MaxKeySkill; ++index)
                {
                    // Slots run from 0 up to MaxKeySkill. The index is cast to SkillEnum for the
                    // key lookup, and _GetSkill turns it into the hero's skill id.
                    VirtualJoystickKey buttonKey = _keyParser.GetKey((SkillEnum)index);

                    if (VirtualJoystick.IsKeyDown(buttonKey))
                    {
                        // Roll is blocked in PVP; continue skips the cast, so hasCommand is not
                        // set for it.
                        if (index == (int)SkillEnum.RollSkill && StageManager.Instance.IsPVP())
                            continue;

                        behavior.CastSkill(_GetSkill(avatar, index));
                        hasCommand = true;
                    }
                    else if (VirtualJoystick.IsKeyUp(buttonKey))
                    {
                        // Releasing the same key issues a second CastSkill that also passes the
                        // avatar's ID.
                        behavior.CastSkill(_GetSkill(avatar, index), _hostPlayer.Avatar.ID);
                        hasCommand = true;
                    }
                }

                //! 施放普通攻击
                if (VirtualJoystick.IsKeyHold(_keyParser.GetKey(SkillEnum.NormalAttack)))
                {
                    // While a valid gadget is pending interaction, holding normal attack interacts
                    // with that gadget instead of attacking.
                    if (!StageUnitManager.Instance.GadgetToInteract.IsInvaild())
                    {
                        _hostPlayer.Avatar.Behavior.SelectInteractiveUnit(StageUnitManager.Instance.GadgetToInteract);
                    }
                    else
                    {
                        behavior.StartNormalAttack();
                    }

                    hasCommand = true;
                }

                //! 切换主角，攻击性副将替换
                for (int heroIndex = 0; heroIndex < 3; ++heroIndex)
                {
                    // Keys are derived by adding heroIndex to F1's value, so slot 0 uses F1 and
                    // slot 2 uses F1 + 2.
                    if (VirtualJoystick.IsKeyDown((VirtualJoystickKey)((int)VirtualJoystickKey.F1 + heroIndex)))
                    {
                        // In PVP outside tower mode, the whole loop is left, so no slot casts its
                        // ultimate.
                        if (StageManager.Instance.IsPVP() && !StageManager.Instance.IsTower())
                        {
                            break;
                        }

                        Hero hero = _hostPlayer.GetHero(heroIndex);
                        // Missing heroes and heroes with zero HP are skipped; the other slots are
                        // still checked.
                        if (hero != null && !hero.HPIsZero())
                            hero.Behavior.CastUltiSkill();
                    }
                }

                //! 切换主角，被动性副将替换（支持不存活状态）
                if (VirtualJoystick.IsKeyDown(VirtualJoystickKey.S))
                {
                    // Uses the same PVP/tower rule as ultimates, and only switches when an
                    // off-battle hero exists.
                    if (!StageManager.Instance.IsPVP() || StageManager.Instance.IsTower())
                    {
                        if (_hostPlayer.HasOffBattleHero())
                            _hostPlayer.SwitchPartner();
                    }

                }
            }

            //! 可以回调更多事件
            if (hasCommand)
            {
                // Fires once, however many commands were issued this tick.
                if (OnControl != null)
                    OnControl();
            }
        }

        /// <summary>
        /// Maps a key-slot index to the hero's skill id for the two active skills, roll and
        /// eidolon; any other slot falls through the switch and returns 0.
        /// </summary>
        private static int _GetSkill(Hero hero, int key)
        {
            int ret = 0;

            switch ((SkillEnum)key)
            {
                case SkillEnum.ActiveSkill0:
                    ret = hero.GetActiveSkill(0);
                    break;
                case SkillEnum.ActiveSkill1:
                    ret = hero.GetActiveSkill(1);
                    break;
                case SkillEnum.RollSkill:
                    ret = hero.GetRollSkill();
                    break;
                case SkillEnum.EidolonSkill:
                    ret = hero.GetEidolonSkill();
                    break;
            }

            return ret;
        }

        private static void _Reset()
        {
            // Restarts the idle camera timer. Both click flags go to false here, while the
            // click-end handlers set _isClickHoldStill back to true.
            _resetCameraTimer.Reset();

            _isClickHoldStill = false;
            _isClickHold = false;
        }

        //主角在AI Block状态时，我们不应该处理其摇杆输入，缺点是点击后的重置定时器可能延迟重置
        private static bool _preAvatarAIActive = false;
        /// <summary>
        /// Returns the cached AI-ticking state. On each transition it calls _Reset, so a click or
        /// drag started before an AI block is not carried over.
        /// </summary>
        private static bool _IsAvatarAIActive()
        {
            if (_hostPlayer == null || 
                _hostPlayer.Avatar == null || 
                !_enable)
            {
                _preAvatarAIActive = false;
            }
            else if (_hostPlayer.Avatar.IsAITicking() != _preAvatarAIActive)
            {
                _preAvatarAIActive = _hostPlayer.Avatar.IsAITicking();
                _Reset();
            }

            return _preAvatarAIActive;
        }

        /// <summary>
        /// Converts a screen swipe into a world XZ direction. It projects the world unit X and Z
        /// axes to screen space and takes the swipe's dot product with each; for example, if +X
        /// appears as (100,0) and +Z as (0,50), a swipe of (1,0) gives (100,0,0), normalized to
        /// (1,0,0).
        /// </summary>
        private static Vector3 _GetRollDirection(Vector3 slideDir)
        {
            SmartCamera smartCamera = SmartCamera.Instance;
            Vector3 charaPos = _hostPlayer.Avatar.Position;
            Vector3 charaScreenPos = smartCamera.WorldToScreenPoint(charaPos);
            Vector3 projectOnScreenX = smartCamera.WorldToScreenPoint(charaPos + new Vector3(1f, 0f, 0f)) - charaScreenPos;
            Vector3 projectOnScreenZ = smartCamera.WorldToScreenPoint(charaPos + new Vector3(0f, 0f, 1f)) - charaScreenPos;
            // Drops the depth component so only the 2D swipe direction counts, and the depth parts
            // of the projected axes add nothing to the dot products.
            slideDir.z = 0;
            slideDir.Normalize();
            float signX = Vector3.Dot(slideDir, projectOnScreenX);
            float signZ = Vector3.Dot(slideDir, projectOnScreenZ);
            var rollDirection = new Vector3(signX, 0, signZ);
            rollDirection.Normalize();
            return rollDirection;
        }

        /// <summary>
        /// Maps stick x to the camera's right and stick y to a front vector on the ground. For
        /// example, right (1,0,0) gives front = Cross(right, up) = (0,0,1), so pushing up moves
        /// along +Z. Without a SmartCamera the stick maps directly onto world x and z.
        /// </summary>
        private static Vector3 _GetMoveDirection(Vector2 leftAxisDir)
        {
            //! 将2D方向转成3D方向
            leftAxisDir.Normalize();
            Vector3 followDirection = new Vector3(leftAxisDir.x, 0, leftAxisDir.y);

            Vector3 moveDirection = followDirection;

            if (SmartCamera.Instance != null)
            {
                //! 取镜头朝向作为右
                Vector3 right = SmartCamera.Instance.GetRight();
                // Flattening right onto the ground keeps camera pitch from tilting or shortening
                // the move direction.
                right.y = 0f;
                right.Normalize();

                //! z轴转为垂直右的方向，镜头前方偏竖直
                Vector3 front = Vector3.Cross(right, Vector3.up);

                //! 根据左摇杆向量产生朝向
                moveDirection = right * followDirection.x + front * followDirection.z;
                moveDirection.Normalize();
            }

            return moveDirection;
        }

        //! 处理cliuck指令(自定义坐标系下的操作指令)
        private static void _DealWithClickCommand_Battle()
        {
            //! 当clickEnd，并且当前点击次数为1时（注意：由于双击判定窗口的影响，只有当前点击次数为1时，clickEnd才有意义）
            if (VirtualJoystick.ClickEnd(0) && VirtualJoystick.GetClickCount() == 1)
            {
                //! 如果是clickHoldStill，则认为是一次点击行为
                if (VirtualJoystick.ClickHoldStill(0) && !_hostPlayer.Avatar.Behavior.IsMoveByDirection())
                {
                    // In battle the flag passed is false, so a tap can only select a unit and
                    // never starts a ground walk.
                    _DealWithClickGround(false);
                }
            }
        }

        /// <summary>
        /// Runs a one-finger state machine on touch 0. Click begin marks a still hold; a hold that
        /// moves far enough becomes a drag that rotates the camera; click end either treats a still
        /// hold as a tap or rebounds the drag. When a pinch zoom acts this tick, none of the click
        /// state changes.
        /// </summary>
        private static void _DealWithClickCommand_MainCity(float deltaTime)
        {
            //! 优先级：缩放镜头处理
            //! 自动恢复镜头位置
            bool scaledChangedThisTick = _DealWithScale();
            bool rotationChangedThisTick = false;
            if (!scaledChangedThisTick)
            {
                if (VirtualJoystick.ClickBegin(0))
                {
                    _isClickHold = true;
                    _isClickHoldStill = true;
                }
                else if (_isClickHold && VirtualJoystick.ClickHolding(0))
                {
                    if (_isClickHoldStill)
                    {
                        // The touch counts as a drag once its squared distance from the begin
                        // point exceeds 1, that is, once it has moved more than 1 unit.
                        if ((VirtualJoystick.GetClickPosition() - VirtualJoystick.GetClickBeginPosition()).sqrMagnitude > 1f)
                        {
                            _isClickHoldStill = false;
                            _orgFollowRotation = SmartCamera.Instance.GetFollowRelativeRotation();
                            // Starting from the begin point means the first rotation step includes
                            // the whole movement that crossed the threshold.
                            _prevClickPos = VirtualJoystick.GetClickBeginPosition();
                        }
                    }

                    if (!_isClickHoldStill)
                    {
                        rotationChangedThisTick = true;
                        _UpdateCameraRotation();
                        _prevClickPos = VirtualJoystick.GetClickPosition();
                    }
                }
                else if (VirtualJoystick.ClickEnd(0))
                {
                    if (_isClickHoldStill)
                    {
                        _DealWithClickGround(true);
                    }
                    else
                    {
                        rotationChangedThisTick = true;
                        _ReboundCameraRotation();
                    }
                    _isClickHold = false;
                    // Set back to true so the next click begin starts from the still state.
                    _isClickHoldStill = true;
                }
            }

            //! 周期性恢复
            _DealWithPeriodicallyResetCamera(deltaTime, scaledChangedThisTick, rotationChangedThisTick);
        }

        /// <summary>
        /// Runs the same drag-to-rotate logic on touch index 1 while the stick is held. Releasing a
        /// still touch does nothing, because there is no tap handling here. Zoom is not checked, so
        /// false is passed as the scale flag to the idle reset.
        /// </summary>
        private static void _DealMoveClickCommand_MainCity(float deltaTime)
        {
            int focusIndex = 1;//&& not UI （非UI触摸事件）
            bool rotationChangedThisTick = false;
            if (VirtualJoystick.ClickBegin(focusIndex))
            {
                _isClickHold = true;
                _isClickHoldStill = true;
            }
            else if (_isClickHold && VirtualJoystick.ClickHolding(focusIndex))
            {
                if (_isClickHoldStill)
                {
                    if ((VirtualJoystick.GetClickPosition(focusIndex) - VirtualJoystick.GetClickBeginPosition(focusIndex)).sqrMagnitude > 1f)
                    {
                        _isClickHoldStill = false;
                        _orgFollowRotation = SmartCamera.Instance.GetFollowRelativeRotation();
                        _prevClickPos = VirtualJoystick.GetClickBeginPosition(focusIndex);
                    }
                }

                if (!_isClickHoldStill)
                {
                    rotationChangedThisTick = true;
                    _UpdateCameraRotation(focusIndex);
                    _prevClickPos = VirtualJoystick.GetClickPosition(focusIndex);
                }
            }
            else if (VirtualJoystick.ClickEnd(focusIndex))
            {
                if (!_isClickHoldStill)
                {
                    rotationChangedThisTick = true;
                    _ReboundCameraRotation();
                }
                _isClickHold = false;
                _isClickHoldStill = true;
            }

            _DealWithPeriodicallyResetCamera(deltaTime, false, rotationChangedThisTick);
        }

        private static bool _DealWithScale()
        {
            // Only scale values whose magnitude exceeds startScaleThresholdValue change the
            // camera. A positive value shrinks the follow distance and lowers the height; for
            // example, distance 10 with ratio 2 and scale 0.5 gives 9, which is then clamped to
            // the configured range.
            float scaleValue = VirtualJoystick.GetScaleValue();
            SmartCamera smartCamera = SmartCamera.Instance;
            if (Mathf.Abs(scaleValue) > _cameraConfig.startScaleThresholdValue)
            {
                float followDistance = smartCamera.GetFollowDistance() - _cameraConfig.followDistanceChangeRatio * scaleValue;
                float followPositionY = smartCamera.GetFollowRelativePosition().y - _cameraConfig.followPositionYChangeRatio * scaleValue;

                followDistance = Mathf.Clamp(followDistance, _cameraConfig.followDistanceMin, _cameraConfig.followDistanceMax);
                followPositionY = Mathf.Clamp(followPositionY, _cameraConfig.followPositionYMin, _cameraConfig.followPositionYMax);

                smartCamera.SetFollowDistance(followDistance);
                // Re-reads the relative position so its x and z are kept and only y is replaced.
                Vector3 offsetPosition = smartCamera.GetFollowRelativePosition();
                offsetPosition.y = followPositionY;
                smartCamera.SetFollowRelativePosition(offsetPosition);

                return true;
            }

            return false;
        }

        private static void _UpdateCameraRotation(int index = 0)
        {
            // Horizontal drag adds yaw and vertical drag subtracts pitch, both scaled by
            // rotateSpeed. Moves under 1 unit in squared length change nothing; the callers still
            // advance _prevClickPos afterwards.
            Vector3 deltaDirection = VirtualJoystick.GetClickPosition(index) - _prevClickPos;
            if (deltaDirection.sqrMagnitude >= 1f)
            {
                Vector3 currentRotation = SmartCamera.Instance.GetFollowRelativeRotation().eulerAngles;
                float deltaYRotation = deltaDirection.x * _cameraConfig.rotateSpeed;
                currentRotation.y += deltaYRotation;
                float deltaXRotation = -deltaDirection.y * _cameraConfig.rotateSpeed;
                
                // eulerAngles reports pitch in the range 0 to 360. Mapping values above 180 to
                // negative lets the clamp work on a signed angle; for example, 350 becomes -10
                // before clamping.
                if (currentRotation.x > 180f)
                    currentRotation.x -= 360f;
                    
                currentRotation.x = Mathf.Clamp(currentRotation.x + deltaXRotation, _cameraConfig.followRotationXAngleMin, _cameraConfig.followRotationXAngleMax);
                SmartCamera.Instance.SetFollowRelativeRotation(Quaternion.Euler(currentRotation));
            }
        }

        private static void _ReboundCameraRotation()
        {
            Quaternion currentRotation = SmartCamera.Instance.GetFollowRelativeRotation();
            // Acts only when the camera is more than rotationReboundAngel degrees from the
            // rotation captured at drag start. It then turns back toward that rotation by exactly
            // that many degrees over rotationReboundTime; for example, 30 degrees away with a
            // rebound angle of 10 ends 20 degrees away.
            if (Quaternion.Angle(_orgFollowRotation, currentRotation) > _cameraConfig.rotationReboundAngel)
            {
                Vector3 reboundRotation = Quaternion.RotateTowards(
                        currentRotation,
                        _orgFollowRotation,
                        _cameraConfig.rotationReboundAngel).eulerAngles;

                // Keeps the current roll instead of the roll produced by RotateTowards.
                reboundRotation.z = currentRotation.eulerAngles.z;

                SmartCamera.Instance.SetFollowRelativeRotation(Quaternion.Euler(reboundRotation), _cameraConfig.rotationReboundTime);
            }
        }

        ////! 点击地面
        private static void _DealWithClickGround(bool inMainTown)
        {
            //! 取消之前点中NPC的高亮效果
            GfxEffectMan.Instance.HideGfx(GfxEffectType.SelectNPC);
            GfxEffectMan.Instance.HideGfx(GfxEffectType.SelectGadget);

            if (inMainTown)
                CityMan.Instance.DeselectPlayer();

            // Uses the touch-0 click position; the hit test below clears and refills the shared
            // _selectedObject.
            Vector3 clickPos = VirtualJoystick.GetClickPosition();

            if (_IsClickedOnStageUnit(clickPos, LayerConstants.SelectableUnitLayerMask, _selectedObject))
            {
                _DealWithSelectUnit(_selectedObject, inMainTown);
            }
            else if (inMainTown && EnableClickGroundWalk)  //! 在主城，并且是没点到物件上，去接NPC惯性寻路
            {
                Vector3 destinationWCS = _GetClickPosInWCS(clickPos);
                // _ignoreMoveCommandDistance is compared with a squared distance, so 0.25 ignores
                // clicks within 0.5 units of the avatar.
                if (((Vector3)_hostPlayer.Avatar.Position - destinationWCS).sqrMagnitude > _ignoreMoveCommandDistance)
                {
                    // Moves an unreachable target back along the path toward the avatar before
                    // MoveTo is called.
                    destinationWCS = _GetDestinationOnNavMesh(_hostPlayer.Avatar.Position, destinationWCS);
                    _hostPlayer.Avatar.Behavior.MoveTo(destinationWCS);

                    GfxEffectMan.Instance.ShowGfx(GfxEffectType.ClickGround, destinationWCS);
                }
            }
        }

        private static void _DealWithSelectUnit(ObjectData selectedObject, bool inMainTown)
        {
            // NPC and hero picks only act in the main town. Gadgets are handled in both modes.
            // Monsters are only handled while the fight status is AutoAttack or AutoSkill.
            switch (selectedObject.type)
            {
                case UnitType.UnitTypeTalkingNPC:  //! 选中的NPC
                {
                    if (inMainTown)
                    {
                        _SelectTalkingNPC(selectedObject);
                    }
                }
                    break;
                case UnitType.UnitTypeHero:
                {
                    if (inMainTown)
                    {
                        Hero hero = HeroManager.Instance.GetHero(StageUnitManager.Instance.GetCharacterID(selectedObject));
                        if (hero != null)
                        {
                            //! 副将点击
                            CityMan.Instance.SelectPlayer(hero.GetOwnerPlayer());
                            GfxEffectMan.Instance.ShowGfx(GfxEffectType.SelectNPC,
                                ActionHelper.GetCharacter(selectedObject).GetSimpleTransform());
                        }
                    }
                }
                    break;
                case UnitType.UnitTypeGadget:
                {
                    // Passes the shared _selectedObject, which is the same instance
                    // _DealWithClickGround passes in as selectedObject.
                    _SelectGadget(_selectedObject);
                }
                    break;
                case UnitType.UnitTypeMonster:
                {
                    //! 新逻辑: 点击可选择怪物，自动战斗中附近有点击的怪物(判定新规则：查看PVR)
                    if (_hostPlayer.GetFightStatus() == FightStatus.AutoAttack ||
                        _hostPlayer.GetFightStatus() == FightStatus.AutoSkill)
                    {
                        // Re-picks among all enemies under the click ray and overwrites
                        // _selectedObject. Because selectedObject is that same instance here, the
                        // validity check below sees the new pick.
                        _ChooseAppropriateMonster(VirtualJoystick.GetClickPosition(), LayerConstants.SelectableUnitLayerMask);
                        if (!selectedObject.IsInvaild())
                            _hostPlayer.Avatar.Behavior.SelectMonster(selectedObject);
                    }
                }
                    break;
            }
        }

        private static void _SelectTalkingNPC(ObjectData selectedObject)
        {
            //! 取得Data然后选择
            TalkingNPC talkingNPC = ActionHelper.GetCharacter(selectedObject) as TalkingNPC;
            // Nothing happens when the hit is not a TalkingNPC or the NPC has no talk template.
            if (talkingNPC == null || talkingNPC.talkPresentTemplate == null) 
                return;

            //如果Template的isStatic是false的话就走这块代码显示对话动态特效
            if (!talkingNPC.talkPresentTemplate.isStatic)
            {
                //! 显示点击选中状态
                GfxEffectMan.Instance.ShowGfx(GfxEffectType.SelectNPC, talkingNPC.GetSimpleTransform());
            }

            //! 选中NPC，并判定是否需要执行通用化交互
            TalkingNPCUnit talkingNPCUnit = talkingNPC.stageUnit as TalkingNPCUnit;
            // Generic interaction runs only when the unit is not a TalkingNPCUnit or its Select
            // returns false.
            if (talkingNPCUnit == null || !talkingNPCUnit.Select())
            {
                // Reach is chat distance plus the NPC's radius; for example, 3 + 0.5 means an NPC
                // more than 3.5 units away is path-found to rather than interacted with.
                if ((talkingNPC.Position - _hostPlayer.Avatar.Position).magnitude > Config.roleconst.npc_chat_effective_distance + talkingNPC.Radius)
                {
                    UIPathFindingMan.Instance.TryNPCAutoPathFind(talkingNPC);
                }
                else
                {
                    _hostPlayer.Avatar.Behavior.SelectInteractiveUnit(selectedObject);
                }
            }
        }

        private static void _SelectGadget(ObjectData selectedObject)
        {
            Gadget gadget = StageUnitManager.Instance.GetStageUnit(selectedObject) as Gadget;
            if (gadget == null) return;

            //! 够不到就走过去
            if ((gadget.GetPosition() - _hostPlayer.Avatar.Position).magnitude > gadget.GetInteractRadius())
            {
                UIPathFindingMan.Instance.TryGadgetAutoPathFind(gadget);
            }
            else
            {
                //! 需要服务器交互确认的放到最后（防止需寻路的时候选中无效的对象走不过去）
                _hostPlayer.Avatar.Behavior.SelectInteractiveUnit(selectedObject);
            }
        }

        private static void _DealWithPeriodicallyResetCamera(float deltaTime, bool scaledChangedThisTick, bool rotationChangedThisTick)
        {
            // Any zoom or rotation this tick restarts the idle timer. If the timer had already
            // expired, the properties not changed this tick are set to their current values with
            // zero duration.
            if (scaledChangedThisTick || rotationChangedThisTick)
            {
                if (_resetCameraTimer.IsExceed())
                {
                    if (!scaledChangedThisTick)
                    {
                        SmartCamera.Instance.SetFollowDistance(SmartCamera.Instance.GetFollowDistance(), 0f);
                        SmartCamera.Instance.SetFollowRelativePosition(SmartCamera.Instance.GetFollowRelativePosition(), 0f);
                    }
                    if (!rotationChangedThisTick)
                        SmartCamera.Instance.SetFollowRelativeRotation(SmartCamera.Instance.GetFollowRelativeRotation(), 0f); 
                }

                _resetCameraTimer.Reset();
            }
            else
            {
                // While the timer has not expired, idle time accumulates. When Increase returns
                // true, the camera animates back to the stage template's rotation, distance and
                // offset over resetCameraTime; the IsNotExceed guard then stops further increases
                // until the timer is reset.
                if (_resetCameraTimer.IsNotExceed())
                {
                    if (_resetCameraTimer.Increase(deltaTime))
                    {
                        CameraMetadata cameraData = StageManager.Instance.CurrentStage.template.CameraData;
                        float animationTime = Config.fight.camera.resetCameraTime;
                        SmartCamera.Instance.SetFollowRelativeRotation(Quaternion.Euler((Vector2)cameraData.CameraOffsetRotation), animationTime);
                        SmartCamera.Instance.SetFollowDistance(cameraData.CameraDistance, animationTime);
                        SmartCamera.Instance.SetFollowRelativePosition(cameraData.CameraOffsetPosition, animationTime);
                    }
                }
            }
        }

        private static bool _IsClickedOnStageUnit(Vector3 clickPos, int layerMask, ObjectData selectedObject)
        {
            // Cleared first, so a miss, or a hit without a StageUnitTag, leaves the object invalid
            // and returns false.
            selectedObject.Clear();
            Ray clickRay = SmartCamera.Instance.ScreenPointToRay(clickPos);

            RaycastHit hitInfo;
            if (Physics.Raycast(clickRay, out hitInfo, Mathf.Infinity, layerMask))
            {
                GameObject hitObject = hitInfo.collider.gameObject;
                StageUnitTag unitTag = hitObject.GetComponent<StageUnitTag>();
                if (unitTag != null && unitTag.stageUnit != null)
                {
                    selectedObject.Assign(unitTag.stageUnit.ObjectData);
                    return !selectedObject.IsInvaild();
                }
            }

            return false;
        }

        //! 选择合适的怪物
        private static void _ChooseAppropriateMonster(Vector3 clickPos, int layerMask)
        {
            // Among active enemy characters under the click ray, a weak one is preferred, and
            // within the same weakness state the nearest along the ray wins. For example, with a
            // normal enemy at 5, a weak one at 8 and a normal one at 3, the weak one at 8 replaces
            // the first, and the later normal one does not replace it despite being closer.
            Ray clickRay = SmartCamera.Instance.ScreenPointToRay(clickPos);
            //! 发射一条线，找到最近的符合条件的对象（N个目标）
            RaycastHit[] aHitInfo = Physics.RaycastAll(clickRay, Mathf.Infinity, layerMask);//对象按距离顺序返回
            bool hasWeakness = false;
            float minDistance = float.MaxValue;
            EffectCampType campMask = _hostPlayer.CurrentLeader.Camp;

            // If no hit qualifies, _selectedObject stays cleared and invalid.
            _selectedObject.Clear();
            for (int index = 0; index < aHitInfo.Length; ++index)
            {
                RaycastHit hitItem = aHitInfo[index];
                //! 检查怪物对象
                GameObject hitObject = hitItem.collider.gameObject;
                //! 取得unit的挂接点数据，检查阵营相关
                StageUnitTag unitTag = hitObject.GetComponent<StageUnitTag>();
                if (unitTag != null && unitTag.stageUnit != null)
                {
                    Character character = ActionHelper.GetCharacter(unitTag.stageUnit.ObjectData);
                    if (character != null && character.IsActive() && EffectData.IsEnemy(character.Camp, campMask))
                    {
                        // The dot product of the ray direction with the offset from the origin
                        // gives the hit's distance along the ray.
                        float val = Vector3.Dot(clickRay.direction, (hitItem.point - clickRay.origin));
                        if ((val < minDistance && hasWeakness == character.IsWeakness()) ||
                            (!hasWeakness && character.IsWeakness()))
                        {
                            //! 添加攻击目标
                            hasWeakness = character.IsWeakness();
                            minDistance = val;
                            _selectedObject.Assign(unitTag.stageUnit.ObjectData);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Prefers a ground-layer hit. Otherwise it intersects the ray with the horizontal plane at
        /// the avatar's height, falling back to a point on the far clip plane when that plane lies
        /// behind the ray. When the ray is horizontal, the host leader's position is returned.
        /// </summary>
        private static Vector3 _GetClickPosInWCS(Vector3 clickPos)
        {
            Ray clickRay = SmartCamera.Instance.ScreenPointToRay(clickPos);

            RaycastHit hitInfo;
            Vector3 ret = (Vector3)HeroManager.Instance.GetHostLeader().Position;
            if (Physics.Raycast(clickRay, out hitInfo, Mathf.Infinity, LayerConstants.GroundLayerMask))
            {
                //! 找不到场景物件时默认射到地面上
                ret = hitInfo.point;
            }
            else
            {
                if (!ExtendedFloat.IsZero(clickRay.direction.y))
                {
                    // Example: origin y 10, avatar y 0 and direction y -0.5 give flyAlpha 20, so
                    // the point lies 20 units along the ray.
                    float flyAlpha = (_hostPlayer.Avatar.Position.y - clickRay.origin.y) / clickRay.direction.y;
                    if (flyAlpha > 0)
                    {
                        //! 求射线与主角Y坐标平面的交点
                        ret = clickRay.origin + (clickRay.direction * flyAlpha);
                    }
                    else
                    {
                        //! 找不到场景物件时默认射到镜头远截面上
                        clickPos.z = SmartCamera.Instance.GetFar();
                        ret = SmartCamera.Instance.ScreenToWorldPoint(clickPos);
                    }
                }
            }

            return ret;
        }


        private static Vector3 _GetDestinationOnNavMesh(Vector3 from, Vector3 to)
        {
            // A reachable target is returned unchanged; otherwise the ray test below searches for
            // a nearer stopping point.
            if (Singleton<CALTAVIA.FFFight.NavigationMan>.Instance.IsReachable(from, to))
                return to;

            Vector3 direction = to - from;
            float distance = direction.magnitude;
            direction.Normalize();

            //! 点击射线在设置的距离范围内检测路障
            Ray clickRay = new Ray(from, direction);
            RaycastHit[] hitObjects = Physics.RaycastAll(clickRay, distance,
                                        LayerConstants.SceneLayerMask | 
                                        LayerConstants.DynamicObjectLayerMask |
                                        LayerConstants.WallForCameraAndUnitLayerMask);

            Vector3 destination = from;
            // Hits are sorted nearest first and scanned from the farthest back toward the avatar.
            // The first hit that is not on the wall layer and is reachable is taken. If none
            // qualifies, the nearest hit point is returned, and with no hits at all the result
            // stays at the start.
            if (hitObjects != null && hitObjects.Length > 0) 
            {
                Array.Sort(hitObjects, CompareRaycastHist);
                for (int index = hitObjects.Length - 1; index >= 0; --index)
                {
                    // Tests whether the hit collider's layer bit is in the wall mask.
                    bool isCameraWall = ((1 << hitObjects[index].collider.gameObject.layer) 
                                        & LayerConstants.WallForCameraAndUnitLayerMask) != 0;
                    destination = hitObjects[index].point;
                    if (!isCameraWall 
                        && Singleton<CALTAVIA.FFFight.NavigationMan>.Instance.IsReachable(from, destination))
                    {
                        break;
                    }
                }
            }

            return destination;
        }

        /// <summary>
        /// Orders raycast hits by ascending distance for Array.Sort.
        /// </summary>
        private static int CompareRaycastHist(RaycastHit x, RaycastHit y)
        {
            if (x.distance > y.distance)
            {
                return 1;
            }
            else if (x.distance < y.distance)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// True at rest and during a touch that has not yet moved far enough to count as a drag.
        /// </summary>
        private static bool _isClickHoldStill = true;
        /// <summary>
        /// True from a city click begin until its click end.
        /// </summary>
        private static bool _isClickHold = false;

        /// <summary>
        /// Squared-distance threshold; see _DealWithClickGround.
        /// </summary>
        private static float _ignoreMoveCommandDistance = 0.25f; 
    }
}
