/*
 * Holds an int floor and a nested GTowerRemain object, and moves either one to or from an
 * OctetsStream by field name. AppendTo prints floor and then the nested object.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTowerDungeonResponse : MarshalData
    {
        public int floor = 0;
        /// <summary>
        /// Starts as a new object so unmarshalling has an instance to pass to the stream.
        /// </summary>
        public GTowerRemain towerRemainData = new GTowerRemain();
        public GTowerDungeonResponse()
        {
        }

        public override int GetDataType()
        {
            return 206;
        }

        /// <summary>
        /// Returns true for floor or towerRemainData, and false without writing for any other name.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floor")
            {
                __os__.marshal( floor);
                return true;
            }
            if (fieldName == "towerRemainData")
            {
                __os__.marshal( towerRemainData);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floor")
            {
                floor = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "towerRemainData")
            {
                // The existing towerRemainData is passed to unmarshal, and the cast result
                // replaces it.
                towerRemainData = (GTowerRemain)__os__.unmarshal( towerRemainData);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTowerDungeonResponse:{");
            sb.Append("floor:").Append(floor);
            // The nested object is rendered by ProtocolExtension.AppendEx after its label.
            ProtocolExtension.AppendEx(sb.Append(",towerRemainData:"), towerRemainData);
            sb.Append("}}");
            return sb;
        }
    }
}
