using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.FFFight
{
    /// <summary>
    /// Walks one unit along a path from NavigationMan: Alloc plans the path, MoveStep advances
    /// along it, UpdateTargetPos replans when the target moves (or when forced).
    /// </summary>
    public class NavigationAgent
    {
        public struct Policy
        {
            public struct CapsuleCastParams
            {
                public float height;
                public float radius;
                public int mask;
            }

            /// <summary>The target may move, so a changed target position replans the path.</summary>
            public bool targetIsDynamic;
            /// <summary>The agent is complete once this close to the target.</summary>
            public float stopDistance;
            /// <summary>Go straight at the target when a capsule cast finds nothing in the way.</summary>
            public bool capsulecastFirst;
            public CapsuleCastParams capsulecastParams;
        }

        public static readonly Policy PolicyMoveToStaticPosition = new Policy { targetIsDynamic = false, stopDistance = 0.1f };
        public static readonly Policy PolicyMoveToLiveUnit = new Policy { targetIsDynamic = true, stopDistance = 0.1f };
        public static readonly Policy PolicyMoveNearLiveUnit = new Policy { targetIsDynamic = true, stopDistance = 1f };

        private Policy _policy;
        private FFVector3 _position;
        private FFVector3 _target;
        private List<FFVector3> _path = new List<FFVector3>();
        private bool _complete;

        public static NavigationAgent Alloc(FFVector3 from, FFVector3 to, Policy policy)
        {
            var agent = new NavigationAgent();
            agent._policy = policy;
            agent._position = from;
            agent._Plan(to);
            Singleton<NavigationMan>.Instance.NotifyMoveStarted(agent);
            return agent;
        }

        public static void DeallocAndSetNull(ref NavigationAgent agent)
        {
            if (agent == null) return;
            Singleton<NavigationMan>.Instance.NotifyMoveEnded(agent);
            agent._path.Clear();
            agent = null;
        }

        public FFVector3 GetPosition() { return _position; }

        public FFVector3 GetTarget() { return _target; }

        /// <summary>The points still ahead of the agent, the target last.</summary>
        public List<FFVector3> GetPath() { return _path; }

        public bool IsComplete() { return _complete; }

        public void OnMoved(FFVector3 position)
        {
            _position = position;
        }

        public void UpdateTargetPos(float deltaTime, FFVector3 target, bool force)
        {
            if (force || (_policy.targetIsDynamic && target != _target))
                _Plan(target);
        }

        /// <summary>
        /// Moves the agent up to distance along its path and returns where it got to.
        /// </summary>
        public FFVector3 MoveStep(float distance)
        {
            while (_path.Count > 0 && distance > 0f)
            {
                FFVector3 next = _path[0];
                float left = FFVector3.Distance(_position, next);
                if (left > distance)
                {
                    _position = _position + (next - _position) * (distance / left);
                    break;
                }
                _position = next;
                distance -= left;
                _path.RemoveAt(0);
            }
            if (_path.Count == 0 || FFVector3.Distance(_position, _target) <= _policy.stopDistance)
                _complete = true;
            return _position;
        }

        private void _Plan(FFVector3 target)
        {
            _target = target;
            _complete = false;
            if (_policy.capsulecastFirst)
            {
                var p = _policy.capsulecastParams;
                Vector3 from = _position;
                Vector3 dir = target - _position;
                RaycastHit hit;
                if (!Physics.CapsuleCast(from + Vector3.up * p.radius, from + Vector3.up * (p.height - p.radius), p.radius, dir.normalized, out hit, dir.magnitude, p.mask))
                {
                    _path.Clear();
                    _path.Add(target);
                    return;
                }
            }
            Singleton<NavigationMan>.Instance.GetPath(_position, target, ref _path);
        }
    }
}
