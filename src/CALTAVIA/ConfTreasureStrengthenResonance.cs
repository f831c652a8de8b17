/*
 * Mirrors ConfTreasureRefineResonance, with a required strengthen level in place of the refine
 * level.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("treasurestrengthenresonance")]
     public class ConfTreasureStrengthenResonance
     {
          public int id; 
          public int resonance_level; 
          public int req_strengthen_level; 
          public ConfCommonAttrSetPack[] attrs; 
     }

}
