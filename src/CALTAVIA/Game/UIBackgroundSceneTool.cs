/*
 * Caches the hero positions of a background battle scene shown in UI and tells a listener when
 * they arrive.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using UnityEngine;

	/// <summary>
	/// UI界面中的背景战斗场景展示工具类
	/// </summary>
	public static class UIBackgroundSceneTool
	{
		public static FFAction OnSceneDataLoad = null;

		/// <summary>
		/// 场景中英雄位置
		/// </summary>
		private static Transform[] scenePlayerPos = null;

		/// <summary>
		/// 缓存位置数据
		/// </summary>
		/// <param name="posList"></param>
		public static void SetScenePosData(Transform[] posList)
		{
			// The array is reused when the length matches, so earlier GetScenePosData results see
			// the new values.
			if (scenePlayerPos == null || scenePlayerPos.Length != posList.Length)
			{
				scenePlayerPos = new Transform[posList.Length];
			}
			int dataLen = posList.Length;
			for (int i = 0; i < dataLen; i++)
			{
				scenePlayerPos[i] = posList[i];
			}

			// Fired after copying, so the listener can already read the positions.
			if (OnSceneDataLoad != null)
			{
				OnSceneDataLoad();
			}
		}

		/// <summary>
		/// 获取场景位置数据
		/// </summary>
		public static Transform[] GetScenePosData()
		{
			return scenePlayerPos;
		}
	}
}
