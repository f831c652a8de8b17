/*
 * Renders one eidolon entry in a list: the icon is greyed out when the eidolon is not unlocked,
 * the frame sprite is set, a summonable marker shows when it can be unlocked, and an activated
 * marker shows when it is unlocked and active. A selected marker shows when the open eidolon main
 * command refers to this same instance. The upgrade marker is always turned off here, and
 * non-eidolon data leaves the item unchanged.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEidolonListItem : UIListItem
    {
        [SerializeField] private UISprite icon;
        [SerializeField] private UISprite frame;

        [SerializeField] private GameObject summonable;
        [SerializeField] private GameObject canUpgrade;        
        [SerializeField] private GameObject activated;
        [SerializeField] private GameObject selected;
        
        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            var eidolon = d as DataEidolon;
            if (eidolon == null) return;

            icon.grayScale = !eidolon.Unlocked;
            
            icon.SetSpriteEx(eidolon.Icon);
            frame.SetSpriteEx(eidolon.IconFramePath);

            summonable.SetActiveEx(eidolon.CanUnlock);
            canUpgrade.SetActiveEx(false);
            bool isActivated = eidolon.Unlocked && eidolon.Active;
            activated.SetActiveEx(isActivated);
            
            GUIEidolon.Cmd cmd = Bean<UIMan>.Instance.GetCmd<GUIEidolon.Cmd>(CmdID.CmdEidolonMain);
            selected.SetActive(cmd != null && ReferenceEquals(cmd.Eidolon, eidolon));
        }
    }
}
