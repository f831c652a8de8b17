#region LabelCreater
/// <summary>
/// Label's Creater
/// </summary>
public interface ILabelCreater
{
    void Init(UILabel org);
    UILabel Spawn();
    /// <summary>
    /// Reports its outcome as a bool rather than throwing.
    /// </summary>
    bool Despawn(UILabel lab);
    void Clear();
}
#endregion

#region MessageFactory
/// <summary>
/// 信息提供器
/// </summary>
public interface IMessager
{
    string GetNext();
    void Add(string str);
    /// <summary>
    /// Takes no argument, so the caller cannot name which string to drop, and it returns a bool.
    /// </summary>
    bool Remove();
    void Clear();
}
#endregion
