/*
 * Holds inspector references for one NPC module entry, namely its root object, icon sprite and
 * name label, and has no behaviour of its own.
 */
using CALTAVIA.Fight;
using CALTAVIA.Unity;
using Unique;
using UnityEngine;

using LitJson;
using Unique.StageUnits;
using Client.StageUnits;
using Client.Character;
using Client;

namespace CALTAVIA.Game
{
    public class GUIMainTownDynamicNPCModule : MonoBehaviour
    {
        public GameObject goModule;

        public UISprite spModuleIcon;

        public UILabel lbModuleName;
    }
}
