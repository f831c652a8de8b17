/*
 * Adapts Unity physics to the stage collision interface. Agents are created and tracked in a set
 * so they can be destroyed singly or all at once. Layer-pair collision flags pass to Physics with
 * the boolean inverted. Ray, capsule and sphere casts turn FF vectors into Unity queries and copy
 * each RaycastHit into an FFRaycastHit. Scene boundary setup and scene clearing do nothing here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

using Metadata;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Unique;
using Unique.Cameras;

using Client.Character;
using Client.StageUnits;
using Unique.StageUnits;


namespace CALTAVIA.Fight
{
    /// <summary>
    /// 战斗场景碰撞系统
    /// </summary>
    public class UnityStageCollisionSystem : IStageCollisionSystem
    {
        /// <summary>
        /// Every agent handed out by CreateAgent; membership here decides whether DestroyAgent
        /// acts, and Clear destroys all of them.
        /// </summary>
        private readonly HashSet<UnityCollisionAgent> agents = new HashSet<UnityCollisionAgent>();

        #region IStageCollisionSystem 接口实现

        public IStageCollisionAgent CreateAgent()
        {
            UnityCollisionAgent agent = new UnityCollisionAgent();
            agents.Add(agent);
            return agent;
        }

        public void DestroyAgent(IStageCollisionAgent agent)
        {
            var unityAgent = agent as UnityCollisionAgent;
            // Agents of another implementation, or ones already destroyed or cleared, are skipped,
            // so destroying the same agent twice calls Destroy only once.
            if (unityAgent != null && agents.Contains(unityAgent))
            {
                agents.Remove(unityAgent);
                unityAgent.Destroy();
            }
        }

        public void Clear()
        {
            LogMan.Log("UnityStageCollisionSystem Clear");
            foreach (var agent in agents)
            {
                agent.Destroy();
            }
            agents.Clear();
        }

        public void SetLayerCollision(int layer1, int layer2, bool willCollide)
        {
            // Unity stores an "ignore" flag per layer pair, so willCollide is negated: willCollide
            // true clears the ignore flag, false sets it.
            Physics.IgnoreLayerCollision(layer1, layer2, !willCollide);
        }

        public bool GetLayerCollision(int layer1, int layer2)
        {
            // Negated back, so this reports true when the pair is not ignored.
            return !Physics.GetIgnoreLayerCollision(layer1, layer2);
        }

        public bool Raycast(FFVector3 origin, FFVector3 direction, out FFRaycastHit hitInfo, float maxDistance = float.MaxValue, int layerMask = 1)
        {
            RaycastHit unityRaycastHit;
            bool ret = Physics.Raycast(origin, direction, out unityRaycastHit, maxDistance, layerMask);

            // Point, normal and distance are copied whether or not anything was hit, so they only
            // mean something when ret is true.
            hitInfo = new FFRaycastHit
            {
                point = unityRaycastHit.point,
                normal = unityRaycastHit.normal,
                distance = unityRaycastHit.distance,
            };

            // colliderLayer is filled only when a collider was hit; otherwise it keeps its default
            // value.
            if (unityRaycastHit.collider != null)
                hitInfo.colliderLayer = unityRaycastHit.collider.gameObject.layer;
            
            // 附加碰撞大小信息方便表现
            if (unityRaycastHit.collider is BoxCollider)
            {
                BoxCollider box = unityRaycastHit.collider as BoxCollider;
                // World-space box size is the local size scaled per axis by lossyScale, e.g. size
                // (1,2,1) under lossyScale (2,2,2) gives (2,4,2).
                hitInfo.boxColliderSize = new Vector3(box.size.x * box.gameObject.transform.lossyScale.x, box.size.y * box.gameObject.transform.lossyScale.y, box.size.z * box.gameObject.transform.lossyScale.z);
            }

            return ret;
        }

        public bool CapsuleCast(FFVector3 bottom, float height, float radius, FFVector3 direction, out FFRaycastHit hitInfo, float maxDistance = float.MaxValue, int layerMask = 1)
        {
            RaycastHit unityRaycastHit;
            // The capsule stands vertically along world up; bottom and bottom + up*height are
            // passed as Unity's two sphere centres, so with bottom (0,0,0), height 2 and radius
            // 0.5 the shape spans y from -0.5 to 2.5.
            bool ret = Physics.CapsuleCast(bottom, bottom + (FFVector3.up * height), radius, direction, out unityRaycastHit, maxDistance, layerMask);

            hitInfo = new FFRaycastHit
            {
                point = unityRaycastHit.point,
                normal = unityRaycastHit.normal,
                distance = unityRaycastHit.distance
            };

            if (unityRaycastHit.collider != null)
                hitInfo.colliderLayer = unityRaycastHit.collider.gameObject.layer;

            return ret;
        }

        public bool SphereCast(FFVector3 origin, float radius, FFVector3 direction, out FFRaycastHit hitInfo, float maxDistance = float.MaxValue, int layerMask = 1)
        {
            RaycastHit unityRaycastHit;
            // Unlike Raycast, no boxColliderSize is attached to sphere or capsule hits.
            bool ret = Physics.SphereCast(origin, radius, direction, out unityRaycastHit, maxDistance, layerMask);

            hitInfo = new FFRaycastHit
            {
                point = unityRaycastHit.point,
                normal = unityRaycastHit.normal,
                distance = unityRaycastHit.distance
            };

            if (unityRaycastHit.collider != null)
                hitInfo.colliderLayer = unityRaycastHit.collider.gameObject.layer;

            return ret;
        }

        public void SetupSceneBoundary(SceneBoundary area)
        {
        }

        public void ClearScene()
        {
        }

        #endregion
    }
}
