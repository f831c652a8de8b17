/*
 * Draws the current navigation mesh and the path of each moving agent, either after the camera
 * renders or as scene gizmos. Start subscribes four handlers to NavigationMan events that set or
 * clear the mesh and add or remove agents, and OnDestroy removes the same four. Nothing is drawn
 * until a mesh has been set.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.FFFight;
using CALTAVIA;

namespace CALTAVIA.Navigation
{
    public class NavimeshCameraRenderer : MonoBehaviour
    {
        public bool showInGizmo;
        public bool showInScene;

        /// <summary>
        /// Agents are added when a move starts and removed when it ends. List.Add does not check
        /// for duplicates, so an agent reported twice is stored twice.
        /// </summary>
        private readonly List<NavigationAgent> agents = new List<NavigationAgent>();
        private INavimesh navimesh;

        public void Start()
        {
            Singleton<NavigationMan>.Instance.OnMeshSetted += SetNavimesh;
            Singleton<NavigationMan>.Instance.OnMeshCleared += ClearNavimesh;
            Singleton<NavigationMan>.Instance.OnMoveStarted += AddAgent;
            Singleton<NavigationMan>.Instance.OnMoveEnded += RemoveAgent;
        }

        void OnDestroy()
        {
            Singleton<NavigationMan>.Instance.OnMeshSetted -= SetNavimesh;
            Singleton<NavigationMan>.Instance.OnMeshCleared -= ClearNavimesh;
            Singleton<NavigationMan>.Instance.OnMoveStarted -= AddAgent;
            Singleton<NavigationMan>.Instance.OnMoveEnded -= RemoveAgent;
        }

        public void AddAgent(NavigationAgent agent)
        {
            agents.Add(agent);
        }

        public void RemoveAgent(NavigationAgent agent)
        {
            agents.Remove(agent);
        }

        public void SetNavimesh(INavimesh navimesh)
        {
            this.navimesh = navimesh;
        }

        /// <summary>
        /// Clearing the mesh also drops every tracked agent, so their paths stop being drawn.
        /// </summary>
        public void ClearNavimesh()
        {
            navimesh = null;
            agents.Clear();
        }

        /// <summary>
        /// Unity calls OnPostRender only on a GameObject that has a Camera, so showInScene has an
        /// effect only there.
        /// </summary>
        protected void OnPostRender()
        {
            if (showInScene)
            {
                DrawMeshAndPath();
            }
        }

        void OnDrawGizmos()
        {
            if (showInGizmo)
            {
                DrawMeshAndPath();
            }
        }

        private void DrawMeshAndPath()
        {
            if (navimesh != null)
            {
                navimesh.PrepareRender();
                navimesh.RenderNaviMesh();

                // A single list is reused for each agent and refilled with the agent's path
                // converted to dtVector3.
                var tempPath = new List<detour.dtVector3>();
                foreach (var agent in agents)
                {
                    tempPath.Clear();
                    var path = agent.GetPath();
                    for (int i = 0; i < path.Count; i++)
                    {
                        tempPath.Add((detour.dtVector3)path[i]);
                    }

                    // For each agent with a non-empty path, a step is drawn from its position to
                    // the last path point, and then the whole path is drawn.
                    if (path != null && path.Count > 0)
                    {
                        navimesh.RenderPathStep((detour.dtVector3)agent.GetPosition(), (detour.dtVector3)path[path.Count - 1]);
                        navimesh.RenderPath(tempPath);
                    }
                }
            }
        }
    }
}
