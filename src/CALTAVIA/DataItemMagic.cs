/*
 * Handles a magic item. Its level and attribute set live in an ItemMagicExtra. Setting the level
 * through ResetMagicLevel copies in the attribute array configured for that level, and AttrsDesc
 * formats those attributes into display text.
 */
namespace CALTAVIA
{
    using System;
    
    public class DataItemMagic : DataItem
    {
        public DataItemMagic()
        {
            
        }
        
        public DataItemMagic(long uuid, int itemId, int level)
        {
            this.uuid = uuid;
            this.id = itemId;
            ResetMagicLevel(level);
        }
        
        public void ResetMagicLevel(int level)
        {
            // Only levels 1 to 5 are kept. Anything else, such as 0 or 6, becomes 1.
            MagicExtra.level = level > 0 && level < 6 ? level : 1;
            RefreshAttributes();
        }

        /// <summary>
        /// Picks the first configured attribute group whose level equals the current level. If none
        /// matches, the existing attributes stay as they are.
        /// </summary>
        private void RefreshAttributes()
        {
            ConfItemMagic conf = MagicConf;
            if (conf != null && conf.magic_attributes != null)
            {
                for (int i = 0; i < conf.magic_attributes.Length; i++)
                {
                    if (conf.magic_attributes[i].level == this.Level)
                    {
                        MagicExtra.attributes = conf.magic_attributes[i].attributes;
                        break;
                    }
                }
            }
        }
        
        public ConfItemMagic MagicConf
        {
            get
            {
                return Config.Get<ConfItemMagic>(this.id);
            }
        }
        
        public int Level
        {
            get
            {
                return MagicExtra.level;
            }
        }

        public ItemMagicExtra MagicExtra
        {
            get
            {
                return this.Extra as ItemMagicExtra;
            }
        }

        public string AttrsDesc
        {
            get
            {
                string strs = "";

                if (MagicExtra.attributes != null)
                {
                    for (int i = 0; i < MagicExtra.attributes.Length; i++)
                    {
                        ConfItemMagic.Attribute attribute = MagicExtra.attributes[i];
                        if (attribute != null)
                        {
                            ConfAttributeSet gSet = Config.Get<ConfAttributeSet>(attribute.attribute_set_id);
                            // Percent attributes are shown as value * 10000 / 100000 in integer
                            // arithmetic, so 255 shows as 25. Other attributes show value * 10000
                            // / 10000, so 255 shows as 255.
                            if (gSet.postfix == "%")
                            {
                                strs += string.Format(gSet.Desc, (attribute.value * 10000 / 100000).ToString());
                            }
                            else
                            {
                                strs += string.Format(gSet.Desc, (attribute.value * 10000 / 10000).ToString());
                            }
                            // Every formatted attribute ends with a newline, including the last.
                            strs += "\n";
                        }
                    }
                }
                
                return strs;
            }
        }
    }
}
