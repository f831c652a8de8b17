/*
 * Plain data structs for the 3D shapes accepted by the point tests in MathUtility, each exposing
 * its center through IShape3D. Fields are public and set directly. The tests read halfSize and
 * height as spans centred on center, read angle_0_1 as a fraction, and take the facing from dir.
 */
using CALTAVIA;

namespace Unique
{
    /// <summary>
    /// Tested on x/z only, so it has no height.
    /// </summary>
    public struct Circle : MathUtility.IShape3D
    {
        public FFVector3 center;
        public float radius;

        public FFVector3 GetCenter()
        {
            return center;
        }

        public void SetCenter(FFVector3 pos)
        {
            center = pos;
        }
    }
    
    public struct Cylinder : MathUtility.IShape3D
    {
        public FFVector3 center;
        public FFVector3 dir;
        public float radius;
        /// <summary>
        /// Split evenly above and below center along world y.
        /// </summary>
        public float height;
        
        public FFVector3 GetCenter()
        {
            return center;
        }

        /// <summary>
        /// These are structs, so SetCenter on a copy or on a boxed IShape3D changes only that copy.
        /// </summary>
        public void SetCenter(FFVector3 pos)
        {
            center = pos;
        }
    }
    
    public struct Sector3D : MathUtility.IShape3D
    {
        public FFVector3 center;
        public FFVector3 dir;
        public float radius;
        /// <summary>
        /// Fraction of π used as the wedge half-angle in the point test.
        /// </summary>
        public float angle_0_1;
        
        public FFVector3 GetCenter()
        {
            return center;
        }

        public void SetCenter(FFVector3 pos)
        {
            center = pos;
        }
    }

    public struct SectorCylinder : MathUtility.IShape3D
    {
        public FFVector3 center;
        public FFVector3 dir;
        public float radius;
        public float height;
        public float angle_0_1;
        
        public FFVector3 GetCenter()
        {
            return center;
        }

        public void SetCenter(FFVector3 pos)
        {
            center = pos;
        }
    }

    public struct AxisAlignCube : MathUtility.IShape3D
    {
        public FFVector3 center;
        public FFVector3 halfSize;
        
        public FFVector3 GetCenter()
        {
            return center;
        }

        public void SetCenter(FFVector3 pos)
        {
            center = pos;
        }
    }
    public struct Cube : MathUtility.IShape3D
    {
        public FFVector3 center;
        public FFVector3 dir;
        /// <summary>
        /// The x and z halves are measured across and along dir on the x/z plane; y is vertical.
        /// </summary>
        public FFVector3 halfSize;
        
        public FFVector3 GetCenter()
        {
            return center;
        }

        public void SetCenter(FFVector3 pos)
        {
            center = pos;
        }
    }
    
    public struct Sphere : MathUtility.IShape3D
    {
        public FFVector3 center;
        public float radius;
        
        public FFVector3 GetCenter()
        {
            return center;
        }

        public void SetCenter(FFVector3 pos)
        {
            center = pos;
        }
    }
}
