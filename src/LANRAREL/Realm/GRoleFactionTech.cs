/*
 * Holds an id and a level, both ints, and moves them to and from an OctetsStream by field name.
 * MarshalField and UnmarshalField handle the same two names with int on both sides and return
 * false for any other name. AppendTo prints them as {GRoleFactionTech:{id:…,level:…}}.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm {
  public class GRoleFactionTech : MarshalData {
    public GRoleFactionTech() { }
    public int id = 0;
    public int level = 0;
    /// <summary>
    /// Fixed type code 99, a constant that does not depend on the field values.
    /// </summary>
    public override int GetDataType() { return 99; }
    #region Marshal Serialization Code
    protected override bool MarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "id": os.marshal(id); break; 
        case "level": os.marshal(level); break; 
        default: return false;
      }
      return true;
    }
    protected override bool UnmarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "id": id = os.unmarshal_int(); break; 
        case "level": level = os.unmarshal_int(); break; 
        default: return false;
      }
      return true;
    }
    #endregion
    #region ToString Code
    public override StringBuilder AppendTo(StringBuilder sb) {
      sb.Append("{GRoleFactionTech:{");
      sb.Append("id:").Append(this.id);
      sb.Append(",level:").Append(this.level);
      sb.Append("}}");
      return sb;
    }
    #endregion
  }
}
