/*
 * List row for one packet. The selection highlight compares the row's packet ID with
 * CurrentPacket's ID, so redrawing the rows moves the highlight. The packet state picks both the
 * status and the icon path from the packet's quality config, and the quality picks which
 * background is shown.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingPacketItem : UIListItem
    {
        public UISprite iconPacket;

        public UILabel labelPacketName;

        public UILabel labelPacketResidue;

        public UILabel labelTimeResidue;

        public UITransformStatus statusPacket;

        public GameObject goSelect;

        public GameObject[] qualityBgs;

        #region Locale
        private const string LocalePacketName = "ui.faction.gambling.text.packet.name";
        #endregion

        public override bool IsRightItemForData(object d)
        {
            // Rows accept only DataFactionGamblingPacket data.
            return d is DataFactionGamblingPacket;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            DataFactionGamblingPacket packet = d as DataFactionGamblingPacket;
            if (packet != null)
            {
                if(Bean<FactionGamblingMan>.Instance.CurrentPacket == null)
                {
                    goSelect.SetActive(false);
                }
                else
                {
                    goSelect.SetActive(Bean<FactionGamblingMan>.Instance.CurrentPacket.id == packet.id);
                }

                labelPacketName.text = string.Format(Locale.L(LocalePacketName), packet.roleName, Locale.L(packet.GamblingAwardQualityConf.quality_name));

                labelPacketResidue.text = packet.cashRemained.ToString();

                labelTimeResidue.text = Bean<FactionGamblingMan>.Instance.CalculateResidueTime(packet.deadTime);

                // TimeOut uses the time-out icon, Got uses the gained icon, and any other state
                // uses the normal packet icon.
                if(packet.packetState == FactionGamblingPacketState.TimeOut)
                {
                    statusPacket.SetStatus("3", true, true);

                    iconPacket.SetSpriteEx(packet.GamblingAwardQualityConf.packet_timeout_icon_path);
                }
                else if(packet.packetState == FactionGamblingPacketState.Got)
                {
                    statusPacket.SetStatus("2", true, true);

                    iconPacket.SetSpriteEx(packet.GamblingAwardQualityConf.packet_gained_icon_path);
                }
                else
                {
                    statusPacket.SetStatus("1", true, true);

                    iconPacket.SetSpriteEx(packet.GamblingAwardQualityConf.packet_icon_path);
                }

                // Exactly one background is on when the quality is between 1 and the array length;
                // for example, quality 2 turns on qualityBgs[1] only, and an out-of-range quality
                // turns all of them off.
                for (int j = 0, jLength = qualityBgs.Length; j < jLength; j++)
                {
                    qualityBgs[j].SetActiveEx(packet.GamblingAwardQualityConf.quality == j+1);
                }
            }
        }
    }
}
