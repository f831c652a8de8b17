/*
 * Notify message of type 10035 carrying one int, arena_rank, which the overrides write, read back
 * and render as text only under that field name.
 */
namespace LANRAREL.Realm
{
  /// <summary>
  ///  竞技场积日常数据
  /// </summary>
  public class ArenaDataNotify : LANRAREL.IO.Protocol
  {
    public const int PROTOCOL_TYPE = 10035;

    /// <summary>
    /// Stays 0 unless set before marshalling or read from a stream.
    /// </summary>
    public int arena_rank = 0;
    /// <summary>
    ///  构造函数
    /// </summary>
    public ArenaDataNotify() : base(PROTOCOL_TYPE,128)
    {
    }
    /// <summary>
    /// Any other name writes nothing and returns false.
    /// </summary>
    protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "arena_rank")
      {
        __os__.marshal(this.arena_rank);
        return true;
      }
      else
        return false;
    }

    protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
    {
      if(fieldName == "arena_rank")
      {
        this.arena_rank = __os__.unmarshal_int();
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// With arena_rank 15 this appends {ArenaDataNotify:{type:10035,serial:…,arena_rank:15}}.
    /// </summary>
    public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
    {
      sb.Append("{ArenaDataNotify:{");
      sb.Append("type:").Append(this.GetProtocolType());
      sb.Append(",serial:").Append(this.GetSerial());
      sb.Append(",arena_rank:").Append(this.arena_rank);
      sb.Append("}}");
      return sb;
    }
  }
}
