/*
 * Holds one slot count; with no XmlType set, XmlSerializer uses the class name.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
    public class ConfHomeLandDecorationConst
    {
        public int slot_count;
    }
}
