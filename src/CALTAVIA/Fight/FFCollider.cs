/*
 * Describes a collider on the ground plane: a 2D center and size in the x–z plane plus a separate
 * height y. It has helpers that convert to 3D positions and estimate a surface normal at a hit
 * point.
 */
using System;
using UnityEngine;
using Unique;
using Client;

namespace CALTAVIA.Fight
{
	public class FFCollider
	{
		public bool enabled = true;
		public ColliderType type;
		public int layer;
		public FFVector2 size;
		public FFVector2 center;
		public float y;

		public FFVector3 Get3DPosition()
		{
			// The 2D center's y component holds world z, so center (cx, cz) with height y maps to
			// (cx, y, cz).
			FFVector3 pos = new FFVector3(center.x, y, center.y);
			return pos;
		}

		public void Set3DPosition( FFVector3 pos )
		{
			center.x = pos.x;
			center.y = pos.z;
			this.y = pos.y;
		}

		/// <summary>
		/// Returns zero for a null collider and straight up for a ground-layer collider. For a
		/// circle, the normal points from the center to the hit point. For a box, size is read as
		/// half extents: a hit with x equal to center.x ± size.x yields (1,0,0), and any other hit
		/// yields (0,0,1).
		/// </summary>
		public static FFVector3 GetNormal( FFCollider collider, FFVector2 hitPoint )
		{
			if ( collider == null ) return FFVector3.zero;
			if ( collider.layer == LayerConstants.GroundLayer ) return new FFVector3( 0f, 1f, 0f );

			FFVector2 normal;
			if ( collider.type == ColliderType.Circle )
			{
				normal = hitPoint - collider.center;
				normal.Normalize();
			} else
			{
				if ( Unique.ExtendedFloat.EqualsEx( hitPoint.x, collider.center.x + collider.size.x )
							  || Unique.ExtendedFloat.EqualsEx( hitPoint.x, collider.center.x - collider.size.x ) )
					normal = new FFVector2( 1f, 0);
				else
					normal = new FFVector2( 0, 1 );
			}

			return new FFVector3( normal.x, 0, normal.y );
		}
	}
}
