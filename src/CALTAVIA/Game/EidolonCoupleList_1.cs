/*
 * Data items for two eidolon couple lists. Two item kinds share the level list interface, an entry
 * wrapper and an interval spacer, and both are taken from and returned to an object pool through
 * New and Recycle. The couple list uses couple wrappers and one shared blank item, both of which
 * report themselves as always selectable.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 列表Item 数据
    /// </summary>
    public class EidolonCoupleLevelListItemWrap : IEidolonCoupleLevelListItem
    {
        public string Desc { get; set; }

        public int Ordinal { get; set; }

        public bool Gained { get; set; }

        public static EidolonCoupleLevelListItemWrap New()
        {
            return ObjectPool<EidolonCoupleLevelListItemWrap>.Alloc();
        }

        /// <summary>
        /// After Recycle, the same instance can be returned by a later New, so the caller must stop
        /// using it.
        /// </summary>
        public void Recycle()
        {
            ObjectPool<EidolonCoupleLevelListItemWrap>.Dealloc(this);
        }
    }

    public class EidolonCoupleLevelListInterval : IEidolonCoupleLevelListItem
    {
        public static EidolonCoupleLevelListInterval New()
        {
            return ObjectPool<EidolonCoupleLevelListInterval>.Alloc();
        }

        public void Recycle()
        {
            ObjectPool<EidolonCoupleLevelListInterval>.Dealloc(this);
        }
    }

    /// <summary>
    /// 组合主界面 List Item数据
    /// item 有两种类别， 1 组合  2  空白
    /// </summary>
    public class EidolonCoupleListItemWrap : IUILayoutViewDataSelectable
    {
        public DataEidolonCouple Couple { get; set; }

        #region 

        bool IUILayoutViewDataSelectable.Selected { get; set; }

        bool IUILayoutViewDataSelectable.Selectable { get { return true; } }
        #endregion

        
    }

    /// <summary>
    /// Because this is a singleton, every blank slot shares one instance and therefore one Selected
    /// flag.
    /// </summary>
    public class EidolonCoupleListBlankItemWrap : Singleton<EidolonCoupleListBlankItemWrap>, IUILayoutViewDataSelectable
    {
        bool IUILayoutViewDataSelectable.Selected { get; set; }

        bool IUILayoutViewDataSelectable.Selectable { get { return true; } }
    }
}
