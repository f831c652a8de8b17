/*
 * Describes area shapes as serializable metadata and turns them into runtime Unique shapes. The
 * same file holds plain records for a stage's camera, birth points, indicators, audio and post
 * effects. ShapeMetadata.Create builds a shape of a default size for an AreaShapeType, Clone
 * copies a shape, Modify updates it from a 3D center, direction and size, and CreateInstance
 * copies its fields into a new IShape. The 2D shapes keep only the x and z of 3D input. The
 * XmlInclude list lets XmlSerializer handle the derived shapes through ShapeMetadata-typed fields.
 */
namespace Metadata
{
    using CALTAVIA;
    using System;
    using System.Collections.Generic;
    using static Unique.MathUtility;
    using System.Xml.Serialization;

    /// <summary>
    /// Base of the shape hierarchy. Every virtual here does nothing or returns null or zero, so a
    /// subclass answers only the calls it overrides, and an overload it does not override changes
    /// nothing.
    /// </summary>
    [Serializable, XmlInclude(typeof(Circle2DMetadata)), XmlInclude(typeof(Rectangle2DMetadata)), XmlInclude(typeof(Polygen2DMetadata)), XmlInclude(typeof(Sector2DMetadata)), XmlInclude(typeof(CubeMetadata)), XmlInclude(typeof(CylinderMetadata)), XmlInclude(typeof(SectorCylinderMetadata))]
    public class ShapeMetadata
    {     

        /// <summary>
        /// Returns null on the base; every subclass here returns a new object of its own type.
        /// </summary>
        public virtual ShapeMetadata Clone()
        {
            return null;
        } 

        /// <summary>
        /// Returns null on the base, so a plain ShapeMetadata yields no runtime shape.
        /// </summary>
        public virtual IShape CreateInstance()
        {
            return null;
        } 
        
        /// <summary>
        /// Box-style update from a center, a direction and a 3D size; the cube and the four 2D
        /// shapes override it.
        /// </summary>
        public virtual void Modify(FFVector3 center, FFVector3 dir, FFVector3 halfSize)
        {
        } 
        
        /// <summary>
        /// Cylinder-style update from a point, a height and a radius; only CylinderMetadata
        /// overrides it.
        /// </summary>
        public virtual void Modify(FFVector3 center, float height, float radius)
        {
        } 

        /// <summary>
        /// Full sector-cylinder update; only SectorCylinderMetadata overrides it.
        /// </summary>
        public virtual void Modify(FFVector3 center, FFVector3 dir, float angle_0_1, float height, float radius)
        {
        } 

        /// <summary>
        /// Moves the shape to a new position; every subclass here overrides it.
        /// </summary>
        public virtual void Modify(FFVector3 center_)
        {
        } 

        /// <summary>
        /// A reference position for the shape; each subclass returns its center.
        /// </summary>
        public virtual FFVector3 DefaultPosition()
        {
            return FFVector3.zero;
        }

        /// <summary>
        /// Maps an AreaShapeType to a new shape with a usable default size. Any value without a
        /// case here yields null, so callers must check the result.
        /// </summary>
        public static ShapeMetadata Create(AreaShapeType shapeType)
        {
            ShapeMetadata result = null;

            switch (shapeType)
            {
                case AreaShapeType.Circle:
                    {
                        // A radius of 1 gives a circle two units across.
                        var circle2d = new Circle2DMetadata();
                        circle2d.radius = 1;
                        result = circle2d;
                    }
                    break;
                case AreaShapeType.Rectangle:
                    {
                        var rectangle2d = new Rectangle2DMetadata();
                        // Half sizes of 0.5 make a 1 by 1 square.
                        rectangle2d.halfSize = new FFVector2(0.5f, 0.5f);
                        result = rectangle2d;
                    }
                    break;
                case AreaShapeType.Polygen:
                    // The polygon starts with an empty vertex list.
                    result = new Polygen2DMetadata();
                    break;
                case AreaShapeType.Sector:
                    {
                        var sector2d = new Sector2DMetadata();
                        sector2d.angle_0_1 = 1f;
                        result = sector2d;
                    }
                    break;
                case AreaShapeType.Cube:
                    {
                        var cube = new CubeMetadata();
                        // A half size of (0.5, 2, 0.5) gives a box 1 wide, 4 tall and 1 deep.
                        cube.halfSize = new FFVector3(0.5f, 2f, 0.5f);
                        result = cube;
                    }
                    break;
                case AreaShapeType.Cylinder:
                    {
                        var cylinder = new CylinderMetadata();
                        cylinder.radius = 1;
                        cylinder.height = 2;
                        result = cylinder;
                    }
                    break;
            }

            return result;
        }
    }

    /// <summary>
    /// Oriented box stored as a center, a direction and half extents.
    /// </summary>
    [Serializable]
    public class CubeMetadata : ShapeMetadata
    {
        public FFVector3 center;
        public FFVector3 dir;
        public FFVector3 halfSize; 

        public override ShapeMetadata Clone()
        {
            CubeMetadata metadata = new CubeMetadata();
            metadata.center = center;
            metadata.halfSize = halfSize;
            metadata.dir = dir;
            return metadata;
        } 

        public override IShape CreateInstance()
        {
            var cube = new Unique.Cube();
            cube.center = center;
            cube.halfSize = halfSize;
            cube.dir = dir;
            return cube as IShape;
        } 
        
        /// <summary>
        /// Treats the first argument as the bottom of the box and scale as its full size. center.y
        /// rises by half the height and halfSize.y is halved, while halfSize.x and halfSize.z are
        /// copied from scale unchanged. Example: bottom (0,1,0) with scale (2,4,2) gives center
        /// (0,3,0) and halfSize (2,2,2).
        /// </summary>
        public override void Modify(FFVector3 bottom, FFVector3 dir_, FFVector3 scale)
        {
            center = bottom;
            center.y = bottom.y + scale.y * 0.5f;
            dir = dir_;
            this.halfSize = scale;
            this.halfSize.y = this.halfSize.y * 0.5f;
        } 
        
        /// <summary>
        /// Only moves the center; the direction and size stay as they were.
        /// </summary>
        public override void Modify(FFVector3 center_)
        {
            center = center_;
        } 
        
        public override FFVector3 DefaultPosition()
        {
            return center;
        }
    }
    
    /// <summary>
    /// Upright cylinder stored as its middle point, its full height and its radius.
    /// </summary>
    [Serializable]
    public class CylinderMetadata : ShapeMetadata
    {
        public FFVector3 center; 
        public float height;
        public float radius;
        public FFVector3 dir;

        public override ShapeMetadata Clone()
        {
            CylinderMetadata metadata = new CylinderMetadata();
            metadata.center = center;
            metadata.height = height;
            metadata.radius = radius;
            return metadata;
        }

        public override IShape CreateInstance()
        {
            var cylinder = new Unique.Cylinder();
            cylinder.center = center;
            cylinder.height = height;
            cylinder.radius = radius;
            cylinder.dir = dir;
            return cylinder as IShape;

        }
        
        /// <summary>
        /// bottom is the base point, and the stored center is lifted by half the height. Example:
        /// bottom y of 1 with height 3 gives center y of 2.5.
        /// </summary>
        public override void Modify(FFVector3 bottom, float height_, float radius_)
        {
            center = bottom;
            this.center.y += height_ / 2.0f;
            this.height = height_;
            this.radius = radius_;
        } 
        
        public override void Modify(FFVector3 center_)
        {
            center = center_;
        } 
        
        public override FFVector3 DefaultPosition()
        {
            return center;
        }
    }

    /// <summary>
    /// Its runtime counterpart is Unique.SectorCylinder. Create has no case that builds one, so
    /// instances come from deserialization or direct construction.
    /// </summary>
    [Serializable]
    public class SectorCylinderMetadata : ShapeMetadata
    {
        public float angle_0_1;
        public FFVector3 center;
        public FFVector3 dir;
        public float height;
        public float radius;

        public override ShapeMetadata Clone()
        {
            SectorCylinderMetadata metadata = new SectorCylinderMetadata();
            metadata.angle_0_1 = angle_0_1;
            metadata.center = center;
            metadata.dir = dir;
            metadata.height = height;
            metadata.radius = radius;
            return metadata;
        } 

        public override IShape CreateInstance() 
        {
            var sectorCylinder = new Unique.SectorCylinder(); 
            sectorCylinder.angle_0_1 = angle_0_1;
            sectorCylinder.center = center;
            sectorCylinder.dir = dir;
            sectorCylinder.height = height;
            sectorCylinder.radius = radius;
            return sectorCylinder as IShape; 

        } 
        
        /// <summary>
        /// Stores every value as given; unlike CylinderMetadata.Modify, center is not lifted by
        /// half the height.
        /// </summary>
        public override void Modify(FFVector3 center_, FFVector3 dir_, float angle_0_1_, float height_, float radius_)
        {
            angle_0_1 = angle_0_1_;
            center = center_;
            dir = dir_;
            height = height_;
            radius = radius_;
        } 
        
        public override void Modify(FFVector3 center_)
        {
            center = center_;
        } 

        public override FFVector3 DefaultPosition()
        {
            return center;
        }
    }

    [Serializable]
    public class Circle2DMetadata : ShapeMetadata
    {
        public FFVector2 center;
        public float radius;
        public FFVector2 dir;

        public override ShapeMetadata Clone()
        {
            Circle2DMetadata metadata = new Circle2DMetadata();
            metadata.center = center;
            metadata.radius = radius;
            return metadata;
        } 

        public override IShape CreateInstance()
        {
            var circle = new Unique.Circle2D();
            circle.center = center;
            circle.radius = radius;
            circle.dir = dir;
            return circle as IShape;
        }
        
        /// <summary>
        /// Projects the input onto the x–z plane. A center of (3,5,7) becomes (3,7), dir keeps its
        /// x and z, and scale.x becomes the radius, so scale.y and scale.z are ignored.
        /// </summary>
        public override void Modify(FFVector3 center_, FFVector3 dir_, FFVector3 scale)
        {
            center = new FFVector2(center_.x, center_.z);
            radius = scale.x;
            dir = new FFVector2(dir_.x, dir_.z);
        } 
        
        public override void Modify(FFVector3 center_)
        {
            center = center_;
        } 

        public override FFVector3 DefaultPosition()
        {
            return center;
        }
    }

    [Serializable]
    public class Rectangle2DMetadata : ShapeMetadata
    {
        public FFVector2 center;
        public FFVector2 halfSize;
        public FFVector2 dir;

        public override ShapeMetadata Clone()
        {
            Rectangle2DMetadata metadata = new Rectangle2DMetadata();
            metadata.center = center;
            metadata.halfSize = halfSize;
            metadata.dir = dir; 
            return metadata;
        }

        public override IShape CreateInstance()
        {
            var rect = new Unique.Rectangle2D();
            rect.center = center;
            rect.halfSize = halfSize;
            rect.dir = dir;
            return rect as IShape;
        }
        
        /// <summary>
        /// Drops y from all three inputs. halfSize takes scale.x and scale.z unchanged, so a scale
        /// of (2,9,3) gives half sizes (2,3), which is a 4 by 6 rectangle.
        /// </summary>
        public override void Modify(FFVector3 center_, FFVector3 dir_, FFVector3 scale)
        {
            center = new FFVector2(center_.x, center_.z);
            dir = new FFVector2(dir_.x, dir_.z);
                        
            halfSize = new FFVector2(scale.x, scale.z);
        } 
        
        public override void Modify(FFVector3 center_)
        {
            center = center_;
        } 

        public override FFVector3 DefaultPosition()
        {
            return center;
        }
    }
    
    /// <summary>
    /// Polygon held as a list of vertex wrappers, plus a center and a scale.
    /// </summary>
    [Serializable]
    public class Polygen2DMetadata : ShapeMetadata
    {
        /// <summary>
        /// A class wrapper around one point; Clone copies each wrapper into a new one.
        /// </summary>
        public class Vector2Metadata
        {
            public FFVector2 value;
        }

        public FFVector2 center;
        public FFVector2 scale;
        /// <summary>
        /// Starts empty, not null, on a new instance; Clone and CreateInstance index into it
        /// directly.
        /// </summary>
        public List<Vector2Metadata> vertex = new List<Vector2Metadata>();

        /// <summary>
        /// Center, scale and the vertex list are copied; the list and its Vector2Metadata items
        /// are new copies, not shared with the source.
        /// </summary>
        public override ShapeMetadata Clone()
        {
            Polygen2DMetadata metadata = new Polygen2DMetadata();
            metadata.center = center;
            metadata.scale = scale;
            
            metadata.vertex = new List<Vector2Metadata>();
            for (int i = 0; i < vertex.Count; i++)
                metadata.vertex.Add(new Vector2Metadata { value = vertex[i].value });

            return metadata;  
        }

        /// <summary>
        /// Adds each stored vertex to the runtime polygon in list order; an empty list gives a
        /// polygon with no vertices.
        /// </summary>
        public override IShape CreateInstance()
        {
            Unique.Polygen2D polygen;
            polygen = new Unique.Polygen2D();

            for (int i = 0; i < vertex.Count; i++)
                polygen.vertex.Add(vertex[i].value);

            return polygen as IShape;
        }
        
        /// <summary>
        /// Takes the x and z of center and scale; the direction argument is not used.
        /// </summary>
        public override void Modify(FFVector3 center_, FFVector3 dir, FFVector3 scale_)
        {
            center = new FFVector2(center_.x, center_.z);
            scale = new FFVector2(scale_.x, scale_.z);
        } 
        
        public override void Modify(FFVector3 center_)
        {
            center = center_;
        } 

        public override FFVector3 DefaultPosition()
        {
            return center;
        }
    }

    [Serializable]
    public class Sector2DMetadata : ShapeMetadata
    {
        public FFVector2 center;
        public float radius;
        public float angle_0_1;
        public FFVector2 dir;

        public override ShapeMetadata Clone()
        {
            Sector2DMetadata metadata = new Sector2DMetadata();
            metadata.center = center;
            metadata.radius = radius;
            metadata.angle_0_1 = angle_0_1;
            return metadata;
        } 

        /// <summary>
        /// dir is passed on to the runtime sector.
        /// </summary>
        public override IShape CreateInstance()
        {
            var sector = new Unique.Sector2D();
            sector.center = center;
            sector.radius = radius;
            sector.angle_0_1 = angle_0_1;
            sector.dir = dir;
            return sector as IShape;
        }
        
        /// <summary>
        /// Uses the same projection as Circle2DMetadata.Modify: x and z are kept, and the radius
        /// comes from scale.x.
        /// </summary>
        public override void Modify(FFVector3 center_, FFVector3 dir_, FFVector3 scale)
        {
            center = new FFVector2(center_.x, center_.z);
            radius = scale.x;
            dir = new FFVector2(dir_.x, dir_.z);
        } 
        
        public override void Modify(FFVector3 center_)
        {
            center = center_;
        } 

        public override FFVector3 DefaultPosition()
        {
            return center;
        }
    }
    /// <summary>
    /// Camera defaults for a stage: clip planes from 0.3 to 40, a field of view of 35, a distance
    /// of 15, a small upward position offset, and a rotation offset of 40 on its first component.
    /// </summary>
    [Serializable]
    public class CameraMetadata
    {
        public float near = 0.3f;
        public float far = 40;
        public float fov = 35;

        public float CameraDistance = 15;
        public FFVector3 CameraOffsetPosition = new FFVector3(0, 0.5f, 0);
        public FFVector2 CameraOffsetRotation = new FFVector2(40, 0);
    }
    /// <summary>
    /// A spawn position and facing; StageTemplate uses it for the player, friend, world-boss,
    /// attacker and defender spawn slots.
    /// </summary>
    [Serializable]
    public class PlayerBirthPointMetadata
    {
        public FFVector3 position;
        public FFVector3 orientation;
    } 
    /// <summary>
    /// A weighted birth area referenced by areaId; StageTemplate keeps these in PlayerBirthAreas,
    /// next to UseRandomBirthArea.
    /// </summary>
    [Serializable]
    public class PlayerBirthAreaMetadata
    {
        public int areaId;
        public float weight;
        public float blockRadiu;
        public FFVector3 orientation1;
        public FFVector3 orientation2;
    }

    /// <summary>
    /// weight is this indicator's share in StageTemplate.GetRandomIndicator. idleTimeMin and
    /// idleTimeMax bound a range that is 10 to 20 by default.
    /// </summary>
    [Serializable]
    public class MainTownIndicatorMetadata
    {
        public bool disappear = false;
        public float idleTimeMin = 10f;
        public float idleTimeMax = 20f;
        public float radius = 2.5f;
        public float weight = 1f;
    }
    
    /// <summary>
    /// GetRandomIndicator skips an entry whose maintownMetaData is null, so such an entry can never
    /// be picked.
    /// </summary>
    [Serializable]
    public class StageIndicatorMetadata
    { 
        public bool useStageUnit;
        public ObjectData stageUnitData;
        public FFVector3 position;
        public float offset;
        public MainTownIndicatorMetadata maintownMetaData;
    }
    /// <summary>
    /// The audio names start as empty strings, not null.
    /// </summary>
    [Serializable]
    public class StageAudioMetadata
    {
        public string AudioSceneName = string.Empty;
        public string BGM = string.Empty;
        public string DefaultBGM = string.Empty;
    }

    /// <summary>
    /// Bloom is off by default, and threshold and both angles start at zero.
    /// </summary>
    [Serializable]
    public class BloomMetadata
    {
        public bool enable = false;
        public float threshold;
        public float lowAngle;
        public float highAngle;
    }

    [Serializable]
    public class ColorCorrectionMetadata
    {
        public float grayScale;
        public Anim.Config.Color overlay;
    }
}
