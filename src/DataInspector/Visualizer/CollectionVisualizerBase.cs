namespace DataInspector.Visualizer
{
    /// <summary>
    /// A keyed collection: its entries are drawn by key (in folded groups when there are many),
    /// and an edited entry is written back with Set.
    /// </summary>
    public abstract class CollectionVisualizerBase : VisualizerBase
    {
        public abstract int Size(object collection);
        public abstract object[] Keys(object collection);
        public abstract object Get(object collection, object key);
        public abstract void Set(object collection, object key, object value);

        public override string Summary(object target)
        {
            return target.GetType().Name + " (" + Size(target) + ")";
        }

        public override void InspectChildren(Inspector inspector, string path, object target, int depth)
        {
            object[] keys = Keys(target);
            inspector.InspectBuckets(path, keys.Length, depth, i =>
            {
                object key = keys[i];
                object old = Get(target, key);
                object now = inspector.Inspect(path + "/" + key, key == null ? "null" : key.ToString(), old, true, depth);
                if (!Equals(old, now)) Set(target, key, now);
            });
        }
    }
}
