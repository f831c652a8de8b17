/*
 * Geometry helpers for area checks: point-in-shape, shape-overlap and segment tests in 2D, plus
 * point tests and segment distance in 3D. The entry points take interface types, check the
 * concrete type and pass it to a typed overload. Unmatched types give false for point and segment
 * tests but true for overlap tests. 2D shapes live on the world x/z plane, so the mixed overloads
 * at the end project a 3D point to (x, z) or lift a 2D point to (x, 0, y). Sector2D and Sector3D
 * read angle_0_1 times π as the half-angle of their wedge.
 */
using System;
using CALTAVIA;

namespace Unique
{
	public static partial class MathUtility
	{
		//提供一些数学常数，以及便于格式转换等
		public struct Degree
		{
			/// <summary>
			/// Holds the angle in degrees. The implicit conversion hands back that raw number, so a
			/// Degree used where a float is expected is not turned into radians.
			/// </summary>
			float _value;
			public Degree(float value)
			{
				_value = value;
			}

			public static implicit operator float(Degree this_)
			{
				return this_._value;
			}

			/// <summary>
			/// Example: new Degree(180).AsRadian() gives a Radian holding about 3.14159.
			/// </summary>
			public Radian AsRadian()
			{
				return new Radian(_value * MathUtility.DegreeToRadian);
			}
		}

		public struct Radian
		{
			float _value;
			public Radian(float value)
			{
				_value = value;
			}

			public static implicit operator float(Radian this_)
			{
				return this_._value;
			}
			
			public Degree AsDegree()
			{
				return new Degree(_value * MathUtility.RadianToDegree);
			}
		}

		/// <summary>
		/// Computed in double and narrowed to float, so converting degrees to radians and back may
		/// differ in the last bits.
		/// </summary>
		public const float DegreeToRadian = (float)(Math.PI / 180);
		public const float RadianToDegree = (float)(180 / Math.PI);

		//提供圆心计算
		public static FFVector2 GetRegionCenter2D(IShape2D shape)
		{
			// A null shape or any type other than the six listed falls through to the origin.
			if (shape is Circle2D)
			{
				return ((Circle2D) shape).center;
			}
			else if (shape is AxisAlignRectangle2D)
			{
				return ((AxisAlignRectangle2D) shape).center;
			}
			else if (shape is Sector2D)
			{
				return ((Sector2D) shape).center;
			}
			else if (shape is Rectangle2D)
			{
				return ((Rectangle2D) shape).center;
			}
			else if (shape is Ring2D)
			{
				return ((Ring2D) shape).center;
			}
			else if (shape is Polygen2D) {
				return ((Polygen2D) shape).center;
			}
			else {
				return new FFVector2(0, 0);
			}
		}

		//提供点是否在形体内的判定
		public static bool PointInRegion2D(FFVector2 point, IShape2D shape)
		{
			// A null or unlisted shape returns false.
			if (shape is Circle2D)
			{
				return PointInRegion(point, (Circle2D)shape);
			}
			else if (shape is AxisAlignRectangle2D)
			{
				return PointInRegion(point, (AxisAlignRectangle2D)shape);
			}
			else if (shape is Sector2D)
			{
				return PointInRegion(point, (Sector2D)shape);
			}
			else if (shape is Rectangle2D)
			{
				return PointInRegion(point, (Rectangle2D)shape);
			}
			else if (shape is Ring2D)
			{
				return PointInRegion(point, (Ring2D)shape);
			}
			else if (shape is Polygen2D)
			{
				return PointInRegion(point, (Polygen2D)shape);
			}
			else
			{
				return false;
			}
		}

		//以下具体到形状
		public static bool PointInRegion(FFVector2 point, Circle2D shape)
		{
			return PointInCircle(point, shape.center, shape.radius);
		}
		public static bool PointInRegion(FFVector2 point, Sector2D shape)
		{
			FFVector2 v = point - shape.center;
			// The radius test compares squared lengths, so no square root is needed.
			FFVector2 vProj = new FFVector2(v.x, v.y);
			float dist = shape.radius;
			if (vProj.sqrMagnitude > dist * dist)
			{
				return false;
			}

			FFVector2 frontVProj = new FFVector2(shape.dir.x, shape.dir.y);
			float d = FFVector2.Dot(vProj.normalized, frontVProj);
			// Passes when the angle between the offset and dir is at most angle_0_1·π. dir is used
			// as is, so it must be unit length. Example: angle_0_1 = 0.25 gives cos(π/4) ≈ 0.707,
			// a 90° wedge in total.
			if (d < Math.Cos(shape.angle_0_1 * Math.PI))
			{
				return false;
			}

			return true;
		}
		public static bool PointInRegion(FFVector2 point, AxisAlignRectangle2D shape)
		{
			return PointInRegionAxisAlignedRectangle(point, shape.center, shape.halfSize);
		}
		public static bool PointInRegionAxisAlignedRectangle(FFVector2 point, FFVector2 center, FFVector2 halfSize)
		{
			FFVector2 v = point - center;
			// Points on an edge count as inside, because only strict excess is rejected.
			if (v.x < -halfSize.x || v.x > halfSize.x || v.y < -halfSize.y || v.y > halfSize.y)
			{
				return false;
			}
			return true;
		}
		public static bool PointInRegion(FFVector2 point, Rectangle2D shape)
		{
			FFVector2 v = point - shape.center;
			// di is the offset along the right-hand perpendicular (dir.y, -dir.x), bounded by
			// halfSize.x, and dj is the offset along dir, bounded by halfSize.y. Example: dir
			// (0,1), halfSize (2,4) and offset (3,1) give di = 3 > 2, so the point is outside.
			float di = FFVector2.Dot(v, new FFVector2(shape.dir.y, -shape.dir.x));
			float dj = FFVector2.Dot(v, shape.dir);
			return di >= -shape.halfSize.x && di <= shape.halfSize.x && dj >= -shape.halfSize.y && dj <= shape.halfSize.y;
		}

		public static bool PointInRegion(FFVector2 point, Ring2D shape)
		{
			FFVector2 d = point - shape.center;
			float sqrD = d.sqrMagnitude;
			// Points on either radius count as inside, and an innerRadius of 0 makes the ring act
			// as a circle.
			if (sqrD > shape.outerRadius * shape.outerRadius)
			{
				return false;
			}
			if (sqrD < shape.innerRadius * shape.innerRadius)
			{
				return false;
			}
			return true;
		}
		public static bool PointInRegion(FFVector2 point, Polygen2D sphere)
		{
			return false;
		}
		
		//判定点是否在圆内
		public static bool PointInCircle(FFVector2 point, FFVector2 center, float radius)
		{
			return (point - center).sqrMagnitude <= radius * radius;
		}

		//进行碰撞检测
		public static bool IsIntersect(IShape2D a, IShape2D b)
		{
			// Swaps the pair so the first shape ranks higher (circle, then rectangle, then sector,
			// then ring), so each unordered pair needs only one overload. Pairs with no overload,
			// such as any pair with a polygon or an axis-aligned rectangle, report true.
			bool a_Circle = a is Circle2D;
			if (!a_Circle && b is Circle2D)
			{
				IShape2D tmp = a;
				a = b;
				b = tmp;
				a_Circle = true;
			}
			if (a_Circle)
			{
				if (b is Circle2D)
					return IsIntersect((Circle2D)a, (Circle2D)b);
				else if (b is Rectangle2D)
					return IsIntersect((Circle2D)a, (Rectangle2D)b);
				else if (b is Sector2D)
					return IsIntersect((Circle2D)a, (Sector2D)b);
				else if (b is Ring2D)
					return IsIntersect((Circle2D)a, (Ring2D)b);
				else
					return true;
			}
			bool a_Rectangle = a is Rectangle2D;
			if (!a_Rectangle && b is Rectangle2D)
			{
				IShape2D tmp = a;
				a = b;
				b = tmp;
				a_Rectangle = true;
			}
			if (a_Rectangle)
			{
				if (b is Rectangle2D)
					return IsIntersect((Rectangle2D)a, (Rectangle2D)b);
				else if (b is Sector2D)
					return IsIntersect((Rectangle2D)a, (Sector2D)b);
				else if (b is Ring2D)
					return IsIntersect((Rectangle2D)a, (Ring2D)b);
				else
					return true;
			}
			bool a_Sector = a is Sector2D;
			if (!a_Sector && b is Sector2D)
			{
				IShape2D tmp = a;
				a = b;
				b = tmp;
				a_Sector = true;
			}
			if (a_Sector)
			{
				if (b is Sector2D)
					return IsIntersect((Sector2D)a, (Sector2D)b);
				else if (b is Ring2D)
					return IsIntersect((Ring2D)b, (Sector2D)a);
				else
					return true;
			}
			if (a is Ring2D && b is Ring2D)
			{
				return IsIntersect((Ring2D)a, (Ring2D)b);
			}
			return true;
		}

		/// <summary>
		/// Each typed overlap test reduces both shapes to circles around their centers: a rectangle
		/// uses its half-diagonal, a ring its outer radius and a sector its full radius. Overlap is
		/// reported whenever those circles overlap.
		/// </summary>
		public static bool IsIntersect(Circle2D a, Circle2D b)
		{
			return IsIntersect(a.center, b.center, a.radius, b.radius);
		}

		public static bool IsIntersect(Circle2D a, Rectangle2D b)
		{
			// Example: halfSize (3,4) gives a radius of 5.
			return IsIntersect(a.center, b.center, a.radius, b.halfSize.magnitude);
		}

		public static bool IsIntersect(Circle2D a, Ring2D b)
		{
			return IsIntersect(a.center, b.center, a.radius, b.outerRadius);
		}

		public static bool IsIntersect(Circle2D a, Sector2D b)
		{
			return IsIntersect(a.center, b.center, a.radius, b.radius);
		}

		public static bool IsIntersect(Rectangle2D a, Rectangle2D b)
		{
			return IsIntersect(a.center, b.center, a.halfSize.magnitude, b.halfSize.magnitude);
		}

		public static bool IsIntersect(Rectangle2D a, Ring2D b)
		{
			return IsIntersect(a.center, b.center, a.halfSize.magnitude, b.outerRadius);
		}

		public static bool IsIntersect(Rectangle2D a, Sector2D b)
		{
			return IsIntersect(a.center, b.center, a.halfSize.magnitude, b.radius);
		}

		public static bool IsIntersect(Ring2D a, Ring2D b)
		{
			return IsIntersect(a.center, b.center, a.outerRadius, b.outerRadius);
		}

		public static bool IsIntersect(Ring2D a, Sector2D b)
		{
			return IsIntersect(a.center, b.center, a.outerRadius, b.radius);
		}

		public static bool IsIntersect(Sector2D a, Sector2D b)
		{
			return IsIntersect(a.center, b.center, a.radius, b.radius);
		}

		public static bool IsIntersect(FFVector2 center1, FFVector2 center2, float radius1, float radius2)
		{
			// The comparison is strict, so circles that only touch do not count. Example: centers
			// 5 apart with radii 2 and 3 give 25 < 25, which is false.
			return (center1 - center2).sqrMagnitude < (radius1 + radius2) * (radius1 + radius2);
		}

		//线段相交
		public static bool IsInOrIntersect(IShape2D shape, FFVector2 startPoint, FFVector2 endPoint)
		{
			// A zero-length segment is handled as a point test, since the paths below normalise
			// the segment's direction.
			if (ExtendedFFVector.EqualsEx(startPoint, endPoint))
			{
				return PointInRegion(startPoint, shape as IShape);
			}
			else if (shape is Circle2D)
			{
				Circle2D realShape = (Circle2D)shape;
				return IsInOrIntersect_Segment_Circle(realShape.center, realShape.radius, startPoint, endPoint);
			}
			else if (shape is Rectangle2D)
			{
				return IsInOrIntersect((Rectangle2D)shape, startPoint, endPoint);
			}
			else if (shape is Sector2D)
			{
				return IsInOrIntersect((Sector2D)shape, startPoint, endPoint);
			}
			else if (shape is Ring2D)
			{
				// Only the outer radius is used, so a segment lying wholly in the hole still
				// counts.
				Ring2D realShape = (Ring2D)shape;
				return IsInOrIntersect_Segment_Circle(realShape.center, realShape.outerRadius, startPoint, endPoint);
			}
			return false;
		}
		
		public static bool IsInOrIntersect_Segment_Circle(FFVector2 center, float radius, FFVector2 startPoint, FFVector2 endPoint)
		{
			FFVector2 startToEnd = endPoint - startPoint;
			FFVector2 startToEndNormal = startToEnd.normalized;
			FFVector2 startToCenter = center - startPoint;
			float projectionLen = FFVector2.Dot(startToEndNormal, startToCenter);
			// Clamps the center's projection onto the segment: before the start gives the start,
			// past the length gives the end, and otherwise the foot point. Example: segment
			// (0,0)-(4,0), center (2,1), radius 1.5: the projection of 2 gives (2,0) at distance
			// 1, so the result is true.
			FFVector2 projection = projectionLen <= 0 ? startPoint : (projectionLen * projectionLen > startToEnd.sqrMagnitude ? endPoint : startPoint + projectionLen * startToEndNormal);
			bool finalResult = PointInCircle(center, projection, radius);
			return finalResult;
		}

		public static bool IsInOrIntersect(Rectangle2D shape, FFVector2 startPoint, FFVector2 endPoint)
		{
			// The endpoint checks catch a segment lying fully inside; the edge tests below catch
			// one that crosses.
			if (PointInRegion(startPoint, shape)) return true;
			if (PointInRegion(endPoint, shape)) return true;
			// deltaY runs along dir and deltaX along its right-hand perpendicular, so center ±
			// deltaY ± deltaX are the four corners. The first two calls test the far and near
			// edges, the last two the side edges.
			FFVector2 deltaY = shape.halfSize.y * shape.dir;
			FFVector2 deltaX = shape.halfSize.x * new FFVector2(shape.dir.y, -shape.dir.x);
			if (IsLineSegmentIntersect(startPoint, endPoint, shape.center + deltaY + deltaX, shape.center + deltaY - deltaX))
				return true;
			if (IsLineSegmentIntersect(startPoint, endPoint, shape.center - deltaY + deltaX, shape.center - deltaY - deltaX))
				return true;
			if (IsLineSegmentIntersect(startPoint, endPoint, shape.center + deltaX + deltaY, shape.center + deltaX - deltaY))
				return true;
			if (IsLineSegmentIntersect(startPoint, endPoint, shape.center - deltaX + deltaY, shape.center - deltaX - deltaY))
				return true;
			return false;
		}

		public static bool IsInOrIntersect(Sector2D shape, FFVector2 startPoint, FFVector2 endPoint)
		{
			// A segment outside the full circle cannot reach the sector, so this rejects it early.
			if (!IsInOrIntersect_Segment_Circle(shape.center, shape.radius, startPoint, endPoint))
				return false;
			// An angle_0_1 of 1 is a full circle, which the check above already settles.
			if (ExtendedFloat.EqualsEx(shape.angle_0_1, 1))
				return true;
			if (PointInRegion(startPoint, shape))
				return true;
			if (PointInRegion(endPoint, shape))
				return true;
			// Builds the two boundary radii by rotating dir by ±angle toward the perpendicular y
			// and scaling by radius. A crossing with either one means overlap.
			FFVector2 y = new FFVector2(shape.dir.y, -shape.dir.x);
			double angle = shape.angle_0_1 * Math.PI;
			FFVector2 point;
			point = shape.center + (shape.dir * (float)Math.Cos(angle) + y * (float)Math.Sin(angle)) * shape.radius;
			if (IsLineSegmentIntersect(startPoint, endPoint, shape.center, point))
				return true;
			point = shape.center + (shape.dir * (float)Math.Cos(-angle) + y * (float)Math.Sin(-angle)) * shape.radius;
			if (IsLineSegmentIntersect(startPoint, endPoint, shape.center, point))
				return true;
			FFVector2 startToEnd = endPoint - startPoint;
			FFVector2 startToCenter = shape.center - startPoint;
			FFVector2 startToEndNormal = startToEnd.normalized;
			// The cross term is the center's distance from the segment's line. The range 0 < along
			// ≤ |segment|² keeps the center's projection within the segment, so this accepts a
			// segment that runs through the center.
			float along = FFVector2.Dot(startToCenter, startToEnd);
			if (ExtendedFloat.EqualsEx(startToEndNormal.x * startToCenter.y - startToEndNormal.y * startToCenter.x, 0) && along > 0 && along <= startToEnd.sqrMagnitude)
				return true;
			return false;
		}

		public static bool IsLineSegmentIntersect(FFVector2 a1, FFVector2 a2, FFVector2 b1, FFVector2 b2)
		{
			FFVector2 a = a2 - a1;
			FFVector2 b = b2 - b1;
			// cross is zero for parallel or collinear segments, and these are reported as not
			// intersecting, including collinear ones that overlap.
			float cross = a.x * b.y - a.y * b.x;
			if (cross == 0)
				return false;
			FFVector2 delta = b1 - a1;
			// d1 is the parameter along a and d2 the parameter along b where the lines meet; both
			// must lie in [0,1]. Example: (0,0)-(2,2) against (0,2)-(2,0) gives cross = -8 and d1
			// = d2 = 0.5, so they meet at (1,1).
			float d1 = (delta.x * b.y - delta.y * b.x) / cross;
			if (d1 < 0 || d1 > 1)
				return false;
			float d2 = (delta.x * a.y - delta.y * a.x) / cross;
			if (d2 < 0 || d2 > 1)
				return false;
			return true;
		}
		
		/// <summary>
		/// Lets GetRegionCenter read, and callers move, the center of any 3D shape.
		/// </summary>
		public interface IShape3D : IShape
		{
			FFVector3 GetCenter();
			void SetCenter(FFVector3 pos);
		}
		//提供点是否在形体内的判定
		public static bool PointInRegion3D(FFVector3 point, IShape3D shape)
		{
			if (shape is Cube)
			{
				return PointInRegion(point, (Cube)shape);
			}
			else if (shape is Circle)
			{
				return PointInRegion(point, (Circle)shape);
			}
			else if (shape is Cylinder)
			{
				return PointInRegion(point, (Cylinder)shape);
			}
			else if (shape is SectorCylinder)
			{
				return PointInRegion(point, (SectorCylinder)shape);
			}
			else if (shape is AxisAlignCube)
			{
				return PointInRegion(point, (AxisAlignCube)shape);
			}
			else if (shape is Sphere)
			{
				return PointInRegion(point, (Sphere)shape);
			}
			else if (shape is Sector3D)
			{
				return PointInRegion(point, (Sector3D)shape);
			}
			else
			{
				// Shape types not listed above land here.
				return false;
			}
		}
		
		public static bool PointInRegion(FFVector3 point, Circle circle)
		{
			// Only x and z are compared, so the circle acts as an unbounded vertical column.
			FFVector3 delta = point - circle.center;
			FFVector2 deltaProj = new FFVector2(delta.x, delta.z);
			float dist = circle.radius;
			if (deltaProj.sqrMagnitude > dist * dist)
			{
				return false;
			}
			return true;
		}
		
		public static bool PointInRegion(FFVector3 point, Cylinder cylinder)
		{
			FFVector3 delta = point - cylinder.center;
			// Height is split evenly above and below the center along world y. Example: height 4
			// accepts delta.y from -2 to 2.
			float halfHeight = cylinder.height * 0.5f;
			if (delta.y < -halfHeight || delta.y > halfHeight)
			{
				return false;
			}

			FFVector2 deltaProj = new FFVector2(delta.x, delta.z);
			float dist = cylinder.radius;
			if (deltaProj.sqrMagnitude > dist * dist)
			{
				return false;
			}
			return true;
		}

		public static bool PointInRegion(FFVector3 point, Sector3D shape)
		{
			// The radius bounds the full 3D distance, so the region is a slice of a sphere. The
			// angle is judged on the x/z plane only, and dir is normalised here, unlike in the 2D
			// sector.
			FFVector3 delta = point - shape.center;
			float dist = shape.radius;
			if (delta.sqrMagnitude > dist * dist)
			{
				return false;
			}

			FFVector2 frontVProj = new FFVector2(shape.dir.x, shape.dir.z);
			FFVector2 deltaProj = new FFVector2(delta.x, delta.z);
			float d = FFVector2.Dot(deltaProj.normalized, frontVProj.normalized);
			if (d < Math.Cos(shape.angle_0_1 * Math.PI))
			{
				return false;
			}
			return true;
		}
		
		public static bool PointInRegion(FFVector3 point, SectorCylinder sectorCylinder)
		{
			FFVector3 delta = point - sectorCylinder.center;
			float halfHeight = sectorCylinder.height * 0.5f;
			if (delta.y < -halfHeight || delta.y > halfHeight)
			{
				return false;
			}

			FFVector2 deltaProj = new FFVector2(delta.x, delta.z);
			float dist = sectorCylinder.radius;
			if (deltaProj.sqrMagnitude > dist * dist)
			{
				return false;
			}

			FFVector2 frontVProj = new FFVector2(sectorCylinder.dir.x, sectorCylinder.dir.z);
			float d = FFVector2.Dot(deltaProj.normalized, frontVProj);
			// The wedge limit is linear in angle_0_1, not a cosine. Example: 0.25 gives a limit of
			// 0.5, which accepts offsets within 60° of dir. dir must already be unit length on
			// x/z.
			if (d < 1 - sectorCylinder.angle_0_1 * 2)
			{
				return false;
			}

			return true;
		}
		
		public static bool PointInRegion(FFVector3 point, AxisAlignCube cube)
		{
			FFVector3 delta = point - cube.center;
			// Points on a face count as inside.
			if (delta.x < -cube.halfSize.x || delta.x > cube.halfSize.x || delta.y < -cube.halfSize.y || delta.y > cube.halfSize.y || delta.z < -cube.halfSize.z || delta.z > cube.halfSize.z)
			{
				return false;
			}
			return true;
		}

		public static bool PointInRegion(FFVector3 point, Cube cube)
		{
			// Height is tested on world y alone; only the x/z footprint is rotated.
			float deltaY = point.y - cube.center.y;
			if (deltaY < -cube.halfSize.y || deltaY > cube.halfSize.y)
			{
				return false;
			}

			// dir is flattened and normalised. halfSize.z then bounds the offset along it and
			// halfSize.x the offset along the right-hand perpendicular, the same layout as the 2D
			// rectangle.
			FFVector2 yproj = new FFVector2(cube.dir.x, cube.dir.z).normalized;
			FFVector2 v = new FFVector2(point.x, point.z) - new FFVector2(cube.center.x, cube.center.z);

			FFVector2 halfSize = new FFVector2(cube.halfSize.x, cube.halfSize.z);
			float di = FFVector2.Dot(v, new FFVector2(yproj.y, -yproj.x));
			float dj = FFVector2.Dot(v, yproj);
			return di >= -halfSize.x && di <= halfSize.x && dj >= -halfSize.y && dj <= halfSize.y;
		}

		public static bool PointInRegion(FFVector3 point, Sphere sphere)
		{
			return (point - sphere.center).sqrMagnitude <= sphere.radius * sphere.radius;
		}
		
		public static bool IsIntersect_Segment_Capsule(FFVector3 segmentStart, FFVector3 segmentEnd, FFVector3 capsuleStart, FFVector3 capsuleEnd, float radius)
		{
			// Treats the capsule as all points within radius of its axis segment. The segment
			// touches it when the closest distance between the two segments is at most radius.
			return DistanceBetweenSegment(segmentStart, segmentEnd, capsuleStart, capsuleEnd) <= radius;
		}

		/// <summary>
		/// 空间中线段 (start1, end1) 与线段 (start2, end2) 的距离
		/// </summary>
		public static float DistanceBetweenSegment(FFVector3 start1, FFVector3 end1, FFVector3 start2, FFVector3 end2)
		{
			// Finds the closest points start1 + sc·u and start2 + tc·v, with sc and tc clamped to
			// [0,1]. Each is kept as a numerator over a denominator so that clamping can replace
			// both parts.
			FFVector3 u = end1 - start1, v = end2 - start2, w = start1 - start2;
			float a = FFVector3.Dot(u, u), b = FFVector3.Dot(u, v), c = FFVector3.Dot(v, v), d = FFVector3.Dot(u, w), e = FFVector3.Dot(v, w);
			float D = a * c - b * b;
			float sc, sN, sD = D;
			float tc, tN, tD = D;
			// For nearly parallel segments, s is fixed at 0 and t is solved from start1 alone. The
			// 1e-6 limit is absolute, so very short segments take this path too.
			if (D < 1e-6f)
			{
				sN = 0f;
				sD = 1f;
				tN = e;
				tD = c;
			}
			else
			{
				sN = b * e - c * d;
				tN = a * e - b * d;
				// s is clamped to an end, and t is recomputed for that end.
				if (sN < 0f)
				{
					sN = 0f;
					tN = e;
					tD = c;
				}
				else if (sN > sD)
				{
					sN = sD;
					tN = e + b;
					tD = c;
				}
			}

			// If t falls outside [0,1], it is clamped and s is recomputed against that end of the
			// second segment, then clamped again.
			if (tN < 0f)
			{
				tN = 0f;
				if (-d < 0f)
					sN = 0f;
				else if (-d > a)
					sN = sD;
				else
				{
					sN = -d;
					sD = a;
				}
			}
			else if (tN > tD)
			{
				tN = tD;
				if ((-d + b) < 0)
					sN = 0f;
				else if ((-d + b) > a)
					sN = sD;
				else
				{
					sN = (-d + b);
					sD = a;
				}
			}

			// Tiny numerators snap to 0, so a zero-length segment, whose numerator is then 0,
			// never divides by a zero denominator.
			sc = Math.Abs(sN) < 1e-6f ? 0f : sN / sD;
			tc = Math.Abs(tN) < 1e-6f ? 0f : tN / tD;
			FFVector3 dP = w + (sc * u) - (tc * v);
			return dP.magnitude;
		}

		//求形体的代表值，2D和3D都适用
		public static FFVector3 GetRegionCenter(IShape shape)
		{
			// A 2D center maps to x and z; y is not set.
			if (shape is IShape2D)
			{
				FFVector2 center = GetRegionCenter2D(shape as IShape2D);
				
				return new FFVector3(){x = center.x, z = center.y};
			}
			else
			{
				// Anything other than IShape2D is cast to IShape3D.
				IShape3D shape3D = shape as IShape3D;
				return shape3D.GetCenter();
			}
		}

		//对点形进行判定
		public static bool PointInRegion(FFVector3 point, IShape shape)
		{
			if (shape is IShape2D)
			{
				// 2D shapes ignore the point's height.
				FFVector2 pointProj = new FFVector2(point.x, point.z);
				return PointInRegion2D(pointProj, shape as IShape2D);
			}
			else
			{
				return PointInRegion3D(point, shape as IShape3D);
			}
		}
		public static bool PointInRegion(FFVector2 point, IShape shape)
		{
			if (shape is IShape2D)
			{
				return PointInRegion2D(point, shape as IShape2D);
			}
			else
			{
				// The 2D y becomes z at height 0, so height-limited shapes such as cylinders only
				// match when their span covers 0.
				return PointInRegion3D(new FFVector3(point.x, 0, point.y), (shape as IShape3D));
			}
		}
	}
}
