/*
 * Answers ray, circle and capsule casts against one shared scene: an optional arena boundary
 * (ground plane plus outer wall) and a list of registered 2D colliders. Each public cast
 * normalizes the direction, tests the boundary first and then the colliders, and keeps the nearer
 * hit. Colliders and walls are tested in the x/z plane only, so each acts as an endless vertical
 * column; only the ground test uses y. The boundary must be installed with SetupScene, and
 * colliders added with AddCollider, before casts can report them. Layer masks select which ground,
 * wall and collider layers take part.
 */
using System;
using System.Collections.Generic;

using Metadata;
using Unique;
using Client;

namespace CALTAVIA.Fight
{
    public class FFCollisionWorld : Singleton<FFCollisionWorld>
    {
        #region INTERFACE

        /// <summary>
        /// Builds the boundary's ground and wall colliders through InitColliders before storing it,
        /// so the casts read colliders made from its current shape; InitBoundary has to have run on
        /// it first.
        /// </summary>
        public void SetupScene(StandaloneSceneBoundary sceneBoundary)
        {
            if (sceneBoundary != null)
                ClearScene();
            sceneBoundary.InitColliders();
            this.sceneBoundary = sceneBoundary;
        }

        /// <summary>
        /// With no boundary stored, each *SceneBoundary helper returns a miss at distance
        /// float.MaxValue, so casts then see only registered colliders.
        /// </summary>
        public void ClearScene()
        {
            sceneBoundary = null;
        }

        /// <summary>
        /// There is no duplicate check: a collider added twice is tested twice, and RemoveCollider
        /// drops one occurrence per call.
        /// </summary>
        public void AddCollider(FFCollider collider)
        {
            Global.Assert(collider != null);
            collderList.Add(collider);
        }

        public void RemoveCollider(FFCollider collider)
        {
            Global.Assert(collider != null);
            collderList.Remove(collider);
        }

        /// <summary>
        /// Drops every registered collider but keeps the scene boundary.
        /// </summary>
        public void Clear()
        {
            collderList.Clear();
        }

        /// <summary>
        /// The inner circle lies inside when the distance between centers is at most outer minus
        /// inner radius; squares are compared to avoid a square root. Example: inner radius 1 at
        /// (3,0) and outer radius 5 at the origin gives 9 &lt;= 16, which is true.
        /// </summary>
        public bool CircleInCircle(FFVector2 innerCenter, float innerRadius, FFVector2 outterCenter, float outterRadius)
        {
            if (outterRadius < innerRadius)
                return false;
            else
                return ((innerCenter - outterCenter).sqrMagnitude <= (outterRadius - innerRadius)*(outterRadius - innerRadius));
        }

        /// <summary>
        /// rectSize holds half-extents, and each of the four tests keeps one side of the circle
        /// within one edge. Example: a circle of radius 1 at (2,0) in a rectangle centred at the
        /// origin with half-size (3,3) has right extent 3 &lt;= 3, so it is inside.
        /// </summary>
        public bool CircleInRectangle(FFVector2 circleCenter, float circleRadius, 
            FFVector2 rectCenter, FFVector2 rectSize)
        {
            return circleCenter.x + circleRadius <= rectSize.x + rectCenter.x &&
                   circleCenter.x - circleRadius >= rectCenter.x - rectSize.x &&
                   circleCenter.y + circleRadius <= rectSize.y + rectCenter.y &&
                   circleCenter.y - circleRadius >= rectCenter.y - rectSize.y;
        }

        /// <summary>
        /// The boundary result seeds hit, including hit.distance at float.MaxValue on a miss, and
        /// registered colliders on layerMask then compete with it by distance.
        /// </summary>
        public bool Raycast(FFVector3 origin, FFVector3 direction, out FFRaycastHit hit, float maxDistance = float.MaxValue, int layerMask = (1 << 0))
        {
            bool hitsomething = false;
            if (maxDistance <= 0 || ExtendedFFVector.IsZero(direction))
            {
                hit = new FFRaycastHit() { distance = float.MaxValue };
                return false;
            }

            // The direction is made unit length so every distance is in world units and origin +
            // direction * distance is the hit point.
            direction.Normalize();

            hitsomething = RaycastSceneBoundary(origin, direction, out hit, maxDistance, layerMask);

            float dis = 0;

            var list = CollectColliders(layerMask);

            // The 2D direction keeps the x and z of the unit 3D vector without renormalizing, so
            // the ray parameter found in 2D is still the distance along the 3D direction.
            FFVector2 start = new FFVector2(origin.x, origin.z);
            FFVector2 dir = new FFVector2(direction.x, direction.z);

            FFCollider hitCollider = null;
            for (int i = 0; i < list.Count; ++i)
            {
                var tmpCollider = list[i];
                bool hitOnce = false;
                if (tmpCollider.type == ColliderType.Circle)
                {
                    hitOnce = RayCircleCollision(start, dir, tmpCollider.center, tmpCollider.size.x, maxDistance, ref dis, false);
                }
                else if (tmpCollider.type == ColliderType.AxisAlignedRectangle)
                {
                    hitOnce = RayRectangleCollision(start, dir, tmpCollider.center, tmpCollider.size, maxDistance, ref dis, false);
                }
                if (hitOnce)
                {
                    // The comparison is strict, so on equal distances the boundary hit or the
                    // earlier collider in the list is kept.
                    if (hit.distance > dis)
                    {
                        hit.distance = dis;
                        hitCollider = tmpCollider;
                    }
                }
            }

            // The point, normal and layer are set only when a collider beat the boundary;
            // otherwise hit keeps what RaycastSceneBoundary wrote.
            if (hitCollider != null)
            {
                hitsomething = true;
                hit.point = origin + direction*hit.distance;
                hit.normal = FFCollider.GetNormal(hitCollider, hit.point);
                hit.colliderLayer = hitCollider.layer;
            }
            return hitsomething;
        }

        /// <summary>
        /// The boundary and collider results are merged the same way as in Raycast. The strict &lt;
        /// keeps the boundary hit on a tie.
        /// </summary>
        public bool Circlecast(FFVector3 origin, float radius, FFVector3 direction, out FFRaycastHit hit, float maxDistance = float.MaxValue, int layerMask = (1 << 0))
        {
            if (maxDistance <= 0 || ExtendedFFVector.IsZero(direction))
            {
                hit = new FFRaycastHit() { distance = float.MaxValue };
                return false;
            }

            direction.Normalize();
            bool hitsomething = CircleCastSceneBoundary(origin, radius, direction, out hit, maxDistance, layerMask);

            FFRaycastHit tmpHit;
            if (CirclecastAllColliders(origin, radius, direction, out tmpHit, maxDistance, layerMask))
            {
                if (tmpHit.distance < hit.distance)
                {
                    hit = tmpHit;
                    hitsomething = true;
                }
            }

            return hitsomething;
        }

        /// <summary>
        /// height is used only in the ground test inside CapsuleCastSceneBoundary. Against
        /// registered colliders the capsule is swept as a circle of the given radius from bottom.
        /// </summary>
        public bool CapsuleCast(FFVector3 bottom, float height, float radius,
                                FFVector3 direction, out FFRaycastHit hit,
                                float maxDistance = float.MaxValue,
                                int layerMask = (1 << 0))
        {
            if (maxDistance <= 0 || ExtendedFFVector.IsZero(direction))
            {
                hit = new FFRaycastHit() { distance = float.MaxValue };
                return false;
            }
            direction.Normalize();
            bool hitsomething = CapsuleCastSceneBoundary(bottom, radius, height, direction, out hit, maxDistance, layerMask);

            FFRaycastHit tmpHit;
            if (CirclecastAllColliders(bottom, radius, direction, out tmpHit, maxDistance, layerMask))
            {
                if (tmpHit.distance < hit.distance)
                {
                    hitsomething = true;
                    hit = tmpHit;
                }
            }
            return hitsomething;
        }

        #endregion

        #region UTILITIES

        FFCollider groundCollider;
        /// <summary>
        /// Null until SetupScene; every boundary helper checks it first.
        /// </summary>
        StandaloneSceneBoundary sceneBoundary;
        /// <summary>
        /// The ground plane is tested first and the outer wall second, and the shared dis is
        /// overwritten by each, so the wall wins only when strictly nearer.
        /// </summary>
        bool RaycastSceneBoundary(FFVector3 origin, FFVector3 direction, out FFRaycastHit hit, float maxDistance = float.MaxValue, int layerMask = (1 << 0))
        {
            hit = new FFRaycastHit() { distance = float.MaxValue };
            if (sceneBoundary == null)
                return false;

            float dis = 0;
            FFCollider hitCollider = null;

            // A ray with no vertical component can never reach the ground plane, so the ground
            // test is skipped.
            if (GetBit(layerMask, LayerConstants.GroundLayer) && !ExtendedFloat.IsZero(direction.y))
            {
                if (RaycastGroud(origin, direction, maxDistance, sceneBoundary, ref dis))
                {
                    hit.distance = dis;
                    hitCollider = sceneBoundary.GroundCollider;
                }
            }

            // allowOriginInSide is true because casts start inside the arena, so the wall hit is
            // where the ray leaves it.
            if (GetBit(layerMask, LayerConstants.SceneLayer))
            {
                bool hitsomething = false;
                if (sceneBoundary.IsRectangle())
                {
                    hitsomething = RayRectangleCollision(new FFVector2(origin.x, origin.z),
                                             new FFVector2(direction.x, direction.z),
                                             sceneBoundary.Center, sceneBoundary.Size, maxDistance, ref dis, allowOriginInSide: true);
                    
                }
                else if (sceneBoundary.IsCircle())
                {
                    hitsomething = RayCircleCollision(new FFVector2(origin.x, origin.z),
                                          new FFVector2(direction.x, direction.z),
                                          sceneBoundary.Center, sceneBoundary.Size.x, maxDistance, ref dis, allowOriginInSide: true);
                }

                if (hitsomething && hit.distance > dis)
                {
                    hit.distance = dis;
                    hitCollider = sceneBoundary.SceneCollider;
                }
            }

            if (hitCollider != null)
            {
                hit.point = origin + direction * hit.distance;
                hit.normal = FFCollider.GetNormal(hitCollider, hit.point);
                hit.colliderLayer = hitCollider.layer;
            }
            
            return hitCollider != null;
        }

        /// <summary>
        /// The swept circle is tested against the ground through a shifted ray and against the wall
        /// as a moving circle in x/z. The nearer of the two fills hit.
        /// </summary>
        bool CircleCastSceneBoundary(FFVector3 origin, float radius, FFVector3 direction, out FFRaycastHit hit, float maxDistance = float.MaxValue, int layerMask = (1 << 0))
        {
            hit = new FFRaycastHit() { distance = float.MaxValue };
            if (sceneBoundary == null)
                return false;
            
            float dis = 0;
            FFCollider hitCollider = null;

            FFVector2 newOrigin = new FFVector2(origin.x, origin.z);
            FFVector2 newDir = new FFVector2(direction.x, direction.z);
            if (GetBit(layerMask, LayerConstants.GroundLayer) && !ExtendedFloat.IsZero(direction.y))
            {
                // The side of the circle facing the ground touches it first, so the ray starts one
                // radius up or down. Example: origin y 2, radius 0.5, moving down toward ground at
                // 0: the ray starts at y 1.5 and the contact point is shifted back by height.
                float height = direction.y > 0 ? radius : -radius;
                if (RaycastGroud(new FFVector3(origin.x, origin.y+height, origin.z), direction, maxDistance, sceneBoundary, ref dis))
                {
                    hit.distance = dis;
                    hitCollider = sceneBoundary.GroundCollider;
                    hit.point = origin + direction * dis + new FFVector3(0, height, 0);
                }
            }

            if (GetBit(layerMask, LayerConstants.SceneLayer))
            {
                bool hitsomething = false;
                FFVector2 hitPoint = FFVector2.zero;
                if (sceneBoundary.IsRectangle())
                {
                    hitsomething = CircleRectangleCollision(newOrigin, newDir, radius,
                                              sceneBoundary.Center, sceneBoundary.Size,
                                              maxDistance, ref dis, ref hitPoint, allowOriginInside: true);
                }
                else if (sceneBoundary.IsCircle())
                {
                    hitsomething = CircleCircleCollision(newOrigin, newDir, radius,
                                           sceneBoundary.Center, sceneBoundary.Size.x,
                                           maxDistance, ref dis, ref hitPoint, allowOriginInside: true);
                }
                if (hitsomething && hit.distance > dis)
                {
                    hit.distance = dis;
                    // The 2D helpers return only x/z, so the height of the contact point comes
                    // from how far the cast moved in y over dis.
                    hit.point = new FFVector3(hitPoint.x, origin.y + dis*direction.y, hitPoint.y);
                    hitCollider = sceneBoundary.SceneCollider;
                }
            }
   
            if (hitCollider != null) 
            {
                hit.colliderLayer = hitCollider.layer;
                hit.normal = FFCollider.GetNormal(hitCollider, hit.point);
            }
            return hitCollider != null;
        }

        /// <summary>
        /// bottom is the centre of the lower cap, so the capsule spans from bottom.y - radius to
        /// bottom.y + height + radius.
        /// </summary>
        bool CapsuleCastSceneBoundary(FFVector3 bottom, 
                                      float radius, float height,
                                      FFVector3 direction, out FFRaycastHit hit,
                                      float maxDistance = float.MaxValue,
                                      int layerMask = (1 << 0))
        {
            hit = new FFRaycastHit() { distance = float.MaxValue };
            if (sceneBoundary == null)
                return false;
            
            FFCollider hitCollider = null;
            float dis = 0;

            if (GetBit(layerMask, LayerConstants.GroundLayer) && !ExtendedFloat.IsZero(direction.y))
            {
                // Moving up, the top of the upper cap leads; moving down, the bottom of the lower
                // cap leads. Example: bottom y 1, height 2, radius 0.5 starts the ground ray at y
                // 3.5 going up or at y 0.5 going down.
                float h = direction.y > 0 ? height + radius : -radius;
                if (RaycastGroud(new FFVector3(bottom.x, bottom.y+h, bottom.z), direction, maxDistance, sceneBoundary, ref dis))
                {
                    if (hit.distance > dis)
                    {
                        hit.distance = dis;
                        hitCollider = sceneBoundary.GroundCollider;
                        hit.point = bottom + direction * dis + new FFVector3(0, h, 0);
                    }
                }
            }

            if (GetBit(layerMask, LayerConstants.SceneLayer))
            {
                bool hitsomething = false;
                FFVector2 target = FFVector2.zero;
                if (sceneBoundary.IsRectangle())
                {
                    hitsomething = CircleRectangleCollision(new FFVector2(bottom.x, bottom.z), new FFVector2(direction.x, direction.z), radius,
                                                            sceneBoundary.Center, sceneBoundary.Size,
                                                            maxDistance, ref dis, ref target, allowOriginInside: true);
                }
                else if (sceneBoundary.IsCircle())
                {
                    hitsomething = CircleCircleCollision(new FFVector2(bottom.x, bottom.z), new FFVector2(direction.x, direction.z), radius,
                                                         sceneBoundary.Center, sceneBoundary.Size.x, 
                                                         maxDistance, ref dis, ref target, allowOriginInside: true);
                }

                if (hitsomething && hit.distance > dis)
                {
                    hit.distance = dis;
                    hit.point = new FFVector3(target.x, bottom.y + dis * direction.y, target.y);
                    hitCollider = sceneBoundary.SceneCollider;
                }
            }

            if (hitCollider != null)
            {
                hit.colliderLayer = hitCollider.layer;
                hit.normal = FFCollider.GetNormal(hitCollider, hit.point);
            }

            return hitCollider != null;
        }

        /// <summary>
        /// hitsomething is overwritten for each collider, so the result is taken from whether any
        /// collider was kept as nearest.
        /// </summary>
        bool CirclecastAllColliders(FFVector3 origin, float radius, FFVector3 direction, out FFRaycastHit hit, float maxDistance = float.MaxValue, int layerMask = (1 << 0))
        {
            hit = new FFRaycastHit() { distance = float.MaxValue };
            bool hitsomething = false;
            float dis = 0;
            var list = CollectColliders(layerMask);

            FFVector2 start = new FFVector2(origin.x, origin.z);
            FFVector2 dir = new FFVector2(direction.x, direction.z);

            FFCollider hitCollider = null;
            for (int i = 0; i < list.Count; ++i)
            {
                var tmpCollider = list[i];
                if (tmpCollider.type == ColliderType.Circle)
                {
                    // A circle of radius radius touching a circle collider is the same as its
                    // centre ray touching a circle whose radius is the sum of both radii.
                    hitsomething = RayCircleCollision(start, dir, tmpCollider.center, tmpCollider.size.x + radius, maxDistance, ref dis, false);

                    if (hitsomething && hit.distance > dis)
                    {
                        hit.distance = dis;
                        hitCollider = tmpCollider;
                        FFVector2 point = start + dir * dis - tmpCollider.center;
                        // The contact point is the point on the collider's own edge on the line
                        // from its centre to the swept circle's centre at the moment of contact.
                        hit.point = (FFVector3)(point.normalized * tmpCollider.size.x + tmpCollider.center);
                    }
                }
                else if (tmpCollider.type == ColliderType.AxisAlignedRectangle)
                {
                    FFVector2 point = FFVector2.zero;
                    // allowOriginInside is false here, so a circle starting with its centre inside
                    // a rectangle collider gets no hit from it.
                    hitsomething = CircleRectangleCollision(start, dir, radius, tmpCollider.center, tmpCollider.size,
                                                            maxDistance, ref dis, ref point, false);

                    if (hitsomething && hit.distance > dis)
                    {
                        hit.distance = dis;
                        hitCollider = tmpCollider;
                        hit.point = new FFVector3(point.x, origin.y + direction.y * dis, point.y);
                    }
                }
            }

            if (hitCollider != null)
            {
                hit.normal = FFCollider.GetNormal(hitCollider, hit.point);
                hit.colliderLayer = hitCollider.layer;
            }
            return hitCollider != null;
        }

        /// <summary>
        /// Registered colliders in insertion order; cast loops test them in this order.
        /// </summary>
        List<FFCollider> collderList = new List<FFCollider>();
        /// <summary>
        /// A reused buffer that CollectColliders clears on each call.
        /// </summary>
        List<FFCollider> tmpColliderList = new List<FFCollider>();
        /// <summary>
        /// Returns the shared buffer rather than a new list, so a caller must finish using it
        /// before the next call refills it.
        /// </summary>
        List<FFCollider> CollectColliders(int layerMask)
        {
            tmpColliderList.Clear();
            for (int i = 0; i < collderList.Count; ++i)
            {
                if (GetBit(layerMask, collderList[i].layer))
                    tmpColliderList.Add(collderList[i]);
            }
            return tmpColliderList;
        }

        /// <summary>
        /// Checks whether bit index of mask is set. The casts' default mask 1 &lt;&lt; 0 selects
        /// only layer 0.
        /// </summary>
        bool GetBit(int mask, int index)
        {
            return (mask & (1 << index)) > 0;
        }



        /// <summary>
        /// Solves |origin + s*dir - center|^2 = radius^2 as a*s^2 + b*s + r = 0 and returns the
        /// first root in [0, maxDistance]. Example: origin (0,0), dir (1,0), center (5,0), radius 1
        /// gives r 24 and b -10, with roots 4 and 6, so the distance is 4.
        /// </summary>
        public bool RayCircleCollision(FFVector2 origin, FFVector2 dir, FFVector2 center, float radius, 
                                        float maxDistance, ref float distance, bool allowOriginInSide)
        {
            if (ExtendedFFVector.IsZero(dir))
                return false;
            FFVector2 t = origin - center;
            float r = t.sqrMagnitude - radius * radius;
            // r <= 0 means the origin is on or inside the circle; in that case the smaller root is
            // not positive and the exit root is the one returned.
            if (r <= 0 && !allowOriginInSide)
                return false;
            float a = dir.sqrMagnitude;
            float b = 2 * FFVector2.Dot(t, dir);
            float x1 = 0, x2 = 0;
            if (SolveQuadraticEquation(a, b, r, ref x1, ref x2))
            {
                // SolveQuadraticEquation orders the roots, so the entry distance x1 is tried
                // before the exit distance x2.
                if (x1 >= 0 && x1 <= maxDistance)
                {
                    distance = x1;
                    return true;
                }
                if (x2 >= 0 && x2 <= maxDistance)
                {
                    distance = x2;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Slab test: the ray's parameter range inside the x band is intersected with its range
        /// inside the y band, and size holds half-extents. With allowOriginInSide the exit distance
        /// is returned for an origin inside.
        /// </summary>
        bool RayRectangleCollision(FFVector2 origin, FFVector2 dir, FFVector2 center, FFVector2 size,
                                    float maxDistance, ref float distance, bool allowOriginInSide)
        {
            if (ExtendedFFVector.IsZero(dir))
                return false;
            if (!allowOriginInSide && MathUtility.PointInRegionAxisAlignedRectangle(origin, center, size))
                return false;

            float xmin, xmax;
            float ymin, ymax;
            // A zero x direction can still overlap the slab, so the whole [-maxDistance, maxDistance]
            // span is accepted. That check uses the slab edges.
            if (ExtendedFloat.IsZero(dir.x) && origin.x >= center.x - size.x && origin.x <= center.x + size.x)
            {
                xmin = -maxDistance;
                xmax = maxDistance;
            }
            else
            {
                // -1 stays in both bounds only when dir.x is zero and the origin lies outside the
                // band. That gives an empty overlap below: max <= -1 <= min.
                xmin = xmax = -1;
                RayIntersect(origin.x, dir.x, center.x - size.x, maxDistance, ref xmin);
                RayIntersect(origin.x, dir.x, center.x + size.x, maxDistance, ref xmax);
                // Moving in the negative direction reaches the far edge first, so the two edge
                // parameters are swapped to keep xmin <= xmax.
                if (xmin > xmax)
                {
                    float t = xmax;
                    xmax = xmin;
                    xmin = t;
                }
            }

            if (ExtendedFloat.IsZero(dir.y) && origin.y >= center.y - size.y && origin.y <= center.y + size.y)
            {
                ymin = -maxDistance;
                ymax = maxDistance;
            }
            else
            {
                ymin = ymax = -1;
                RayIntersect(origin.y, dir.y, center.y - size.y, maxDistance, ref ymin);
                RayIntersect(origin.y, dir.y, center.y + size.y, maxDistance, ref ymax);
                if (ymin > ymax)
                {
                    float t = ymax;
                    ymax = ymin;
                    ymin = t;
                }
            }

            // Example: origin (0,0), dir (1,0), rectangle centred at (5,0) with half-size (1,1):
            // the x band gives 4..6 and the y band spans all distances, so min is 4 and the
            // distance is 4.
            float min = Math.Max(xmin, ymin);
            float max = Math.Min(xmax, ymax);
            if (min < max)
            {
                // A negative min means the ray started inside both bands, so the exit distance max
                // is used.
                if (min >= 0)
                    distance = min;
                else
                    distance = max;
                if (distance >= 0 && distance < maxDistance)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sweeps a circle against one wall segment by ray casting the circle's leading point, the
        /// one nearest the wall line. Contact at a segment end, where that point misses the
        /// segment, is left to the corner tests in CircleRectangleCollision.
        /// </summary>
        private bool CircleSegmentCollision(FFVector2 origin, FFVector2 dir, float radius, FFVector2 wallStart, FFVector2 wallEnd, 
                                            float maxDistance, ref float distance, ref FFVector2 hitPoint)
        {
            if (wallEnd.EqualsEx(wallStart) || ExtendedFFVector.IsZero(dir))
                return false;

            FFVector2 toEnd = wallEnd - wallStart;
            // A perpendicular to the segment; its sign is fixed below.
            FFVector2 reboundOut = new FFVector2(toEnd.y, -toEnd.x);
            reboundOut.Normalize();
            FFVector2 oToStart = wallStart - origin;
            float dot = FFVector2.Dot(oToStart, reboundOut);
            // The normal is flipped to point from the origin toward the wall line. dot is not
            // updated, but only its square is used later.
            if (dot < 0)
                reboundOut = -1 * reboundOut;

            FFVector2 reboundStart = reboundOut * radius;
            float c = FFVector2.Dot(dir, reboundOut);

            // A circle moving away from the wall line can never hit it.
            if (c < 0)
                return false;

            // An origin closer to the wall line than the radius already touches the wall where it
            // is nearest, so a cast toward the wall hits at once.
            if (dot * dot < radius * radius)
            {
                // Casting along the normal for at most radius confirms that the nearest point of
                // the wall line lies on the segment, and gives that point as the contact.
                if (c > 0 && RaySegmentCollision(origin, reboundOut, wallStart, wallEnd, radius, ref distance))
                {
                    hitPoint = origin + reboundOut * distance;
                    distance = 0;
                    return true;
                }
                return false;
            }

            // Example: origin (0,0), radius 1, wall from (5,-2) to (5,2), dir (1,0): the normal is
            // (1,0), the leading point is (1,0), and it hits the wall after 4, with contact at
            // (5,0).
            FFVector2 newOrigin = origin + reboundStart;

            bool hitsomething = RaySegmentCollision(newOrigin, dir, wallStart, wallEnd, maxDistance, ref distance);
            if (hitsomething)
                hitPoint = newOrigin + dir * distance;
            return hitsomething;
        }

        /// <summary>
        /// Sweeps a circle of radius1 against a circle of radius2. From outside it reduces to a ray
        /// against the summed radius; from inside (allowOriginInside) it finds when the moving
        /// circle first reaches the larger circle's edge.
        /// </summary>
        private bool CircleCircleCollision(FFVector2 origin, FFVector2 dir, float radius1, FFVector2 center, float radius2,
                                            float maxDistance, ref float distance, ref FFVector2 hitPoint, bool allowOriginInside)
        {
            if (ExtendedFFVector.IsZero(dir))
                return false;
            FFVector2 toCenter = origin - center;
            float length = toCenter.sqrMagnitude;
            bool hitsomething = false;
            if (length <= (radius1 + radius2) * (radius1 + radius2))//内部
            {
                if (!allowOriginInside)
                    return false;

                bool innerInner = radius1 >= radius2;//内圆在内

                if (innerInner)
                    return false; //既然在内部相交了，外圆怎么可能在内呢
                // a = |toCenter|^2 - (radius2 - radius1)^2. When a >= 0 the moving circle already
                // reaches or crosses the outer edge, and when it is negative the circle is wholly
                // inside. b > 0 means the centre is moving away from center.
                float a = length - (radius2-radius1) * (radius2-radius1);
                float da = dir.sqrMagnitude;
                float b = 2 * FFVector2.Dot(toCenter, dir);
                float x1 = 0, x2 = 0;
                // A circle already reaching the wall and moving outward hits it at once.
                if (a >= 0 && b > 0)
                {
                    hitsomething = true;
                    distance = 0;
                }
                else if (SolveQuadraticEquation(da, b, a, ref x1, ref x2))
                {
                    // Wholly inside, the roots straddle zero, so x2 is the distance at which the
                    // circle first touches the edge. Example: radius2 10 and radius1 1, both
                    // centred at the origin, dir (1,0): s^2 - 81 = 0 gives x2 = 9.
                    if (a < 0)//内圆在外
                    {
                        Global.Assert(x2 >= 0);
                        hitsomething = x2 <= maxDistance;
                        if (hitsomething)
                            distance = x2;
                        
                    }
                    else//内圆在内, 外圆在外
                    {
                        //只有这种情况会有一个点和一个负数点
                        if (x1 >= 0)
                        {
                            // Overlapping the edge while moving inward, the circle first becomes
                            // wholly inside at x1 and reaches the edge again at x2.
                            hitsomething = x2 > x1 && x2 <= maxDistance;
                            if (hitsomething)
                                distance = x2;
                        }
                    }
                    
                }
            }
            else
            {
                // Centres farther apart than the summed radii: touching happens when the centre
                // ray meets a circle of radius1 + radius2.
                hitsomething = RayCircleCollision(origin, dir, center, (radius1 + radius2), maxDistance, ref distance, allowOriginInside);
            }
            if (hitsomething)
            {
                // The contact point is the moving centre at contact pushed onto the edge of the
                // radius2 circle. In the example above, (9,0) maps to (10,0).
                FFVector2 hp = origin + dir * distance - center;
                hitPoint = hp.normalized * radius2 + center;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sweeps a circle against an axis-aligned rectangle with half-extents size by testing the
        /// two edges it can meet first, plus the corners when it starts outside, and keeping the
        /// nearest hit. From inside it tests the edges it can leave through.
        /// </summary>
        bool CircleRectangleCollision(FFVector2 origin, FFVector2 dir, float radius, FFVector2 center, FFVector2 size, 
                                      float maxDistance, ref float distance, ref FFVector2 hitPoint, bool allowOriginInside)
        {
            bool originInRect = MathUtility.PointInRegionAxisAlignedRectangle(origin, center, size);
            if (!allowOriginInside & originInRect)
                return false;
            // distance starts at float.MaxValue so the first hit found always becomes the nearest.
            distance = float.MaxValue;
            float tmpDis = 0;
            FFVector2 tmpHitPoint = FFVector2.zero;
            bool hitsomething = false;
            if (!ExtendedFloat.IsZero(dir.x) && !ExtendedFloat.IsZero(size.y))
            {
                // Moving in +x from outside meets the left edge (offset -size.x); the xor with
                // originInRect picks the right edge instead when leaving from inside. The edge is
                // skipped when it has zero length or dir.x is zero.
                float offsetDir = dir.x > 0 ^ originInRect ? -size.x : size.x;
                if (CircleSegmentCollision(origin, dir, radius,
                                           new FFVector2(center.x + offsetDir, center.y - size.y),
                                           new FFVector2(center.x + offsetDir, center.y + size.y),
                                           maxDistance, ref tmpDis, ref tmpHitPoint))
                {
                    hitsomething = true;
                    if (tmpDis < distance)
                    {
                        distance = tmpDis;
                        hitPoint = tmpHitPoint;
                    }
                }
            }

            if (!ExtendedFloat.IsZero(dir.y) && !ExtendedFloat.IsZero(size.x))
            {
                float offsetDir = dir.y > 0 ^ originInRect ? -size.y : size.y;
                if (CircleSegmentCollision(origin, dir, radius,
                                           new FFVector2(center.x + size.x, center.y + offsetDir),
                                           new FFVector2(center.x - size.x, center.y + offsetDir),
                                           maxDistance, ref tmpDis, ref tmpHitPoint))
                {
                    hitsomething = true;
                    if (tmpDis < distance)
                    {
                        distance = tmpDis;
                        hitPoint = tmpHitPoint;
                    }
                }
            }

            //Should consider outside circle
            if (!originInRect)
            {
                // The circle touches corner P after s when |origin + s*dir - P| = radius. That is
                // the same as a ray from P along -dir meeting a circle of that radius at origin,
                // so RayCircleCollision finds s.
                if (RayCircleCollision(center + size, -1 * dir, origin, radius, maxDistance, ref tmpDis, false))
                {
                    hitsomething = true;
                    if (tmpDis < distance)
                    {
                        distance = tmpDis;
                        hitPoint = center + size;
                    }
                }
                else if (RayCircleCollision(center - size, -1 * dir, origin, radius, maxDistance, ref tmpDis, false))
                {
                    hitsomething = true;
                    if (tmpDis < distance)
                    {
                        distance = tmpDis;
                        hitPoint = center - size;
                    }
                }
                // The two remaining corners are tested only when both extents are nonzero;
                // otherwise they coincide with the pair already tested.
                if (!ExtendedFloat.IsZero(size.x) && !ExtendedFloat.IsZero(size.y))
                {
                    if (RayCircleCollision(new FFVector2(center.x + size.x, center.y - size.y), -1*dir, origin, radius, maxDistance, ref tmpDis, false))
                    {
                        hitsomething = true;
                        if (tmpDis < distance)
                        {
                            distance = tmpDis;
                            hitPoint = new FFVector2(center.x + size.x, center.y - size.y);
                        }
                    }
                    else if (RayCircleCollision(new FFVector2(center.x - size.x, center.y + size.y), -1 * dir, origin, radius, maxDistance, ref tmpDis, false))
                    {
                        hitsomething = true;
                        if (tmpDis < distance)
                        {
                            distance = tmpDis;
                            hitPoint = new FFVector2(center.x - size.x, center.y + size.y);
                        }
                    }
                }
            }
            return hitsomething;
        }


        /// <summary>
        /// The ground is the horizontal plane y = box.Y. The crossing point counts only if its x/z
        /// falls within the ground collider's centre and half-size region.
        /// </summary>
        bool RaycastGroud(FFVector3 origin, FFVector3 dir, float maxDistance, StandaloneSceneBoundary box, ref float distance)
        {
            if (RayIntersect(origin.y, dir.y, box.Y, maxDistance, ref distance))
            {
                FFVector3 point = origin + dir * distance;
                return MathUtility.PointInRegionAxisAlignedRectangle(new FFVector2(point.x, point.z), box.GroundCollider.center, box.GroundCollider.size);
            }
            return false;
        }

        /// <summary>
        /// One-axis version of a ray hit: the distance at which start moving at rate dir reaches
        /// dest. A zero rate counts as a hit at 0 only when start is already at dest.
        /// </summary>
        bool RayIntersect(float start, float dir, float dest, float maxDistance, ref float distance)
        {
            if (ExtendedFloat.IsZero(dir))
            {
                if (dest.EqualsEx(start))
                {
                    distance = 0f;
                    return true;
                }  
                return false;
            }

            // distance is written even when it falls outside [0, maxDistance].
            // RayRectangleCollision ignores the return value and uses this raw parameter.
            distance = (dest - start) / dir;
            return (distance >= 0 && distance <= maxDistance);
        }

        /// <summary>
        /// Solves origin + t*dir = start + u*(end - start): u places the crossing on the segment,
        /// then t comes from one axis.
        /// </summary>
        bool RaySegmentCollision(FFVector2 origin, FFVector2 dir, FFVector2 start, FFVector2 end, float maxDistance, ref float distance)
        {
            if (ExtendedFFVector.IsZero(dir))
                return false;
            float x1 = origin.x;
            float y1 = origin.y;
            float dx = dir.x;
            float dy = dir.y;
            float x2 = start.x;
            float y2 = start.y;
            FFVector2 segment = end - start;
            float sdx = segment.x;
            float sdy = segment.y;
            // The 2D cross product of segment and ray; zero means they are parallel, and no single
            // crossing is reported.
            float denominator = sdx * dy - sdy * dx;
            if (ExtendedFloat.IsZero(denominator))
                return false;
            float u = (x1 * dy - y1 * dx - x2 * dy + y2 * dx) / denominator;
            // u outside [0, 1] means the crossing lies on the line beyond the segment's ends.
            if (u > 1 || u < 0)
                return false;
            // t is computed on the axis where the ray moves faster, which avoids dividing by a
            // near-zero component.
            if (Math.Abs(dir.x) > Math.Abs(dir.y))
                return RayIntersect(origin.x, dir.x, start.x + u * segment.x, maxDistance, ref distance);
            else
                return RayIntersect(origin.y, dir.y, start.y + u * segment.y, maxDistance, ref distance);
        }

        /// <summary>
        /// Solves a*x^2 + b*x + c = 0 and returns the roots ordered so xmin &lt;= xmax. It returns
        /// false when there is no real root.
        /// </summary>
        bool SolveQuadraticEquation(float a, float b, float c, ref float xmin, ref float xmax)
        {
            // With a zero leading term the equation is linear and its single root goes into both
            // outputs.
            if (a.IsZero())
            {
                if (b.IsZero())
                    return false;
                xmin = xmax = -c / b;
                return true;
            }

            float t1 = b * b - 4 * a * c;
            if (t1 < 0)
                return false;
            
            float t2 = (float)Math.Sqrt(t1);
            // Dividing by a negative 2a reverses the order of the two roots, so the assignments
            // are swapped to keep xmin the smaller.
            if (a > 0)
            {
                xmax = (-b + t2) / (2 * a);
                xmin = (-b - t2) / (2 * a);
            }
            else
            {
                xmin = (-b + t2) / (2 * a);
                xmax = (-b - t2) / (2 * a);
            }

            return true;
        }


        #endregion
    }
}
