/*
 * A console page that runs Lua source typed into a text area through LuaMan. The text area and the
 * Run button are active only while the "Run Text" toggle is on.
 */
using UnityEngine;
using CALTAVIA.Game;

namespace CALTAVIA.Unity
{
    public class ConsolePageLua : ConsolePage
    {
        private bool toogleDoText;

        private string text = "";

        public ConsolePageLua()
            : base("Lua")
        {
        }

        public override void OnGUI()
        {
            using (new GUILayout.VerticalScope("box"))
            {
                using (new GUILayout.HorizontalScope("box"))
                {
                    toogleDoText = ToggleField("Run Text", toogleDoText);
                    // Disables the Run button while the toggle is off, then re-enables GUI so
                    // later controls are not affected.
                    GUI.enabled = toogleDoText;
                    if (GUILayout.Button("Run"))
                    {
                        RunScript(text);
                    }
                    GUI.enabled = true;
                }

                if (toogleDoText)
                {
                    text = GUILayout.TextArea(text);
                }
            }
        }

        private void RunScript(string script)
        {
            try
            {
                Bean<LuaMan>.Instance.DoLuaString(script);
            }
            catch (System.Exception e)
            {
                // Script errors are logged as warnings instead of reaching the GUI loop.
                LogMan.Warning("{0}", e.Message);
            }
        }
    }
}
