/*
 * Runs the appearance step of role creation. Four option tabs (face, hair, hair color, voice)
 * share one list view, and its rows are rebuilt from the role model's config arrays each time the
 * tab changes. OnShow only registers a model-loaded callback. Tab changes, row selections and the
 * random button do nothing until that callback has stored the model and its ModelData. A selected
 * row writes its index into ModelData, then either refreshes the model's face or hair or plays the
 * chosen voice bag. The camera shows the confirm view on the voice tab and the head on the other
 * tabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using Unique.Audio;

namespace CALTAVIA.Game
{
    public class GUICreateRoleAppearance : GUIWindow
    {
        /// <summary>
        /// One list row. The runtime type of obj (a face config, hair config, FFColor or voice bag)
        /// decides how a selection is applied and which item prefab draws the row.
        /// </summary>
        public class StyleData : IUILayoutViewDataSelectable
        {
            public object obj;
            public bool Selected { get; set; }
            public bool Selectable { get; set; }
        }

        public class ColorData : IUILayoutViewDataSelectable
        {
            public FFColor color;
            public bool Selected { get; set; }
            public bool Selectable { get; set; }
        }

        public Collider btnRandom;
        public GameObject styleListRoot;
        public UIListView styleList;
        /// <summary>
        /// Indexed by the Option constants below, so button i switches to option i.
        /// </summary>
        public Collider[] btnOptions;
        /// <summary>
        /// Highlight objects, one per option. SetChosenGfx indexes entries 0 to 3, so at least four
        /// must be assigned.
        /// </summary>
        public GameObject[] chosengfxes;
        public GameObject voicePanel;
        public Collider btnVoice;
        public UILabel labelVoiceBagDesc;

        /// <summary>
        /// These values index btnOptions and chosengfxes and pick the list contents in
        /// RefreshListProvider.
        /// </summary>
        const int OptionFace = 0;
        const int OptionHair = 1;
        const int OptionColor = 2;
        const int OptionVoice = 3;
        /// <summary>
        /// Kept across hide and show, so the window reopens on the last tab used.
        /// </summary>
        private int currentOption = OptionFace;
        private List<StyleData> listdata = new List<StyleData>();
        /// <summary>
        /// Built with the Selectable option, so the list reports selection changes that reach
        /// OnSelectStyleItem.
        /// </summary>
        private UILayoutViewDataProvider listProvider = new UILayoutViewDataProvider(UILayoutViewOption.Selectable);
        private ListEventListener styleListEventListener;
        private ListEventListener colorListEventListener;
        private CreateRoleModel roleModel;

        protected override void OnInit()
        {
            for (int i = 0; i < btnOptions.Length; i++)
            {
                // Copies the loop counter so each closure captures its own value. A for-loop
                // variable is shared, so capturing i would make every button pass
                // btnOptions.Length.
                var index = i;
                btnOptions[i].OnClick(() => this.ChangeOption(index));
            }
            btnRandom.OnClick(this.OnBtnRandom);
            btnVoice.OnClick(OnBtnVoice);

            voiceAnimation = btnVoice.GetComponent<Animation>();


            // Created once here. It is attached in OnShow and detached in OnHide, so the list only
            // drives the model while the window is visible.
            styleListEventListener = new ListEventListener()
            {
                onSelectChange = this.OnSelectStyleItem
            };
        }

        /// <summary>
        /// Selection state obtained from the model. The face, hair, color and voice indices written
        /// here are what the confirm window reads back through GetModelData.
        /// </summary>
        CreateRoleModel.ModelData modelData;
        protected override void OnShow()
        {
            // The model may finish loading after this window shows. The model window calls this
            // callback once from its refresh and then clears it.
            Bean<UIMan>.Instance.UpdateCmd<GUICreateRoleModel.Cmd>(cmd => cmd.onModelLoaded = this.OnRoleModelLoaded);
            styleList.AddEventListener(styleListEventListener);
        }

        private void OnRoleModelLoaded(CreateRoleModel model)
        {
            // A null model leaves roleModel unset, so ChangeOption and the random button stay
            // inert.
            if (model == null)
                return;

            roleModel = model;
            modelData = roleModel.GetModelData();
            roleModel.ResetCurrentPlayer();
            roleModel.StopAction();
            roleModel.IsAppearance = true;
            //Refresh camera
            if (currentOption != OptionVoice)
                roleModel.NextCameraTrg = CreateRoleModel.CameraTrg.Head;
            else
                roleModel.NextCameraTrg = CreateRoleModel.CameraTrg.Confirm;
            //refresh list
            ChangeOption(currentOption, true);
            // ChangeOption does not touch the toggles, so the current tab's toggle is switched on
            // by hand here.
            btnOptions[currentOption].GetComponent<UIToggle>().value = true;
            SetChosenGfx();
        }

        protected override void OnHide()
        {
            styleList.RemoveEventListener(styleListEventListener);
            // The model may never have arrived, so roleModel can still be null here.
            if (null != roleModel)
            {
                roleModel.IsAppearance = false;
            }
        }


        private void ChangeOption(int newOption, bool onShow = false)
        {
            // Without a model there is nothing to list. A click on the tab that is already open is
            // ignored unless the rebuild is forced.
            if (roleModel == null || (!onShow && currentOption == newOption)) return;

            // The camera only moves when entering or leaving the voice tab. For example, Face to
            // Voice sets Confirm, Voice to Hair sets Head, and Face to Color keeps the current
            // view.
            if (newOption == OptionVoice)
                roleModel.NextCameraTrg = CreateRoleModel.CameraTrg.Confirm;
            else if (currentOption == OptionVoice)
                roleModel.NextCameraTrg = CreateRoleModel.CameraTrg.Head;

            currentOption = newOption;
            // The list is rebuilt before ReToggleValues, so its ScrollTo targets the new rows.
            ChangeSubOptionList(newOption);
            SetChosenGfx();
            ReToggleValues(newOption);
        }

        private void ChangeSubOptionList(int index)
        {

            // The voice panel is visible only on the voice tab. An unknown index leaves the panel
            // as it is.
            switch (index)
            {
                case OptionFace:
                case OptionHair:
                case OptionColor:
                    voicePanel.SetActiveEx(false);
                    break;
                case OptionVoice:
                    voicePanel.SetActiveEx(true);
                    break;
                default:
                    break;
            }

            this.RefreshListProvider(index);
        }

        private void RefreshListProvider(int index)
        {
            // Clearing first keeps rows from the previous tab out of the new list. An unknown
            // index leaves the list empty.
            listdata.Clear();

            switch (index)
            {
                case OptionFace:
                    for (int i = 0; i < roleModel.currentConfRoleFace.Length; i++)
                    {
                        listdata.Add(new StyleData { obj = roleModel.currentConfRoleFace[i], Selectable = true });
                    }
                    break;
                case OptionHair:
                    for (int i = 0; i < roleModel.currentConfRoleHair.Length; i++)
                    {
                        listdata.Add(new StyleData { obj = roleModel.currentConfRoleHair[i], Selectable = true });
                    }
                    break;
                case OptionColor:
                    // Colors come from the current hair config, so the swatches depend on the hair
                    // chosen. The position in this array is what is stored as hairColorId.
                    for (int i = 0; i < modelData.confHair.diy_colors.Length; i++)
                    {
                        listdata.Add(new StyleData { obj = modelData.confHair.diy_colors[i], Selectable = true });
                    }
                    break;
                case OptionVoice:
                    for (int i = 0; i < roleModel.currentConfRoleVoice.voice_bags.Length; i++)
                    {
                        listdata.Add(new StyleData { obj = roleModel.currentConfRoleVoice.voice_bags[i], Selectable = true });
                    }
                    break;
            }


            listProvider.Set(listdata);
            styleList.SetData(listProvider, true, true);
        }

        private void OnSelectStyleItem(ListEvent evt)
        {
            // Only selections act; deselect events are ignored.
            if (!evt.selected) return;
            var data = evt.ObjectParam as StyleData;
            if (data == null) return;

            // Dispatches on the payload type that RefreshListProvider stored in the row.
            if (data.obj is ConfRoleHair)
            {
                ConfRoleHair conf = data.obj as ConfRoleHair;
                // Reselecting the hair already worn returns without refreshing the model.
                if (modelData.confHair.id == conf.id) return;

                // The list index equals the index in currentConfRoleHair because rows are added in
                // array order.
                modelData.hairIndex = evt.index;
                roleModel.Refresh(CreateRoleModel.RefreshType.HAIR);
            }
            else if (data.obj is ConfRoleFace)
            {
                ConfRoleFace conf = data.obj as ConfRoleFace;
                if (modelData.confFace.id == conf.id) return;

                modelData.faceIndex = evt.index;
                roleModel.Refresh(CreateRoleModel.RefreshType.FACE);
            }

            else if (data.obj is FFColor)
            {
                // Colors have no same-value check, so every pick refreshes the hair. For example,
                // the third swatch sets hairColorId to 2.
                int index = evt.index;

                modelData.hairColorId = index;
                roleModel.Refresh(CreateRoleModel.RefreshType.HAIR);
            }
            else if (data.obj is ConfRoleVoiceBag)
            {
                int index = evt.index;

                // Reselecting the current bag still plays its sound and rewrites the description.
                modelData.voicebagIndex = index;
                PlayVoiceInOrder();
                RefreshVoicePanel(modelData.confVoiceBag);
            }
        }


        /// <summary>
        /// Scrolls the list to the current selection for a tab. Face and hair are found by matching
        /// config id in the current arrays, while color and voice are stored as indices and used
        /// directly.
        /// </summary>
        private void ReToggleValues(int index)
        {
            int toggleindex;
            switch (index)
            {
                case OptionFace:
                    ConfRoleFace[] roleFaces = roleModel.currentConfRoleFace;
                    // IndexOfEx gives -1 when no entry matches, and the assert reports that case.
                    toggleindex = ArrayExtension.IndexOfEx(roleFaces, conf => conf.id == modelData.confFace.id);
                    Global.Assert(toggleindex != -1, "竟然出现配置之外的模型脸");
                    styleList.ScrollTo(toggleindex);

                    break;
                case OptionHair:
                    ConfRoleHair[] roleHairs = roleModel.currentConfRoleHair;
                    toggleindex = ArrayExtension.IndexOfEx(roleHairs, conf => conf.id == modelData.confHair.id);
                    Global.Assert(toggleindex != -1, "竟然出现配置之外的发型");
                    styleList.ScrollTo(toggleindex);
                    break;
                case OptionColor:
                    styleList.ScrollTo(modelData.hairColorId);
                    break;
                case OptionVoice:
                    styleList.ScrollTo(modelData.voicebagIndex);
                    RefreshVoicePanel(modelData.confVoiceBag);
                    break;
            }
        }


        private void OnBtnRandom()
        {
            if (roleModel == null) return;
            // The integer Range excludes its maximum, so with 5 bags the result is 0 to 4.
            var index = UnityEngine.Random.Range(0, roleModel.currentConfRoleVoice.voice_bags.Length);
            // Sound plays here only when the voice tab is open and the random pick equals the
            // current bag.
            if (modelData.voicebagIndex == index && currentOption == OptionVoice)
                PlayVoiceInOrder();

            modelData.voicebagIndex = index;
            // The model randomizes face and hair itself. The list is only scrolled, not rebuilt.
            roleModel.RandomFaceAndHair();
            ReToggleValues(currentOption);
        }

        private void RefreshVoicePanel(ConfRoleVoiceBag voiceBag)
        {
            labelVoiceBagDesc.SetTextEx(Locale.L(voiceBag.desc));
        }

        /// <summary>
        /// Taken from btnVoice in OnInit, and null when that object has no Animation component.
        /// </summary>
        private Animation voiceAnimation;
        private void OnBtnVoice()
        {
            // Before the model has loaded, the voice button does nothing.
            if (modelData == null) return;
            PlayVoiceInOrder();
        }

        private void PlayVoiceInOrder()
        {
            if (voiceAnimation != null)
            {
                voiceAnimation.Play();
            }
            // Plays only the first event of the selected bag.
            AudioEngine.PlayBGV(modelData.confVoiceBag.events[0]);
        }

        private void SetChosenGfx()
        {
            // All highlights are turned off first, so only the current option's highlight ends up
            // active.
            for (int i = 0; i < chosengfxes.Length; i++)
            {
                chosengfxes[i].SetActive(false);
            }
            switch (currentOption)
            {
                case OptionFace:
                    chosengfxes[0].SetActive(true);
                    break;
                case OptionHair:
                    chosengfxes[1].SetActive(true);
                    break;
                case OptionColor:
                    chosengfxes[2].SetActive(true);
                    break;
                case OptionVoice:
                    chosengfxes[3].SetActive(true);
                    break;
                default:
                    break;
            }
        }

        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdCreateRoleAppearance) { }
        }

    }

}
