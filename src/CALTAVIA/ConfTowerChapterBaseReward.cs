/*
 * Wraps one chapter's bonus array, so each chapter is a single array element.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerchapterbasereward")]
     public class ConfTowerChapterBaseReward
     {
          public ConfBonus[] rewards; 
     }

}
