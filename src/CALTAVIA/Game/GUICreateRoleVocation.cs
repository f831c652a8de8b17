/*
 * The vocation step of role creation. Header clicks, clicks on the 3D demo characters and the
 * gender buttons all go to the CreateRoleModel received through
 * GUICreateRoleModel.Cmd.onModelLoaded. The model moves the camera between careers and reports
 * back through OnPlayerDemoSelected and OnCameraSwitchCompleted. currentIndex is the career shown
 * and lastIndex the one last requested, and the header buttons are disabled while a switch runs. A
 * request made in the meantime is replayed when the camera finishes, and RefreshContent fills the
 * right-hand panel with the current career's name, colours and skills.
 */
using UnityEngine;
using Unique;
using Unique.Audio;

using CALTAVIA.Unity;
using Metadata;

namespace CALTAVIA.Game
{
    public class GUICreateRoleVocation : GUIWindow
    {
        /// <summary>
        /// 职业头像
        /// </summary>
        public GUICreateRoleVocationHeader[]    headerViews;

        /// <summary>
        /// 剑士颜色
        /// </summary>
        private readonly string SwordManName = "ui.createrole.vocation.swordman.name";
        private readonly string SwordManNameEffect = "ui.createrole.vocation.swordman.name.effect";

        /// <summary>
        /// 猎人颜色
        /// </summary>
        private readonly string HunterName = "ui.createrole.vocation.hunter.name";
        private readonly string HunterNameEffect = "ui.createrole.vocation.hunter.name.effect";

        /// <summary>
        /// 附魔师颜色
        /// </summary>
        private readonly string EnchanterName = "ui.createrole.vocation.enchanter.name";
        private readonly string EnchanterNameEffect = "ui.createrole.vocation.enchanter.name.effect";

        /// <summary>
        /// This is a header index from 0 to 2 that wraps in OnLeftOrRight; lastIndex differs from
        /// it while a requested switch has not yet completed.
        /// </summary>
        private int             currentIndex;
        private int             lastIndex;
        private CreateRoleModel roleModel;

        public Collider  btnMale;
        public Collider  btnFemale;
        public UIToggle  toggleMale;
        public UIToggle  toggleFemale;

        /// <summary>
        /// 右边的说明
        /// </summary>
        public GUICreateRoleVocationDes     contentView;

        /// <summary>
        /// Slot 0 holds the ultimate skill and slots 1..3 hold cast skills. The array is reused
        /// across refreshes, so SetSkillInfos is also given the count of slots actually filled.
        /// </summary>
        private ConfSkill[] skillInfos;
        
        public GameObject[] gfxes;
        protected override void OnInit ()
        {
            base.OnInit ();

            int count = headerViews.Length;
            for (int i = 0; i < count; i++)
            {
                // The loop variable is copied so that each click closure captures its own header
                // index rather than the shared i.
                int temp = i;
                headerViews[i].btnHeader.OnClick(delegate
                {
                    this.OnHeaderClick(temp);
                });
            }
            
            AudioEngine.PlayBGM("Play_Music_denglu");

            // There are four slots: one ultimate and up to three cast skills, which the assert in
            // RefreshContent checks.
            skillInfos = new ConfSkill[4];
            btnMale.OnClick(() => OnSwitchGender(Gender.GENDERTYPE_MALE));
            btnFemale.OnClick(() => OnSwitchGender(Gender.GENDERTYPE_FEMALE));
        }

        protected override void OnShow ()
        {
            base.OnShow ();

            UIMan.Instance.UpdateCmd<GUICreateRoleModel.Cmd> (cmd => cmd.onModelLoaded = this.OnRoleModelLoaded);

            SetBthHeaderState(true);
        }

        private void OnRoleModelLoaded (CreateRoleModel model)
        {
            if (model == null) return;

            roleModel = model;

            // These callbacks stay attached until OnHide clears them, so the model calls back into
            // this window only while it is shown.
            roleModel.OnPlayerDemoSelected = this.OnSelected;
            roleModel.OnCameraSwitchCompleted = this.OnSwitchCompleted;
            // The gender toggles are synced from the model before it switches to the current
            // career.
            this.toggleFemale.value = roleModel.GetModelData ().Gender == Gender.GENDERTYPE_FEMALE;
            this.toggleMale.value = roleModel.GetModelData ().Gender == Gender.GENDERTYPE_MALE;
            roleModel.IsHitTest = true;

            roleModel.SwitchToCurrentCareer (false, true);
            contentView.SetRoleModel (roleModel);

            this.RefreshHeaders (CreateRoleModel.ConfCareers);
            this.OnRefresh ();

            roleModel.ChangeBloomTo (CreateRoleModel.CameraPosition.Career);
            roleModel.NextCameraTrg = CreateRoleModel.CameraTrg.None;
        }
        #region 刷新
        protected override void OnRefresh ()
        {
            base.OnRefresh ();

            this.RefreshContent ();
        }

        protected override void OnHide ()
        {
            base.OnHide ();

            // Keeping lastIndex equal to the displayed career means the next SetBthHeaderState
            // highlights that header, and OnSwitchCompleted sees no pending request.
            this.lastIndex = this.currentIndex;

            // 消息发出去后model应该不可用. 由调用者保住引用.
            if (roleModel != null) {
                // Hit testing is turned off together with the callbacks, so clicks on the 3D
                // characters stop reaching this hidden window.
                roleModel.OnPlayerDemoSelected = null;
                roleModel.OnCameraSwitchCompleted = null;
                roleModel.IsHitTest = false;
            }
        }

        private void OnSwitchGender (Gender gender)
        {
            if (roleModel != null)
                roleModel.SwitchGenderUnderVocationUI (gender);
        }

        //设置头部信息
        private void RefreshHeaders (ConfRoleCareer[] confRoleCareerArr)
        {
            for (int i = 0; i < headerViews.Length; ++i) {
                // Header i reads every second career entry: header 1 uses entry 2 and header 2
                // uses entry 4. So the array needs at least 2*headerViews.Length-1 entries, and
                // gfxes needs an index for each chosen_gfx.
                headerViews[i].SetData (confRoleCareerArr[i * 2].carrer_icon_path, confRoleCareerArr[i * 2].name);
                headerViews[i].AttachChosenGfx (gfxes[confRoleCareerArr[i * 2].chosen_gfx]);
            }

            // 设置现在选中的职业的头的显示状态。													
            headerViews[this.currentIndex].SetChosen (true);
        }

        // 刷新显示区域 即角色的技能等详细信息
        private void RefreshContent ()
        {
            if (roleModel == null) return;

			// Without a career config the panel keeps its previous content.
			var confRoleCareer = roleModel.GetModelData ().ConfCareer;
			if (confRoleCareer != null) {
                string nameText = Locale.L(confRoleCareer.name);
                ConfHero confHero = Config.Get<ConfHero>(confRoleCareer.hero_id);
                // The ultimate skill always goes into slot 0, and the cast skills follow from slot
                // 1.
                skillInfos[0] = Config.Get<ConfSkill>(confHero.UltiSkillId);
                int index = 1;

                int[] castSkillIds = confHero.GetAllCastSkillIds();
                // After the loop, index equals 1 plus the number of cast skills; two cast skills
                // give 3, so three skill rows are shown.
                Global.Assert(castSkillIds.Length < 4, "英雄的cast skills超过3个，界面图标显示不下");
                foreach (var item in castSkillIds)
                {
                    skillInfos[index] = Config.Get<ConfSkill>(item);
                    ++index;
                }

                Color nameColor = GetVocationNameColor(confRoleCareer.id);
                Color nameeffectColor = GetVocationNameEffectColor(confRoleCareer.id);
                contentView.SetSkillInfos (skillInfos,index,confRoleCareer.skill_name_bg_sprite,confRoleCareer.skill_des_bg_sprite);
				contentView.SetVocationInfo (nameText, 
                    Locale.L(confRoleCareer.desc), 
                    confRoleCareer.carrer_icon_path, 
                    nameColor, 
                    confRoleCareer.skill_name_bg_sprite,
                    nameeffectColor);
                // Each refresh reopens the first skill's foldout and toggle.
                contentView.foldout.currentIndex = 0;
                contentView.ResetSkillToggle();
			}
        }
        //左右切换
        private void OnLeftOrRight (bool left)
        {
            // Nothing changes unless the model accepts the switch. left moves the index up,
            // wrapping 2 to 0, and right moves it down, wrapping 0 to 2; the three careers are
            // hard-coded here.
            if (roleModel.SwitchCareer (left)) {
                int _currentIndex = currentIndex;

                if (left) {
                    ++_currentIndex;
                    if (_currentIndex > 2) _currentIndex = 0;
                } else {
                    --_currentIndex;
                    if (_currentIndex < 0) _currentIndex = 2;
                }
                this.currentIndex = _currentIndex;
                this.Refresh ();
            }
        }

        // 点击头部
        private void OnHeaderClick (int index)
        {
            // lastIndex is recorded before the switch, so a click made during the camera move is
            // remembered and replayed in OnSwitchCompleted.
            lastIndex = index;
            var c = currentIndex;
            if (c != index) {
                // d of -1 or 2 means the target is one step up in the cycle, as in 0→1 (d -1) or
                // 2→0 (d 2), and switches with left true; d of 1 or -2 switches the other way.
                // With three careers, every other header is one step away.
                var d = c - index;
                if (d == -1 || d == 2) {
                    this.OnLeftOrRight (true);
                } else {
                    this.OnLeftOrRight (false);
                }

                //开始旋转时禁用按钮，知道旋转完成
                SetBthHeaderState(false);
            }
            // The content is refreshed even when the clicked header is already the current one.
            this.RefreshContent ();
        }
        #endregion // 刷新

        private Cmd Command { get { return GetCmd<Cmd> (); } }

        public class Cmd : CmdBase
        {
            public Cmd () : base (CmdID.CmdCreateRoleVocation)
            {
            }
        }

        /// <summary>
        /// Called when a 3D demo character is clicked, so the header, the model's gender and the
        /// matching toggle all follow that click.
        /// </summary>
        private void OnSelected (int groupIndex, Gender gender)
        {
            // 点击切换到别的职业
            this.OnHeaderClick (groupIndex);
            // 切换性别
            this.OnSwitchGender (gender);
            if (gender == Gender.GENDERTYPE_MALE)
                toggleMale.value = true;
            else
                toggleFemale.value = true;
            headerViews[currentIndex].SetChosen (true);
        }
        private void OnSwitchCompleted()
        {
            // If another header was requested during the camera move, it is replayed now; after
            // that the headers are enabled again in either case.
            if(currentIndex!=lastIndex)
            {

                this.OnHeaderClick (lastIndex);
    
            }
            SetBthHeaderState(true);
        }

        private Color GetVocationNameColor(int carrerId)
        {
            // Ids 1–2 map to 0 (swordman), 3–4 to 1 (hunter) and 5–6 to 2 (enchanter), and any
            // other result gives white. Id 0 also maps to 0, because -1/2 truncates to 0.
            int vocationIndex = (carrerId - 1) / 2;
            switch (vocationIndex)
            {
                case 0: return ColorPaletteTool.GetColor(SwordManName);
                case 1: return ColorPaletteTool.GetColor(HunterName);
                case 2: return ColorPaletteTool.GetColor(EnchanterName);
            }
            return Color.white;
        }

        private Color GetVocationNameEffectColor(int carrerId)
        {
            // Uses the same id grouping as GetVocationNameColor, with the effect palette keys
            // instead.
            int vocationIndex = (carrerId - 1) / 2;
            switch (vocationIndex)
            {
                case 0: return ColorPaletteTool.GetColor(SwordManNameEffect);
                case 1: return ColorPaletteTool.GetColor(HunterNameEffect);
                case 2: return ColorPaletteTool.GetColor(EnchanterNameEffect);
            }
            return Color.white;
        }

        private void SetBthHeaderState(bool state)
        {
            // When disabling, every header except lastIndex is darkened, and SetDark also hides
            // its chosen effect. When enabling, they are undarkened. A button's enabled state is
            // only set when it differs, and lastIndex is then marked chosen in both cases.
            for (int i = 0; i < headerViews.Length; i++)
            {
                //选中的职业，保持高亮
                if (i != lastIndex)
                {
                    headerViews[i].SetDark(!state);
                }
                if (state != headerViews[i].btnHeader.enabled)
                    headerViews[i].btnHeader.SetButtonEnabledEx(state);
            }
            headerViews[lastIndex].SetChosen(true);
        }
    }
}
