using System;
using System.Reflection;
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// A page of the debug console (ConsoleCore): its tab name, its drawing, and the field and
    /// button helpers the pages draw with. Each field returns the edited value; between
    /// BeginChangeCheck and EndChangeCheck the page learns whether any field changed its value.
    /// A full-screen page is drawn alone.
    /// </summary>
    public class ConsolePage
    {
        /// <summary>
        /// A named button, what it does, and its width in button widths.
        /// </summary>
        public class Cmd
        {
            public string name;
            public Action action;
            public float width = 1f;

            public string Label { get { return name; } }

            public Cmd(string name, Action action)
            {
                this.name = name;
                this.action = action;
            }

            public Cmd(string name, Action action, float width) : this(name, action)
            {
                this.width = width;
            }
        }

        protected string name;
        private bool changed;

        public bool FullScreen { get; set; }

        public ConsolePage(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }

        public virtual void OnGUI()
        {
        }

        public virtual void OnEnterPage()
        {
        }

        public virtual void OnExitPage()
        {
        }

        protected float bw { get { return Bean<ConsoleCore>.Instance.bw; } }

        protected float bh { get { return Bean<ConsoleCore>.Instance.bh; } }

        protected void BeginChangeCheck()
        {
            changed = false;
        }

        protected bool EndChangeCheck()
        {
            return changed;
        }

        private T Changed<T>(T before, T after)
        {
            if (!Equals(before, after))
                changed = true;
            return after;
        }

        protected void Button(string text, Action action)
        {
            if (GUILayout.Button(text) && action != null)
                action();
        }

        /// <summary>
        /// A button as wide as the given number of console button widths.
        /// </summary>
        protected void Button(string text, Action action, float width)
        {
            if (GUILayout.Button(text, GUILayout.Width(bw * width)) && action != null)
                action();
        }

        protected bool ToggleField(string label, bool value)
        {
            return Changed(value, GUILayout.Toggle(value, label));
        }

        protected string TextField(string value)
        {
            return Changed(value, GUILayout.TextField(value ?? string.Empty));
        }

        protected string TextField(string label, string value)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(label);
            string ret = TextField(value);
            GUILayout.EndHorizontal();
            return ret;
        }

        /// <summary>
        /// Text that does not parse keeps the old value.
        /// </summary>
        protected int IntField(int value)
        {
            int ret;
            return int.TryParse(TextField(value.ToString()), out ret) ? Changed(value, ret) : value;
        }

        protected int IntField(string label, int value)
        {
            int ret;
            return int.TryParse(TextField(label, value.ToString()), out ret) ? Changed(value, ret) : value;
        }

        protected long LongField(string label, long value)
        {
            long ret;
            return long.TryParse(TextField(label, value.ToString()), out ret) ? Changed(value, ret) : value;
        }

        protected float FloatField(string label, float value)
        {
            float ret;
            return float.TryParse(TextField(label, value.ToString()), out ret) ? Changed(value, ret) : value;
        }

        protected Vector3 Vector3Field(string label, Vector3 value)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(label);
            Vector3 ret = new Vector3(FloatField("x", value.x), FloatField("y", value.y), FloatField("z", value.z));
            GUILayout.EndHorizontal();
            return ret;
        }

        /// <summary>
        /// One button per member of the enum, columns to a row; the pressed one is the new value.
        /// </summary>
        protected Enum EnumField(string label, Enum value, int columns)
        {
            GUILayout.Label(label);
            Array values = Enum.GetValues(value.GetType());
            string[] names = Enum.GetNames(value.GetType());
            int selected = Array.IndexOf(values, value);
            int ret = GUILayout.SelectionGrid(selected, names, columns);
            return ret >= 0 && ret != selected ? Changed(value, (Enum)values.GetValue(ret)) : value;
        }

        /// <summary>
        /// Edits a static property of a type the fields know (bool, int, float, string, enum);
        /// others are shown read-only.
        /// </summary>
        protected void StaticPropertyField(PropertyInfo p)
        {
            object current = p.GetValue(null, null);
            object ret = current;
            if (p.PropertyType == typeof(bool))
                ret = ToggleField(p.Name, (bool)current);
            else if (p.PropertyType == typeof(int))
                ret = IntField(p.Name, (int)current);
            else if (p.PropertyType == typeof(float))
                ret = FloatField(p.Name, (float)current);
            else if (p.PropertyType == typeof(string))
                ret = TextField(p.Name, (string)current);
            else if (p.PropertyType.IsEnum)
                ret = EnumField(p.Name, (Enum)current, Bean<ConsoleCore>.Instance.lineBtnCount);
            else
                GUILayout.Label(p.Name + ": " + current);
            if (p.CanWrite && !Equals(ret, current))
                p.SetValue(null, ret, null);
        }

        /// <summary>
        /// The buttons in rows as many as the console fits.
        /// </summary>
        protected void DrawBtnGrids(params Cmd[] cmds)
        {
            int columns = Bean<ConsoleCore>.Instance.lineBtnCount;
            Action[] draws = new Action[cmds.Length];
            for (int i = 0; i < cmds.Length; i++)
            {
                Cmd cmd = cmds[i];
                draws[i] = () => Button(cmd.name, cmd.action, cmd.width);
            }
            DrawGrid(draws, columns);
        }

        protected void DrawGrid(Action[] draws, int columns)
        {
            for (int i = 0; i < draws.Length; i += columns)
            {
                GUILayout.BeginHorizontal();
                for (int j = i; j < draws.Length && j < i + columns; j++)
                    draws[j]();
                GUILayout.EndHorizontal();
            }
        }

        /// <summary>
        /// A text field under its label with the buttons beside it; returns the text.
        /// </summary>
        protected string DrawBtnWithInput(string text, string label, Cmd[] cmds)
        {
            string ret = TextField(label, text);
            DrawBtnGrids(cmds);
            return ret;
        }
    }
}
