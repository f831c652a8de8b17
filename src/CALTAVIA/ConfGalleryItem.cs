/*
 * A gallery item row with a localized name and description and a list of ConfGallery ids. Name and
 * Desc pass the stored keys through Locale.L on every read, so they follow the current locale.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("galleryitem")]
    public class ConfGalleryItem
    {
        [ID]
        public int id;

        [LocaleAttribute]
        public string name;

        [Optional]
        [Sprite]
        public string icon_path;

        [LocaleAttribute]
        [Optional]
        public string desc1;

        [RefID(dict = typeof(ConfGallery))]
        public int[] gallery_ids;

        public string Name
        {
            get { return Locale.L(name); }
        }

        public string Desc
        {
            get { return Locale.L(desc1); }
        }
    }
}
