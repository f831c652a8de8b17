/*
 * Pairs an int index with a long hero_uuid and moves them to and from an OctetsStream by field
 * name, writing index as an int and hero_uuid as a long on both sides; unknown names return false.
 * AppendTo prints both fields as brace-wrapped name:value text.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm {
  public class GRoleFactionTrainingHero : MarshalData {
    public GRoleFactionTrainingHero() { }
    public int index = 0;
    public long hero_uuid = 0;
    public override int GetDataType() { return 102; }
    #region Marshal Serialization Code
    protected override bool MarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "index": os.marshal(index); break; 
        case "hero_uuid": os.marshal(hero_uuid); break; 
        default: return false;
      }
      return true;
    }
    protected override bool UnmarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "index": index = os.unmarshal_int(); break; 
        // Read as a long, matching the long overload used for this name on the write side.
        case "hero_uuid": hero_uuid = os.unmarshal_long(); break; 
        default: return false;
      }
      return true;
    }
    #endregion
    #region ToString Code
    public override StringBuilder AppendTo(StringBuilder sb) {
      sb.Append("{GRoleFactionTrainingHero:{");
      sb.Append("index:").Append(this.index);
      sb.Append(",hero_uuid:").Append(this.hero_uuid);
      sb.Append("}}");
      return sb;
    }
    #endregion
  }
}
