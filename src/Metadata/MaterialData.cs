/*
 * Material template: a shader name plus typed properties. Each property stores every kind of value
 * slot, and its type picks the one that is live.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using CALTAVIA;
using Unique;

namespace Metadata
{
    [Serializable]
	public class MaterialProperty 
	{
        public string				key;
        public PropertyValueType	type;
        [Optional]
        public float				single = 0;
        [Optional]
        public int					integer = 0;
        [Optional]
        [Bundle]
        public string				tex;
        [Optional]
        public FFVector3			vec;
        [Optional]
        public FFColor				color;

        /// <summary>
        /// Returns the slot chosen by type, boxed as object. A property of type Value_Type_Integer
        /// yields integer even if single is also set. An unlisted type yields null.
        /// </summary>
        public object GetValue()
        {
            switch (type)
            {
                case PropertyValueType.Value_Type_Integer:
                    return integer;
                case PropertyValueType.Value_Type_Single:
                    return single;
                case PropertyValueType.Value_Type_Texture:
                    return tex;
                case PropertyValueType.Value_Type_Vector3:
                    return vec;
                case PropertyValueType.Value_Type_Color:
                    return color;
                default:
                    return null;
            }
        }
	}

    [Serializable]
    public class MaterialTemplate : Template ,IDisplayInfoTemplate
    {
        public string			shader;
        public MaterialProperty[] preportys = new MaterialProperty[0];

        /// <summary>
        /// Walks the properties in array order and keeps tex for each texture-typed one. An empty
        /// array yields an empty list, and an unset tex adds a null entry.
        /// </summary>
        public List<string> GetTexture()
        {
            List<string> list = new List<string>() ;
            for (int i = 0; i < preportys.Length;i++ )
            {
                if (preportys[i].type == PropertyValueType.Value_Type_Texture)
                {
                    list.Add(preportys[i].tex);
                }
            }
            return list;
        }


        /// <summary>
        /// Display info for a material is just its shader name.
        /// </summary>
        public string      GetDisplayInfo()
        {
            return shader;
        }
    }
}
