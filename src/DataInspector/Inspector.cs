/*
 * Draws a GUILayout tree of any object through reflection and writes user edits back into it.
 * Inspect is called again on every GUI pass. Simple values return their possibly edited value, and
 * each caller compares old with new and stores a change into its field, property, list slot or
 * dictionary entry. Fold state is one set of path strings, so a path stays open across passes. A
 * visualizer registered for a type can take over drawing that value's children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DataInspector.Visualizer;
using UnityEngine;

namespace DataInspector
{
    /// <summary>
    /// How the inspector lays out and what it shows.
    /// </summary>
    public class InspectorOptions
    {
        /// <summary>Lists and collections longer than this are shown in folded groups of this size.</summary>
        public int listBucketSize = 100;
        public bool showNonPublicFields = false;
        public bool showProperties = true;
        public float labelWidth = 200;
        /// <summary>Nesting deeper than this is not unfolded (object graphs may loop).</summary>
        public int maxDepth = 16;
    }

    /// <summary>
    /// A debug-panel inspector drawn with GUILayout: a value shows as a label (an editable field
    /// for booleans, numbers, strings and enums); an object or collection shows as a fold button
    /// that opens its members, list elements, dictionary entries or, for a Type, its static
    /// members. A visualizer set for a type (or a base type or interface of it) takes over the
    /// children of that type.
    /// </summary>
    public class Inspector
    {
        public InspectorOptions options = new InspectorOptions();

        /// <summary>
        /// Keyed by the exact registered type; GetVisualizer walks the type hierarchy to find a
        /// match.
        /// </summary>
        private readonly Dictionary<Type, VisualizerBase> visualizers = new Dictionary<Type, VisualizerBase>();
        /// <summary>
        /// Paths of open folds. A path stays here until its fold is closed, and two values that
        /// build the same path share one fold state.
        /// </summary>
        private readonly HashSet<string> expanded = new HashSet<string>();

        public void SetVisualizer(Type type, VisualizerBase visualizer)
        {
            // Passing null unregisters the type instead of storing null.
            if (visualizer == null)
                visualizers.Remove(type);
            else
                visualizers[type] = visualizer;
        }

        /// <summary>The visualizer for the type itself, else for its nearest base type, else for one of its interfaces.</summary>
        public VisualizerBase GetVisualizer(Type type)
        {
            VisualizerBase v;
            // The base chain is walked before any interface is tried, so a visualizer registered
            // for object matches every class and hides interface visualizers.
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (visualizers.TryGetValue(t, out v))
                    return v;
            }
            // GetInterfaces returns interfaces in no set order, so when visualizers exist for two
            // interfaces of one type, either one may win.
            foreach (Type i in type.GetInterfaces())
            {
                if (visualizers.TryGetValue(i, out v))
                    return v;
            }
            return null;
        }

        public bool IsExpanded(string path)
        {
            return expanded.Contains(path);
        }

        public void SetExpanded(string path, bool value)
        {
            if (value) expanded.Add(path); else expanded.Remove(path);
        }

        /// <summary>Draws target under a fold named title; id keeps its fold state apart from other roots.</summary>
        public void Inspect(string id, string title, object target)
        {
            // The root is drawn read-only at depth 0, with id as its path, so two roots with the
            // same id share fold state.
            Inspect(id, title, target, false, 0);
        }

        /// <summary>
        /// Draws one named value and returns it, changed when editable and the user edited it.
        /// </summary>
        public object Inspect(string path, string name, object value, bool editable, int depth)
        {
            if (value == null || IsSimple(value.GetType()))
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label(name, GUILayout.Width(options.labelWidth));
                // Only non-null values get an edit field; a null has no type to parse text into,
                // so it always shows as "null".
                object result = editable && value != null ? EditSimple(value) : value;
                if (!editable || value == null)
                    GUILayout.Label(value == null ? "null" : value.ToString());
                GUILayout.EndHorizontal();
                return result;
            }

            // A Type is drawn through its static members, so no visualizer is looked up for a
            // Type's own runtime class.
            VisualizerBase visualizer = value is Type ? null : GetVisualizer(value.GetType());
            bool open = IsExpanded(path);
            GUILayout.BeginHorizontal();
            // A click toggles the fold and stores the state at once, so the children appear on the
            // same pass.
            if (GUILayout.Button((open ? "- " : "+ ") + name, GUILayout.Width(options.labelWidth)))
            {
                open = !open;
                SetExpanded(path, open);
            }
            GUILayout.Label(visualizer != null ? visualizer.Summary(value) : Summary(value));
            GUILayout.EndHorizontal();

            // Past maxDepth an open fold draws nothing beneath it, which stops a looping object
            // graph from recursing forever.
            if (open && depth < options.maxDepth)
            {
                GUILayout.BeginHorizontal();
                GUILayout.Space(16);
                GUILayout.BeginVertical();
                if (visualizer != null)
                    visualizer.InspectChildren(this, path, value, depth + 1);
                else
                    InspectChildren(path, value, depth + 1);
                GUILayout.EndVertical();
                GUILayout.EndHorizontal();
            }
            // A complex value comes back unchanged, so the caller's Equals check never writes it
            // back; only its members are written.
            return value;
        }

        /// <summary>
        /// Draws count children in folded groups of listBucketSize when there are more than that;
        /// child(i) draws the i-th one.
        /// </summary>
        public void InspectBuckets(string path, int count, int depth, Action<int> child)
        {
            // A size below 1 is raised to 1 so the step loop always moves forward.
            int bucket = Math.Max(1, options.listBucketSize);
            if (count <= bucket)
            {
                for (int i = 0; i < count; i++) child(i);
                return;
            }
            // Example: count 250 with bucket 100 gives the groups [0 .. 99], [100 .. 199] and [200
            // .. 249]. Each group has its own fold path, such as path + "/[100]".
            for (int start = 0; start < count; start += bucket)
            {
                int end = Math.Min(count, start + bucket);
                string bucketPath = path + "/[" + start + "]";
                bool open = IsExpanded(bucketPath);
                if (GUILayout.Button((open ? "- " : "+ ") + "[" + start + " .. " + (end - 1) + "]", GUILayout.Width(options.labelWidth)))
                {
                    open = !open;
                    SetExpanded(bucketPath, open);
                }
                if (open)
                {
                    for (int i = start; i < end; i++) child(i);
                }
            }
        }

        private void InspectChildren(string path, object value, int depth)
        {
            Type type = value as Type;
            if (type != null)
            {
                // Static members are read with a null target.
                InspectMembers(path, null, type, BindingFlags.Static, depth);
                return;
            }
            IDictionary dict = value as IDictionary;
            if (dict != null)
            {
                // The keys are copied first, because writing an edited value into the dictionary
                // while enumerating Keys would break the enumerator.
                var keys = new List<object>();
                foreach (object k in dict.Keys) keys.Add(k);
                InspectBuckets(path, keys.Count, depth, i =>
                {
                    object key = keys[i];
                    object old = dict[key];
                    // A key's ToString is used for both its label and its path, so keys with the
                    // same text share one fold state.
                    object now = Inspect(path + "/" + key, key == null ? "null" : key.ToString(), old, !dict.IsReadOnly, depth);
                    if (!Equals(old, now)) dict[key] = now;
                });
                return;
            }
            IList list = value as IList;
            if (list != null)
            {
                InspectBuckets(path, list.Count, depth, i =>
                {
                    object old = list[i];
                    // Arrays report IsReadOnly as false, so array elements are editable and are
                    // written back in place.
                    object now = Inspect(path + "/" + i, "[" + i + "]", old, !list.IsReadOnly, depth);
                    if (!Equals(old, now)) list[i] = now;
                });
                return;
            }
            IEnumerable enumerable = value as IEnumerable;
            if (enumerable != null && !(value is string))
            {
                var items = new List<object>();
                // The whole sequence is enumerated again on every pass. Its items are shown
                // read-only, because nothing can be written back through an IEnumerable.
                foreach (object o in enumerable) items.Add(o);
                InspectBuckets(path, items.Count, depth, i => Inspect(path + "/" + i, "[" + i + "]", items[i], false, depth));
                return;
            }
            InspectMembers(path, value, value.GetType(), BindingFlags.Instance, depth);
        }

        private void InspectMembers(string path, object target, Type type, BindingFlags scope, int depth)
        {
            // The non-public option affects fields only; properties are always read with public
            // flags.
            BindingFlags flags = scope | BindingFlags.Public | (options.showNonPublicFields ? BindingFlags.NonPublic : 0);
            foreach (FieldInfo field in type.GetFields(flags))
            {
                // Skips compiler-generated fields, such as the backing fields of auto-properties,
                // which would otherwise repeat the properties.
                if (field.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false))
                    continue;
                object old = field.GetValue(target);
                // readonly and const fields are shown but can't be edited.
                object now = Inspect(path + "/" + field.Name, field.Name, old, !field.IsInitOnly && !field.IsLiteral, depth);
                if (!Equals(old, now)) field.SetValue(target, now);
            }
            if (!options.showProperties)
                return;
            foreach (PropertyInfo property in type.GetProperties(scope | BindingFlags.Public))
            {
                // Write-only properties and indexers are skipped, because they can't be read
                // without arguments.
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                object old;
                try
                {
                    old = property.GetValue(target, null);
                }
                catch (Exception e)
                {
                    // A getter that throws shows its exception's type name in place of a value.
                    // Reflection wraps such exceptions in an outer exception, hence
                    // InnerException.
                    old = (e.InnerException ?? e).GetType().Name;
                }
                object now = Inspect(path + "/" + property.Name, property.Name, old, property.CanWrite, depth);
                if (!Equals(old, now)) property.SetValue(target, now, null);
            }
        }

        private static bool IsSimple(Type type)
        {
            // decimal is not a primitive type, so it is listed on its own. Other structs, such as
            // DateTime, go down the member path.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal);
        }

        private static string Summary(object value)
        {
            Type type = value as Type;
            if (type != null) return "static " + type.Name;
            ICollection collection = value as ICollection;
            // Example: a List<int> with 3 items shows "List`1 (3)", because a generic type's Name
            // includes its argument count.
            if (collection != null) return value.GetType().Name + " (" + collection.Count + ")";
            return value.ToString();
        }

        private object EditSimple(object value)
        {
            if (value is bool)
                return GUILayout.Toggle((bool)value, string.Empty);
            string text = GUILayout.TextField(value.ToString());
            // Unchanged text returns the original boxed value, so the caller's Equals check finds
            // no change and writes nothing.
            if (text == value.ToString())
                return value;
            try
            {
                Type type = value.GetType();
                if (type.IsEnum) return Enum.Parse(type, text);
                // The text is parsed with the invariant culture, so the decimal point is '.'.
                return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Text that doesn't parse, such as a half-typed "-", keeps the old value, and the
                // field shows that value again on the next pass.
                return value;
            }
        }
    }
}
