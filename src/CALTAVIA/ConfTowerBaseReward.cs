/*
 * For one level, holds per-chapter base rewards split into simple and hard arrays of
 * ConfTowerChapterBaseReward.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerbasereward")]
     public class ConfTowerBaseReward
     {
          public int level; 
          public ConfTowerChapterBaseReward[] simple_chapter_rewards; 
          public ConfTowerChapterBaseReward[] hard_chapter_rewards; 
     }

}
