/*
 * Runs every ValidateAttribute found on the Config data tree and logs a designer-facing warning
 * for each one that fails. The walk is the same one used in CheckUnusedSprite: tagged Config
 * fields, then dictionary values, class-typed array items, list items and non-readonly nested
 * classes, limited to CALTAVIA namespaces. Each failing attribute's error text is written with its
 * path and value. Subclasses can supply ResAction handlers, keyed by attribute type, through
 * GetActions. These handlers are passed to ResValidateAttribute checks.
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
    public class ConfigValidation
    {
        /// <summary>
        /// Maps an attribute's runtime type to the handler given to its Validate call. It may be
        /// null, so every lookup checks it first.
        /// </summary>
        readonly private Dictionary<Type, ResAction> actions;

        /// <summary>
        /// This is a virtual call from the constructor, so a subclass override runs before that
        /// subclass's own constructor body.
        /// </summary>
        public ConfigValidation()
        {
            actions = GetActions();
        }

        protected virtual Dictionary<Type, ResAction> GetActions()
        {
            return null;
        }

        public void ValidateConfigs()
        {
            foreach (var field in typeof(Config).GetTagedFields(typeof(FFDataAttribute)))
            {
                Global.Assert(field != null);
                ValidateConfigField(field, new Config());
            }
        }

        private void ValidateConfigField(FieldInfo field, object parent, string path = "")
        {
            if (field.FieldType.IsSubclassOfDictionary())
            {
                var valueType = field.FieldType.GetDictionaryValueType();
                var dict = field.GetValue(parent) as IDictionary;
                if (dict == null)
                {
                    return;
                }

                foreach (DictionaryEntry entry in dict)
                {
                    ValidateConfigClass(valueType, entry.Value, path + "/" + field.Name + "/" + entry.Key);
                }
            }
            else if (field.FieldType.IsSubclassOfObjectDictionary())
            {
                var valueType = field.FieldType.GetDictionaryValueType();
                var dict = field.GetValue(parent) as IObjectDictionary;
                if (dict == null)
                {
                    return;
                }

                foreach (DictionaryEntry entry in dict)
                {
                    ValidateConfigClass(valueType, entry.Value, path + "/" + field.Name + "/" + entry.Key);
                }
            }
            else if (TypeUtil.IsArray(field.FieldType))
            {
                var valueType = field.FieldType.GetArrayValueType();
                var arr = field.GetValue(parent);
                if (arr == null)
                {
                    return;
                }
                if (valueType.IsClass)
                {
                    var iarr = arr as IEnumerable;
                    int i = 0;
                    foreach (var item in iarr)
                    {
                        ValidateConfigClass(valueType, item, path + "/" + field.Name + "/" + i++);
                    }
                }
            }
            else if (field.FieldType.IsSubclassOfList())
            {
                var valueType = field.FieldType.GetListValueType();
                var list = field.GetValue(parent) as IList;
                if (list == null)
                {
                    return;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    var value = list[i];
                    ValidateConfigClass(valueType, value, path + "/" + field.Name + "/" + i);
                }
            }
            else if (field.FieldType.IsClass && field.IsInitOnly == false)
            {
                var value = field.GetValue(parent);
                if (value == null)
                {
                    return;
                }
                ValidateConfigClass(field.FieldType, value, path + "/" + field.Name);
            }

            // These attributes are checked after descending into the field's value, so warnings
            // for nested members are logged before the warning for the field itself.
            var attrs = field.GetCustomAttributes(typeof(ValidateAttribute), true) as ValidateAttribute[];
            if (attrs != null && attrs.Length != 0)
                ValidateConfigObject(field, field.GetValue(parent), parent, attrs, path + "/" + field.Name);
        }

        private void ValidateConfigClass(Type type, object value, string path)
        {
            // Restricting to CALTAVIA namespaces keeps the walk out of system types and ends recursion
            // at leaf values.
            if (type.Namespace == null || !type.Namespace.StartsWith("CALTAVIA", StringComparison.Ordinal))
                return;

            // Nested fields are validated against the object that holds them, which lets
            // RelValidateAttribute compare a field's value with its sibling fields.
            FieldInfo[] fields = type.GetFields();

            foreach (var field in fields)
            {
                ValidateConfigField(field, value, path);
            }
        }

        /// <summary>
        /// Only the non-null field value is validated. A null field produces no warning.
        /// </summary>
        private void ValidateConfigObject(FieldInfo info, object value, object parent, ValidateAttribute[] attrs, string path)
        {
            if (value == null)
            {
                return;
            }

            foreach (var attr in attrs)
            {

                // The lookup uses the attribute's exact runtime type. A type that is missing from
                // the map, or a null map, gives a null action.
                ResAction action = (actions != null && actions.ContainsKey(attr.GetType())) ? actions[attr.GetType()] : null;
                // A ResValidateAttribute uses only its action overload. A RelValidateAttribute
                // runs its parent-aware check, and if that check passes, the third clause also
                // runs its two-argument Validate, because it is not a ResValidateAttribute.
                // Because the conditions short-circuit, each attribute logs at most one warning.
                if ((attr is ResValidateAttribute && !(attr as ResValidateAttribute).Validate(value, path, action))
                    || (attr is RelValidateAttribute && !(attr as RelValidateAttribute).Validate(value, parent, path))
                    || (!(attr is ResValidateAttribute) && !attr.Validate(value, path)))
                {
                    ValidationLog.Warning(attr.LastErrorStr(), path, StringUtil.FormatForDesigner(value));
                }
            }
        }
    }
}
