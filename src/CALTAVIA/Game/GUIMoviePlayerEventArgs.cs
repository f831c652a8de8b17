using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	/// <summary>
	/// Carries the movie file path to event handlers.
	/// </summary>
	public class GUIMoviePlayerEventArgs : EventArgs
	{
		public string FilePath { get; set; }
	}
}
