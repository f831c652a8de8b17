/*
 * Extends the room seat view with crystal-transport details: the carrier icon, a top-quality
 * marker, a duty label and a top-fight-power marker. ResetItemValue runs the base seat setup first
 * and then shows these parts from the item's data, and ResetItemNull hides them for an empty seat.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIRoomCrystalTransportItem : GUIRoomItem
    {
        //crystalTransport
        public GameObject crystalGameObject;
        public UISprite crystalIcon;

        public GameObject highQualityGameObject;

        public GameObject dutyGameObject;
        public UILabel dutyLabel;

        public GameObject highFightPowerGameObject;
        public UILabel highFightPowerLabel;

        protected override void ResetItemValue()
        {
            base.ResetItemValue();
            crystalGameObject.SetActiveEx(true);
            // Filled seats in this view must carry DataCrystalTransportRoomItem; the cast yields
            // null for any other DataRoomItem.
            DataCrystalTransportRoomItem crystalData = itemData as DataCrystalTransportRoomItem;
            CarrierSpriteHelp.SetCarrierSprite(crystalIcon, crystalData.crystalType);

            highQualityGameObject.SetActiveEx(crystalData.isTopQuality);

            dutyGameObject.SetActiveEx(true);
            // The duty row stays active either way and only the label is toggled; when positions
            // matter, LEFT reads position1 and every other value reads position2.
            if (Config.crystaltransportconst.needPositionDifferent)
            {
                dutyLabel.SetActiveEx(true);
                if (crystalData.positionID == CrystalTransportPosition.LEFT)
                {
                    dutyLabel.SetTextEx(Locale.L("ui_crystal_transport_position1"));
                }
                else
                {
                    dutyLabel.SetTextEx(Locale.L("ui_crystal_transport_position2"));
                }
            }
            else
            {
                dutyLabel.SetActiveEx(false);
            }

            highFightPowerGameObject.SetActiveEx(crystalData.isTopFightPower);
            highFightPowerLabel.SetTextEx(Locale.L("ui_crystal_transport_top_fight_power"));
        }

        protected override void ResetItemNull()
        {
            base.ResetItemNull();
            crystalGameObject.SetActiveEx(false);
            highQualityGameObject.SetActiveEx(false);
            dutyGameObject.SetActiveEx(false);
            highFightPowerGameObject.SetActiveEx(false);
        }
    }
}
