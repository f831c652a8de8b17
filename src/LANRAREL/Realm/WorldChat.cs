/*
 * World chat protocol, type 19304, carrying a chat message and the sender's role id and name. Each
 * of the three fields has matching branches for writing and reading by name, and AppendTo prints
 * the fields in a fixed order.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
/// <summary>
///本文件为自动生成
/// 世界聊天
/// </summary>
public class WorldChat : Protocol
{
    /// <summary>
    /// Must match the 19304 passed to the base constructor.
    /// </summary>
    public const int PROTOCOL_TYPE = 19304;

    /// <summary>
    /// Starts as a new instance, which is handed to unmarshal when reading.
    /// </summary>
    public GChatMessage message = new GChatMessage(); // 聊天消息
    public long  srcRoleId = 0L;
    public string srcRoleName = "";

    public WorldChat() : base(19304, 4096)
    { }

    protected override bool MarshalField(string fieldName, OctetsStream __os__)
    {
        if (fieldName == "message") // GChatMessage
        {
            __os__.marshal(message);
            return true;
        }

        if (fieldName == "srcRoleId") // long
        {
            __os__.marshal(srcRoleId);
            return true;
        }

        if (fieldName == "srcRoleName") // string
        {
            __os__.marshal(srcRoleName);
            return true;
        }

        return false;
    }

    protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
    {
        if (fieldName == "message") // GChatMessage
        {
            // The current instance is passed in, and the returned object, cast to GChatMessage,
            // replaces the field.
            message = (GChatMessage)__os__.unmarshal(message);
            return true;
        }

        if (fieldName == "srcRoleId") // long
        {
            // Read as a 64-bit value to match the long written in MarshalField.
            srcRoleId = __os__.unmarshal_long();
            return true;
        }

        if (fieldName == "srcRoleName") // string
        {
            srcRoleName = __os__.unmarshal_String();
            return true;
        }

        // Any other name leaves the stream untouched and returns false.
        return false;
    }

    public override StringBuilder AppendTo(StringBuilder sb)
    {
        // Output shape:
        // {WorldChat:{type:19304,serial:...,message:...,srcRoleId:...,srcRoleName:...}}.
        sb.Append("{WorldChat:{");
        sb.Append("type:").Append(GetProtocolType());
        sb.Append(",serial:").Append(GetSerial());
        sb.Append(",message:").AppendEx(message);
        sb.Append(",srcRoleId:").Append(srcRoleId);
        sb.Append(",srcRoleName:").AppendEx(srcRoleName);
        sb.Append("}}");
        return sb;
    }
}

}
