/*
 * A singleton IFightSceneSystem whose scene loading, unloading and lighting changes do nothing, so
 * FightSceneManager can be set up without any scene.
 */
using UnityEngine;
using Unique;
using Client;

namespace CALTAVIA.Fight
{
	public class EmptySceneSystem : Singleton<EmptySceneSystem> , IFightSceneSystem
    {
		public void LoadMainScene( Stage stage )
		{
		}

		public void UnloadAll()
		{
		}

		public void SetCurSceneLightData ( int index , float tweenTime )
		{
		}


    }
}
