/*
 * Provides a runtime inspector for scene objects. With nothing selected it shows the active
 * scene's root objects as sorted buttons. Once an object is selected it offers an activity toggle,
 * ancestor navigation, clone and delete, child buttons, enable toggles for each Behaviour,
 * transform editing in local or world space, and reflection-driven editors for the simple
 * properties of each Behaviour. The only shared state is the selected object and the local/world
 * flag, and OnGUI redraws everything from them each frame.
 */
namespace CALTAVIA.Unity
{
    using System.Linq;
    using System.Reflection;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    public class ConsolePageGameObject : ConsolePage
    {
        private GameObject _selectedGo = null;
        private bool local = false;


        public ConsolePageGameObject() : base("GameObject")
        {

        }


        /// <summary>
        /// Cuts labels to 24 characters and marks active objects with "*". For example, an active
        /// "Main Camera" becomes "Main Camera*".
        /// </summary>
        string GetDesc(string title, bool v)
        {
            if (title.Length > 24) return string.Format("{0}{1}", title.Substring(0, 24), v ? "*" : "");
            else return string.Format("{0}{1}", title, v ? "*" : "");
        }

        void SelectGameObject(GameObject go)
        {
            _selectedGo = go;
        }

        public override void OnGUI()
        {
            using (new GUILayout.HorizontalScope())
            {
                if (_selectedGo != null)
                {
                    GUILayout.Label(string.Format("选中的物体:{0}", _selectedGo.name));
                    // The toggle's value is written back on every frame, so the object's active
                    // state follows the toggle.
                    _selectedGo.SetActive(GUILayout.Toggle(_selectedGo.activeSelf, "显隐"));

                    GUILayout.Label("Parents:");
                    // Walks from the direct parent up to the scene root, and clicking a button
                    // moves the selection to that ancestor.
                    for (var temp = _selectedGo.transform.parent; temp != null; temp = temp.parent)
                    {
                        if (GUILayout.Button(temp.name))
                        {
                            SelectGameObject(temp.gameObject);
                        }
                    }

                    if (GUILayout.Button("取消选择"))
                    {
                        SelectGameObject(null);
                    }
                }
            }

            if (_selectedGo == null)
            {
                GameObject[] roots = SceneManager.GetActiveScene().GetRootGameObjects();
                TempList<Cmd> cmds = TempList<Cmd>.Alloc();
                foreach (var go in roots)
                {
                    // Root objects named "CollisionAgent" or "New Game Object" are left out of the
                    // list.
                    if (go.name != "CollisionAgent" && go.name != "New Game Object")
                        cmds.Add(new Cmd(GetDesc(go.name, go.activeInHierarchy), () => { SelectGameObject(go); }, 2f));
                }
                // Root buttons are ordered alphabetically by their displayed label, which includes
                // the truncation and the "*" marker.
                cmds.Sort((cmd1, cmd2) => { return cmd1.Label.CompareTo(cmd2.Label); });
                DrawBtnGrids(cmds.ToArray());
            }
            else
            {
                var trans = _selectedGo.transform;
                DrawBtnGrids(
                    new Cmd("克隆", () =>
                    {
                        // The clone is created at the source's world position and rotation and
                        // then put under the same parent, so it appears beside the original.
                        GameObject obj = Object.Instantiate(_selectedGo, trans.position, trans.rotation) as GameObject;
                        obj.transform.parent = (trans.parent);
                    }),
                    new Cmd("删除", () =>
                    {
                        // The selection is cleared right after Destroy so that the rest of this
                        // frame and the later frames stop using the object.
                        Object.Destroy(_selectedGo);
                        _selectedGo = null;
                    })
                );
                // This stops drawing when the delete button has just cleared the selection.
                if (_selectedGo == null) return;
                // Only components deriving from Behaviour are gathered, so Transform and other
                // non-Behaviour components get no toggle or property editor here.
                Component[] behaviours = _selectedGo.GetComponents(typeof(Behaviour));
                using (new GUILayout.VerticalScope("box"))
                {
                    if (trans.childCount > 0)
                    {
                        GUILayout.Label("子节点: ");
                        TempList<Cmd> cmds = TempList<Cmd>.Alloc();
                        for (var i = 0; i < trans.childCount; i++)
                        {
                            Transform go = trans.GetChild(i);
                            // `go` is declared inside the loop, so each button's closure selects
                            // its own child.
                            cmds.Add(new Cmd(GetDesc(go.name, go.gameObject.activeInHierarchy), () => { SelectGameObject(go.gameObject); }, 2f));
                        }
                        DrawBtnGrids(cmds.ToArray());
                    }
                }
                using (new GUILayout.VerticalScope("box"))
                {
                    if (behaviours.Length > 0)
                    {
                        GUILayout.Label("Behaviours (是否enable): ", GUILayout.Width(bw * 3));
                        // Each Behaviour becomes a draw action that shows a toggle named after its
                        // type and writes the result to enabled. These are laid out with the
                        // console's configured count per row.
                        DrawGrid(behaviours.Select((Component o) =>
                        {
                            var b = o as Behaviour;
                            return new System.Action(() =>
                            {
                                b.enabled = ToggleField(b.GetType().Name, b.enabled);
                            });
                        }).ToArray(), Bean<ConsoleCore>.Instance.lineBtnCount);
                    }
                }
                using (new GUILayout.VerticalScope("box"))
                {
                    // Local mode edits local position, rotation and scale. World mode edits only
                    // position and rotation.
                    local = ToggleField("Local模式", local);
                    if (local)
                    {
                        BeginChangeCheck();
                        Vector3 v3 = Vector3Field("Pos", trans.localPosition);
                        Vector3 v33 = Vector3Field("Eular", trans.localEulerAngles);
                        Vector3 v333 = Vector3Field("Scale", trans.localScale);
                        // The fields are written back only when EndChangeCheck reports an edit, so
                        // untouched values are not reassigned each frame.
                        if (EndChangeCheck())
                        {
                            trans.localPosition = v3;
                            trans.localEulerAngles = v33;
                            trans.localScale = v333;
                        }
                    }
                    else
                    {
                        BeginChangeCheck();
                        Vector3 v3 = Vector3Field("Pos", trans.position);
                        Vector3 v33 = Vector3Field("Eular", trans.eulerAngles);
                        if (EndChangeCheck())
                        {
                            trans.position = v3;
                            trans.eulerAngles = v33;
                        }
                    }
                }
                using (new GUILayout.VerticalScope("box"))
                {
                    if (behaviours.Length > 0)
                    {
                        foreach (var c in behaviours)
                        {
                            using (new GUILayout.VerticalScope("box"))
                            {
                                if (c is UISprite)
                                    DrawUISpriteProperty(c as UISprite);
                                else
                                    DrawComponentProperty(c);
                            }
                        }
                    }
                }
            }

        }

        private void DrawUISpriteProperty(UISprite sp)
        {
            DrawComponentProperty(sp);
            GUILayout.Space(6);
            var oldColor = GUI.color;
            GUI.color = Color.red;
            // When the atlas type overloads ==, as Unity objects do, == null can be true while the
            // reference check is false. That case is reported as missing, and a true null
            // reference is reported as null.
            if (sp.atlas == null && ((object)sp.atlas) != null)
            {
                GUILayout.Label("atlas is missing");
            }
            else if (sp.atlas == null && ((object)sp.atlas) == null)
            {
                GUILayout.Label("atlas is null");
            }
            if (sp.atlas != null)
            {
                if (sp.spriteName == null) GUILayout.Label("spriteName is null");
                else if (sp.spriteName == string.Empty) GUILayout.Label("spriteName is empty");
            }
            GUI.color = oldColor;
        }

        private void DrawComponentProperty(Component c)
        {
            GUILayout.Label(c.GetType().Name);
            var properties = c.GetType().GetProperties();
            foreach (var p in properties)
            {
                // Only readable, writable, non-indexed properties get an editor, and only for the
                // int, float, bool and string types. Other properties are skipped.
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    if (p.PropertyType == typeof(int))
                    {
                        int current = (int)p.GetValue(c, null);
                        int value = IntField(p.Name, current);
                        if (value != current) p.SetValue(c, value, null);
                    }
                    else if (p.PropertyType == typeof(float))
                    {
                        float current = (float)p.GetValue(c, null);
                        float value = FloatField(p.Name, current);
                        // A float is written back only when it changed by more than 0.001.
                        if (System.Math.Abs((float)(value - current)) > 0.001) p.SetValue(c, value, null);
                    }
                    else if (p.PropertyType == typeof(bool))
                    {
                        bool current = (bool)p.GetValue(c, null);
                        bool value = GUILayout.Toggle(current, p.Name);
                        if (value != current) p.SetValue(c, value, null);
                    }
                    else if (p.PropertyType == typeof(string))
                    {
                        string current = (string)p.GetValue(c, null);
                        // A null string gets a label instead of an editor field.
                        if (current != null)
                        {
                            string value = TextField(p.Name, current);
                            if (value != current) p.SetValue(c, value, null);
                        }
                        else
                            GUILayout.Label(p.Name + " null");
                    }
                }
            }
        }
    }
}
