/*
 * Describes one model to be created: the asset path, the bone it attaches to, its local transform,
 * a morpher data path, a material ID, extra init parameters and a material quality level. The
 * static factories fill it from defaults, from an explicit path, or from config rows looked up by
 * ID (model, face, hair, character view). When a lookup returns null, the factories return the
 * Create() defaults rather than failing. GetChildModelInfo returns a pooled list that the caller
 * must release.
 */
using Metadata;
using System;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// 用于记录模型创建所需信息的类
    /// </summary>
    public struct ModelInfo
    {
        public ModelType Type;
        public string Model;
        public string AttachBone;
        public Vector3 Position;
        public Quaternion Rotation;
        public float Scale;
        public string MorpherDataPath;
        //套装配置替换
        public int MaterialID;

        public ModelInitParam Param;

        // 材质的质量等级。
        public PrefabQuality Quality;

        /// <summary>
        /// Baseline defaults. Fields not listed keep default(ModelInfo) values: null strings, zero
        /// Position, and an all-zero Rotation rather than Quaternion.identity.
        /// </summary>
        public static ModelInfo Create()
        {
            return new ModelInfo
            {
                Type = ModelType.MAIN_BODY,
                Scale = 1f,
                Quality = PrefabQuality.High
            };
        }

        /// <summary>
        /// Builds on Create(), so Type stays MAIN_BODY while path, scale and quality are
        /// overwritten.
        /// </summary>
        public static ModelInfo Create(string path, float scale, PrefabQuality quality = PrefabQuality.High)
        {
            ModelInfo info = Create();
            info.Model = path;
            info.Scale = scale;
            info.Quality = quality;
            return info;
        }

        /// <summary>
        /// Skips Create() and fills every field from conf except Param, which stays null. highPoly
        /// picks the bundle and keeps the morpher path, which becomes "" for low poly. isInUI picks
        /// the UI scale, and Euler angles from conf.rotate become the rotation.
        /// </summary>
        public static ModelInfo Create(ConfModel conf, bool highPoly, bool isInUI, PrefabQuality quality = PrefabQuality.High)
        {
            return new ModelInfo
            {
                Model      = highPoly ? conf.bundle_high_poly : conf.bundle_low_poly,
                AttachBone = conf.attach,
                Position   = conf.offset,
                Rotation   = Quaternion.Euler(conf.rotate),
                Scale      = isInUI ? conf.scale_in_ui : conf.scale,
                MorpherDataPath = highPoly ? conf.morpherPath : "",
                MaterialID = conf.materialID,
                Type = conf.type,
                Quality = quality
            };
        }

        /// <summary>
        /// 根据脸类配置ID，生成脸的模型信息
        /// </summary>
        /// <param name="faceID">脸类配置ID</param>
        /// <param name="highPoly">模型质量</param>
        /// <returns></returns>
        public static ModelInfo CreateFaceModelInfo(int faceID, bool highPoly, PrefabQuality quality = PrefabQuality.High)
        {
            ConfRoleFace     conf    = Config.Get<ConfRoleFace>(faceID, true);
            ModelInfo tFaceModelInfo = Create();
            
            // With no face row the result keeps MAIN_BODY and a null Model; only Quality is
            // applied.
            if( null != conf )
            {
                tFaceModelInfo.Model = highPoly ? conf.model_path_high_poly : conf.model_path_low_poly;
                tFaceModelInfo.MorpherDataPath = highPoly ? conf.morpher_path : string.Empty;
                tFaceModelInfo.Type = ModelType.FACE;
            }

            tFaceModelInfo.Quality = quality;
            return tFaceModelInfo;
        }
        
        /// <summary>
        /// 根据头发配置ID和头发颜色，生成头发模型信息
        /// </summary>
        /// <param name="hairID">头发配置ID</param>
        /// <param name="hairColor">头发颜色</param>
        /// <returns></returns>
        public static ModelInfo CreateHairModelInfo(int hairID, int hairColor, PrefabQuality quality = PrefabQuality.High)
        {
            ConfRoleHair conf          = Config.Get<ConfRoleHair>(hairID, true);
            ModelInfo    tHairModelInfo = Create();
            
            if( null != conf )
            {
                Color tHairColor = Color.white;
                // hairColor is an index into diy_colors; an index past the end falls back to
                // white, e.g. 3 colors and hairColor 5 gives white.
                if( conf.diy_colors.Length > hairColor )
                {
                    tHairColor = conf.diy_colors[hairColor];
                }
                
                tHairModelInfo.Model         = conf.model_path;
                // Param is a reference type, so copies of this struct share one ModelInitParam
                // instance.
                tHairModelInfo.Param         = new ModelInfo.ModelInitParam();
                tHairModelInfo.Param.DIYColor = tHairColor;
                
                tHairModelInfo.Type = ModelType.HAIR;
            }

            tHairModelInfo.Quality = quality;
            return tHairModelInfo;
        }

        public static ModelInfo GetMainModelInfo(int characterViewID, bool highPoly = true, bool isInUI = false, PrefabQuality quality = PrefabQuality.High)
        {
            ConfCharacterView conf = Config.Get<ConfCharacterView>(characterViewID, true);
            // Two-step lookup: character view first, then the ConfModel named by its main entry.
            if (conf != null && conf.character_model != null)
            {
                ConfModel model = Config.Get<ConfModel>(conf.character_model.main, true);
                if (model != null)
                {
                    return ModelInfo.Create(model, highPoly, isInUI, quality);
                }
            }

            // Reached when either the view or its main model is missing.
            return ModelInfo.Create();
        }

        /// <summary>
        /// 返回为临时对象池对象，需要函数外部管理回收
        /// </summary>
        public static TempList<ModelInfo> GetChildModelInfo(int characterViewID, bool highPoly = true, bool isInUI = false, PrefabQuality quality = PrefabQuality.High)
        {
            // Pooled allocation: the caller must release it, even when it comes back empty.
            TempList<ModelInfo> list = TempList<ModelInfo>.Alloc();

            ConfCharacterView conf = Config.Get<ConfCharacterView>(characterViewID, true);
            if( conf != null && conf.character_model != null && conf.character_model.dresses != null )
            {
                for( int i = 0; i < conf.character_model.dresses.Length; ++i )
                {
                    // Dress IDs without a ConfModel row are skipped, so the list can be shorter
                    // than dresses but keeps their order.
                    ConfModel model = Config.Get<ConfModel>(conf.character_model.dresses[i], true);
                    if (model != null)
                    {
                        ModelInfo info = ModelInfo.Create(model, highPoly, isInUI, quality);
                        list.Add(info);
                    }
                }
            }

            return list;
        }

        public class ModelInitParam
        {
            public UnityEngine.Color DIYColor;
        }
    }
}
