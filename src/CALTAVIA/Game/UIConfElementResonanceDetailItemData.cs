/*
 * Holds one row of element-resonance detail: whether the entry is met, the hero element value and
 * its config item, all stored unchanged by the constructor.
 */
using System.ComponentModel.Design;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class UIConfElementResonanceDetailItemData
    {
        public bool isOk;
        public int heroElement;
        public ConfCaptainElementResonance.ResonanceItem confData;

        public UIConfElementResonanceDetailItemData(bool ok, int element, ConfCaptainElementResonance.ResonanceItem conf)
        {
            isOk = ok;
            heroElement = element;
            confData = conf;
        }
    }
}
