/*
 * On every platform but iPhone, loads all config data and reads the values of every selected
 * public static dictionary on Config into weak references. It then clears those dictionaries,
 * forces a garbage collection and logs each dictionary whose old values are still alive, which
 * means something outside the dictionary still holds them. The order matters: reading first fills
 * the dictionaries, the references are taken before clearing, and the collection runs after
 * clearing. Since the config is then empty, it ends with a dialog to quit or restart.
 */
namespace CALTAVIA.Game
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using CALTAVIA.Unity;

    using UnityEngine;

    public static class KickConfigTool
    {
        public static void Kick()
        {
            // The iPhone branch is empty, so nothing is cleared and no dialog appears.
            if (PlatformInfo.Platform == Platform.iPhone)
            {
            }
            else
            {
                // 依赖的预先初始化
                ReadInAllDicts();

                // 找出所有dict
                var targetFields = GetTargetFields();

                // 找出dict value的弱引用
                List<DictionaryValueReferences> dictValueObjectReferences = (from dict in targetFields select new DictionaryValueReferences { Field = dict, References = GetValueObjectReferences(dict) }).ToList();

                // 清空所有dict
                KickDownAllDicts(targetFields);

                // GC
                GC.Collect();

                // A dictionary is reported when at least one former value survived the collection.
                // The query is lazy and runs in the loop below, after GC.Collect.
                var notCleanDicts = dictValueObjectReferences.Where(dictRefs => dictRefs.References.Count(wr => wr.IsAlive) > 0);
                var info = new System.Text.StringBuilder();
                foreach (var dictValueObjects in notCleanDicts)
                {
                    var fieldName = dictValueObjects.Field.Name;
                    // Each log line reads "name --> alive / total". For example, 3 of 120 values
                    // still held gives "name --> 3 / 120".
                    var total = dictValueObjects.References.Count();
                    var alive = dictValueObjects.References.Where(wr => wr.IsAlive).Count();

                    info.Append(fieldName);
                    info.Append(" --> ");
                    info.Append(alive);
                    info.Append(" / ");
                    info.Append(total);
                    info.AppendLine();
                }

                LogMan.Info(info.ToString());

                QuitOrRestart();
            }
        }

        /// <summary>
        /// Only public static fields of Config are considered.
        /// </summary>
        private static IEnumerable<FieldInfo> GetTargetFields()
        {
            var configType = typeof(Config);
            FieldInfo[] allFields = configType.GetFields(BindingFlags.Static | BindingFlags.Public);

            return allFields.Where(CheckShouldTargetField);
        }

        /// <summary>
        /// A field is kept only when its type implements IObjectDictionary, its value type is
        /// found, and that value type is not excluded.
        /// </summary>
        private static bool CheckShouldTargetField(FieldInfo field)
        {
            if (!CheckFieldIsDictionary(field))
            {
                return false;
            }            

            var valueType = FindValueType(field);
            if (valueType == null)
            {
                return false;
            }
            if (CheckFieldValueTypeExcluded(valueType))
            {
                return false;
            }            

            return true;
        }

        private static bool CheckFieldIsDictionary(FieldInfo field)
        {
            var fieldType = field.FieldType;
            return fieldType.GetInterfaces().Contains(typeof(IObjectDictionary));
        }

        /// <summary>
        /// Dictionaries whose value type is one of these are never cleared.
        /// </summary>
        private static readonly HashSet<Type> TypeExclusion = new HashSet<Type>
                                                                  {
                                                                      typeof(string),
                                                                      typeof(ConfCmd),
                                                                      typeof(ConfWindow),
                                                                  };

        private static bool CheckFieldValueTypeExcluded(Type valueType)
        {
            return TypeExclusion.Contains(valueType);
        }

        private static Type FindKeyType(FieldInfo field)
        {
            return FindGenericTypeAt(field, 0);
        }

        private static Type FindValueType(FieldInfo field)
        {
            return FindGenericTypeAt(field, 1);
        }

        private static Type FindGenericTypeAt(FieldInfo field, int index)
        {
            var fieldType = field.FieldType;
            var types = fieldType.GetGenericArguments();
            return types.GetItemEx(index);
        }

        private static Type FindMappingType(FieldInfo field)
        {
            var attrs = field.GetCustomAttributes(typeof(FFDataAttribute), false);
            if (attrs.Length == 0)
            {
                return null;
            }

            var attr = attrs.First() as FFDataAttribute;
            if (attr == null)
            {
                return null;
            }

            return attr.map;
        }        

        /// <summary>
        /// Loads every dictionary before the values are captured. When there is no stream reader,
        /// this step is skipped.
        /// </summary>
        private static void ReadInAllDicts()
        {
            if (Config.streamReader != null)
            {
                Config.streamReader.ReadAll();
            }
        }        

        /// <summary>
        /// Pairs a dictionary field with weak references to the values it held before clearing.
        /// </summary>
        private struct DictionaryValueReferences
        {
            public FieldInfo Field
            {
                get;
                set;
            }

            public List<WeakReference> References
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Reads the Values property by reflection and wraps each value in a WeakReference, so the
        /// list does not keep the values alive. A missing property, a missing getter, or a result
        /// that is not enumerable gives an empty list.
        /// </summary>
        private static List<WeakReference> GetValueObjectReferences(FieldInfo field)
        {
            var references = new List<WeakReference>();
            var propValue = field.FieldType.GetProperty("Values");
            if (propValue == null)
            {
                return references;
            }

            var getValuesMethod = propValue.GetGetMethod();
            if (getValuesMethod == null)
            {
                return references;
            }

            // The fields are static, so GetValue(null) reads them.
            var values = getValuesMethod.Invoke(field.GetValue(null), new object[0]);
            var enumerable = values as System.Collections.IEnumerable;
            if (enumerable == null)
            {
                return references;
            }

            foreach (var value in enumerable)
            {
                references.Add(new WeakReference(value));
            }

            return references;
        }

        private static void KickDownAllDicts(IEnumerable<FieldInfo> dicts)
        {
            foreach (var targetField in dicts)
            {
                ClearDictionary(targetField);
            }
        }

        private static void SetToNull(FieldInfo field)
        {
            field.SetValue(null, null);
        }

        /// <summary>
        /// Calls the type's Clear method by reflection. A type without one leaves its dictionary
        /// untouched.
        /// </summary>
        private static void ClearDictionary(FieldInfo field)
        {
            var clearMethod = field.FieldType.GetMethod("Clear");
            if (clearMethod == null)
            {
                return;
            }

            clearMethod.Invoke(field.GetValue(null), new object[0]);
        }

        /// <summary>
        /// Desktop and unknown platforms get a dialog that quits the application, and Android gets
        /// one that restarts the app. Other platforms get no dialog.
        /// </summary>
        private static void QuitOrRestart()
        {
            switch (PlatformInfo.Platform)
            {
                case Platform.Unknown:
                case Platform.StandaloneWindows:
                case Platform.WindowsPhone:
                case Platform.OSX:
                {
                    DialogCreator.ShowYesMessage(@"配置被清掉了，退出吧", @"退出Play", () => UnityEngine.Application.Quit());
                    break;
                }
                case Platform.Android:
                {
                    DialogCreator.ShowYesMessage(@"配置被清掉了，重启吧", @"重新启动", () => AndroidCaller.Call("restartApp"));
                    break;
                }
            }
        }
    }
}
