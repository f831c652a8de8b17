/*
 * Plain data class holding two strings, gameLogic and rev.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
    public class ConfConfigDataMD5
    {
        public string gameLogic;
        
        public string rev;
    }
}
