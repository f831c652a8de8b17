/*
 * Builds preload request lists for character assets. It covers weapons, action effects, shader
 * textures, skill, passive and buff effects, summon templates and model bundles, and adds
 * everything to a caller-supplied list of PreloadResourceData. Most entry points pass through
 * PreloadGFXAction and PreloadEffectGFX, which recurse into nested effect data (sub-casters,
 * multiple effects, skill changes, cosplay), so a single skill can queue many resources. Several
 * pieces of static state are shared across every call: the set of skill ids already expanded, a
 * per-bundle count tally, and a GFX prefab quality with a lock flag. ClearLoadedItems resets the
 * id set and the tally; until it runs, skills seen earlier are skipped on later preloads.
 */
using System.Collections.Generic;
using CALTAVIA;
using Metadata;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Unique;
using Client.Stages;
using CALTAVIA.Game;

namespace Client.Character
{
	public static class CharacterPreloader 
	{
		/// <summary>
		/// Holds the skill ids, active and passive alike, already expanded since the last
		/// ClearLoadedItems. An id is added before its effects are walked, so an effect that leads
		/// back to a skill being expanded stops there instead of recursing again.
		/// </summary>
		private static HashSet<int> _loadedSkills = new HashSet<int>();
		/// <summary>
		/// Quality attached to GFX prefab requests from action keyframes, buff GFX arrays and
		/// effect GFX paths. Weapons, UI-appear effects and cosplay views pass High explicitly and
		/// ignore this value.
		/// </summary>
		private static PrefabQuality _prefabQuality = PrefabQuality.High;
        /// <summary>
        /// While true, SetPrefabQuality is ignored.
        /// </summary>
        private static bool  _lockPrefabQuality = false;

        /// <summary>
        /// 设置模型质量，如果该质量被Lock了，则无法设置
        /// </summary>
        /// <param name="quality"></param>
        public static void SetPrefabQuality(PrefabQuality quality)
        {
            // Returns without any signal, so a caller cannot tell that the requested quality was
            // rejected.
            if (_lockPrefabQuality) return;
            _prefabQuality = quality;
        }

        /// <summary>
        /// 获取当前模型质量
        /// </summary>
        /// <returns></returns>
        public static PrefabQuality GetPrefabQuality()
        {
            return _prefabQuality;
        }

        /// <summary>
        /// 锁定模型质量，无法修改
        /// </summary>
        public static void LockPrefabQuality()
        {
            _lockPrefabQuality = true;
        }

        /// <summary>
        /// 解锁模型质量，可以修改
        /// </summary>
        public static void UnLockPrefabQuality()
        {           
            _lockPrefabQuality = false;
        }



        /// <summary>
        /// Running total of requested instance counts per bundle name, added to by PreloadBundle
        /// and emptied by ClearLoadedItems.
        /// </summary>
        private static Dictionary<string, int> _loadBundleCount = new Dictionary<string, int>();

		/// <summary>
		/// Leaves the prefab quality and its lock untouched. After this call, skills expanded in an
		/// earlier pass are queued again.
		/// </summary>
		public static void ClearLoadedItems()
		{
			_loadedSkills.Clear();
			_loadBundleCount.Clear();
		}

		/// <summary>
		/// A weaponId of 0 skips the config lookup entirely. Each hand that has a weapon entry adds
		/// its model at High quality, whatever _prefabQuality is.
		/// </summary>
		public static void PreloadWeapon(int weaponId, List<PreloadResourceData> oplist)
		{
			ConfRoleWeapon weapon = weaponId != 0 ? Config.Get<ConfRoleWeapon>(weaponId) : null;
			if (weapon != null && weapon.left_weapon != null)
				oplist.Add(new PreloadResourceData(weapon.left_weapon.model, PrefabQuality.High));
			if (weapon != null && weapon.right_weapon != null)
				oplist.Add(new PreloadResourceData(weapon.right_weapon.model, PrefabQuality.High));
		}

		/// <summary>
		/// An empty model path returns before actionConf is read; otherwise actionConf must be
		/// non-null. Every action goes through the overload with loadClip false, so an action name
		/// with no GFX action data adds nothing.
		/// </summary>
		public static void PreloadActions(string modelPath, ConfActionGroup actionConf, IList<PreloadResourceData> oplist)
		{
			if(string.IsNullOrEmpty(modelPath))
				return;
			PreloadGFXAction(modelPath, actionConf.born_action, false, null, oplist);
			PreloadGFXAction(modelPath, actionConf.stand_action, false, null, oplist);
			PreloadGFXAction(modelPath, actionConf.move_action, false, null, oplist);
			PreloadGFXAction(modelPath, actionConf.dead_action, false, null, oplist);
			PreloadGFXAction(modelPath, actionConf.damaged_action, false, null, oplist);
			PreloadGFXAction(modelPath, actionConf.fly_action, false, null, oplist);
			PreloadGFXAction(modelPath, actionConf.getup_action, false, null, oplist);
			PreloadGFXAction(modelPath, actionConf.dizzy_action, false, null, oplist);
		}
		

		/// <summary>
		/// Uses the hero's main bundle as the model path and adds the demo stand and selection
		/// actions to the action group set. The call resolves to the PreloadResourceData overload
		/// because oplist is typed as that list.
		/// </summary>
		public static void PreloadActions(ConfHero conf, IList<PreloadResourceData> oplist)
		{
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.stand_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.move_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.demo_stand_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.demo_selection_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.born_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.dead_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.damaged_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.fly_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.getup_action, false, null, oplist);
			PreloadGFXAction(conf.GetMainAssetBundle(), conf.ActionGroup.dizzy_action, false, null, oplist);
		}

		/// <summary>
		/// Returns with nothing added when the hero config is missing or the player's model path is
		/// empty. Compared with the ConfHero overload, this one also queues the town stand and move
		/// actions and uses the player's own model path.
		/// </summary>
		public static void PreloadActions(PlayerInfo player, List<PreloadResourceData> oplist)
		{
			ConfHero conf = Config.Get<ConfHero>(player.HeroId);
			if (conf == null)
				return;

			var model = player.GetModelPath();
			if (string.IsNullOrEmpty(model))
				return;

			PreloadGFXAction(model, conf.ActionGroup.town_stand_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.town_move_action, false, null, oplist);
			PreloadGFXAction(model, conf.demo_stand_action, false, null, oplist);
			PreloadGFXAction(model, conf.demo_selection_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.stand_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.move_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.born_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.dead_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.damaged_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.fly_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.getup_action, false, null, oplist);
			PreloadGFXAction(model, conf.ActionGroup.dizzy_action, false, null, oplist);
		}
		
		/// <summary>
		/// Adapter for bundle operation lists. It gathers requests into a temporary list, converts
		/// them through PreloadResourceData.Preload, and disposes the temporary list when the using
		/// block exits.
		/// </summary>
		public static void PreloadGFXAction(string modelPath, string actionName, bool loadClip, Character character, IList<IBundleLoadOperation> oplist)
		{			
			using (var _ = TempList<PreloadResourceData>.Alloc())
			{
				PreloadGFXAction(modelPath, actionName, loadClip, character, _);
				PreloadResourceData.Preload(_, oplist);
			}
		}

		/// <summary>
		/// When both names are set and action data exists, the work goes to the GFXActionData
		/// overload, which handles the clip itself, and the method returns. Otherwise, if loadClip
		/// is set, actionName is treated as a standalone clip. For example, an empty modelPath with
		/// loadClip true skips the lookup and queues actionName as Solo.
		/// </summary>
		public static void PreloadGFXAction(string modelPath, string actionName, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (!string.IsNullOrEmpty(modelPath) &&
			    !string.IsNullOrEmpty(actionName))
			{
				GFXActionData action = GFXActionDataManager.Instance.GetGFXActionData(modelPath, actionName);
				if(action != null)
				{
					PreloadGFXAction(action, loadClip, character, oplist);
					return;
				}
			}


			// Fallback reached when the model path or action name is empty, or when no action data
			// was found.
			if (loadClip && !string.IsNullOrEmpty(actionName))
			{
				// The clip is loaded onto the model immediately only when the character's view has
				// a model that is already loaded.
				var view = Singleton<UnityStageModelViewSystem>.Instance.GetView(character);
				if (view != null && view.GetModel() != null && view.GetModel().IsLoaded)
					view.GetModel().LoadAnimationClip(actionName);
				
				// Queued even when the view could not take the clip now, so the clip's resource is
				// still fetched.
				if (oplist != null) oplist.Add(new PreloadResourceData(actionName, PreloadResourceData.ResourceType.Solo));
			}	
		}


        /// <summary>
        /// Variant without loadClip. It returns with nothing added when the action data is missing.
        /// After the GFX and shader resources, it queues the action name itself only when the
        /// bundle path manager reports the bundle exists and has Main resource type.
        /// </summary>
        public static void PreloadGFXAction(string modelPath, string actionName, IList<PreloadResourceData> oplist)
		{
			if(!string.IsNullOrEmpty(modelPath) &&
			    !string.IsNullOrEmpty(actionName))
			{
				GFXActionData action = GFXActionDataManager.Instance.GetGFXActionData(modelPath, actionName);
				if(action == null)
					return;

				if(action.GFXKeyFrames.Count > 0)
				{
					for(int i = 0; i < action.GFXKeyFrames.Count; i++)
					{
						oplist.Add(new PreloadResourceData(action.GFXKeyFrames[i].GFXPath, _prefabQuality));
					}
				}
				
				// Each shader FX contributes the textures of both its start and end shader data.
				if(action.ShaderData.isUseShaderFX)
				{
					for(int i = 0; i < action.ShaderData.shaderFXs.Count; i++)
					{
						PreloadShaderData(action.ShaderData.shaderFXs[i].start, oplist);
						PreloadShaderData(action.ShaderData.shaderFXs[i].end, oplist);
					}
				}
				
				if(action.ShaderData.isInitShader)
				{
					PreloadShaderData(action.ShaderData.shaderInitData, oplist);
				}

				if(!string.IsNullOrEmpty(action.ActionName))
				{
					if (Singleton<BundlePathMan>.Instance.CheckIsBundleExists(action.ActionName) && Singleton<BundlePathMan>.Instance.GetResourceType(action.ActionName)== ResourceType.Main)
					{
						oplist.Add(new PreloadResourceData(action.ActionName, PreloadResourceData.ResourceType.Solo));
					}
				}
			}
		}

		/// <summary>
		/// Same adapter as the name-based overload, but it starts from already resolved action
		/// data. A null action returns before any temporary list is allocated.
		/// </summary>
		public static void PreloadGFXAction(GFXActionData action, bool loadClip, Character character, IList<IBundleLoadOperation> oplist)
		{
			if (action == null)
				return;
			
			using (var _ = TempList<PreloadResourceData>.Alloc())
			{
				PreloadGFXAction(action, loadClip, character, _);
				PreloadResourceData.Preload(_, oplist);
			}
		}

		/// <summary>
		/// Queues, in order: keyframe GFX at the current _prefabQuality, shader FX start and end
		/// textures, and init-shader textures. Only when loadClip is set is the action's clip
		/// requested. With loadClip false the action name itself is never queued here, unlike the
		/// three-argument overload.
		/// </summary>
		public static void PreloadGFXAction(GFXActionData action, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (action == null)
				return;
				
				if(action.GFXKeyFrames.Count > 0)
				{
					for(int i = 0; i < action.GFXKeyFrames.Count; i++)
					{
						oplist.Add(new PreloadResourceData(action.GFXKeyFrames[i].GFXPath, _prefabQuality));
					}
				}
				
				if(action.ShaderData.isUseShaderFX)
				{
					for(int i = 0; i < action.ShaderData.shaderFXs.Count; i++)
					{
						PreloadShaderData(action.ShaderData.shaderFXs[i].start, oplist);
						PreloadShaderData(action.ShaderData.shaderFXs[i].end, oplist);
					}
				}
				
				if(action.ShaderData.isInitShader)
				{
					PreloadShaderData(action.ShaderData.shaderInitData, oplist);
				}

			// The clip is loaded onto the model right away only if the character's view has a
			// loaded model; either way a Solo request for the clip is queued.
			if (loadClip && !string.IsNullOrEmpty(action.ActionName))
			{
				var view = Singleton<UnityStageModelViewSystem>.Instance.GetView(character);
				if (view != null && view.GetModel() != null && view.GetModel().IsLoaded)
					view.GetModel().LoadAnimationClip(action.ActionName);

				if (oplist != null) oplist.Add(new PreloadResourceData(action.ActionName, PreloadResourceData.ResourceType.Solo));
			}
		}

		/// <summary>
		/// Only Texture-typed parameters with a non-empty texture name are queued, each as Solo.
		/// Every other parameter type is ignored. data and its shaderParams list must be non-null.
		/// </summary>
		static void PreloadShaderData(GFXShaderData.ShaderData data, IList<PreloadResourceData> oplist)
		{
			for(int i = 0; i < data.shaderParams.Count; i++)
			{
				if(data.shaderParams[i].type == GFXShaderData.ShaderValueType.Texture && !string.IsNullOrEmpty(data.shaderParams[i].tex))
				{
					oplist.Add(new PreloadResourceData(data.shaderParams[i].tex, PreloadResourceData.ResourceType.Solo));
				}
			}
		}

		/// <summary>
		/// A null sequence adds nothing. Each id is filtered through the dedup set in the single-id
		/// overload.
		/// </summary>
		public static void PreloadSkill(string modelPath, IEnumerable<int> skills, bool loadClip, Character character, IList<PreloadResourceData> oplist)
        {
            if (skills == null)
                return;
            foreach (var id in skills)
            {
                PreloadSkill(modelPath, id, loadClip, character, oplist);
            }
        }
		
		/// <summary>
		/// HashSet.Add returns false for an id already seen since the last clear, so each skill
		/// expands at most once. The set is shared with passive skills, so an active and a passive
		/// skill with the same id expand only once in total, whichever comes first.
		/// </summary>
		public static void PreloadSkill(string modelPath, int id, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (!_loadedSkills.Add(id))
				return;
			
			// Prefers the skill instance held by the character's skill processor. Otherwise it
			// falls back to the level 1 data from SkillDataManager.
			SkillData data = null;
			if (character != null && character.GetSkillProcessor() != null)
			{
				var skill = character.GetSkillProcessor().GetSkill(id);
				if (skill != null)
				{
					data = skill.Data as SkillData;
				}
			}
			
			if (data == null)
				data = SkillDataManager.Instance.GetSkillData(id, 1);

			if (data != null)
			{
				// Skill actions need a model path, but the effect GFX below are queued even when
				// the path is empty.
				if (!string.IsNullOrEmpty(modelPath))
				{
					for (int i = 0; i < data.SkillActions.Count; i++)
					{
						PreloadGFXAction(modelPath, data.SkillActions[i].ActionName, loadClip, character, oplist);
					}
				}

				for (int block = 0; block < data.SkillBlocks.Count; block++)
				{
					// Blocks with a null effect list are skipped; the others are walked effect by
					// effect.
					if (data.SkillBlocks[block].EffectDatas == null)
						continue;
					for (int effect = 0; effect < data.SkillBlocks[block].EffectDatas.Count; effect++)
					{
						PreloadEffectGFX(modelPath, data.SkillBlocks[block].EffectDatas[effect],loadClip, character, oplist);
					}
				}
			}
		}
		
		public static void PreloadPassiveSkill(string modelPath, IEnumerable<int> skills, bool loadClip, Character character, IList<PreloadResourceData> oplist)
        {
            if (skills == null)
                return;
            foreach (var id in skills)
            {
                PreloadPassiveSkill(modelPath, id, loadClip, character, oplist);
            }
        }
		
		/// <summary>
		/// Shares the dedup set with active skills and always uses level 1 passive data. It queues
		/// the passive's own effects first, then the enter halo effects and the leave halo effects
		/// when those lists exist.
		/// </summary>
		public static void PreloadPassiveSkill(string modelPath, int id, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (!_loadedSkills.Add(id))
				return;
			PassiveSkillData data = SkillDataManager.Instance.GetPassiveSkillData(id, 1);
			if (data != null)
			{
				for (int effect = 0; effect < data.EffectData.Count; effect++)
				{
					PreloadEffectGFX(modelPath, data.EffectData[effect], loadClip,  character, oplist);
				}

                if (data.GetEnterHaloEffectDatas() != null)
                {
                    var enterHaloEffects = data.GetEnterHaloEffectDatas();
                    for (int effect = 0; effect < enterHaloEffects.Count; effect++)
                    {
                        PreloadEffectGFX(modelPath, enterHaloEffects[effect], loadClip, character, oplist);
                    }
                }

                if (data.GetLeaveHaloEffectDatas() != null)
                {
                    var leaveHaloEffects = data.GetLeaveHaloEffectDatas();
                    for (int effect = 0; effect < leaveHaloEffects.Count; effect++)
                    {
                        PreloadEffectGFX(modelPath, leaveHaloEffects[effect], loadClip,  character, oplist);
                    }
                }
			}
		}
		
		/// <summary>
		/// A missing buff config adds nothing. Otherwise the four GFX path arrays are queued at the
		/// current _prefabQuality.
		/// </summary>
		public static void PreloadBuff(string modelPath, int id, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			ConfBuff conf = Config.Get<ConfBuff>(id, false);
			if (conf != null)
			{
				PreloadGFXs(conf.gfx_path, oplist);
				PreloadGFXs(conf.firing_gfx_path, oplist);
				PreloadGFXs(conf.control_gfx_path, oplist);
				PreloadGFXs(conf.disappear_gfx_path, oplist);
			}
		}

		/// <summary>
		/// A null array is skipped. Elements are not checked for empty strings, so every entry is
		/// queued as it is.
		/// </summary>
		static void PreloadGFXs(string[] gfxs, IList<PreloadResourceData> oplist)
		{
			if (gfxs != null)
			{
				for (int i = 0; i < gfxs.Length; i++)
					oplist.Add(new PreloadResourceData(gfxs[i], _prefabQuality));
			}
		}

		/// <summary>
		/// The effect's own GFX path is queued unless it is empty or "0". The method then
		/// dispatches on EffectType. Each cast uses as, so a type mismatch yields null, which the
		/// handlers or the inline checks ignore. Effect types not listed contribute only their GFX
		/// path.
		/// </summary>
		static void PreloadEffectGFX(string modelPath, EffectData data, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (data != null)
			{
				if (!string.IsNullOrEmpty(data.GFXPath) && data.GFXPath != "0")
				{
					oplist.Add(new PreloadResourceData(data.GFXPath, _prefabQuality));
				}
				if (data.EffectType == EffectType.SubCaster)
				{
					PreloadSubCasterEffectGFX(modelPath, data as SubCasterEffectData, loadClip, character, oplist);
				}
				else if (data.EffectType == EffectType.Buff)
				{
					BuffEffectData buffData = data as BuffEffectData;
					PreloadBuffEffect(modelPath, buffData, loadClip, character, oplist);
				}
				else if (data.EffectType == EffectType.Cosplay)
				{
					CosplayEffectData cosplayEffectData = data as CosplayEffectData;
					PreloadCosplayEffect(modelPath, cosplayEffectData, loadClip, character, oplist);
				}
				else if (data.EffectType == EffectType.ChangeSkill)
				{
					ChangeSkillEffectData changeSkillEffectData = data as ChangeSkillEffectData;
					PreloadChangeSkillEffect(modelPath, changeSkillEffectData, loadClip, character, oplist);
				}
				else if (data.EffectType == EffectType.Summon)
				{
					SummonEffectData summonEffectData = data as SummonEffectData;
					PreloadSummonEffect(summonEffectData, oplist);
				}
				else if (data.EffectType == EffectType.Action)
				{
					ActionEffectData actionEffectData = data as ActionEffectData;
					if(actionEffectData != null)
					{
						PreloadGFXAction(modelPath, actionEffectData.ActionName, loadClip, character, oplist);
					}
				}
				else if (data.EffectType == EffectType.PlayAnimation)
				{
					PlayAnimationEffectData playAnimationEffectData = data as PlayAnimationEffectData;
					if (playAnimationEffectData != null)
					{
						AnimPreloader.Preload(playAnimationEffectData.AnimationID, oplist);
					}
				}
				else if (data.EffectType == EffectType.UIAppear)
				{
					UIAppearEffectData UIAppearEffectData = data as UIAppearEffectData;
					if (UIAppearEffectData != null)
					{
						PreloadUIAppearEffect(modelPath, UIAppearEffectData, loadClip, character, oplist);
					}
				}
				else if(data.EffectType == EffectType.MultipleEffect)
				{
					MultipleEffectEffectData multipleEffectData = data as MultipleEffectEffectData;
					PreloadMultipleEffect(modelPath, multipleEffectData, loadClip, character, oplist);
				}
			}
		}

		/// <summary>
		/// Hero summons are skipped entirely. For NPC summons, the template is preloaded through
		/// StagePreLoader, then the born and disappear actions are preloaded from the template's
		/// main bundle with loadClip false.
		/// </summary>
		static  void PreloadSummonEffect(SummonEffectData data, IList<PreloadResourceData> oplist)
		{
			if (data == null)
				return;
			
			// preload summon
			if (!data.summonHero)
			{
				StagePreLoader.PreLoadNPCTemplate(data.summonId,  oplist, false);
				
				// preload template actions
				NPCTemplate template = Config.Get<NPCTemplate>(data.summonId);
				if (template != null && template.Present != null)
				{
					var modelPath = template.Present.GetMainAssetBundle();

					PreloadGFXAction(modelPath, data.BornAction, false, null, oplist);
					PreloadGFXAction(modelPath, data.DisappearAction, false, null, oplist);
				}
			}
		}
		
		/// <summary>
		/// Each flag gates its own skill list. The lists are expanded with the caster's model path
		/// and character, and they pass through the same dedup set, so ids already expanded are
		/// skipped.
		/// </summary>
		static void PreloadChangeSkillEffect(string modelPath, ChangeSkillEffectData data, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (data == null)
				return;
			if (data.ChangeAttackSkills)
				PreloadSkill(modelPath, data.AttackSkills, loadClip, character, oplist);
			if (data.ChangePassiveSkills)
				PreloadPassiveSkill(modelPath, data.PassiveSkills, loadClip, character, oplist);
			if (data.ChangeSkills)
				PreloadSkill(modelPath, data.Skills, loadClip, character, oplist);
		}

		/// <summary>
		/// Queues the cosplay present's view for one instance at High quality. It then preloads the
		/// roll, switch, attack and normal skills and the passives, all with the original caster's
		/// model path.
		/// </summary>
		static void PreloadCosplayEffect(string modelPath, CosplayEffectData data, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (data == null)
				return;
			MonsterPresentTemplate conf = Config.Get<MonsterPresentTemplate>(data.PresentId);
			if (conf != null)
			{
				PreloadCharacterView(conf, 1, PrefabQuality.High, oplist);
			}
			
			PreloadSkill(modelPath, data.RollSkill, loadClip, character, oplist);
			PreloadSkill(modelPath, data.SwitchSkill, loadClip, character, oplist);
			PreloadSkill(modelPath, data.AttackSkills, loadClip, character, oplist);
			PreloadSkill(modelPath, data.Skills, loadClip, character, oplist);
			PreloadPassiveSkill(modelPath, data.PassiveSkills, loadClip, character, oplist);
		}

		/// <summary>
		/// The buff id is taken from the effect's Value field.
		/// </summary>
		static void PreloadBuffEffect(string modelPath, BuffEffectData data, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (data == null)
				return;
			PreloadBuff(modelPath, data.Value, loadClip, character, oplist);
		}

		/// <summary>
		/// Walks the collision, start, tick and final effect lists in that order, recursing into
		/// PreloadEffectGFX for each entry. All four lists must be non-null.
		/// </summary>
		public static void PreloadSubCasterEffectGFX(string modelPath, SubCasterEffectData data, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (data != null)
			{
				int i;
				for(i = 0; i < data.CollisionEffectData.Count; i++)
				{
					PreloadEffectGFX(modelPath, data.CollisionEffectData[i], loadClip, character, oplist);
				}

				for(i = 0; i < data.StartEffectData.Count; i++)
				{
					PreloadEffectGFX(modelPath, data.StartEffectData[i], loadClip, character, oplist);
				}

				for(i = 0; i < data.TickEffectData.Count; i++)
				{
					PreloadEffectGFX(modelPath, data.TickEffectData[i], loadClip,character, oplist);
				}

				for(i = 0; i < data.FinalEffectData.Count; i++)
				{
					PreloadEffectGFX(modelPath, data.FinalEffectData[i], loadClip, character, oplist);
				}
			}
		}
		
		 
        /// <summary>
        /// data must be non-null; the only caller in this class checks it first. The GFX is always
        /// queued at High quality.
        /// </summary>
        public static void PreloadUIAppearEffect(string modelPath, UIAppearEffectData data, bool loadClip, Character character, IList<PreloadResourceData> oplist)
        {
            if (!string.IsNullOrEmpty(data.GFXPath))
            {
                oplist.Add(new PreloadResourceData(data.GFXPath, PrefabQuality.High));
            }
        }

		 
		/// <summary>
		/// Preloads every entry regardless of its weight.
		/// </summary>
		public static void PreloadMultipleEffect(string modelPath,MultipleEffectEffectData data, bool loadClip, Character character, IList<PreloadResourceData> oplist)
		{
			if (data != null)
			{
				for (int i = 0; i < data.EffectDataAndWeights.Count; i++)
				{
					PreloadEffectGFX(modelPath, data.EffectDataAndWeights[i].EffectData, loadClip, character, oplist);
				}
			}
		}
		
		/// <summary>
		/// Returns when the present, its view or its character model is missing. The main model
		/// bundle and each dress bundle are queued only when their materialID is 0. Each queued
		/// bundle adds count to its tally in PreloadBundle.
		/// </summary>
		public static void PreloadCharacterView(CharacterPresent present, int count, PrefabQuality quality, IList<PreloadResourceData> oplist)
		{
			if (!(present != null && present.CharacterView != null) ||
			    present.CharacterView.character_model == null)
			{
				return;
			}
			if(present.MainModel != null && present.MainModel.materialID == 0)
			{
				string bundle = present.GetMainAssetBundle();

                // With LOD enabled, the level 0 LOD bundle replaces the base bundle only when the
                // path manager reports that it exists; otherwise the base bundle is kept.
                if(AppConfig.boot.use_lod)
				{
					string bundleLod = LodModel.GetLodBundleName(bundle, 0);
					if(Singleton<BundlePathMan>.Instance.CheckIsBundleExists(bundleLod))
					{
						bundle = bundleLod;
					}
				}
				PreloadBundle(bundle, count, quality, oplist);
			}
			
			if (present.CharacterView.character_model.dresses != null)
			{
				var dresses = present.CharacterView.character_model.dresses;
				for(int i = 0; i < dresses.Length; ++i)
				{
					int dress = dresses[i];
					ConfModel conf = Config.Get<ConfModel>(dress);
					if(conf != null)
					{
						if(conf.materialID == 0)
						{
							// High or Medium selects bundle_high_poly; any other quality selects
							// bundle_low_poly.
							string bundle = quality == PrefabQuality.High || quality == PrefabQuality.Medium ? conf.bundle_high_poly : conf.bundle_low_poly;
                            
                            if(AppConfig.boot.use_lod)
                            {
                                string bundleLod = LodModel.GetLodBundleName(bundle, 0);
                                if(Singleton<BundlePathMan>.Instance.CheckIsBundleExists(bundleLod))
                                {
                                    bundle = bundleLod;
                                }
                            }
							
							PreloadBundle(bundle, count, quality, oplist);
						}
					}
				}
			}
		}

		/// <summary>
		/// An empty bundle name adds nothing and is not counted. Every other call appends a
		/// request, so the same bundle can appear several times in oplist while its tally sums the
		/// counts. For example, calls with counts 1 and 3 leave a tally of 4 and two entries.
		/// </summary>
		static void PreloadBundle(string bundle, int count, PrefabQuality quality, IList<PreloadResourceData> oplist)
		{
			if (string.IsNullOrEmpty(bundle))
				return;
				
			if(!_loadBundleCount.ContainsKey(bundle))
			{
				_loadBundleCount.Add(bundle, count);
			}
			else
			{
				_loadBundleCount[bundle] += count;
			}
			
			oplist.Add(new PreloadResourceData(bundle, quality));
		}
	}
}
