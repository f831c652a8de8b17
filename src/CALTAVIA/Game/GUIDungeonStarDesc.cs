/*
 * Holds the label and star sprite for one dungeon star description.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{     
    public class GUIDungeonStarDesc: GUIView
    {
        public UILabel starDesc;
        public GameObject starSprite;
    }
}
