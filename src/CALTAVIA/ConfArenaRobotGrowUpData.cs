/*
 * Record with an id and an optional integer array of grow-up data, read from arenarobotgrowupdata
 * elements.
 */
using System;	
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("arenarobotgrowupdata")]
    [Serializable]
    public class ConfArenaRobotGrowUpData
    {
        public int id;						
        [Optional] public int[] growUpDatas;	
    }
}
