/*
 * Records, per zone, server and user, whether the first newbie battle finished.
 */
using UnityEngine;

namespace CALTAVIA
{
    [System.Serializable]
    public class DataSaveTutorial
    {
        public int zone_id;
        public int server_id;
        public string user_id;
        public bool newbie_battle_1_finshed;
    }
}
