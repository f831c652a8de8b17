/*
 * One intro page: its text lines plus three float timings for line fade-in, staying on the page
 * and page fade-out.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("movieintropage")]
     public class ConfMovieIntroPage
     {
          public float lineFadeInTime; 
          public float linesStayOnPageTime; 
          public float pageFadeOutTime; 
          public string[] lines; 
     }

}
