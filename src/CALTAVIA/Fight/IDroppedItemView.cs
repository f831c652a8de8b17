namespace CALTAVIA.Fight
{
    /// <summary>
    /// The view of a dropped loot item: it pops out of where it fell, then flies to its owner.
    /// </summary>
    public interface IDroppedItemView
    {
        void SetBornAnimation(FFVector3 from, int index, int count, float initHeight);
        void TickBornAnimation(float time, float totalTime);
        void TickFlyToOwner(float percent);
        void Destroy();
    }
}
