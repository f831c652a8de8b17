/*
 * Adapts a plain Unity Transform to ITransformObject. Once the transform is null or destroyed, it
 * returns zero position, identity rotation, world forward and inactive, because Unity's equality
 * treats destroyed objects as null.
 */
using UL = UnityEngine;

namespace Unique
{
  public class SimpleTransformObject : ITransformObject
  {
    private readonly UL::Transform trans;

    public SimpleTransformObject (UL::Transform trans)
    {
      this.trans = trans;
    }

    public CALTAVIA.FFVector3 GetPosition ()
    {
      if (trans != null)
        return trans.position;
      else
        return UL::Vector3.zero;
    }

    public CALTAVIA.FFRotation1 GetRotation ()
    {
      // Only the yaw, the Y Euler angle, is kept.
      if (trans != null)
        return CALTAVIA.FFRotation1.FromDegree (this.trans.eulerAngles.y);
      else
        return CALTAVIA.FFRotation1.identity;
    }

    public CALTAVIA.FFVector3 GetForward ()
    {
      if (trans != null)
        return trans.forward;
      else
        return UL::Vector3.forward;
    }

    public bool GetActive ()
    {
      return trans != null && trans.gameObject.activeSelf;
    }
    
    public bool IsDestroyed
    {
      get
      {
        return trans == null;
      }
    }
  }
}
