/*
 * A resonance level, the refine level it requires, and its attribute set packs.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasurerefineresonance")]
     public class ConfTreasureRefineResonance
     {
          public int id; 
          public int resonance_level; 
          public int req_refine_level; 
          public ConfCommonAttrSetPack[] attrs; 
     }

}
