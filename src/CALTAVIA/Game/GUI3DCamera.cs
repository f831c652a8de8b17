/*
 * Pans the scene camera while pointer 0 drags and keeps it gliding after release. Position is held
 * as two ratios along the camera's flattened right and forward axes. A ratio from 0 to 1 spans
 * xAxisRange or yAxisRange from the start point, and up to springRange of overshoot is allowed
 * past either end. Each frame Update refreshes the force factors, then follows the drag, turns the
 * last drag step into speed on release, or lets CalcSpeed coast, slow and spring back inside the
 * bounds. Move applies every change through SmartCamera.
 */
using Unique;
using UnityEngine;
using Unique.Cameras;

namespace CALTAVIA.Game
{
	/// <summary>
	/// 游戏3D 镜头类
	/// </summary>
	public class GUI3DCamera : GUI3DObject
	{
		/// <summary>
		/// 横轴向最大距离
		/// </summary>
		public float xAxisRange = 20f;
		/// <summary>
		/// 纵轴向最大距离
		/// </summary>
		public float yAxisRange = 20f;
		/// <summary>
		/// 减速度
		/// </summary>
		public float slowAccelerate = 5f;
		/// <summary>
		/// 移动系数
		/// </summary>
		public float ppi = 0.02f;
		/// <summary>
		/// 加速度
		/// </summary>
		public float accelerate = 10f;
		/// <summary>
		/// 弹性范围系数
		/// </summary>
		public float springRange = 0.1f;
		/// <summary>
		/// 弹性加速度
		/// </summary>
		public float springAccelerate = 50f;
		/// <summary>
		/// 强制横向
		/// </summary>
		public bool forceHorizontal = false;
		/// <summary>
		/// 强制纵向
		/// </summary>
		public bool forceVertical = false;

		/// <summary>
		/// 游戏3d摄像机
		/// </summary>
		public Camera camera3d;
		private GameObject cameraObject;
		private Transform cameraTransform;
		
		/// <summary>
		/// 鼠标坐标
		/// </summary>
		private Vector3 mousePosition;
		/// <summary>
		/// 初始点
		/// </summary>
		private Vector3 startPosition;
		/// <summary>
		/// 横轴向方向
		/// </summary>
		private Vector3 xAxisDir;
		/// <summary>
		/// 纵轴向方向
		/// </summary>
		private Vector3 yAxisDir;
		/// <summary>
		/// 轴向系数
		/// </summary>
		private float xAxisRatio;
		private float yAxisRatio;
		/// <summary>
		/// 轴向速度
		/// </summary>
		private float xAxisSpeed;
		private float yAxisSpeed;
		/// <summary>
		/// 弹性系数
		/// </summary>
		private float xAxisForce;
		private float yAxisForce;
		/// <summary>
		/// 弹性限速
		/// </summary>
		private float springMaxSpeed;

		private void Awake()
		{
			cameraObject = camera3d.gameObject;
			cameraTransform = cameraObject.transform;

			// Anchor for all movement, taken once in Awake; Move and ResetCamera place the camera
			// relative to it.
			startPosition = cameraTransform.position;

			ResetCamera();

			// Caps speed while outside the bounds, so spring-back runs no faster than
			// slowAccelerate.
			springMaxSpeed = slowAccelerate;
		}

		private void Update()
		{
			// Runs before input handling, so drags and release impulses use the force left by the
			// previous frame's position.
			CalcForce();

			if (VirtualJoystick.ClickBegin(0))
			{
				// Stores the starting pointer so the first holding frame measures from here, and
				// clears speed so a grab stops any glide.
				mousePosition = VirtualJoystick.GetClickPosition(0);
				xAxisSpeed = 0;
				yAxisSpeed = 0;
			}
			else if (VirtualJoystick.ClickHolding(0))
			{
				//清空速度
				xAxisSpeed = 0;
				yAxisSpeed = 0;
				//移动位置
				Vector3 mouseOffset = GetMouseOffset();
				float x, y;
				GetMoveOffset(mouseOffset, out x, out y);
				Move(x, y);
			}
			else if (VirtualJoystick.ClickEnd(0) || VirtualJoystick.ClickCanceled(0))
			{
				//加速度
				Vector3 mouseOffset = GetMouseOffset();
				// Only the offset since the previous frame reaches Accelerate, so the glide
				// follows the last step of the drag.
				Accelerate(mouseOffset);
			}
			else
			{
				CalcSpeed();
			}
		}
		/// <summary>
		/// 计算速度
		/// </summary>
		private void CalcSpeed()
		{
			//帧时间最大限制33.33毫秒，避免丢帧太多数值跳动
			float deltaTime = Mathf.Min(Time.deltaTime, 0.033333f);

			// Speed is in world units per second, and dividing by the range turns it into a ratio
			// step; a speed of 2 over a range of 20 moves 0.1 per second.
			Move(xAxisSpeed / xAxisRange * deltaTime, yAxisSpeed / yAxisRange * deltaTime);

			//减速
			if (xAxisSpeed > 0f)
			{
				// Speed decays toward zero without crossing it; with slowAccelerate 5, a speed of
				// 2 stops after 0.4 seconds.
				xAxisSpeed -= slowAccelerate * deltaTime;
				xAxisSpeed = Mathf.Max(0f, xAxisSpeed);
			}
			else if (xAxisSpeed < 0f)
			{
				xAxisSpeed += slowAccelerate * deltaTime;
				xAxisSpeed = Mathf.Min(0f, xAxisSpeed);
			}
			if (yAxisSpeed > 0f)
			{
				yAxisSpeed -= slowAccelerate * deltaTime;
				yAxisSpeed = Mathf.Max(0f, yAxisSpeed);
			}
			else if (yAxisSpeed < 0f)
			{
				yAxisSpeed += slowAccelerate * deltaTime;
				yAxisSpeed = Mathf.Min(0f, yAxisSpeed);
			}
			//弹性效果
			if (xAxisRatio > 0.999999f)
			{
				// Past the upper end, speed is capped at springMaxSpeed and pushed back by
				// springAccelerate per second, pulling the ratio toward 1. The small thresholds
				// absorb float error at the edges.
				xAxisSpeed = Mathf.Min(springMaxSpeed, xAxisSpeed);
				xAxisSpeed -= springAccelerate * deltaTime;
				xAxisSpeed = Mathf.Max(-springMaxSpeed, xAxisSpeed);
			}
			else if (xAxisRatio < -1e-06f)
			{
				xAxisSpeed = Mathf.Max(-springMaxSpeed, xAxisSpeed);
				xAxisSpeed += springAccelerate * deltaTime;
				xAxisSpeed = Mathf.Min(springMaxSpeed, xAxisSpeed);
			}
			if (yAxisRatio > 0.999999f)
			{
				yAxisSpeed = Mathf.Min(springMaxSpeed, yAxisSpeed);
				yAxisSpeed -= springAccelerate * deltaTime;
				yAxisSpeed = Mathf.Max(-springMaxSpeed, yAxisSpeed);
			}
			else if (yAxisRatio < -1e-06f)
			{
				yAxisSpeed = Mathf.Max(-springMaxSpeed, yAxisSpeed);
				yAxisSpeed += springAccelerate * deltaTime;
				yAxisSpeed = Mathf.Min(springMaxSpeed, yAxisSpeed);
			}
		}
		/// <summary>
		/// 计算受力系数
		/// </summary>
		private void CalcForce()
		{
			//force
			if (xAxisRatio > 0.999999f)
			{
				// Force is 1 inside the bounds and falls linearly to 0 across the overshoot zone.
				// With springRange 0.1, a ratio of 1.05 gives 0.5, so pushes past the edge get
				// weaker.
				xAxisForce = Mathf.Clamp01(1f - (xAxisRatio - 1f) / springRange);
			}
			else if (xAxisRatio < -1e-06f)
			{
				xAxisForce = Mathf.Clamp01(1f - (0f - xAxisRatio) / springRange);
			}
			else
			{
				xAxisForce = 1f;
			}

			if (yAxisRatio > 0.999999f)
			{
				yAxisForce = Mathf.Clamp01(1f - (yAxisRatio - 1f) / springRange);
			}
			else if (yAxisRatio < -1e-06f)
			{
				yAxisForce = Mathf.Clamp01(1f - (0f - yAxisRatio) / springRange);
			}
			else
			{
				yAxisForce = 1f;
			}
		}
		/// <summary>
		/// 获得鼠标偏移量
		/// </summary>
		/// <returns></returns>
		private Vector3 GetMouseOffset()
		{
			Vector3 pos = VirtualJoystick.GetClickPosition(0);
			Vector3 offset = pos - mousePosition;

			if (forceHorizontal)
			{
				// forceHorizontal drops x movement and forceVertical drops y movement;
				// mousePosition still advances, so the next offset starts from here.
				offset.x = 0;
			}
			if (forceVertical)
			{
				offset.y = 0;
			}

			mousePosition = pos;

			return offset;
		}
		/// <summary>
		/// 加速
		/// </summary>
		/// <param name="v"></param>
		private void Accelerate(Vector3 v)
		{
			// The sign is negative, so dragging one way moves the camera the other. A 10 pixel
			// step with ppi 0.02, full force and accelerate 10 adds -2 to the speed.
			xAxisSpeed += -v.x * ppi * xAxisForce * accelerate;
			yAxisSpeed += -v.y * ppi * yAxisForce * accelerate;	
		}
		/// <summary>
		/// 获得移动量
		/// </summary>
		/// <param name="mouseOffset"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		private void GetMoveOffset(Vector3 mouseOffset, out float x, out float y)
		{
			// A 100 pixel step with ppi 0.02, full force and range 20 gives -0.1, which Move turns
			// into 2 world units.
			x = -mouseOffset.x * ppi * xAxisForce / xAxisRange;
			y = -mouseOffset.y * ppi * yAxisForce / yAxisRange;
		}
		/// <summary>
		/// 移动镜头
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		private void Move(float x, float y)
		{
			xAxisRatio += x;
			yAxisRatio += y;

			float range = 1f + springRange;
			float rangeF = -springRange;
			// Reaching the hard limit stops motion on that axis before the ratio is clamped into
			// the overshoot zone.
			if (xAxisRatio >= range || xAxisRatio <= rangeF)
			{
				xAxisSpeed = 0f;
			}
			if (yAxisRatio >= range || yAxisRatio <= rangeF)
			{
				yAxisSpeed = 0f;
			}

			xAxisRatio = Mathf.Clamp(xAxisRatio, -springRange, 1f + springRange);
			yAxisRatio = Mathf.Clamp(yAxisRatio, -springRange, 1f + springRange);

			SmartCamera.Instance.SetPosition(this.startPosition + xAxisRatio * xAxisRange * xAxisDir + yAxisRatio*yAxisRange*yAxisDir);
		}
		/// <summary>
		/// 重置镜头
		/// </summary>
		public void ResetCamera()
		{
			// The axes come from the camera's current rotation with the vertical part removed and
			// the remaining length kept.
			xAxisDir = cameraTransform.rotation * Vector3.right;
			xAxisDir.y = 0;
			yAxisDir = cameraTransform.rotation * Vector3.forward;
			yAxisDir.y = 0;

			xAxisRatio = 0f;
			yAxisRatio = 0f;
			yAxisSpeed = 0;
			xAxisSpeed = 0;
			xAxisForce = 1;
			yAxisForce = 1;

			SmartCamera.Instance.SetPosition(this.startPosition);
		}
	}
}
