/*
 * Wraps the Unity local notification calls; registering and clearing run only after Config reports
 * loaded and otherwise do nothing.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using CALTAVIA;
	using UnityEngine;

	public class GameNotification
	{
		public static void Init(GameObject gameObject)
		{
			CALTAVIA.Unity.LocalNotification.Init();
		}

		public static void RegisterLocalNotification()
		{
			if (Config.IsLoaded())
			{
				CALTAVIA.Unity.LocalNotification.RegisterLocalNotification();
			}
		}


		public static void ClearLocalNotification()
		{
			if (Config.IsLoaded())
			{
				CALTAVIA.Unity.LocalNotification.ClearLocalNotification();
			}
		}
	}
}
