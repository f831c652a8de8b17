/*
 * Moves one circular collider inside a StandaloneSceneBoundary, which may be a rectangle or a
 * circle. Move and SetPosition shift the collider's x–z center, then push it back inside the
 * boundary and record whether a wall was hit. VerticalMove handles height separately: it clamps
 * the height to the boundary floor and records whether the collider is grounded. IsCollidedSides
 * and IsGround report the results of the latest such call, and Collider exposes the live collider
 * object.
 */
using Unique;
using Metadata;
using Client;

namespace CALTAVIA.Fight
{
	public class FFCollisionAgent : IStageCollisionAgent
	{
		private readonly StandaloneSceneBoundary boundary;
		private readonly FFCollider collider = new FFCollider();
		private bool collidedSides = false;
		private bool isGround = false;

		public FFCollider Collider { get { return collider; } }

		public FFCollisionAgent(StandaloneSceneBoundary setup)
		{
			this.boundary = setup;
			this.collider.type = ColliderType.Circle;
		}

		public void SetProps( float radius, float height, int layer )
		{
			// Both size components hold the radius, and the boundary checks read it from size.x;
			// the height argument is not stored.
			collider.size = new FFVector2(radius, radius);
			collider.layer = layer;
		}

		public FFVector3 Move(FFVector3 motion)
		{
			FFVector2 delta = new FFVector2 ( motion.x, motion.z );
			collider.center += delta;
			// Wall clamping runs before any vertical step, so the horizontal result does not
			// depend on height.
			FixSides(delta);

			// A zero vertical motion skips VerticalMove and leaves IsGround as it was.
			if ( !Unique.ExtendedFloat.IsZero( motion.y ) )
				VerticalMove ( motion.y );
			return collider.Get3DPosition();
		}

		public void SetPosition( FFVector3 pos )
		{
			collider.Set3DPosition( pos );
			FixSides( pos );
		}

		public bool IsGround
		{
			get { return isGround; }
		}

		public bool IsCollidedSides
		{
			get { return collidedSides; }
		}

		public float SkinWidth
		{
			get { return 0.05f; }
		}

		public FFVector3 VerticalMove( float height )
		{
			float y = collider.y;
			y += height;

			// Only a height strictly below the floor counts as landing. With y 0.3, a step of -0.5
			// and floor 0, the height becomes 0 and IsGround is true. A step that ends exactly on
			// the floor leaves IsGround false.
			if ( y < boundary.Y )
			{
				y = boundary.Y;
				isGround = true;
			} else {
				isGround = false;
			}

			collider.y = y;
			return collider.Get3DPosition();
		}

        private void FixSides( FFVector2 motion )
        {
            // A boundary that is neither a rectangle nor a circle leaves the position and
            // collidedSides untouched.
            if ( boundary.IsRectangle() )
            {
                FixSidesInRectangle();
            } 
            else if ( boundary.IsCircle() )
            {
                FixSidesInCircle(motion);
            }
        }

		/// <summary>
		/// Clamps the center so the whole circle lies within XMin..XMax and ZMin..ZMax; the
		/// center's y component is world z. For example, with XMin 0, radius 0.5 and center x 0.2,
		/// x becomes 0.5. If the boundary is narrower than the diameter, the later max check
		/// decides the result.
		/// </summary>
		private void FixSidesInRectangle()
		{
			var pos = collider.center;
			var radius = collider.size.x;

			collidedSides = false;

			if ( pos.x - radius < boundary.XMin )
			{
				pos.x = boundary.XMin + radius;
				collidedSides = true;
			}

			if ( pos.x + radius > boundary.XMax )
			{
				pos.x = boundary.XMax - radius;
				collidedSides = true;
			}

			if ( pos.y - radius < boundary.ZMin )
			{
				pos.y = boundary.ZMin + radius;
				collidedSides = true;
			}

			if ( pos.y + radius > boundary.ZMax )
			{
				pos.y = boundary.ZMax - radius;
				collidedSides = true;
			}

			collider.center = pos;
		}

		/// <summary>
		/// Treats boundary.Size.x as the radius of the circular area, so the center must stay
		/// within Size.x - radius of boundary.Center.
		/// </summary>
		private void FixSidesInCircle( FFVector2 motion )
		{
			var radius = collider.size.x;

			// 碰撞体的半径比场景还大的时候，无法再墙内移动
			if ( radius >= boundary.Size.x )
			{
				// 也可以向下面的方式让碰撞体的中心与场景的中心对齐
				collider.center = boundary.Center;
				collidedSides = true;
			}
			else
			{
				collidedSides = false;
				FFVector2 pos = collider.center;
				// When the circle leaves the area, a ray-circle test from the previous position
				// moves the center back onto that inner circle.
				collidedSides = !boundary.CircleInBoundary( pos, radius );
				if ( collidedSides )
				{
					// 交点必须在半径为 `boundary.Size.x - radius` 的圆上。
					FFVector2 oldPos = pos - motion;
					// If the previous position was inside, the cast follows the motion and is
					// limited to its length, so the stop point lies between the old and new
					// positions.
					if ( boundary.CircleInBoundary( oldPos, radius ) )
					{
						FFVector2 dir = motion.normalized;
						// A zero-length motion gives no direction to cast along, so the previous
						// position is restored instead.
						if ( Unique.ExtendedFFVector.IsZero( dir ) )
						{
							collider.center = oldPos;
							return;
						}
						float hitTime = 0.0f;
						if ( Singleton<FFCollisionWorld>.Instance.RayCircleCollision( oldPos, dir, boundary.Center, boundary.Size.x - radius, motion.magnitude, ref hitTime, true ) )
						{
							pos = oldPos + dir * hitTime;
						} else {
							// 这里出现了数学意义上的错误，由前面的算法保证，这个 Crash 应该始终不会触发。
							LogMan.Crash( "Unexpected Situation1, pos = ({0:F6},{1:F6}), motion = ({2:F6},{3:F6}), radius = {4:F6}, boundary.Center =  ({5:F6},{6:F6}), boundary.Size = {7:F6}",
										pos.x, pos.y, motion.x, motion.y, radius, boundary.Center.x, boundary.Center.y, boundary.Size );
						}
					} else {
						// 出现了比较奇葩的情况时。
						FFVector2 dir = boundary.Center - oldPos;
						float hitTime = 0.0f;
						// Here the ray aims from the old position toward the boundary center, with
						// an unnormalized direction and no distance limit. The result is applied
						// as oldPos + dir * hitTime with that same unnormalized dir.
						if ( Singleton<FFCollisionWorld>.Instance.RayCircleCollision( oldPos, dir, boundary.Center, boundary.Size.x - radius, float.MaxValue, ref hitTime, true ) )
						{
							pos = oldPos + dir * hitTime;
						}
						else
						{
							// 这里出现了数学意义上的错误，由前面的算法保证，这个 Crash 应该始终不会触发。
							LogMan.Crash( "Unexpected Situation2, pos = ({0:F6},{1:F6}), motion = ({2:F6},{3:F6}), radius = {4:F6}, boundary.Center =  ({5:F6},{6:F6}), boundary.Size = {7:F6}",
										pos.x, pos.y, motion.x, motion.y, radius, boundary.Center.x, boundary.Center.y, boundary.Size);
						}
					}
					// The corrected center is written back only when the circle had left the area.
					collider.center = pos;
				}
			}
		}
	}
}
