/*
 * Lists the sprites that no config field claims. The walk covers every Config field tagged with
 * FFDataAttribute and goes down through dictionaries, object dictionaries, arrays, lists and
 * nested classes. At each field it builds a slash path such as "/heroes/101/icon". Each
 * SpriteAttribute on a field is given that field's non-null value and path through Find. When the
 * walk ends, whatever ValidateUtils.atlasDict still holds is logged as warnings, one atlas key
 * followed by its tab-indented entries. The constructor must run first, because it fills atlasDict
 * when it is still null.
 */
using CALTAVIA;
using LitJson;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using UnityEngine.Rendering;

namespace CALTAVIA
{
    public class CheckUnusedSprite
    {
        /// <summary>
        /// Builds the atlas table only when it is null, so a table that already exists is kept as
        /// it is.
        /// </summary>
        public CheckUnusedSprite()
        {
            if (ValidateUtils.atlasDict == null)
            {
                ValidateUtils.BuildAllAtlasInfos();
            }
        }

        public void CheckConfig()
        {
            // A new Config instance is the parent object that each tagged field's value is read
            // from.
            foreach (var field in typeof(Config).GetTagedFields(typeof(FFDataAttribute)))
            {
                Global.Assert(field != null);

                CheckConfigField(field, new Config());
            }

            // The report is skipped entirely when the atlas table is null.
            if (ValidateUtils.atlasDict != null)
            {
                LogMan.Warning("Find unused sprites in all config");

                foreach (var atlasInfo in ValidateUtils.atlasDict)
                {
                    // An atlas with an empty array prints neither its key nor any entries.
                    if (atlasInfo.Value.Length > 0)
                    {
                        LogMan.Warning(atlasInfo.Key);
                    }

                    for (int i = 0; i < atlasInfo.Value.Length; i++)
                    {
                        LogMan.Warning("\t" + atlasInfo.Value[i]);
                    }
                }
            }
        }

        /// <summary>
        /// The branch is chosen from the field's declared type, in this order: dictionary, object
        /// dictionary, array, list, other non-readonly class. After that branch, the field's own
        /// SpriteAttributes are always checked, so a field can be both descended into and checked.
        /// A null collection returns before the attribute check, which CheckConfigObject would have
        /// skipped for null anyway.
        /// </summary>
        private void CheckConfigField(FieldInfo field, object parent, string path = "")
        {
            if (field.FieldType.IsSubclassOfDictionary())
            {
                var valueType = field.FieldType.GetDictionaryValueType();
                var dict = field.GetValue(parent) as IDictionary;
                if (dict == null) return;
               
                foreach (DictionaryEntry entry in dict)
                {
                    // Each entry adds "/fieldName/key" to the path. For a field heroes with key
                    // 101, the path becomes "/heroes/101".
                    CheckConfigClass(valueType, entry.Value, path + "/" + field.Name + "/" + entry.Key);
                }
            }
            else if (field.FieldType.IsSubclassOfObjectDictionary())
            {
                var valueType = field.FieldType.GetDictionaryValueType();
                var dict = field.GetValue(parent) as IObjectDictionary;
                if (dict == null) return;

                foreach (DictionaryEntry entry in dict)
                {
                    CheckConfigClass(valueType, entry.Value, path + "/" + field.Name + "/" + entry.Key);
                }
            }
            else if (TypeUtil.IsArray(field.FieldType))
            {
                var valueType = field.FieldType.GetArrayValueType();
               
                var arr = field.GetValue(parent);
                if (arr == null) return;
                // Arrays of value types or strings are not descended into, but their
                // SpriteAttributes are still checked below.
                if (valueType.IsClass)
                {
                    var iarr = arr as IEnumerable;
                    int i = 0;
                    foreach (var item in iarr)
                    {
                        // The path takes the running index, so the third item of field arr becomes
                        // "/arr/2".
                        CheckConfigClass(valueType, item, path + "/" + field.Name + "/" + i++);
                    }
                }
            }

            else if (field.FieldType.IsSubclassOfList())
            {
                var valueType = field.FieldType.GetListValueType();
                var list = field.GetValue(parent) as IList;
                if (list == null) return;

                for (int i = 0; i < list.Count; i++)
                {
                    var value = list[i];
                    CheckConfigClass(valueType, value, path + "/" + field.Name + "/" + i);
                }
            }
            else if (field.FieldType.IsClass && field.IsInitOnly == false)
            {
                // Readonly class fields are not descended into.
                var value = field.GetValue(parent);
                if (value == null) return;
                CheckConfigClass(field.FieldType, value, path + "/" + field.Name);
            }

            var attrs = field.GetCustomAttributes(typeof(SpriteAttribute), true) as SpriteAttribute[];
            if (attrs != null && attrs.Length > 0)
                CheckConfigObject(field, field.GetValue(parent), parent, attrs, path + "/" + field.Name);
        }

        private void CheckConfigClass(Type type, object value, string path)
        {
            // Only types in the CALTAVIA namespaces are descended into, which stops recursion into
            // strings and framework types.
            if (type.Namespace == null || !type.Namespace.StartsWith("CALTAVIA", StringComparison.Ordinal))
                return;

            // GetFields with no flags returns public instance and static fields only. Each field
            // is then checked against the same parent object, and the path is not extended here,
            // because CheckConfigField appends each field's name itself.
            FieldInfo[] fields = type.GetFields();

            foreach (var field in fields)
            {
                CheckConfigField(field, value, path);
            }
        }

        /// <summary>
        /// The parent and info arguments are not used. Only the non-null value and the path reach
        /// the attributes.
        /// </summary>
        private void CheckConfigObject(FieldInfo info, object value, object parent, SpriteAttribute[] attrs, string path)
        {
            if (value == null)
            {
                return;
            }

            foreach (var attr in attrs)
            {
                attr.Find(value, path);
            }
        }

    }
}
