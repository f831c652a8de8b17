/*
 * Base for dialogs assembled from GUIDialogControl components and driven by a Cmd that carries
 * DialogContent. The Cmd keeps a back-reference to the window, set on each refresh, so CloseWindow
 * can close it, and it raises WindowShow and WindowHide as the window shows and hides. The window
 * wires the close collider in OnInit, passes show and hide on to each non-null control, and offers
 * lookups over its controls by type or by custom name.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public abstract class GUISembleDialog : GUIWindow
    {
        /// <summary>
        /// Only subclasses can be built, through the protected constructor, each fixing its own
        /// CmdID.
        /// </summary>
        public new class Cmd : CmdBase
        {
            /// <summary>
            /// Preset dialogs pair these by index with the window's controls.
            /// </summary>
            public DialogContent[] Contents { get; set; }
            /// <summary>
            /// Null until the window refreshes with this command; CloseWindow does nothing before
            /// then.
            /// </summary>
            public GUISembleDialog Window { get; set; }

            public event EventHandler WindowShow;
            public event EventHandler WindowHide;

            protected Cmd(CmdID cmdId) : base(cmdId) { }

            public void CloseWindow() { if (this.Window != null) this.Window.Close(); }
            public void OnWindowShow() { if (this.WindowShow != null) WindowShow(this, EventArgs.Empty); }
            public void OnWindowHide() { if (this.WindowHide != null) WindowHide(this, EventArgs.Empty); }

            /// <summary>
            /// Returns the first content in array order that is a T, or null when there is none or
            /// Contents is null.
            /// </summary>
            public T GetContent<T>() where T : DialogContent
            {
                int itemNum = Contents == null ? 0 : Contents.Length;
                for (int i = 0; i < itemNum; i++)
                {
                    var content = Contents[i] as T;
                    if (content != null) return content;
                }
                return null;
            }

            /// <summary>
            /// Collects every content of type T in array order into a pooled temporary list and
            /// returns it as an array.
            /// </summary>
            public T[] GetContents<T>() where T : DialogContent
            {
                T[] ret = null;

                using (var _ = TempList<T>.Alloc())
                {
                    var contents = _;
                    int itemNum = Contents == null ? 0 : Contents.Length;
                    for (int i = 0; i < itemNum; i++)
                    {
                        var content = Contents[i] as T;
                        if (content != null) contents.Add(content);
                    }
                    // The array is taken inside the using block, before the pooled list is given
                    // back.
                    ret = contents.ToArray();
                }

                return ret;
            }
        }

        [SerializeField]
        private UnityEngine.Collider buttonClose;
        [SerializeField]
        private GUIDialogControl[] controls;
        protected GUIDialogControl[] Controls { get { return controls; } set { controls = value; } }

        /// <summary>
        /// Used both by the close collider and by Cmd.CloseWindow.
        /// </summary>
        public void Close()
        {
            this.Finish(null, false);
        }

        protected override void OnInit()
        {
            base.OnInit();

            // buttonClose must be assigned on the prefab, because OnInit registers Close on it.
            buttonClose.OnClick(this.Close);
        }

        protected override void OnShow()
        {
            base.OnShow();

            foreach (var each in this.controls)
            {
                if (each == null) continue;
                each.OnShow();
            }

            // Controls are shown before WindowShow listeners run, so handlers see controls that
            // are already shown.
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null) cmd.OnWindowShow();
        }

        protected override void OnHide()
        {
            base.OnHide();

            // Hide runs in the reverse order: listeners are told first, then the controls are
            // hidden.
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null) cmd.OnWindowHide();

            foreach (var each in this.controls)
            {
                if (each == null) continue;
                each.OnHide();
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            var cmd = this.GetCmd<Cmd>();
            if (cmd != null)
            {
                // This back-reference is what lets CloseWindow and other holders of the command
                // reach the window.
                cmd.Window = this;
            }
        }

        /// <summary>
        /// Clears each non-null control; preset dialogs call this when contents cannot be bound.
        /// </summary>
        protected virtual void Clear()
        {
            int itemNum = this.Controls == null ? 0 : this.Controls.Length;
            for (int i = 0; i < itemNum; ++i)
            {
                var control = this.Controls[i];
                if (control == null) continue;
                control.Clear();
            }
        }

        /// <summary>
        /// Returns the first control that is a T, or null.
        /// </summary>
        protected T GetControl<T>() where T : GUIDialogControl
        {
            int itemNum = this.Controls == null ? 0 : this.Controls.Length;
            for (int i = 0; i < itemNum; ++i)
            {
                var control = this.Controls[i] as T;
                if (control != null) return control;
            }
            return null;
        }

        /// <summary>
        /// Returns every control that is a T, in slot order, skipping null slots.
        /// </summary>
        protected T[] GetControls<T>() where T : GUIDialogControl
        {
            T[] ret = null;

            using (var _ = TempList<T>.Alloc())
            {
                var controls = _;
                int itemNum = this.Controls == null ? 0 : this.Controls.Length;
                for (int i = 0; i < itemNum; ++i)
                {
                    var control = this.Controls[i] as T;
                    if (control == null) continue;
                    controls.Add(control);
                }
                ret = controls.ToArray();
            }
            return ret;
        }

        /// <summary>
        /// Returns the first T control whose CustomName equals name by ordinal string comparison,
        /// or null.
        /// </summary>
        protected T FindControlWithName<T>(string name) where T : GUIDialogControl
        {
            int itemNum = this.Controls == null ? 0 : this.Controls.Length;
            for (int i = 0; i < itemNum; ++i)
            {
                var control = this.Controls[i] as T;
                if (control != null && control.CustomName == name) return control;
            }
            return null;
        }
    }
}
