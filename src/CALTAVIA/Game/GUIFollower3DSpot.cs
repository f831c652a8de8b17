/*
 * Reparents this object's parent under the given transform. A zero offset zeroes its local
 * position, while a nonzero offset is added to its world position. Its local rotation is then
 * reset.
 */
namespace CALTAVIA.Game
{
	using UnityEngine;

	public class GUIFollower3DSpot : MonoBehaviour
	{
		public void SetSpot(Transform color, Vector3 unitySpot)
		{
			if (this.transform.parent != null)
				this.transform.parent.SetParent(color);

			if (unitySpot.x == 0 && unitySpot.y == 0 && unitySpot.z == 0)
			{
				this.transform.localPosition = unitySpot;
			}
			else
			{
				this.transform.position = this.transform.position + unitySpot;
			}

			this.transform.localRotation = Quaternion.identity;
		}
	}
}
