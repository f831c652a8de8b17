// Stands in for the Unity engine: scenes. The player has one scene, the objects it creates;
// loading a scene by name replaces the objects not kept by DontDestroyOnLoad.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public partial struct Scene
	{
		internal string m_Name;

		public string name { get { return m_Name ?? ""; } }
		public bool isLoaded { get { return true; } }
		public bool IsValid() { return true; }
		public int rootCount { get { return GetRootGameObjects().Length; } }
		public GameObject[] GetRootGameObjects()
		{
			return EngineLoop.Objects().FindAll(go => go.transform.parent == null).ToArray();
		}
	}

	public enum LoadSceneMode { Single, Additive }

	public static partial class SceneManager
	{
		static Scene active = new Scene { m_Name = "Main" };

		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
				EngineLoop.UnloadScene();
			active = new Scene { m_Name = sceneName };
		}
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			AsyncOperation op = new AsyncOperation();
			op.Finish();
			return op;
		}
	}
}
