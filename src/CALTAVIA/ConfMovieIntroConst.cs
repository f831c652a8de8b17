/*
 * Holds the ordered array of pages for the movie intro.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA{
     [Serializable, XmlType("movieintroconst")]
     public class ConfMovieIntroConst
     {
          public ConfMovieIntroPage[] pages; 
     }

}
