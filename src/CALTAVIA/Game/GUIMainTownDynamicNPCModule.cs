using CALTAVIA.Emotion;
using CALTAVIA.Fight;
using CALTAVIA.Hero;
using CALTAVIA.Unity;
using Unique;
using Unique.Net.Http;
using UnityEngine;

using LitJson;
using Unique.StageUnits;
using Client.MainTown;
using Client.StageUnits;
using Client.Character;
using Client;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Holds references to a module's root object, icon sprite and name label, set in the Unity
    /// inspector.
    /// </summary>
    public class GUIMainTownDynamicNPCModule : MonoBehaviour
    {
        public GameObject goModule;

        public UISprite spModuleIcon;

        public UILabel lbModuleName;
    }
}
