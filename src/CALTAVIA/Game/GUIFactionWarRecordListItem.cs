/*
 * Holds the labels and won/lost markers for a faction-war record row; it exposes them for
 * assignment and has no behaviour of its own.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionWarRecordListItem : UIListItem
    {
        public UILabel time;
        public UILabel area;
        public UILabel battleType;
        public UILabel resrctPtDesc;
        public UILabel rivalFactionName;
        public UILabel rivalName;
        public GameObject wonLogo;
        public GameObject lostLogo;
    }
}
