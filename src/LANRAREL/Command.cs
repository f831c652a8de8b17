/*
 * Defines an abstract base for protocol commands, which are built from a type number by cloning
 * prototypes kept in one static dictionary. Register stores a prototype and Create clones it.
 * Encode writes the compact type number followed by the marshalled payload. Decode reads both back
 * between Begin and Commit and fills a fresh clone, returning null for an unknown type or
 * malformed input.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using LANRAREL.Common;

namespace LANRAREL
{
  ///<summary>
  ///General network protocol, which is transfer in improved compression encoding format.
  ///</summary>
  public abstract class Command : Marshal
  {
    /// <summary>
    /// Type number that Encode writes first and that serves as the registry key; the constructor
    /// sets it.
    /// </summary>
    public int type;

    public abstract Object Clone();

    // overloading Marshal

    public abstract OctetsStream marshal(OctetsStream os);

    public abstract OctetsStream unmarshal(OctetsStream os);


    public Command(int t)
    {
      type = t;
    }

    public static void Register(int t, Command p)
    {
      // Dictionary.Add throws ArgumentException when the type number is already present, so each
      // number can be registered only once.
      map.Add(t, p);
    }
    public static Command GetStub(int type)
    {
      Command c;
      if (map.TryGetValue(type, out c))
        return c;
      return null;
    }

    public static Command Create(int type)
    {
      Command c = GetStub(type);
      // Returns a clone instead of the stored prototype, so decoding never changes the registered
      // instance.
      return (c == null) ? null : (Command)c.Clone();
    }

    public virtual int getCommandType()
    {
      return type;
    }

    /// <summary>
    /// out format: Type, Payload
    /// </summary>
    /// <param name="os"></param>
    internal void Encode(OctetsStream os)
    {
      os.compact_uint32((uint)type).push((Octets)marshal(new OctetsStream()));
    }

    public Octets Encode()
    {
      OctetsStream os = new OctetsStream();
      Encode(os);
      return os;
    }

    public static Command Decode(Octets content)
    {
      Command retCommand = null;

      int type = 0;
      OctetsStream input = new OctetsStream(content);
      OctetsStream data = new OctetsStream();

      try
      {
        input.Begin();
        type = (int)input.uncompact_uint32();
        // The payload goes into its own stream, so the concrete command's unmarshal sees only its
        // own bytes.
        input.unmarshal((Octets)data);
        input.Commit();

        if ((retCommand = Command.Create(type)) != null)
        {
          retCommand.unmarshal(data);
        }
        else
        {
          LogMan.Log("Command type {0} not found", (long)type);
        }
      }
      catch (MarshalException)
      {
        // A MarshalException can come from reading the header or from the command's own unmarshal;
        // either way the input is rolled back and null is returned.
        input.Rollback();
        LogMan.Log("Command decode error, type {0}", (long)type);
        retCommand = null;
      }
      return retCommand;
    }

    private static readonly Dictionary<int, Command> map = new Dictionary<int, Command>();
  }
}
