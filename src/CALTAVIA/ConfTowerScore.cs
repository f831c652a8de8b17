/*
 * For a minimum difficulty, holds an array of ConfChapterScore entries, each with separate simple
 * and hard integer score factors for a chapter.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("towerscore")]
     public class ConfTowerScore
     {
          public int min_difficulty; 
          public ConfChapterScore[] chapter_scores; 
     }

     [Serializable, XmlType("chapter_score")]
     public class ConfChapterScore
     {
          public int simple_score_factor_multiply_100; 
          public int hard_score_factor_multiply_100; 
     }

}
