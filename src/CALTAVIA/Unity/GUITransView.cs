/*
 * Copies serialized values onto another component of the same GameObject when it wakes. The data
 * names a component type and lists items, each with a field name, a type name and value slots.
 * ApplyGuiViewDatas finds or adds that component and collects its public and SerializeField
 * instance fields by name. For each item, GetValueFromSerilaizeItem turns the slot that matches
 * the item's type into an object, and SetValue writes it into the field. Problems are logged as
 * warnings, and the item or the whole step is skipped.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

namespace CALTAVIA.Unity
{
    public class GUITransView : MonoBehaviour
    {
        /// <summary>
        /// Holds the target type name and the items; if it is set to null, ApplyGuiViewDatas only
        /// logs a warning.
        /// </summary>
        public GUITransViewData resources = new GUITransViewData();
        void Awake()
        {
            LogMan.Log("set trans data to GUIView");
            // Running from Awake puts the values in place before Start is called on the target
            // component.
            ApplyGuiViewDatas();
        }

        public void ApplyGuiViewDatas()
        {
            if (resources != null)
            {
                // Type.GetType accepts an assembly-qualified name, or a plain full name for types
                // in the calling assembly or mscorlib; unlike the static GetType below, nothing
                // else is tried here.
                var t = Type.GetType(resources.viewTypeName);
                if (t == null || resources.items == null)
                {
                    LogMan.Warning("the type can not reflect from code " + resources.viewTypeName);
                    return;
                }//若类型不对，或者没数据

                var comp = GetComponent(t);    //获得组件，若无则加上
                // A component added here runs its own Awake inside AddComponent, so it sees its
                // fields before any item below is written.
                if (comp == null)
                    comp = gameObject.AddComponent(t);

                // Keyed by field name, so an item's key must match the declared field name
                // exactly, case included.
                var fields = new Dictionary<string, FieldInfo>();            //存储键值对，字段名：type

                // Non-public fields are gathered too, but the filter below keeps only public ones
                // or those carrying SerializeField.
                var attrs = t.GetFields(
                BindingFlags.Public
                | BindingFlags.NonPublic
                | BindingFlags.Instance
                );       //获得字段信息

                foreach (var i in attrs)
                {
                    if (i.IsPublic || i.GetCustomAttributes(typeof(SerializeField), true).Length > 0)
                    {
                        //如果是公开的或者标记了序列化
                        fields.Add(i.Name, i);
                    }
                }//存储字段名：type

                foreach (var attr in resources.items)
                {
                    //字段名，获得的数值
                    FieldInfo f = null;
                    // Keys not found, such as private fields without SerializeField, are skipped
                    // with a warning, and the remaining items are still applied.
                    if (fields.TryGetValue(attr.key, out f))
                    {
                        SetValue(f, comp, attr);
                    }//若字段名是规范数据，则进行赋值，否则进行warning
                    else
                    {
                        LogMan.Warning("the field is not validate " + attr.key);
                    }
                }
            }
            else
            {
                LogMan.Warning("can not apply the guiview, because the data is null");
            }
        }

        private static void SetValue(FieldInfo field, object value, UISerilaizeItem item)
        {
            // The first argument is the component instance that receives the value.
            field.SetValue(value, GetValueFromSerilaizeItem(item));
        }

        /// <summary>
        /// Picks the value slot by the item's type name: intData for int, singleData for float,
        /// strData for string and objArrayData for array types. A Component type is read by getting
        /// or adding that component on objData, and any other type gets objData itself.
        /// </summary>
        private static object GetValueFromSerilaizeItem(UISerilaizeItem item)
        {
            var t = GetType(item.typeName);
            if (t == null)
            {
                LogMan.Warning("the type is not validate " + item.typeName + " when apply attrs to guiview");
                return null;
            }
            //如果是基本数值，就直接获取数据即可
            else
            {
                // Types are matched by FullName, e.g. System.Int32 selects intData; a name that
                // matches none of these falls through to the later branches.
                if (t.FullName == typeof(int).FullName)
                    return item.intData;
                else if (t.FullName == typeof(float).FullName)
                    return item.singleData;
                else if (t.FullName == typeof(string).FullName)
                    return item.strData;

                //数组
                else if (t.FullName.EndsWith("[]"))
                {
                    // Array types are recognized by the [] suffix of the full name, e.g.
                    // UnityEngine.GameObject[]; a null array yields null, not an empty array.
                    if (item.objArrayData == null)
                        return null;

                    var subT = t.GetElementType();
                    var arrayObj = Array.CreateInstance(subT, item.objArrayData.Length);

                    // For component element types, each GameObject is mapped to its component of
                    // that type, which is added if absent; null entries stay null at the same
                    // index, so the result keeps the source length and order.
                    if (subT.IsSubclassOf(typeof(Component)))
                    {
                        for (var i = 0; i < item.objArrayData.Length; i++)
                        {
                            var obj = item.objArrayData[i];
                            Component comp = null;

                            if (obj != null)
                            {
                                comp = obj.GetComponent(subT);
                                if (comp == null)
                                    comp = obj.AddComponent(subT);
                            }

                            arrayObj.SetValue(comp, i);
                        }
                    }
                    else
                    {
                        // Other element types receive the stored objects as they are.
                        for (var i = 0; i < item.objArrayData.Length; i++)
                        {
                            var obj = item.objArrayData[i];
                            arrayObj.SetValue(obj, i);
                        }
                    }
                    return arrayObj;
                }


                else if (t.IsSubclassOf(typeof(Component)))
                {
                    // A single component is fetched or added on objData; without a GameObject the
                    // field gets null.
                    if (item.objData != null)
                    {
                        var comp = item.objData.GetComponent(t);
                        return comp != null ? comp : item.objData.AddComponent(t);
                    }
                    else
                    {
                        return null;
                    }
                }//若是组件，则获取组价
                else
                    return item.objData; //其余情况都是GameObject类型
            }
        }

        private static Type GetType(string fullName)
        {
            var t = Type.GetType(fullName);

            if (t != null)
                return t;

            else
            {
                // The fallback loads the assembly named by the text before the first dot, e.g.
                // Foo.Bar.Baz is looked up in assembly Foo; a name without a dot returns null.
                var end = fullName.IndexOf('.');
                if (end < 0)
                    return null;

                var ass = Assembly.Load(fullName.Substring(0, end));
                if (ass == null)
                    return null;

                t = ass.GetType(fullName);
                return t;
            }
        }
    }
}
