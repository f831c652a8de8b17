/*
 * Raised as OnInteract with the object data that was interacted with, fixed at construction.
 */
namespace CALTAVIA.Fight
{
    /// <summary>
    /// 与某个交互物发生交互
    /// </summary>
    public sealed class OnInteractEvent : Client.StageEvent
    {
        public readonly Metadata.ObjectData target;

        public OnInteractEvent(Metadata.ObjectData target) : base(Metadata.StageEventType.OnInteract)
        {
            this.target = target;
        }

        public override string ToString()
        {
            // This formats target itself, so the text shown is its ToString result, and a null
            // target prints empty.
            return base.ToString() + string.Format("target id: {0}", target);
        }
    }
}
