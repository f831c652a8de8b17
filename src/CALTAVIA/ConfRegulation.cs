/*
 * Regulation entry keyed by a CmdID, with a name, an icon, a show flag, a title and optional
 * detail items. The raw string fields hold locale keys. The Title, Desc and uiName properties
 * return Locale.L of the matching field on every read, with nothing cached.
 */
using System;	
using System.Xml.Serialization;




namespace CALTAVIA {
	[XmlType("regulation")]
	[Serializable]
    public class ConfRegulation {
        [XmlType("detail")]
        [Serializable]
        public class DetailItem 
        {
            [Optional]
            [Locale]
            public string title;

            [Optional]
            [Locale]
            public string desc;
            public string Title
            {
                get { return Locale.L(title); }
            }
            public string Desc
            {
                get { return Locale.L(desc); }
            }
        }

        /// <summary>
        /// Stays CmdNone unless the data assigns a command id.
        /// </summary>
        [ID]
		public CmdID ui = CmdID.CmdNone;

        [Optional, Locale]
        public string ui_name;
        public string uiName
        {
            get
            {
                return Locale.L(ui_name);
            }
        }
        [Optional, Sprite]
        public string ui_icon;
        public bool needShow;

        [Optional, Locale]
        public string title;
        public string Title
        {
            get
            {
                return Locale.L(title);
            }
        }

        [Optional]
        public DetailItem[] details;
    }
	
}
