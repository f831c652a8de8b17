/*
 * Holds a fashion id and a strengthen level as two ints, writes and reads them by field name, and
 * AppendTo renders both as text.
 */
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    // 武将皮肤信息
    public class GHeroFashion : LANRAREL.Common.MarshalData
    {
        public int fashionId = 0; // 皮肤 id
        public int strengthen_level = 0; // 强化次数

        public GHeroFashion() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 8;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if ("fashionId" == fieldName)
            {
                __os__.marshal(fashionId);
                return true;
            }
            else if ("strengthen_level" == fieldName)
            {
                __os__.marshal(strengthen_level);
                return true;
            }
            else
            {
                // A name other than fashionId or strengthen_level writes nothing and returns
                // false.
                return false;
            }
        }


        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if ("fashionId" == fieldName)
            {
                fashionId = __os__.unmarshal_int();
                return true;
            }
            else if ("strengthen_level" == fieldName)
            {
                // Read as an int to match the int written for the same name.
                strengthen_level = __os__.unmarshal_int();
                return true;
            }
            else
            {
                // An unknown name consumes no bytes.
                return false;
            }
        }


        /// <summary>
        /// For example, fashionId 301 and strengthen_level 4 produce
        /// {GHeroFashion:{fashionId:301,strengthen_level:4}}.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GHeroFashion:{");
            sb.Append("fashionId:").Append(fashionId);
            sb.Append(",strengthen_level:").Append(strengthen_level);
            sb.Append("}}");
            return sb;
        }

    }

}
