/*
 * A singleton facade that forwards scene loading, unloading and lighting changes to the
 * IFightSceneSystem given to Setup. Every call needs Setup to have run first.
 */
using UnityEngine;
using Client;
using Unique;
using CALTAVIA.Fight;

namespace CALTAVIA.Fight
{
	public class FightSceneManager : Singleton<FightSceneManager>
	{
		private IFightSceneSystem system;

		public void Setup( IFightSceneSystem system )
		{
			this.system = system;
		}

		public void LoadMainScene( Stage stage )
		{
			system.LoadMainScene( stage );
		}

		public void UnloadAll()
		{
			system.UnloadAll();
		}

		public void SetCurSceneLightData( int index , float tweenTime )
		{
			system.SetCurSceneLightData( index, tweenTime );
		}
	}
}
