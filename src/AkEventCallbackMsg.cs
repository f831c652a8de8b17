/*
 * Bundles a callback type, the sending GameObject and an untyped payload.
 */
using System.Security;
using UnityEngine;

// Callback data structure.
public struct AkEventCallbackMsg
{
    public AkCallbackType type;
    public GameObject      sender;
    public object          info;
}
