namespace DataInspector.Visualizer
{
    /// <summary>
    /// Draws the children of values of the types it is set for in an Inspector.
    /// </summary>
    public abstract class VisualizerBase
    {
        /// <summary>The text shown beside the value's fold button.</summary>
        public virtual string Summary(object target)
        {
            return target == null ? "null" : target.ToString();
        }

        public abstract void InspectChildren(Inspector inspector, string path, object target, int depth);
    }
}
