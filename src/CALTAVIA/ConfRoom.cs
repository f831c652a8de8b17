/*
 * Keys room settings by the RoomType enum itself and marks every other field required: battle
 * position type, chat channel, close command, position types and scene situation.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("room")]
    public class ConfRoom
    {
        [ID]
        public RoomType roomType;
        [Required]
        public BattlePositionType battleType;
        [Required]
        public ChatChannel chatChannel;
        [Required]
        public CmdID closeCmd;
        [Required]
        public int[] positionType;
        [Required]
        public UISceneModelSituation situation;
    }
}
