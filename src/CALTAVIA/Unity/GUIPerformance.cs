/*
 * Debug panel that binds each of its buttons to a toggle in ConsolePagePerformance and can be
 * shown or hidden as a whole. Start wires the clicks once. The UI button goes through a local
 * handler, because it also flips the extra uicamera object. Visible mirrors its value onto the
 * panel's GameObject.
 */
using UnityEngine;
using Hashtable = System.Collections.Hashtable;

namespace CALTAVIA.Unity
{
	public class GUIPerformance : MonoBehaviour
    {
		/// <summary>
		/// Starts false, so the first assignment of true activates the panel.
		/// </summary>
		bool visible = false;
        public GameObject pause_fight;
        public GameObject fight_gfx;
        public GameObject scene_gfx;
        public GameObject damage_num;
        public GameObject post_effect;
        public GameObject anim;
        public GameObject ui;
        public GameObject scene;
        public GameObject units;
        public GameObject uicamera;

        /// <summary>
        /// Each serialized GameObject must be assigned in the scene, because each one gets a click
        /// handler here.
        /// </summary>
        private void Start()
        {
            UIEventUtils.OnClick(pause_fight, ConsolePagePerformance.SwitchPauseFight);
            UIEventUtils.OnClick(fight_gfx, ConsolePagePerformance.SwitchFightGfx);
            UIEventUtils.OnClick(scene_gfx, ConsolePagePerformance.SwitchSceneGfx);
            UIEventUtils.OnClick(damage_num, ConsolePagePerformance.SwitchDynamicInfo);
            UIEventUtils.OnClick(post_effect, ConsolePagePerformance.SwitchPostEffect);
            UIEventUtils.OnClick(anim, ConsolePagePerformance.SwitchAnimEnable);
            UIEventUtils.OnClick(ui, SwitchUIVisible);
            UIEventUtils.OnClick(scene, ConsolePagePerformance.SwitchSceneVisible);
            UIEventUtils.OnClick(units, ConsolePagePerformance.SwitchUnitsVisible);
        }

        /// <summary>
        /// After toggling the UI, uicamera is set to the opposite of whether the current UICamera's
        /// object is active in the hierarchy. Nothing changes when no UICamera is current.
        /// </summary>
        private void SwitchUIVisible()
        {
            ConsolePagePerformance.SwitchUIVisible();
            var cam = UICamera.current;
            if (cam != null) uicamera.SetActive(!cam.gameObject.activeInHierarchy);
        }

		/// <summary>
		/// Only a change in value reaches SetActiveEx.
		/// </summary>
		public bool Visible {
			get { return visible; }
			set {
				if (visible != value)
				{
					gameObject.SetActiveEx(value);
					visible = value;
				}
			}
		}
	}
}
