/*
 * Turns Unity's raw touch, key, button and mouse-free input into per-frame virtual controls. It
 * tracks touch clicks with a pinch value, a floating left stick driven by a dragged finger or by
 * the keyboard, ten virtual keys fed by injected UI button state or keyboard keys, and one swipe
 * at a time. All of it is static state that Tick rewrites once per frame, and the public query
 * methods only read that state. So Tick should run before anything reads the joystick in that
 * frame. A touch-started stick or swipe depends on a region set through SetAxisRegion and on
 * EnableAxisRegion(true).
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA;
using Client.Character;

namespace Unique
{
	public static class VirtualJoystick
	{
		// 检查有多少个点击
		private static int _clickCount;
		public enum ClickEvent
		{
			None,
			Begin,
			Hold,
			End
		}
		/// <summary>
		/// These per-touch lists are keyed by touch index, not fingerId. They only ever grow, so
		/// entries past _clickCount are stale data from earlier frames.
		/// </summary>
		private static List<ClickEvent> _clickEvents;		// 表示所有点击者的事件
		private static List<Vector3> _clickBeginPoss;		// 表示所有点击者的起点
		private static List<Vector3> _clickPositions;       // 表示所有点击者的位置
		private static List<bool> _holdStills;				// 表示所有点击者的移动距离小于阈值移动距离
		private static List<bool> _isClickDowns;			// 点下屏幕的时候记下一些信息，	起点看作是按下的地方
		/// <summary>
		/// A negative value means there is no two-finger baseline yet. The next frame with exactly
		/// two touches measures one.
		/// </summary>
		private static float oldDistance = -1;

		private static void _SetClickCount()
		{
			_clickCount = Input.touchCount;
		}

		// 更新某个触摸者的位置信息
		private static Vector3 _SetClickPos(int index)
		{
			Vector3 pos = Input.GetTouch(index).position;
			pos.z = 0;
			_clickPositions[index] = pos;
			return pos;
		}

		// 检查某个触摸者的状态是否是开始状态
		private static bool _IsClickBegin(int index)
		{
			// Unlike _IsClickHold, this checks the index against the count taken this frame before
			// calling Input.GetTouch.
			if(GetClickCount() <= index) return false;
			return (Input.GetTouch(index).phase == TouchPhase.Began);
		}

		// 检查某个触摸者的状态是否是持续状态
		private static bool _IsClickHold(int index)
		{
			Touch t = Input.GetTouch(index);
			if (t.phase == TouchPhase.Stationary || t.phase == TouchPhase.Moved)
				return true;
			return false;
		}

		// 检查某个触摸者的状态是否是结束状态
		private static bool _IsClickEnd(int index)
		{
			if (GetClickCount() <= index) return false;
			return (Input.GetTouch(index).phase == TouchPhase.Ended);
		}

		// 检查某个触摸者的状态是否是取消状态
		private static bool _IsClickCanceled(int index)
		{
			if (GetClickCount() <= index) return false;
			return (Input.GetTouch(index).phase == TouchPhase.Canceled);
		}

		// 检查多点触摸值，这里目前就只支持两个点的触摸计算
		private static float _GetScaleValue()
		{
			// Returns the change in pixel distance between the two fingers since the last frame in
			// which either finger moved. Any touch count other than two clears the baseline.
			if (Input.touchCount == 2)
			{
				if (oldDistance < 0)
				{
					oldDistance = (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
				}
				if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
				{
					float newDistance = (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
					// For example, fingers 200 px apart that move to 230 px apart give +30
					// (spread); moving back to 210 gives -20 (pinch).
					float scale = newDistance - oldDistance;
					oldDistance = newDistance;
					return scale;
				}
			}
			else
			{
				oldDistance = -1;
			}
			return 0f;
		}

		// 检查是否有触摸点处于点击状态
		private static bool _IsAnyClick()
		{
			return _clickCount != 0;
		}

		// 检查触摸点数目，以及对每个触摸点的状态进行计算更新
		private static void _TickForClick()
		{
			// 先检查一下一切点击，保证示例在每一帧都可以收到点击事件，官方并不是每帧可以收到许多Moved事件?
			_SetClickCount();
			// The lists must be grown after the new count is read and before the loop indexes
			// them.
			_UpdateClickCount();

			for (int i = 0; i < _clickCount; ++i)
			{
				// Cleared every frame so Begin and End last exactly one frame, while Hold repeats
				// for as long as the touch is down.
				_clickEvents[i] = ClickEvent.None;
				_SetClickPos(i);
				// 移动距离大于阈值
				if ((_clickPositions[i] - _clickBeginPoss[i]).sqrMagnitude > 25)
				{
					_holdStills[i] = false;
				}
				if (_IsClickBegin(i))
				{
					// A touch that begins over a UI element is ignored entirely. Its _isClickDowns
					// entry stays false, so it never reports Hold or End either.
					if(!UICamera.isOverUI){
						_clickEvents[i] = ClickEvent.Begin;
						_clickBeginPoss[i] = _clickPositions[i];
						_holdStills[i] = true;
						_isClickDowns[i] = true;
					}
				}else if (_isClickDowns[i])
				{
					if (_IsClickHold(i))
					{
						_clickEvents[i] = ClickEvent.Hold;
					}
					else
					{
						// Any phase other than Stationary or Moved after a recorded press ends it,
						// so both Ended and Canceled report End.
						_clickEvents[i] = ClickEvent.End;
						_isClickDowns[i] = false;
					}
				}
			}
		}

		// 初始化数据，以免出现空指针异常
		private static void _UpdateClickCount()
		{
			// Pads every list up to the current touch count so that the indexing in _TickForClick
			// cannot go out of range. Nothing is ever removed.
			while (_clickEvents.Count < _clickCount)
			{
				_clickEvents.Add(ClickEvent.None);
			}
			while (_clickBeginPoss.Count < _clickCount)
			{
				_clickBeginPoss.Add(Vector3.zero);
			}
			while (_clickPositions.Count < _clickCount)
			{
				_clickPositions.Add(Vector3.zero);
			}
			while (_holdStills.Count < _clickCount)
			{
				_holdStills.Add(false);
			}
			while (_isClickDowns.Count < _clickCount)
			{
				_isClickDowns.Add(false);
			}
		}

		// 判断索引为index的触摸者是否处于按住状态
		public static bool ClickHolding(int index = 0)
		{
			if(_clickCount <= index) return false;
			return _clickEvents[index] == ClickEvent.Hold;
		}

		// 判断索引为index的触摸者是否是触摸开始状态
		public static bool ClickBegin(int index = 0)
		{
			if(_clickCount <= index) return false;
			return _clickEvents[index] == ClickEvent.Begin;
		}

		// 判断索引为index的触摸者是否是触摸结束状态
		public static bool ClickEnd(int index = 0)
		{
			if(_clickCount <= index) return false;
			return _clickEvents[index] == ClickEvent.End;
		}

		// 判断索引为index的触摸者是否是触摸取消状态
		public static bool ClickCanceled(int index = 0)
		{
			if(_clickCount <= index) return false;
			// This reads the live touch phase from Input rather than a stored event, so it does
			// not depend on what _TickForClick recorded.
			return _IsClickCanceled(index);
		}

		// 判断索引为index的触摸者是否是移动距离小于阈值的状态
		public static bool ClickHoldStill(int index = 0)
		{
			if(_clickCount <= index) return false;
			return _holdStills[index];
		}

		// 获得索引为index的触摸者的位置
		public static Vector3 GetClickPosition(int index = 0)
		{
			if(_clickCount <= index) return Vector3.zero;
			return _clickPositions[index];
		}

		// 获得索引为index的触摸者的触摸位置
		public static Vector3 GetClickBeginPosition(int index = 0)
		{
			if(_clickCount <= index) return Vector3.zero;
			return _clickBeginPoss[index];
		}

		// 获得触摸者的个数
		public static int GetClickCount()
		{
			return _clickCount;
		}

		// 判断有没有触摸者
		public static bool IsAnyClick()
		{
			return _IsAnyClick();
		}

		// 获得缩放比值，也包括缩小
		public static float GetScaleValue()
		{
			// While the pointer is over UI, the private method is not called, so the two-finger
			// baseline is neither updated nor cleared during that time.
			if (UICamera.isOverUI) return 0;
			return _GetScaleValue();
		}

		private static KeyCode[] _joystickButtons =
		{
			KeyCode.JoystickButton0,
			KeyCode.JoystickButton1,
			KeyCode.JoystickButton2,
			KeyCode.JoystickButton3,
			KeyCode.JoystickButton4,
			KeyCode.JoystickButton5
		};

		private static float _slideBeginTime;
		private static Vector3 _slideBeginPosition;
		private static bool _sliding;
		private static int _slideFingerID;
		/// <summary>
		/// These are public tunables for swipe detection, set to 0.15 s and 30 px in the static
		/// constructor. A swipe must end within the time and travel farther than the pixel
		/// distance.
		/// </summary>
		public static float _slideJudgeTime;
		public static float _slideJudgePixel;

		private static void _TickForGamepad(float deltaTime){

			// Any axis already produced this frame by touch or keyboard is kept. Only when the
			// axis is idle are Unity's Horizontal and Vertical axes read, and the result is
			// normalised to unit length.
			if (_leftAxisHold || _leftAxisDirection != Vector2.zero)
			{
				// 如果lefaAxis在键盘下按下或者方向不为零，记住猜测就是只要存在改动的行为就只接受并返回掉了，不接受新的输入，否则会覆盖原来的数据
			}else{
				_leftAxisHold = false;
				_leftAxisDirection = Vector2.zero;
				_leftAxisTimer.Increase(deltaTime);
				float x = Input.GetAxis("Horizontal");
				float y = Input.GetAxis("Vertical");
				
				Vector2 _dd = new Vector2(x, y);
				_leftAxisDirection = _dd;
				if (_leftAxisDirection.sqrMagnitude < float.Epsilon){
					_leftAxisHold = false;
					_leftAxisDirection = Vector2.zero;
				}else{
					_leftAxisHold = true;
					_leftAxisDirection.Normalize();
				}
				if (!_leftAxisHold)
				{
					_leftAxisTimer.Reset();
				}
			}
		}
		private static void _TickForJoysticButtons(float deltaTime)
		{
			for (int i = 0; i < 10; ++i)
			{
				// A key whose hold, down or up state is already set this frame is left as is.
				// Otherwise its state is polled from the joystick button table.
				if (_keysHold[i] || _keysDown[i] || _keysUp[i])
				{
					// 如果操作杆九键上的按键在键盘下按下了，或者在对应的其他键下按下或弹起了，就记着这个状态，
				}else{
					_keysHold[i] = Input.GetKey(_joystickButtons[i]);
					_keysDown[i] = Input.GetKeyDown(_joystickButtons[i]);
					_keysUp[i] = Input.GetKeyUp(_joystickButtons[i]);
					_keysTimer[i].Increase(deltaTime);
					if (!_keysHold[i] && !_keysUp[i])
					{
						_keysTimer[i].Reset();
					}
				}
			}
		}
		private static void _TickForKeyboardLeftAxis(float deltaTime)
		{
			// Starts from an idle axis every time. Tick calls this only when the touch stick did
			// not claim the axis this frame.
			_leftAxisHold = false;
			_leftAxisDirection = Vector2.zero;
			_leftAxisTimer.Increase(deltaTime);
			if (_axisEnabled)
			{
				// Up beats down and left beats right because each pair uses else-if, so opposing
				// keys never cancel out.
				if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
				{
					_leftAxisDirection += Vector2.up;
				}
				else if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
				{
					_leftAxisDirection -= Vector2.up;
				}

				if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
				{
					_leftAxisDirection -= Vector2.right;
				}
				else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
				{
					_leftAxisDirection += Vector2.right;
				}
			}
			if (_leftAxisDirection.sqrMagnitude < float.Epsilon){
				_leftAxisHold = false;
				_leftAxisDirection = Vector2.zero;
			}
			else
			{
				_leftAxisHold = true;
				// The direction is not normalised, so a diagonal such as W+A gives (-10,10), with
				// a length of about 14.1. A single key gives a length of 10.
				_leftAxisDirection *= 10;
			}
			// On the next frame the touch pass finds no finger whose id is -1 and resets the axis.
			// Keyboard state is therefore rebuilt from scratch each frame, and the timer restarts
			// each frame as well.
			if (!_leftAxisHold)
			{
				_leftAxisTimer.Reset();
			}
		}
		private static void _TickForSlide()
		{
			// Cleared at the top of every tick, so Slide() reports true only on the frame the
			// qualifying touch ends.
			_slided = false;
			Hero hl = Singleton<HeroManager>.Instance.GetHostLeader();
			// No swipe is tracked in town or without a leader. Any swipe already in progress is
			// left untouched until this check passes again.
			if (hl == null || hl.IsInTown) return;		//	地图内部触屏可以	
			if (_sliding)
			{
				bool remove = true;
				// 存在滑屏操作，这个后会处理这个是否还存在，存在就不抹掉，否则抹掉
				for (int i = 0; i < Input.touchCount; ++i)
				{
					Touch t = Input.GetTouch(i);
					if (t.fingerId == _slideFingerID)
					{
						if (t.phase == TouchPhase.Ended)
						{
							// 记录信息
							if (Time.time - _slideBeginTime < _slideJudgeTime)
							{
								Vector3 endPos = t.position;
								if ((endPos - _slideBeginPosition).magnitude > _slideJudgePixel)
								{
									_slided = true;
									_slideDirection = endPos - _slideBeginPosition;
								}
							}
							remove = true;
						}
						else if (t.phase == TouchPhase.Canceled)
						{
							remove = true;
						}
						else
						{
							// The tracked finger is still down, so the swipe stays alive. If the
							// finger is missing from this frame's touches, remove stays true and
							// the swipe is dropped.
							remove = false;
						}
						break;
					}
				}
				if (remove) _ResetSlide();
			}
			else
			{
				//	不存在滑屏操作，是否存在
				for (int i = 0; i < Input.touchCount; ++i)
				{
					Touch t = Input.GetTouch(i);
					// Every touch that begins this frame overwrites the candidate, so the last
					// qualifying one in the touch list wins. The stick's finger and touches inside
					// the stick region are excluded.
					if (t.fingerId != _leftAxisFingerID && t.phase == TouchPhase.Began)
					{
						if (_CheckAxisRegion(t.position)) continue;		// 不是移动区域，则可以新建滑屏操作	
						_sliding = true;
						_slideFingerID = t.fingerId;
						_slideBeginTime = Time.time;
						_slideBeginPosition = t.position;
					}
				}
			}
		}
		private static void _ResetSlide()
		{
			_sliding = false;
			_slideBeginTime = 0;
			_slideBeginPosition = Vector3.zero;
			_slideFingerID = -1;
		}
		private static void _ResetLeftAxis()
		{
			_leftAxisFingerID = -1;
			_leftAxisFingerDownPosition = Vector2.zero;
			_leftAxisHold = false;
			_leftAxisDirection = Vector2.zero;
			_leftAxisTimer.Reset();
		}
		private static void _TickForTouchScreenLeftAxis(float deltaTime)
		{
			//	这里功能是，拿到移动键触摸的信息
			if (_leftAxisHold)
			{
				_leftAxisTimer.Increase(deltaTime);
				bool remove = true;
				for (int i = 0; i < Input.touchCount; ++i)
				{
					Touch t = Input.GetTouch(i);
					if (t.fingerId == _leftAxisFingerID)
					{
						if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
						{
							// 发出方向
							_leftAxisDirection = t.position - _leftAxisFingerDownPosition;
							if (_leftAxisDirection.sqrMagnitude > _moveButtonRadiusSqr)
							{
								// This is a floating stick. With radius 50 and the anchor at
								// (0,0), a finger at (80,0) reports direction (80,0) this frame
								// and drags the anchor to (30,0). Next frame the direction is
								// measured from the new anchor.
								_leftAxisFingerDownPosition = t.position - _leftAxisDirection.normalized * _moveButtonRadius;
							}
							// The stick is released only if its finger has ended, been canceled,
							// or is no longer in the touch list.
							remove = false;
						}
						break;
					}
				}
				if (remove)
				{
					_ResetLeftAxis();
				}
			}
			else
			{
				// 检查触摸状态
				for (int i = 0; i < Input.touchCount; ++i)
				{
					Touch t = Input.GetTouch(i);
					if (t.phase == TouchPhase.Began)
					{
						// In town, a stick touch starts only when it is the sole touch on screen.
						// This check and the UI check below return outright, so later touches in
						// this frame are not scanned.
						if (_CheckAxisRegion(t.position))
						{
							Hero leader = Singleton<HeroManager>.Instance.GetHostLeader();
							if (leader != null && leader.IsInTown)
							{
								if (!(Input.touchCount == 1))
								{
									return;
								}	
							}
							if (_IsTouchOverOtherUI(i)) return;	// 如果他是Over,但是不是我们自己的OverUi， 那么结果也是没关联的
							_leftAxisFingerID = t.fingerId;
							_leftAxisFingerDownPosition = t.position;
							_leftAxisHold = true;
							_leftAxisDirection = Vector2.zero;
							_leftAxisTimer.Reset();
						}
					}
				}
			}
		}

		// 1. 检查是不是在UI上面，2. 检查是不是所有的触碰源都不是自己的
		private static bool _IsTouchOverOtherUI(int touchIndex)
		{
			// Passes the touch index to the UI camera lookup. The result is true only when the
			// touch is over a UI object that is not one of the joystick's own game objects.
			UICamera.MouseOrTouch mtc = UICamera.GetExistedTouch(touchIndex);
			if (mtc != null && mtc.isOverUI)
			{
				// 是UI，但是不是我们的ui
				return !CALTAVIA.Game.GUIJoyStick.GameObjects.Contains(mtc.current);
			}
			return false;
		}




		public static void OnGUI(Event current)
		{
			// 三个按键显示
			// 一个区域计算
			float all = Screen.height * 0.25f;
			float axis = Screen.height * 0.125f;
			float halfAxis = Screen.height * 0.0625f;
			float halfButton = Screen.height * 0.03125f;
			if (IsLeftAxisHold())
			{
				Vector2 leftAxisPosition = GetLeftAxisPosition();
				Vector2 dir = GetLeftAxisDirection();
				dir.Normalize();
				Vector2 innerButtonConnerPos = leftAxisPosition + dir * axis;
				// Touch positions count y from the bottom, while GUI rectangles count y from the
				// top, hence Screen.height minus y.
				GUI.Box(new Rect(leftAxisPosition.x - halfButton, Screen.height - leftAxisPosition.y - halfButton, halfAxis, halfAxis), "");
				GUI.Box(new Rect(innerButtonConnerPos.x - halfAxis, Screen.height - innerButtonConnerPos.y - halfAxis, axis, axis), "");
			}
			else
			{
				Vector2 leftAxisPosition = new Vector2(all - halfButton, all + halfButton);
				Vector2 innerButtonConnerPos = new Vector2(all - halfAxis, all + halfAxis);
				GUI.Box(new Rect(leftAxisPosition.x, Screen.height - leftAxisPosition.y, halfAxis, halfAxis), "");
				GUI.Box(new Rect(innerButtonConnerPos.x, Screen.height - innerButtonConnerPos.y, axis, axis), "");
			}
			float xBegin = Screen.width / 12f;
			float yBegin = Screen.height - all;
			GUI.Box(new Rect(xBegin * 7 - axis, yBegin, all, all), "L\n\n\nSkill 7");
			GUI.Box(new Rect(xBegin * 9 - axis, yBegin, all, all), "K\n\n\nSkill 5");
			GUI.Box(new Rect(xBegin * 11 - axis, yBegin, all, all), "J\n\n\nSkill 1,2,3");
			yBegin -= all;
			GUI.Box(new Rect(xBegin * 7 - axis, yBegin, all, all), "O\n\n\nSkill 8");
			GUI.Box(new Rect(xBegin * 9 - axis, yBegin, all, all), "I\n\n\nSkill 6");
			GUI.Box(new Rect(xBegin * 11 - axis, yBegin, all, all), "U\n\n\nSkill 4");
		}

		// 	检查是否点击的是左边框
		public static readonly VirtualJoystickAxisRegionChecker axisRegionChecker = new VirtualJoystickAxisRegionChecker();
		/// <summary>
		/// Returns false when the region check is disabled, so every touch-started stick and swipe
		/// decision depends on EnableAxisRegion(true).
		/// </summary>
		private static bool _CheckAxisRegion(Vector2 touchPosition)
		{
			// 开启区域检查，存在检查器，并且通过检查器检查
			if (!_axisEnabled) return false;
			if (axisRegionChecker != null)
			{
				return axisRegionChecker.CheckAxisRegion(touchPosition);
			}
			else
			{
				return false;
			}
		}

		public static float MoveRadiusInInch = 0.3f;	// 摇杆活动范围
		private static float _moveButtonRadius;
		private static float _moveButtonRadiusSqr;
		private static bool _axisEnabled = false;
		public static void EnableAxisRegion(bool enable) {
			_axisEnabled = enable;
		}
		public static void SetAxisRegion(UIWidget region) {
			if (region != null) {
				CalculateMoveRadius();
			}
            axisRegionChecker.SetAxisRegion(region);
        }
        public static void CalculateMoveRadius() {
			// Converts the inch radius to pixels. At 320 PPI it gives 96 px, and 9216 as the
			// square used by the stick's range test.
			_moveButtonRadius = MoveRadiusInInch * CALTAVIA.Game.UIUtils.PPI;
			_moveButtonRadiusSqr = _moveButtonRadius * _moveButtonRadius;
		}




		// 完全使用键盘做映射
		private static KeyCode[][] _keyboardKeys = {
			new KeyCode[] {KeyCode.J},				//VKB_J,
			new KeyCode[] {KeyCode.K},				//VKB_K,
			new KeyCode[] {KeyCode.L},				//VKB_L,
			new KeyCode[] {KeyCode.LeftShift, KeyCode.RightShift},//VKB_20
			new KeyCode[] {KeyCode.Alpha4, KeyCode.Keypad4 },//VK_7
			null,//VK_8
			new KeyCode[] {KeyCode.Alpha1, KeyCode.Keypad1 },//VK_1,
			new KeyCode[] {KeyCode.Alpha2, KeyCode.Keypad2 },//VK_2,
			new KeyCode[] {KeyCode.Alpha3, KeyCode.Keypad3 },//VK_3,
			new KeyCode[] {KeyCode.U },//VK_T,
		};

		/// <summary>
		/// UI buttons write their state here through the methods below. _TickForUIWindowKeys copies
		/// it into the key arrays on the next Tick, where it takes priority over the keyboard.
		/// </summary>
		private static bool[] _keysHoldButton = new bool[10];// 解决ui按钮点击事件，监听者只能在LateUpdate中处理的问题
		private static bool[] _keysDownButton = new bool[10];
		private static bool[] _keysUpButton = new bool[10];
		public static void InjectUIKeyButton(VirtualJoystickKey key, bool pressed)
		{
			int k = (int)key;
			_keysHoldButton[k] = pressed;
			_keysDownButton[k] = pressed;
			// Releasing leaves the up flag set until ResetUIKeyButton, ClearUIKeyButton or Reset
			// clears it, because Tick never clears these arrays itself.
			_keysUpButton[k] = !pressed;
		}
		/// <summary>
		/// Clears only the one-frame edges. A key that is still pressed keeps reporting hold.
		/// </summary>
		public static void ResetUIKeyButton(VirtualJoystickKey key)
		{
			int k = (int)key;
			_keysDownButton[k] = false;
			_keysUpButton[k] = false;
		}
		public static void ClearUIKeyButton(VirtualJoystickKey key)
		{
			int k = (int)key;
			_keysHoldButton[k] = false;
			_keysDownButton[k] = false;
			_keysUpButton[k] = false;
		}
		private static void _TickForUIWindow(float deltaTime)
		{
			_TickForUIWindowLeftAxis(deltaTime);
			_TickForUIWindowKeys(deltaTime);
		}
		private static void _TickForUIWindowLeftAxis(float deltaTime)
		{
			// 常规检查触摸和摇杆值
			_TickForTouchScreenLeftAxis(deltaTime);
		}
		private static void _TickForUIWindowKeys(float deltaTime) {
			for (int i = 0; i < 10; ++i)
			{
				// While any injected flag is set for a key, the keyboard is ignored for that key.
				if (_keysHoldButton[i] || _keysDownButton[i] || _keysUpButton[i])
				{
					//	内部有一个按钮在按下
					_keysHold[i] = _keysHoldButton[i];
					_keysDown[i] = _keysDownButton[i];
					_keysUp[i] = _keysUpButton[i];
				}
				else{
					// 所有按钮都没有按下
					if (i == 0)
					{
						// Only the first key (J) reports real hold, down and up states from its
						// first mapped key.
						_keysHold[i] = Input.GetKey(_keyboardKeys[i][0]);
						_keysDown[i] = Input.GetKeyDown(_keyboardKeys[i][0]);
						_keysUp[i] = Input.GetKeyUp(_keyboardKeys[i][0]);
					}
					else
					{
						_keysHold[i] = false;
						_keysUp[i] = false;
						_keysDown[i] = false;
						// A null entry in the key table has no keyboard binding and stays fully
						// released.
						if (_keyboardKeys[i] == null) continue;
						for (int j = 0; j < _keyboardKeys[i].Length; ++j)
						{
							// Other keys fire down on the frame a bound key is released, so
							// holding one never repeats.
							if (Input.GetKeyUp(_keyboardKeys[i][j]))
							{
								// 不支持持续点击
								_keysDown[i] = true;
								break;
							}
						}
					}
				}

				// The timer keeps counting while the key is held and on its up frame, and restarts
				// at any other time.
				_keysTimer[i].Increase(deltaTime);
				if (!_keysHold[i] && !_keysUp[i])
				{
					_keysTimer[i].Reset();
				}
			}
		}

		private static bool _slided = false;
		private static Vector3 _slideDirection = Vector3.zero;

		private static Vector2 _leftAxisFingerDownPosition;
		private static int _leftAxisFingerID;
		private static bool _leftAxisHold;
		private static Vector2 _leftAxisDirection;
		/// <summary>
		/// Created with an infinite limit, like the per-key timers, and read back through
		/// GetLeftAxisHoldTime.
		/// </summary>
		private static Counter _leftAxisTimer = new Counter(float.PositiveInfinity);

		private static int[] _keysFingerID = new int[10];
		private static bool[] _keysHold = new bool[10];
		private static bool[] _keysDown = new bool[10];
		private static bool[] _keysUp = new bool[10];
		private static Counter[] _keysTimer = new Counter[10];




		/// <summary>
		/// The key timers must exist before Reset runs, because Reset resets every one of them.
		/// </summary>
		static VirtualJoystick()
		{
			_clickCount = 0;
			_clickEvents = new List<ClickEvent>();
			_clickBeginPoss = new List<Vector3>();
			_clickPositions = new List<Vector3>();
			_holdStills = new List<bool>();
			_isClickDowns = new List<bool>();
			_slideJudgeTime = 0.15f;
			_slideJudgePixel = 30f;
			for (int i = 0; i < 10; ++i)
			{
				_keysTimer[i] = new Counter(float.PositiveInfinity);
			}
			Reset();
		}
		public static bool IsLeftAxisHold()
		{
			return _leftAxisHold;
		}
		public static float GetLeftAxisHoldTime()
		{
			return _leftAxisTimer.Current;
		}
		public static Vector2 GetLeftAxisPosition()
		{
			return _leftAxisFingerDownPosition;
		}
		public static Vector2 GetLeftAxisDirection()
		{
			return _leftAxisDirection;
		}
		public static bool Slide()
		{
			return _slided;
		}
		public static Vector2 GetSliderDirection()
		{
			return _slideDirection;
		}








		public static bool IsAnyKeyHold()
		{
			for (int i = 0; i < _keysHold.Length; ++i)
			{
				if (_keysHold[i]) return true;
			}
			return false;
		}
		public static bool IsKeyHold(VirtualJoystickKey key)
		{
			return _keysHold[(int)key];
		}
		public static float GetKeyHoldTime(VirtualJoystickKey key)
		{
			return _keysTimer[(int)key].Current;
		}
		public static bool IsKeyDown(VirtualJoystickKey key)
		{
			return _keysDown[(int)key];
		}
		public static bool IsKeyUp(VirtualJoystickKey key)
		{
			return _keysUp[(int)key];
		}
		/// <summary>
		/// Returns the stick, swipe, every key and every injected UI button to released. It does
		/// not touch the click lists or the pinch baseline.
		/// </summary>
		public static void Reset() {
			_ResetLeftAxis();
			_ResetSlide();
			_slided = false;
			_slideDirection = Vector2.zero;
			for (int i = 0; i < 10; ++i)
			{
				_keysFingerID[i] = -1;
				_keysHold[i] = false;
				_keysDown[i] = false;
				_keysUp[i] = false;
				_keysHoldButton[i] = false;
				_keysDownButton[i] = false;
				_keysUpButton[i] = false;
				_keysTimer[i].Reset();
			}
		}
		/// <summary>
		/// Order matters. The touch stick claims its finger before the keyboard fallback and before
		/// the swipe scan, which skips the stick's finger. Clicks are refreshed before the swipe
		/// check.
		/// </summary>
		public static void Tick(float deltaTime) {
			_TickForUIWindow(deltaTime);
			if (!_leftAxisHold) _TickForKeyboardLeftAxis(deltaTime);

			_TickForClick();
			_TickForSlide();
		}
	}

	/// <summary>
	/// Holds the stick's touch area as a screen-space rectangle with a center and half-size, built
	/// from an NGUI widget.
	/// </summary>
	public class VirtualJoystickAxisRegionChecker
	{
		private AxisAlignRectangle2D _region;
		public VirtualJoystickAxisRegionChecker() {

		}
		public bool CheckAxisRegion(Vector2 pos)
		{
			return MathUtility.PointInRegion2D(pos, _region);
		}
		public void SetAxisRegion(UIWidget region) {
			
			if (region == null) {
				// Clearing sets the half-size to zero and keeps the old center.
				_region.halfSize = Vector2.zero;
			} else {
				Camera cam = UICamera.FindCameraForLayer(region.gameObject.layer).GetComponent<Camera>();
				Vector3[] conners = region.worldCorners;
				// The center is the screen projection of the midpoint between corners 0 and 2. The
				// half-size is corner 2's projection minus that center.
				Vector3 mid = cam.WorldToScreenPoint(Vector3.Lerp(conners[0], conners[2], 0.5f));
				Vector3 upLeft = cam.WorldToScreenPoint(conners[2]);
				_region.center = (Vector2)mid;
				_region.halfSize = (Vector2)(upLeft - mid);
			}
			
		}
	}
}
