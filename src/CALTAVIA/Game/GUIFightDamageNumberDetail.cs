/*
 * Holds one actor's floating-number templates and their labels: damage dealt, damage taken, block,
 * heal, resist and weakness, each with critical variants where used.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFightDamageNumberDetail : MonoBehaviour
    {
        public GameObject damage;
        public UILabel lbl_damage;
        public GameObject critial_damage;
        public UILabel lbl_critial_damage;

        public GameObject block;

        public GameObject harm;
        public UILabel lbl_harm;
        public GameObject critial_harm;
        public UILabel lbl_critial_harm;

        public GameObject heal;
        public UILabel lbl_heal;
        public GameObject critial_heal;
        public UILabel lbl_critial_heal;

        public GameObject resist;
        public UILabel lbl_resist;

        public GameObject weak;
        public UILabel lbl_weak;
    }
}
