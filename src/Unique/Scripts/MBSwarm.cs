/*
 * Bobs its object up and down along a sine wave and spawns bird prefab instances around it. Start
 * picks a random phase, records the starting offset, and instantiates birdCount children at random
 * points within swarmRadius. Each Update applies only the change in the sine offset, so the object
 * bobs around wherever it was placed.
 */
using UnityEngine;

namespace Unique.Scripts
{
	/// <summary>
	/// 注意: 场景Inspector上的MBSwarm组件 不要影响到它下层Instance化出来的物体.
	/// 这样子才能正确处理从Prefab生成的物体.
	/// </summary>
	public class MBSwarm : MonoBehaviour
	{
		public GameObject birdPrefab;

		public int birdCount = 5;

		public float swarmRadius = 6;

		public float amplitude = 1;

		public float speed = 1;

		private Transform _transform;

		private float _angle;

		private Vector3 _lastPosition;  // Unit position here.

		private GameObject[] _birds;

		private void Start()
		{
			_transform = transform;
			_angle = Random.Range(0f, 360f);
			_lastPosition = _GetNewPosition();
			_GenerateBirds();
		}

		/// <summary>
		/// 生成 prefab这些可飞动的物体.
		/// </summary>
		private void _GenerateBirds()
		{
			if (birdCount > 0)
			{
				_birds = new GameObject[birdCount];
				for (int i = 0; i < birdCount; ++i)
				{
					var obj = Instantiate(birdPrefab);
					if (null != obj)
					{
						var objTransform = obj.transform;
						objTransform.parent = _transform;
						// The local position is set after parenting, so the random point is
						// relative to the swarm.
						objTransform.localPosition = Random.insideUnitSphere * swarmRadius;
						_birds[i] = obj;
					}
				}
			}
		}

		/// <summary>
		/// 把生成的Instance删除.
		/// </summary>
		private void Destroy()
		{
			if (null != _birds)
			{
				for (int i = 0; i < _birds.Length; ++i)
				{
					Destroy(_birds[i]);
				}
				_birds = null;
			}
		}

		private void Update()
		{
			var currentPosition = _GetNewPosition();
			// Adding the difference instead of setting y keeps movement that comes from elsewhere;
			// for example, offsets of 0.5 and then 0.7 move the object up by 0.2.
			_transform.position = _transform.position + (currentPosition - _lastPosition);
			_lastPosition = currentPosition;
			// The phase advances by speed degrees per second.
			_angle = Mathf.MoveTowardsAngle(_angle, _angle + speed * Time.deltaTime, speed * Time.deltaTime);
		}

		/// <summary>
		/// 根据角度【返回】波浪线上的点.
		/// </summary>
		/// <returns>The new position.</returns>
		private Vector3 _GetNewPosition()
		{
			var position = new Vector3(0, Mathf.Sin(_angle * Mathf.Deg2Rad) * amplitude);  // 如何让Unit y值下有波浪.
			return position;
		}
	}
}
