/*
 * Adds a background sprite reference to UIIconCommon and a method that shows or hides the whole
 * icon object.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIRewardIcon : UIIconCommon {
		public UISprite bgSprite;
        public void SetVisible(bool visible)
        {
            NGUITools.SetActive(CacheGameObject,visible);
        }
    }
}
