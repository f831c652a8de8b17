/*
 * Base for dialog controls. Content is accepted only when the control's runtime type equals
 * content.ControlType exactly, so a subclass instance is rejected. The owning dialog sets Window,
 * InterpreteContent renders the content and Clear blanks it.
 */
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public abstract class GUIDialogControl : GUIView
    {
        [SerializeField]
        private string customName;

        public string CustomName
        {
            get { return customName; }
            set { customName = value; }
        }

        public GUISembleDialog Window { get; set; }

        public virtual bool CanInterpreteContent(DialogContent content)
        {
            return GetType() == content.ControlType;
        }

        public abstract void InterpreteContent(DialogContent content);

        public abstract void Clear();

        public virtual void OnShow()
        { }

        public virtual void OnHide()
        { }
    }
}
