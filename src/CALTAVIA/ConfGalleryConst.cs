/*
 * Holds one gallery-wide count setting named show_gallery_got_count.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("galleryconst")]
    public class ConfGalleryConst
    {
        public int show_gallery_got_count;
    }
}
