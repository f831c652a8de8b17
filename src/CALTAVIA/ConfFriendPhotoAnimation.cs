/*
 * Photo animation entry keyed by animId: a closeness requirement, genders for self and partner, a
 * localized action name, a sprite and a reversed animation id.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("friendphotoanimation")]
    public class ConfFriendPhotoAnimation
    {
		[ID]
		public int animId;

		public int closenessRequired;

		public Gender self;

		public Gender partner;

        [LocaleAttribute(null)]
        public string actionName;

		[Sprite]
		public string sprite;

        /// <summary>
        /// Points back into this same ConfFriendPhotoAnimation table.
        /// </summary>
        [RefID(dict = typeof (ConfFriendPhotoAnimation))]
        public int reversedAnimId;
    }
}
