/*
 * Leaves this console page's drawing and its enter and exit events to Lua by calling CallLua with
 * fixed function names. It also offers small wrappers around the page's field, button and label
 * helpers and GUILayout for the Lua side to use while drawing.
 */
using LuaInterface;
using UnityEngine;

namespace CALTAVIA.Game
{
    // Lua接口用的功能集合
    public class ConsolePageHomeLand : CALTAVIA.Unity.ConsolePage
    {
        public ConsolePageHomeLand() : base("homeland")
        {
        }

        /// <summary>
        /// NoToLua keeps this override out of the generated Lua binding.
        /// </summary>
        [NoToLua]
        public override void OnGUI()
        {
            this.CallLua("LuaOnGUI");
        }

        public int LuaIntFeild(string label, int value)
        {
            return IntField(label, value);
        }

        public float LuaFloatFeild(string label, float value)
        {
            return FloatField(label, value);
        }

        public void LuaButton(string label, LuaFunction func, float widthScale)
        {
            // The Lua function is wrapped in a closure that calls it with no arguments when the
            // button is pressed.
            Button(label, () => { func.Call(); }, widthScale);
        }

        public string LuaTextField(string label, string value)
        {
            return TextField(label, value);
        }

        public void LuaLabel(string label)
        {
            GUILayout.Label(label);
        }

        public void LuaBeginHorizontal()
        {
            GUILayout.BeginHorizontal();
        }

        public void LuaEndHorizontal()
        {
            GUILayout.EndHorizontal();
        }

        /// <summary>
        /// The base handling runs before the Lua hook, on both enter and exit.
        /// </summary>
        [NoToLua] public override void OnEnterPage()
        {
            base.OnEnterPage();
            this.LuaOnEnterPage();
        }

        [NoToLua] public override void OnExitPage()
        {
            base.OnExitPage();
            this.LuaOnExitPage();
        }

        [NoToLua]
        public void LuaOnEnterPage()
        {
            this.CallLua("LuaOnEnterPage");
        }

        [NoToLua]
        public void LuaOnExitPage()
        {
            this.CallLua("LuaOnExitPage");
        }
    }
}
