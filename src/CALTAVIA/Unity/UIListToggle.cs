using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// The check mark of a list item. The item hands it the value it stands for
    /// (AssociatedData); with a UIListToggleData shared by the list, the item whose value the
    /// shared data holds is the checked one, so checking an item records its value there and a
    /// refreshed (reused) item is checked again only while it stands for that value.
    /// </summary>
    public class UIListToggle : MonoBehaviour
    {
        public UIToggle toggle;
        public UIListToggleData toggleData;

        public long AssociatedData { get; set; }

        public bool Checked
        {
            get { return Toggle != null && Toggle.value; }
            set
            {
                if (value && toggleData != null)
                    toggleData.data = AssociatedData;
                if (Toggle != null)
                    Toggle.value = value;
            }
        }

        public void Refresh()
        {
            if (toggleData != null && Toggle != null)
                Toggle.value = toggleData.data == AssociatedData;
        }

        private UIToggle Toggle
        {
            get
            {
                if (toggle == null)
                    toggle = GetComponent<UIToggle>();
                return toggle;
            }
        }
    }
}
