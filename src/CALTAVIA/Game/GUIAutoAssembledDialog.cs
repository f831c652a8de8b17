/*
 * Builds a dialog's child controls on demand from a serialized set of prototype controls, one
 * prototype per concrete control type. OnInit indexes the prototypes by runtime type into
 * protoDict, and the spawning helpers read that index later. On each refresh the dialog takes the
 * content list from the current Cmd. It keeps the existing Controls when they still line up slot
 * by slot with the contents, and otherwise instantiates a fresh array. It then binds each control
 * to this dialog and to its content before the control renders that content.
 */
using System;
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    public class GUIAutoAssembledDialog : GUISembleDialog
    {
        public class Cmd : GUISembleDialog.Cmd
        {
            public Cmd() : base(CmdID.CmdNone) { }
        }

        [SerializeField]
        private GUIDialogControl[] protos;

        /// <summary>
        /// Prototype GameObjects keyed by the exact runtime type of their control. If two
        /// prototypes share a type, the later array entry wins because the indexer overwrites the
        /// earlier one.
        /// </summary>
        private Dictionary<Type, GameObject> protoDict;

        protected override void OnInit()
        {
            base.OnInit();

            protoDict = new Dictionary<Type, GameObject>();

            int count = null == protos ? 0 : protos.Length;
            for (int i = 0; i < count; ++i )
            {
                GUIDialogControl proto = protos[i];
                if (null == proto)
                    continue;

                protoDict[proto.GetType()] = proto.gameObject;
            }
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            Cmd cmd = this.GetCmd<Cmd>();
            if (null == cmd)
            {
                Clear();
                return;
            }

            DialogContent[] contents = cmd.Contents;
            int count = null == contents ? 0 : contents.Length;
            if (count <= 0)
            {
                Clear();
                return;
            }

            GUIDialogControl[] controls = Controls;
            // Controls are respawned when the count changes or when any control no longer
            // matches the ControlType of its content.
            if (null == controls || controls.Length != count || !ControlsMatch(controls, contents))
            {
                controls = Controls = SpawnControls(contents);
            }

            for (int i = 0; i < count; ++i)
            {
                GUIDialogControl control = controls[i];
                if (null == control)
                    continue;
                
                DialogContent content = contents[i];
                if (null == content)
                    continue;

                // Window is assigned before the interpret check, so a control gets its owning
                // dialog even when it then rejects the content.
                control.Window = this;
                if (!control.CanInterpreteContent(content))
                    continue;

                content.SetControl(control);
                control.InterpreteContent(content);
            }
        }

        /// <summary>
        /// Decides whether the current controls can be reused. Null contents are ignored. An empty
        /// slot counts as a mismatch only when a prototype exists for the content's ControlType,
        /// since only then could a respawn fill it. A filled slot must have exactly that type. The
        /// caller's length check guarantees controls is as long as contents.
        /// </summary>
        private bool ControlsMatch(GUIDialogControl[] controls, DialogContent[] contents)
        {
            for (int i = 0; i < contents.Length; ++i)
            {
                DialogContent content = contents[i];
                if (null == content)
                    continue;

                GUIDialogControl control = controls[i];
                if (null == control ? protoDict.ContainsKey(content.ControlType) : control.GetType() != content.ControlType)
                    return false;
            }
            return true;
        }

        private GUIDialogControl[] SpawnControls(DialogContent[] contents)
        {
            int count = null == contents ? 0 : contents.Length;
            GUIDialogControl[] controls = new GUIDialogControl[contents.Length];
            for (int i = 0; i < count; ++i)
            {
                controls[i] = Spawn(contents[i]);
            }
            return controls;
        }

        /// <summary>
        /// Returns null for null content or for a ControlType with no prototype, and OnRefresh then
        /// skips that empty slot. Otherwise it clones the prototype's GameObject and returns its
        /// GUIDialogControl component.
        /// </summary>
        private GUIDialogControl Spawn(DialogContent content)
        {
            if (null == content)
                return null;

            Type type = content.ControlType;

            GameObject proto = null;
            if (!protoDict.TryGetValue(type, out proto))
            {
                return null;
            }

            return UnityEngine.Object.Instantiate(proto).GetComponent<GUIDialogControl>();
        }
    }
}
