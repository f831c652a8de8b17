/*
 * A singleton facade over the IStageCollisionSystem passed to Setup. It covers agent creation and
 * destruction, scene boundary setup, layer collision rules, and ray, sphere and capsule casts.
 * Only CreateAgent and DestroyAgent tolerate a missing system; every other method calls it
 * directly and needs Setup first.
 */
using UnityEngine;
using Metadata;
using Unique;

namespace CALTAVIA.Fight
{
	public class StageCollisionManager : Singleton<StageCollisionManager>
	{
		private IStageCollisionSystem currentSystem;

		public void Setup(IStageCollisionSystem system) { currentSystem = system; }
		
		public IStageCollisionAgent CreateAgent()
		{
			// Without a system no agent can be made, so null is returned.
			if (currentSystem == null)
				return null;

			return currentSystem.CreateAgent();
		}

		public void DestroyAgent(IStageCollisionAgent agent)
		{
			if ( agent != null && currentSystem != null )
				currentSystem.DestroyAgent( agent );
		}

		public void DestroyAllAgents()
		{
			currentSystem.Clear();
		}

		public void SetupSceneBoundary(Metadata.SceneBoundary boundary)
		{ 
			// A null boundary is ignored and the system is not called.
			if(boundary != null)
			{
				currentSystem.SetupSceneBoundary(boundary); 
			}
		}
		
		public void ClearScene()
		{ 
			currentSystem.ClearScene(); 
		}
		
		public void SetLayerCollision(int layer1, int layer2, bool willCollide)
		{ 
			currentSystem.SetLayerCollision(layer1, layer2, willCollide); 
		}
		
		public bool GetLayerCollision(int layer1, int layer2)
		{ 
			return currentSystem.GetLayerCollision(layer1, layer2); 
		}

		/// <summary>
		/// Casts default to an unlimited distance and a layer mask of 1, and the hit result comes
		/// back through the out parameter from the current system.
		/// </summary>
		public bool Raycast(FFVector3 origin, FFVector3 direction, out FFRaycastHit hit, float maxDistance = float.MaxValue, int layerMask = 1)
		{
			return currentSystem.Raycast ( origin, direction, out hit, maxDistance, layerMask );
		}

		public bool CapsuleCast( FFVector3 bottom, float height, float radius, FFVector3 direction, 
			out FFRaycastHit hitInfo, float maxDistance=float.MaxValue, int layerMask= 1)
		{
			return currentSystem.CapsuleCast ( bottom, height, radius, direction, out hitInfo, maxDistance, layerMask );
		}
		public bool SphereCast(FFVector3 origin, float radius, FFVector3 direction, out FFRaycastHit hitInfo, 
			float maxDistance=float.MaxValue, int layerMask= 1)
		{
			return currentSystem.SphereCast ( origin, radius, direction, out hitInfo, maxDistance, layerMask );
		}
	}
}
