/*
 * Displays a wormhole unit's name in the main town, showing the name label while the wormhole is
 * effective and a default label otherwise, and hiding itself when the wormhole is not visible.
 * Init binds the unit and sets the name text, then repeated Tick calls refresh the display.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIMainTownWormholeName : UnityEngine.MonoBehaviour
    {
        public UILabel lbName;
        public UILabel defaultLb;
        Unique.StageUnits.WormholeUnit wormhole;
        public void Init( Unique.StageUnits.WormholeUnit unit )
        {
            // A null unit keeps any earlier binding, so Tick goes on following the previous
            // wormhole.
            if ( unit == null ) return;
            wormhole = unit;
            var metaData = unit.MetaData as Metadata.WormholeUnitMetadata;
            lbName.SetLocalTextEx( metaData.showName );
        }
        public void Tick()
        {
            if (wormhole != null)
            {
                if (wormhole.IsEffective)
                {
                    lbName.gameObject.SetActiveEx(true);
                    defaultLb.gameObject.SetActiveEx(false);
                }
                else
                {
                    lbName.gameObject.SetActiveEx(false);
                    defaultLb.gameObject.SetActiveEx(true);
                }
                // The label switch above still runs while the object is hidden, so the correct
                // label is already set when it reappears.
                gameObject.SetActiveEx( wormhole.Visible );
            }
        }

        public void Destroy()
        {
        }
    }
}
