/*
 * For a minimum level, holds a List of point missions; unlike most tables here, it uses List
 * rather than an array.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
namespace CALTAVIA{

     [Serializable, XmlType("towerpointmission")]
     public class ConfTowerPointMission
     {
          public int min_level; 
          public List<ConfTowerPointMissionItemData> level_datas; 
     }

}
