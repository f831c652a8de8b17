using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{ 
	/// <summary>
	/// A tab with a caption, a selected marker and a clickable collider.
	/// </summary>
	public class GUIRoomInviteTab : GUIView
	{
		public UnityEngine.Collider selfCollider;

		public UILabel text1;

		public UILabel text2;

		public UnityEngine.GameObject selected;

		/// <summary>
		/// Sets the text.
		/// </summary>
		/// <param name="text">Text.</param>
		public void SetText (string text)
		{
			UIExtension.SetTextEx (text1, text);
			UIExtension.SetTextEx (text2, text);
		}

		/// <summary>
		/// Sets the selected.
		/// </summary>
		/// <param name="select">If set to <c>true</c> select.</param>
		public void SetSelected (bool select)
		{
			selected.SetActiveEx (select);
		}

		/// <summary>
		/// Sets the collider enabled.
		/// </summary>
		/// <param name="enable">If set to <c>true</c> enable.</param>
		public void SetColliderEnabled (bool enable)
		{
			selfCollider.SetEnabledEx (enable);
		}
	}
}
