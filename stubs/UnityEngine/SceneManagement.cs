// Stands in for the Unity engine: scenes. The player has one scene, every object it creates; it is never unloaded.
namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		public GameObject[] GetRootGameObjects()
		{
			return EngineLoop.Objects().FindAll(go => go.transform.parent == null).ToArray();
		}
	}

	public static partial class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
