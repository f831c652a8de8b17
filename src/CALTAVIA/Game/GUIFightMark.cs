/*
 * Places a marker over a target in screen space and hides it when the target is inactive or
 * farther from the host leader than a set distance. SetTarget binds the target and picks the
 * monster or gadget look, LateTick must run every frame, and Recycle clears the follower.
 */
using Client;
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 战场标记，可以显示在任何单位之上
    /// </summary>
    public class GUIFightMark : MonoBehaviour
    {
        TransformFollower2D _follower = new TransformFollower2D();

		private ITransformObject _target;
		/// <summary>
		/// Kept squared so LateTick can compare squared distances without a square root: a
		/// showDistance of 10 keeps the mark visible inside 100.
		/// </summary>
		private float _showDistanceSqr;

        public GameObject   monster;
        public GameObject   gadget;

        public void SetTarget(ITransformObject target, Vector3 offset, float showDistance, bool showMark1)
        {
			_target = target;

			_showDistanceSqr = showDistance * showDistance;

			_follower.Init(base.transform, target, offset, false, 1f, 0.5f);
            
            monster.SetActive(showMark1);
            gadget.SetActive(!showMark1);
        }

		public void Recycle()
		{
			_follower.Clear();
		}

		public void LateTick()
		{
			// An inactive target hides the mark; active targets are shown or hidden by distance.
			bool showMark = _target.GetActive();

			if (showMark)
			{
				showMark = (Singleton<Client.Character.HeroManager>.Instance.GetHostLeader().Position - _target.GetPosition()).sqrMagnitude < _showDistanceSqr;

				base.gameObject.SetActive(showMark);

				if (showMark)
				{
					_follower.LateTick();
				}
			}
			else
			{
				base.gameObject.SetActive(false);
			}
			
		}
    }
}
