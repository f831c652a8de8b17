/*
 * Adds flag, fight and self sprites and a label array to GUIFollower3DSpot, with no behaviour of
 * its own.
 */
using UnityEngine;

using CALTAVIA.Unity;
using CALTAVIA;

namespace CALTAVIA.Game
{
	public class CrystalTransportSpot : GUIFollower3DSpot
	{
        public UISprite flagSprite;
        public UISprite fightSprite;
        public UISprite selfSprite;
        public UILabel[] label;
	}
}
