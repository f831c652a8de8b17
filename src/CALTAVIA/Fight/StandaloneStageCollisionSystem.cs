/*
 * Implements the stage collision interface by forwarding to the FFCollisionWorld and
 * StageCollisionLayerMan singletons. It keeps one reusable StandaloneSceneBoundary and the set of
 * agents it has created. The boundary is meant to be set up while no agents exist, after which
 * each agent's collider is registered with the world on creation and unregistered on destruction.
 * SphereCast is answered by the world's 2D Circlecast in the x/z plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Metadata;
using Client;

namespace CALTAVIA.Fight
{
    public class StandaloneStageCollisionSystem : IStageCollisionSystem
    {
        #region INTERFACES
        /// <summary>
        /// area.halfSize becomes the boundary's size, which the world treats as half-extents. The
        /// same boundary object is reinitialized and handed to the world each time.
        /// </summary>
        public void SetupSceneBoundary(SceneBoundary area)
        {
            Global.Assert(agents.Count == 0);
            boundary.InitBoundary(area.type, area.center, area.halfSize, area.height);
            FFCollisionWorld.Instance.SetupScene(boundary);
        }

        public void ClearScene()
        {
            // Resetting to None and zero size makes the boundary contain nothing until it is set
            // up again.
            boundary.InitBoundary(SceneBoundaryType.None, FFVector2.zero, FFVector2.zero, 0);
            FFCollisionWorld.Instance.ClearScene();
        }

        public IStageCollisionAgent CreateAgent()
        {
            FFCollisionAgent agent = new FFCollisionAgent(boundary);
            agents.Add(agent);
            FFCollisionWorld.Instance.AddCollider(agent.Collider);
            return agent;
        }

        /// <summary>
        /// Only agents created by this system are removed; any other IStageCollisionAgent is
        /// ignored.
        /// </summary>
        public void DestroyAgent(IStageCollisionAgent agent)
        {
            var ffAgent = agent as FFCollisionAgent;
            if (ffAgent != null && agents.Contains(ffAgent))
            {
                agents.Remove(ffAgent);
                FFCollisionWorld.Instance.RemoveCollider(ffAgent.Collider);
            }
        }

        /// <summary>
        /// Empties only the agent set. Their colliders stay registered in FFCollisionWorld until
        /// its own Clear or RemoveCollider.
        /// </summary>
        public void Clear()
        {
            agents.Clear();
        }

        public void SetLayerCollision(int layer1, int layer2, bool willCollide)
        {
            StageCollisionLayerMan.Instance.SetLayerCollision(layer1, layer2, willCollide);
        }

        public bool GetLayerCollision(int layer1, int layer2)
        {
            return StageCollisionLayerMan.Instance.GetLayerCollision(layer1, layer2);
        }

        public bool Raycast(FFVector3 origin, FFVector3 direction, out FFRaycastHit hitInfo, float maxDistance = float.MaxValue, int layerMask = 1)
        {
            return FFCollisionWorld.Instance.Raycast(origin, direction, out hitInfo, maxDistance, layerMask: layerMask);
        }

        public bool CapsuleCast(FFVector3 bottom, float height, float radius, 
                                FFVector3 direction, out FFRaycastHit hitInfo, 
                                float maxDistance = float.MaxValue, int layerMask = 1)
        {
            return FFCollisionWorld.Instance.CapsuleCast(bottom, height, radius, direction, 
                                                         out hitInfo, 
                                                         maxDistance, 
                                                         layerMask);
        }

        /// <summary>
        /// The sphere is swept as a circle of the same radius in the x/z plane.
        /// </summary>
        public bool SphereCast(FFVector3 origin, float radius, FFVector3 direction, 
                               out FFRaycastHit hitInfo, float maxDistance = float.MaxValue, 
                               int layerMask = 1)
        {
            return FFCollisionWorld.Instance.Circlecast(origin, radius, direction, 
                                                        out hitInfo, 
                                                        maxDistance, 
                                                        layerMask);
        }

        #endregion

        private readonly System.Collections.Generic.HashSet<FFCollisionAgent> agents = new System.Collections.Generic.HashSet<FFCollisionAgent>();
        private readonly StandaloneSceneBoundary boundary = new StandaloneSceneBoundary();
    }
}
