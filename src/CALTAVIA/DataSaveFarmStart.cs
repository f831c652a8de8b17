/*
 * Holds the hero and time chosen when a farm was started, stored per farm id in the local save.
 */
using UnityEngine;

namespace CALTAVIA
{
    [System.Serializable]
    public class DataSaveFarmStart
    {
       public int heroId;
       public int time;
    }
}
