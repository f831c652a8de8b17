/*
 * Wraps Lua functions in typed .NET delegates so that Lua code can be attached to C# events,
 * callbacks, filters, predicates and comparers. Register fills the static dict, which maps each
 * supported delegate type to a factory method. CreateDelegate looks up the requested type and runs
 * that factory, and Clear empties the table again. Each factory returns a closure over the
 * LuaFunction. A parameterless delegate calls func.Call(). The others run BeginPCall, push each
 * parameter, call PCall with the argument count, read results with PopValues when the delegate
 * returns a value, and end with EndPCall. Register must run once before any CreateDelegate call,
 * and Clear must run before Register can run again.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Static holder for the type-to-factory table and all factory methods. It has no instance state,
/// so every caller in the process shares one table.
/// </summary>
public static class DelegateFactory
{
    /// <summary>
    /// Adds one dict entry per supported delegate type, one entry per source line. Dictionary.Add
    /// throws ArgumentException when a key is already present. A second Register without a Clear in
    /// between therefore fails at the very first entry and adds nothing. A delegate type missing
    /// from this list makes CreateDelegate log an error and return null. Supporting a new type
    /// means writing a factory that builds exactly that delegate type and adding its entry here.
    /// </summary>
    [NoToLua]
    public static void Register(IntPtr L)
    {
        // Keys are exact closed types and the lookup does not match base or derived types.
        // Action<GameObject> and Action<UnityEngine.Object> below are separate entries, and a
        // request for one never falls back to the other even though GameObject derives from
        // UnityEngine.Object.
        dict.Add(typeof(System.Action<UnityEngine.GameObject>), new DelegateValue(System_Action_GameObject));
        // System.Action and UnityAction on the next line have the same empty signature but are
        // distinct delegate types. A value of one cannot be cast to the other, so each needs its
        // own entry and factory.
        dict.Add(typeof(System.Action), new DelegateValue(Action));
        dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateValue(UnityEngine_Events_UnityAction));
        // MemberFilter and TypeFilter are the reflection callbacks taken by Type.FindMembers and
        // Type.FindInterfaces. Registering them lets Lua decide, member by member, which items
        // such a search keeps.
        dict.Add(typeof(System.Reflection.MemberFilter), new DelegateValue(System_Reflection_MemberFilter));
        dict.Add(typeof(System.Reflection.TypeFilter), new DelegateValue(System_Reflection_TypeFilter));
        dict.Add(typeof(System.Action<CALTAVIA.NetworkTask>), new DelegateValue(System_Action_FF_NetworkTask));
        dict.Add(typeof(System.Action<CALTAVIA.TaskFriendDataGet.Result>), new DelegateValue(System_Action_FF_TaskFriendDataGet_Result));
        // Sender-plus-arguments shape: the factory pushes the object sender through PushVarObject
        // and the arguments object through PushObject, in that order.
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.FriendEventArgs>), new DelegateValue(System_Action_object_FF_FriendEventArgs));
        dict.Add(typeof(System.Action<CALTAVIA.FriendMan.EventType>), new DelegateValue(System_Action_FF_FriendMan_EventType));
        // Primitive parameters such as bool, string, int and long go through LuaScriptMgr.Push.
        // The C# compiler picks the overload from the static type of each parameter.
        dict.Add(typeof(System.Action<System.Boolean>), new DelegateValue(System_Action_bool));
        dict.Add(typeof(System.Action<System.String>), new DelegateValue(System_Action_string));
        dict.Add(typeof(System.Action<UnityEngine.Object>), new DelegateValue(System_Action_Object));
        dict.Add(typeof(System.Action<UnityEngine.Object,System.String>), new DelegateValue(System_Action_Object_string));
        dict.Add(typeof(System.Action<System.IO.Stream>), new DelegateValue(System_Action_System_IO_Stream));
        dict.Add(typeof(UIScrollView.OnDragNotification), new DelegateValue(UIScrollView_OnDragNotification));
        // Func<object,object> is one of the entries whose factory reads a Lua result back. Its
        // result cast is a reference cast, so null or any value already boxed as object passes
        // through unchanged.
        dict.Add(typeof(System.Func<System.Object,System.Object>), new DelegateValue(System_Func_object_object));
        dict.Add(typeof(System.Action<System.Object>), new DelegateValue(System_Action_object));
        dict.Add(typeof(System.Action<PlatformType>), new DelegateValue(System_Action_PlatformType));
        dict.Add(typeof(CALTAVIA.Game.ShareMan.EventHandler), new DelegateValue(FF_Game_ShareMan_EventHandler));
        // Arrays use PushArray rather than Push. A new array-typed delegate needs a factory that
        // makes the same choice.
        dict.Add(typeof(System.Action<System.Int64[]>), new DelegateValue(System_Action_longs));
        dict.Add(typeof(System.Action<CALTAVIA.DataEidolon>), new DelegateValue(System_Action_FF_DataEidolon));
        dict.Add(typeof(System.Action<CALTAVIA.DataEidolonCouple>), new DelegateValue(System_Action_FF_DataEidolonCouple));
        dict.Add(typeof(System.Action<CALTAVIA.RankingType,Client.PlayerInfo>), new DelegateValue(System_Action_FF_RankingType_Client_PlayerInfo));
        dict.Add(typeof(System.Action<UnityEngine.Texture2D,UnityEngine.Texture2D>), new DelegateValue(System_Action_Texture2D_Texture2D));
        dict.Add(typeof(System.Action<Anim.AnimResource>), new DelegateValue(System_Action_Anim_AnimResource));
        dict.Add(typeof(System.Func<System.Int32,System.String>), new DelegateValue(System_Func_int_string));
        dict.Add(typeof(System.Action<UnityEngine.GameObject,System.Boolean>), new DelegateValue(System_Action_GameObject_bool));
        dict.Add(typeof(System.Action<UnityEngine.Vector2>), new DelegateValue(System_Action_Vector2));
        dict.Add(typeof(UIWidget.OnDimensionsChanged), new DelegateValue(UIWidget_OnDimensionsChanged));
        dict.Add(typeof(UIWidget.OnPostFillCallback), new DelegateValue(UIWidget_OnPostFillCallback));
        dict.Add(typeof(UIDrawCall.OnRenderCallback), new DelegateValue(UIDrawCall_OnRenderCallback));
        dict.Add(typeof(UIWidget.HitCheck), new DelegateValue(UIWidget_HitCheck));
        dict.Add(typeof(System.Func<Anim.AnimController,System.String,Anim.AnimReaction>), new DelegateValue(System_Func_Anim_AnimController_string_Anim_AnimReaction));
        dict.Add(typeof(System.Action<System.Int32,System.Int32>), new DelegateValue(System_Action_int_int));
        dict.Add(typeof(System.Func<Anim.AnimController,Anim.AnimReaction>), new DelegateValue(System_Func_Anim_AnimController_Anim_AnimReaction));
        dict.Add(typeof(System.Action<Anim.AnimController>), new DelegateValue(System_Action_Anim_AnimController));
        dict.Add(typeof(System.Action<System.Int32>), new DelegateValue(System_Action_int));
        dict.Add(typeof(System.EventHandler), new DelegateValue(EventHandler));
        dict.Add(typeof(CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent>), new DelegateValue(FF_EventCallbackAction_EvdeDor_UINodeEvent));
        dict.Add(typeof(System.Action<System.Int32,CALTAVIA.DataDungeon>), new DelegateValue(System_Action_int_FF_DataDungeon));
        dict.Add(typeof(System.Action<System.Boolean,System.Boolean>), new DelegateValue(System_Action_bool_bool));
        dict.Add(typeof(System.Action<CALTAVIA.TaskDungeonWipe.Result>), new DelegateValue(System_Action_FF_TaskDungeonWipe_Result));
        dict.Add(typeof(System.Action<CALTAVIA.DataRank>), new DelegateValue(System_Action_FF_DataRank));
        // Generic List parameters use PushList in their factories. The List<DataRank>,
        // List<ConfBonus>, List<FarmAwardsData>, List<DataItemTreasure> and List<int> entries all
        // follow this pattern.
        dict.Add(typeof(System.Action<System.Collections.Generic.List<CALTAVIA.DataRank>>), new DelegateValue(System_Action_System_Collections_Generic_List_FF_DataRank));
        dict.Add(typeof(System.Action<CALTAVIA.RankingType,CALTAVIA.DataRank>), new DelegateValue(System_Action_FF_RankingType_FF_DataRank));
        dict.Add(typeof(System.Action<System.Int32,CALTAVIA.DataRank>), new DelegateValue(System_Action_int_FF_DataRank));
        dict.Add(typeof(System.Action<System.Int32,CALTAVIA.DataRankList>), new DelegateValue(System_Action_int_FF_DataRankList));
        dict.Add(typeof(System.Action<CALTAVIA.RoleLevelUpInfo>), new DelegateValue(System_Action_FF_RoleLevelUpInfo));
        dict.Add(typeof(System.Action<CALTAVIA.LevelUpEventArgs>), new DelegateValue(System_Action_FF_LevelUpEventArgs));
        dict.Add(typeof(System.Action<CALTAVIA.TaskHeroEvolve.Result>), new DelegateValue(System_Action_FF_TaskHeroEvolve_Result));
        dict.Add(typeof(System.Action<CALTAVIA.TaskHeroExchange.Result>), new DelegateValue(System_Action_FF_TaskHeroExchange_Result));
        dict.Add(typeof(System.Action<CALTAVIA.TaskHeroSkillLevelUp.Result>), new DelegateValue(System_Action_FF_TaskHeroSkillLevelUp_Result));
        dict.Add(typeof(System.Action<CALTAVIA.TaskHeroTroopsSwitch.Result>), new DelegateValue(System_Action_FF_TaskHeroTroopsSwitch_Result));
        dict.Add(typeof(System.Action<CALTAVIA.TaskHeroWarTroopsSwitch.Result>), new DelegateValue(System_Action_FF_TaskHeroWarTroopsSwitch_Result));
        dict.Add(typeof(System.Action<CALTAVIA.DataHero>), new DelegateValue(System_Action_FF_DataHero));
        dict.Add(typeof(System.Action<CALTAVIA.TaskHeroOneKeyPutOn.Result>), new DelegateValue(System_Action_FF_TaskHeroOneKeyPutOn_Result));
        dict.Add(typeof(System.Action<CALTAVIA.TaskHeroOneKeyPutOff.Result>), new DelegateValue(System_Action_FF_TaskHeroOneKeyPutOff_Result));
        // Predicate and Comparison entries return values into .NET collection methods such as
        // List.FindAll and List.Sort. Those methods call the delegate many times, and each call
        // crosses into Lua once.
        dict.Add(typeof(System.Predicate<CALTAVIA.DataHero>), new DelegateValue(System_Predicate_FF_DataHero));
        dict.Add(typeof(System.Comparison<CALTAVIA.DataHero>), new DelegateValue(System_Comparison_FF_DataHero));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.Game.TutorialEventArgs>), new DelegateValue(System_Action_object_FF_Game_TutorialEventArgs));
        dict.Add(typeof(CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback), new DelegateValue(FF_Game_GUIDialogYesNoInputBox_YesCallback));
        dict.Add(typeof(System.Action<CALTAVIA.Game.GUIEidolonModel,UnityEngine.Vector2>), new DelegateValue(System_Action_FF_Game_GUIEidolonModel_Vector2));
        dict.Add(typeof(System.Action<CALTAVIA.Game.GUIEidolonModel>), new DelegateValue(System_Action_FF_Game_GUIEidolonModel));
        // Float, int and int: each value is pushed with Push, and PCall receives a count of three.
        dict.Add(typeof(System.Action<System.Single,System.Int32,System.Int32>), new DelegateValue(System_Action_float_int_int));
        dict.Add(typeof(System.Predicate<CALTAVIA.Unity.IBundleLoadOperation>), new DelegateValue(System_Predicate_EvdeDor_IBundleLoadOperation));
        dict.Add(typeof(System.Action<CALTAVIA.Unity.IBundleLoadOperation>), new DelegateValue(System_Action_EvdeDor_IBundleLoadOperation));
        dict.Add(typeof(System.Comparison<CALTAVIA.Unity.IBundleLoadOperation>), new DelegateValue(System_Comparison_EvdeDor_IBundleLoadOperation));
        dict.Add(typeof(System.Action<System.Collections.Generic.List<CALTAVIA.ConfBonus>>), new DelegateValue(System_Action_System_Collections_Generic_List_FF_ConfBonus));
        dict.Add(typeof(System.Action<CALTAVIA.TaskBagUnlock.Result>), new DelegateValue(System_Action_FF_TaskBagUnlock_Result));
        dict.Add(typeof(System.Action<CALTAVIA.TaskBagSort.Result>), new DelegateValue(System_Action_FF_TaskBagSort_Result));
        dict.Add(typeof(System.Action<System.Int32,System.Int32,System.Int64>), new DelegateValue(System_Action_int_int_long));
        dict.Add(typeof(System.Predicate<CALTAVIA.DataItemHeroFragment>), new DelegateValue(System_Predicate_FF_DataItemHeroFragment));
        dict.Add(typeof(System.Action<System.Int64>), new DelegateValue(System_Action_long));
        // RejectReason is pushed with PushValue, not Push or PushObject. LogLine and the second
        // CustomizationHandler parameter take the same route.
        dict.Add(typeof(System.Action<CALTAVIA.RejectReason>), new DelegateValue(System_Action_FF_RejectReason));
        dict.Add(typeof(System.Action<System.Boolean,System.String>), new DelegateValue(System_Action_bool_string));
        dict.Add(typeof(System.Action<CALTAVIA.NetRoleData>), new DelegateValue(System_Action_FF_NetRoleData));
        dict.Add(typeof(System.Action<System.Int64,System.String>), new DelegateValue(System_Action_long_string));
        // Func<NetworkTask> takes no arguments but returns a value. Its factory reads the first
        // element of the array returned by func.Call() instead of using the Begin/PCall/End
        // sequence.
        dict.Add(typeof(System.Func<CALTAVIA.NetworkTask>), new DelegateValue(System_Func_FF_NetworkTask));
        dict.Add(typeof(System.Action<CALTAVIA.LogLine>), new DelegateValue(System_Action_FF_LogLine));
        dict.Add(typeof(CALTAVIA.Unity.UIListView.OnDragNotification), new DelegateValue(EvdeDor_UIListView_OnDragNotification));
        dict.Add(typeof(System.Func<CALTAVIA.Unity.UIUniversalLayoutViewItem,System.Int32,System.Int32,System.String,System.Object>), new DelegateValue(System_Func_EvdeDor_UIUniversalLayoutViewItem_int_int_string_object));
        dict.Add(typeof(System.Action<System.Object,System.Int32,System.Int32>), new DelegateValue(System_Action_object_int_int));
        dict.Add(typeof(System.Func<System.Object,System.Int32,System.String>), new DelegateValue(System_Func_object_int_string));
        dict.Add(typeof(System.Action<System.Int32,System.Boolean>), new DelegateValue(System_Action_int_bool));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.FactionChatEventArgs>), new DelegateValue(System_Action_object_FF_FactionChatEventArgs));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.FactionDonationEventArgs>), new DelegateValue(System_Action_object_FF_FactionDonationEventArgs));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.FactionApplicationEventArgs>), new DelegateValue(System_Action_object_FF_FactionApplicationEventArgs));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.FactionApplicantsEventArgs>), new DelegateValue(System_Action_object_FF_FactionApplicantsEventArgs));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.FactionRoleEventArgs>), new DelegateValue(System_Action_object_FF_FactionRoleEventArgs));
        dict.Add(typeof(System.Action<CALTAVIA.TrackingType,System.Boolean>), new DelegateValue(System_Action_FF_TrackingType_bool));
        dict.Add(typeof(System.Action<CALTAVIA.TrackingType>), new DelegateValue(System_Action_FF_TrackingType));
        dict.Add(typeof(System.Action<System.Collections.Generic.List<CALTAVIA.FarmAwardsData>>), new DelegateValue(System_Action_System_Collections_Generic_List_FF_FarmAwardsData));
        dict.Add(typeof(System.Action<CALTAVIA.ConfShopConst.ShopType,System.Int32,System.Boolean>), new DelegateValue(System_Action_FF_ConfShopConst_ShopType_int_bool));
        // EventDelegate.Callback is another parameterless type. Its factory only calls func.Call()
        // and ignores whatever Lua returns.
        dict.Add(typeof(EventDelegate.Callback), new DelegateValue(EventDelegate_Callback));
        dict.Add(typeof(System.Action<System.Int64,System.Boolean>), new DelegateValue(System_Action_long_bool));
        dict.Add(typeof(System.Action<System.Int64,System.Int32,System.Int32,System.Collections.Generic.List<System.Int32>>), new DelegateValue(System_Action_long_int_int_System_Collections_Generic_List_int));
        dict.Add(typeof(System.Action<CALTAVIA.TaskEquipmentStrengthen.Result,System.Int32,System.Int32>), new DelegateValue(System_Action_FF_TaskEquipmentStrengthen_Result_int_int));
        dict.Add(typeof(System.Action<System.Int64,System.Int32>), new DelegateValue(System_Action_long_int));
        dict.Add(typeof(System.Predicate<CALTAVIA.DataItemEquipment>), new DelegateValue(System_Predicate_FF_DataItemEquipment));
        dict.Add(typeof(System.Action<System.Int64,System.Int32,System.Int32,System.Int32>), new DelegateValue(System_Action_long_int_int_int));
        dict.Add(typeof(System.Action<System.Int64,System.Int32,System.Int32>), new DelegateValue(System_Action_long_int_int));
        dict.Add(typeof(System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>>), new DelegateValue(System_Action_System_Collections_Generic_List_FF_DataItemTreasure));
        dict.Add(typeof(System.Action<System.Boolean,CALTAVIA.FightRoleInfo>), new DelegateValue(System_Action_bool_FF_FightRoleInfo));
        dict.Add(typeof(System.Action<CALTAVIA.ModuleName>), new DelegateValue(System_Action_FF_ModuleName));
        dict.Add(typeof(System.Action<System.Collections.Generic.List<System.Int32>>), new DelegateValue(System_Action_System_Collections_Generic_List_int));
        dict.Add(typeof(System.Action<CALTAVIA.PlayerId,System.Boolean>), new DelegateValue(System_Action_FF_PlayerId_bool));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.Game.DialogTextFieldSubmitRejectEventArgs>), new DelegateValue(System_Action_object_FF_Game_DialogTextFieldSubmitRejectEventArgs));
        dict.Add(typeof(System.Action<System.Object,CALTAVIA.Game.DialogTextFieldSubmitEventArgs>), new DelegateValue(System_Action_object_FF_Game_DialogTextFieldSubmitEventArgs));
        dict.Add(typeof(CALTAVIA.Game.CheckMethod), new DelegateValue(FF_Game_CheckMethod));
        dict.Add(typeof(CALTAVIA.Game.GUICountdownLabel.CustomizationHandler), new DelegateValue(FF_Game_GUICountdownLabel_CustomizationHandler));
        dict.Add(typeof(System.Func<CALTAVIA.RankingType,System.Double>), new DelegateValue(System_Func_FF_RankingType_double));
        dict.Add(typeof(System.Func<CALTAVIA.DataRank,System.Boolean>), new DelegateValue(System_Func_FF_DataRank_bool));
        // LuaProtocol is passed to Lua with PushObject, like the other class-typed single
        // parameters in the Action entries.
        dict.Add(typeof(System.Action<LANRAREL.IO.LuaProtocol>), new DelegateValue(System_Action_LANRAREL_IO_LuaProtocol));
        dict.Add(typeof(System.Action<CALTAVIA.DataRemotePlayerTroop>), new DelegateValue(System_Action_FF_DataRemotePlayerTroop));
        dict.Add(typeof(System.Action<CALTAVIA.DataRemotePlayerExtendedTroop>), new DelegateValue(System_Action_FF_DataRemotePlayerExtendedTroop));
        dict.Add(typeof(System.Action<CALTAVIA.DataRemotePlayerTopArenaTroop>), new DelegateValue(System_Action_FF_DataRemotePlayerTopArenaTroop));
        dict.Add(typeof(System.Action<CALTAVIA.DataServer,CALTAVIA.DataUserVersion>), new DelegateValue(System_Action_FF_DataServer_FF_DataUserVersion));
        dict.Add(typeof(System.Action<CALTAVIA.Net.SyncLayer.LockUIState>), new DelegateValue(System_Action_FF_Net_SyncLayer_LockUIState));
        dict.Add(typeof(System.Action<Client.Character.Hero>), new DelegateValue(System_Action_Client_Character_Hero));
        dict.Add(typeof(System.Action<LANRAREL.Realm.GPlayer>), new DelegateValue(System_Action_LANRAREL_Realm_GPlayer));
        dict.Add(typeof(System.Action<System.Int64,LANRAREL.Realm.GPosition>), new DelegateValue(System_Action_long_LANRAREL_Realm_GPosition));
        dict.Add(typeof(System.Action<System.Object,Unique.Cameras.SetCameraEnabledEventArgs>), new DelegateValue(System_Action_object_Unique_Cameras_SetCameraEnabledEventArgs));
        dict.Add(typeof(System.Action<Unique.Model>), new DelegateValue(System_Action_Unique_Model));
        dict.Add(typeof(System.Action<Unique.ResourceGameObject>), new DelegateValue(System_Action_Unique_ResourceGameObject));
        dict.Add(typeof(System.Action<CALTAVIA.HeroFashionMan.CallbackArgs>), new DelegateValue(System_Action_FF_HeroFashionMan_CallbackArgs));
        // UIInput.OnValidate and UIInput.DoSymbolImpl both return values: a Char and an Int32. Lua
        // must return exactly those boxed types or the unboxing cast in the factory throws.
        dict.Add(typeof(UIInput.OnValidate), new DelegateValue(UIInput_OnValidate));
        dict.Add(typeof(UIInput.DoSymbolImpl), new DelegateValue(UIInput_DoSymbolImpl));
        dict.Add(typeof(UIProgressBar.OnDragFinished), new DelegateValue(UIProgressBar_OnDragFinished));
        // From here to the end of Register, keys are CALTAVIA.FFAction types. Many mirror a
        // System.Action entry above with the same parameter list, but they are different delegate
        // types. A caller asking for an FFAction form does not get the System.Action factory.
        dict.Add(typeof(CALTAVIA.FFAction), new DelegateValue(FF_FFAction));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskFriendDataGet.Result>), new DelegateValue(FF_FFAction_FF_TaskFriendDataGet_Result));
        dict.Add(typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FriendEventArgs>), new DelegateValue(FF_FFAction_object_FF_FriendEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.FriendMan.EventType>), new DelegateValue(FF_FFAction_FF_FriendMan_EventType));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64[]>), new DelegateValue(FF_FFAction_longs));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.DataEidolon>), new DelegateValue(FF_FFAction_FF_DataEidolon));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.DataEidolonCouple>), new DelegateValue(FF_FFAction_FF_DataEidolonCouple));
        // The two-argument FFAction form with RankingType and PlayerInfo pushes the enum with Push
        // and the PlayerInfo with PushObject, exactly as its System.Action twin does.
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.RankingType,Client.PlayerInfo>), new DelegateValue(FF_FFAction_FF_RankingType_Client_PlayerInfo));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int32,CALTAVIA.DataDungeon>), new DelegateValue(FF_FFAction_int_FF_DataDungeon));
        dict.Add(typeof(CALTAVIA.FFAction<System.Boolean,System.Boolean>), new DelegateValue(FF_FFAction_bool_bool));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int32>), new DelegateValue(FF_FFAction_int));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.DataRank>), new DelegateValue(FF_FFAction_FF_DataRank));
        dict.Add(typeof(CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.DataRank>>), new DelegateValue(FF_FFAction_System_Collections_Generic_List_FF_DataRank));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.RoleLevelUpInfo>), new DelegateValue(FF_FFAction_FF_RoleLevelUpInfo));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int32,System.Int32>), new DelegateValue(FF_FFAction_int_int));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.LevelUpEventArgs>), new DelegateValue(FF_FFAction_FF_LevelUpEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskHeroEvolve.Result>), new DelegateValue(FF_FFAction_FF_TaskHeroEvolve_Result));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskHeroExchange.Result>), new DelegateValue(FF_FFAction_FF_TaskHeroExchange_Result));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskHeroSkillLevelUp.Result>), new DelegateValue(FF_FFAction_FF_TaskHeroSkillLevelUp_Result));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskHeroTroopsSwitch.Result>), new DelegateValue(FF_FFAction_FF_TaskHeroTroopsSwitch_Result));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskHeroWarTroopsSwitch.Result>), new DelegateValue(FF_FFAction_FF_TaskHeroWarTroopsSwitch_Result));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.DataHero>), new DelegateValue(FF_FFAction_FF_DataHero));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskHeroOneKeyPutOn.Result>), new DelegateValue(FF_FFAction_FF_TaskHeroOneKeyPutOn_Result));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskHeroOneKeyPutOff.Result>), new DelegateValue(FF_FFAction_FF_TaskHeroOneKeyPutOff_Result));
        dict.Add(typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.Game.TutorialEventArgs>), new DelegateValue(FF_FFAction_object_FF_Game_TutorialEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.ConfBonus>>), new DelegateValue(FF_FFAction_System_Collections_Generic_List_FF_ConfBonus));
        dict.Add(typeof(CALTAVIA.FFAction<System.Boolean>), new DelegateValue(FF_FFAction_bool));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskBagUnlock.Result>), new DelegateValue(FF_FFAction_FF_TaskBagUnlock_Result));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TaskBagSort.Result>), new DelegateValue(FF_FFAction_FF_TaskBagSort_Result));
        // Three-argument FFAction forms exist for int, int, long, for long, int, int, and for the
        // ShopType, int, bool combination. Each factory pushes in declaration order.
        dict.Add(typeof(CALTAVIA.FFAction<System.Int32,System.Int32,System.Int64>), new DelegateValue(FF_FFAction_int_int_long));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64>), new DelegateValue(FF_FFAction_long));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.RejectReason>), new DelegateValue(FF_FFAction_FF_RejectReason));
        dict.Add(typeof(CALTAVIA.FFAction<System.Boolean,System.String>), new DelegateValue(FF_FFAction_bool_string));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.NetRoleData>), new DelegateValue(FF_FFAction_FF_NetRoleData));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64,System.String>), new DelegateValue(FF_FFAction_long_string));
        dict.Add(typeof(CALTAVIA.FFAction<System.String>), new DelegateValue(FF_FFAction_string));
        dict.Add(typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionChatEventArgs>), new DelegateValue(FF_FFAction_object_FF_FactionChatEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionDonationEventArgs>), new DelegateValue(FF_FFAction_object_FF_FactionDonationEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionApplicationEventArgs>), new DelegateValue(FF_FFAction_object_FF_FactionApplicationEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionApplicantsEventArgs>), new DelegateValue(FF_FFAction_object_FF_FactionApplicantsEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<System.Object,CALTAVIA.FactionRoleEventArgs>), new DelegateValue(FF_FFAction_object_FF_FactionRoleEventArgs));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TrackingType,System.Boolean>), new DelegateValue(FF_FFAction_FF_TrackingType_bool));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.TrackingType>), new DelegateValue(FF_FFAction_FF_TrackingType));
        dict.Add(typeof(CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.FarmAwardsData>>), new DelegateValue(FF_FFAction_System_Collections_Generic_List_FF_FarmAwardsData));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.ConfShopConst.ShopType,System.Int32,System.Boolean>), new DelegateValue(FF_FFAction_FF_ConfShopConst_ShopType_int_bool));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64,System.Boolean>), new DelegateValue(FF_FFAction_long_bool));
        // The four-argument FFAction whose last parameter is List<int> pushes three scalars with
        // Push and the list with PushList.
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64,System.Int32,System.Int32,System.Collections.Generic.List<System.Int32>>), new DelegateValue(FF_FFAction_long_int_int_System_Collections_Generic_List_int));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64,System.Int32,System.Int32,System.Int32>), new DelegateValue(FF_FFAction_long_int_int_int));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64,System.Int32,System.Int32>), new DelegateValue(FF_FFAction_long_int_int));
        dict.Add(typeof(CALTAVIA.FFAction<System.Boolean,CALTAVIA.FightRoleInfo>), new DelegateValue(FF_FFAction_bool_FF_FightRoleInfo));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.ModuleName>), new DelegateValue(FF_FFAction_FF_ModuleName));
        dict.Add(typeof(CALTAVIA.FFAction<System.Collections.Generic.List<System.Int32>>), new DelegateValue(FF_FFAction_System_Collections_Generic_List_int));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.PlayerId,System.Boolean>), new DelegateValue(FF_FFAction_FF_PlayerId_bool));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.DataServer,CALTAVIA.DataUserVersion>), new DelegateValue(FF_FFAction_FF_DataServer_FF_DataUserVersion));
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.Net.SyncLayer.LockUIState>), new DelegateValue(FF_FFAction_FF_Net_SyncLayer_LockUIState));
        dict.Add(typeof(CALTAVIA.FFAction<LANRAREL.Realm.GPlayer>), new DelegateValue(FF_FFAction_LANRAREL_Realm_GPlayer));
        dict.Add(typeof(CALTAVIA.FFAction<System.Int64,LANRAREL.Realm.GPosition>), new DelegateValue(FF_FFAction_long_LANRAREL_Realm_GPosition));
        // Last entry. Entries can be listed in any order because each key appears only once.
        dict.Add(typeof(CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs>), new DelegateValue(FF_FFAction_FF_HeroFashionMan_CallbackArgs));
    }

    /// <summary>
    /// Public entry point for turning a Lua function into a delegate of type t. The factory
    /// registered for t must build a delegate of exactly type t, so callers can cast the returned
    /// Delegate to t. Example: CreateDelegate(typeof(System.Action&lt;int,int&gt;), f) finds
    /// System_Action_int_int and returns an Action&lt;int,int&gt; wrapping f.
    /// </summary>
    [NoToLua]
    public static Delegate CreateDelegate(Type t, LuaFunction func)
    {
        DelegateValue fill = null;

        // Dictionary.TryGetValue throws ArgumentNullException when t is null, so a null type fails
        // here before any logging.
        if (!dict.TryGetValue(t, out fill))
        {
            // Type.FullName of a closed generic includes the assembly-qualified names of its type
            // arguments. The logged name for a generic Action or FFAction is therefore long but
            // unambiguous.
            Debugger.LogError("Delegate {0} not register", t.FullName);
            // Returning null lets the caller continue. Combining a null delegate into an event
            // with += changes nothing, so the Lua handler simply never fires.
            return null;
        }
        else
        {
            // Each call runs the factory again and captures func in a fresh closure. Two
            // CreateDelegate calls with the same func therefore return delegates that are not
            // equal. Removing a handler with -= needs the same instance that was added, not a
            // newly created one.
            return fill(func);
        }
    }

    /// <summary>
    /// Signature shared by every factory, which takes the Lua function and returns the wrapping
    /// delegate as the Delegate base type.
    /// </summary>
    delegate Delegate DelegateValue(LuaFunction func);
    /// <summary>
    /// Static table shared by Register, CreateDelegate and Clear. It holds entries from Register
    /// until Clear, and delegates already built stay usable afterwards because they reference func,
    /// not the table.
    /// </summary>
    static Dictionary<Type, DelegateValue> dict = new Dictionary<Type, DelegateValue>();

    /// <summary>
    /// Template for the parameter-passing factories: one Push per parameter, then PCall with that
    /// count and EndPCall. Example: invoking the result with a GameObject pushes one value and
    /// calls PCall(top, 1).
    /// </summary>
    public static Delegate System_Action_GameObject(LuaFunction func)
    {
        // The lambda captures func, so the LuaFunction stays reachable for as long as the returned
        // delegate is referenced, for example by an event that still holds it.
        System.Action<UnityEngine.GameObject> fn = (param0) =>
        {
            // The value returned by BeginPCall is handed unchanged to PCall and EndPCall, so all
            // three refer to the same call.
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            // Overload resolution on the static GameObject type selects this Push variant.
            // Changing the parameter type of the delegate can silently change which push method is
            // used.
            LuaScriptMgr.Push(L, param0);
            
            // The second argument is the number of values pushed since BeginPCall. If a push is
            // added or removed, this count must change with it.
            func.PCall(top, 1);
            // Action delegates have no result, so no PopValues appears between PCall and EndPCall.
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Parameterless delegate: func.Call() runs the Lua function with no arguments, and the
    /// returned array, if any, is discarded.
    /// </summary>
    public static Delegate Action(LuaFunction func)
    {
        System.Action fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// Same body as the Action factory, but a separate method is needed because the lambda must be
    /// typed as UnityAction to satisfy that key.
    /// </summary>
    public static Delegate UnityEngine_Events_UnityAction(LuaFunction func)
    {
        UnityEngine.Events.UnityAction fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// Lua decides whether a reflection member matches. The MemberInfo goes through PushObject and
    /// the filter criteria, typed object, through PushVarObject, so Lua sees the member first.
    /// </summary>
    public static Delegate System_Reflection_MemberFilter(LuaFunction func)
    {
        System.Reflection.MemberFilter fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            LuaScriptMgr.PushVarObject(L, param1);
            
            func.PCall(top, 2);
            // PopValues(top) gathers the Lua results into an array between PCall and EndPCall, and
            // the code reads returns only after this point.
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            // Unboxing cast: returns[0] must be a boxed Boolean. A null there throws
            // NullReferenceException, another boxed type throws InvalidCastException, and an empty
            // array throws IndexOutOfRangeException. Any of these surfaces in the reflection call
            // that invoked the filter.
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Same shape as the MemberFilter factory, but the Type argument is pushed with Push instead of
    /// PushObject. The criteria object again uses PushVarObject.
    /// </summary>
    public static Delegate System_Reflection_TypeFilter(LuaFunction func)
    {
        System.Reflection.TypeFilter fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushVarObject(L, param1);
            
            func.PCall(top, 2);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            // Same unboxing rule as the MemberFilter factory: the first Lua result must be a boxed
            // Boolean for Type.FindInterfaces to receive a match decision.
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// NetworkTask instances reach Lua through PushObject, the route used for most class-typed
    /// parameters from CALTAVIA in this file.
    /// </summary>
    public static Delegate System_Action_FF_NetworkTask(LuaFunction func)
    {
        System.Action<CALTAVIA.NetworkTask> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Task result objects such as TaskFriendDataGet.Result are passed as a single PushObject
    /// argument, and nothing is read back.
    /// </summary>
    public static Delegate System_Action_FF_TaskFriendDataGet_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskFriendDataGet.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Sender and arguments arrive in that order, so the Lua function's first parameter is the
    /// sender.
    /// </summary>
    public static Delegate System_Action_object_FF_FriendEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.FriendEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            // The sender's static type is object, so PushVarObject is used, matching the other
            // object-typed parameters here.
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// FriendMan.EventType is pushed with Push, so the overload chosen depends on how EventType is
    /// declared.
    /// </summary>
    public static Delegate System_Action_FF_FriendMan_EventType(LuaFunction func)
    {
        System.Action<CALTAVIA.FriendMan.EventType> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A bool argument: the lambda pushes param0 and calls PCall with a count of one.
    /// </summary>
    public static Delegate System_Action_bool(LuaFunction func)
    {
        System.Action<System.Boolean> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// String arguments go through Push unchanged, including null, which the lambda does not filter
    /// out.
    /// </summary>
    public static Delegate System_Action_string(LuaFunction func)
    {
        System.Action<System.String> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// UnityEngine.Object uses Push rather than PushObject. A derived argument such as a Texture2D
    /// still binds to the UnityEngine.Object overload chosen at compile time.
    /// </summary>
    public static Delegate System_Action_Object(LuaFunction func)
    {
        System.Action<UnityEngine.Object> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Two pushes in parameter order, object then string, and PCall receives a count of two.
    /// </summary>
    public static Delegate System_Action_Object_string(LuaFunction func)
    {
        System.Action<UnityEngine.Object, System.String> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// The lambda itself neither reads nor closes the Stream. It only hands the reference to Lua
    /// through PushObject.
    /// </summary>
    public static Delegate System_Action_System_IO_Stream(LuaFunction func)
    {
        System.Action<System.IO.Stream> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Drag notification with no arguments, handled through func.Call() like the other
    /// parameterless delegates.
    /// </summary>
    public static Delegate UIScrollView_OnDragNotification(LuaFunction func)
    {
        UIScrollView.OnDragNotification fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// One object argument goes in through PushVarObject and one result comes back with no
    /// unboxing. Example: Lua returning nothing useful yields whatever PopValues stored at index 0,
    /// passed through as an object.
    /// </summary>
    public static Delegate System_Func_object_object(LuaFunction func)
    {
        System.Func<System.Object, System.Object> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            // Reference cast to object never throws for any element value, unlike the unboxing
            // casts in the bool and int factories.
            return (System.Object)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Like the Func&lt;object,object&gt; factory, but with no result: one PushVarObject, then
    /// PCall with a count of one.
    /// </summary>
    public static Delegate System_Action_object(LuaFunction func)
    {
        System.Action<System.Object> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// PlatformType is pushed with Push. The lambda adds no conversion of its own.
    /// </summary>
    public static Delegate System_Action_PlatformType(LuaFunction func)
    {
        System.Action<PlatformType> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// ShareMan.EventHandler carries four parameters. The first three are pushed with Push and the
    /// fourth with PushDictionary, and PCall receives a count of four.
    /// </summary>
    public static Delegate FF_Game_ShareMan_EventHandler(LuaFunction func)
    {
        CALTAVIA.Game.ShareMan.EventHandler fn = (param0,param1,param2,param3) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            // PushDictionary is used only for this fourth parameter. Its overload is chosen by
            // that parameter's static type.
            LuaScriptMgr.PushDictionary(L, param3);
            
            // Four values were pushed since BeginPCall, so the count is 4. Dropping the dictionary
            // push would require changing this to 3.
            func.PCall(top, 4);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 arrays go through PushArray. A null array reaches PushArray unchanged.
    /// </summary>
    public static Delegate System_Action_longs(LuaFunction func)
    {
        System.Action<System.Int64[]> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushArray(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// DataEidolon is pushed as one object argument. The Lua result is ignored.
    /// </summary>
    public static Delegate System_Action_FF_DataEidolon(LuaFunction func)
    {
        System.Action<CALTAVIA.DataEidolon> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// DataEidolonCouple follows the single PushObject path, with the same structure as the
    /// DataEidolon factory.
    /// </summary>
    public static Delegate System_Action_FF_DataEidolonCouple(LuaFunction func)
    {
        System.Action<CALTAVIA.DataEidolonCouple> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Order matters: the RankingType enum goes first with Push and the PlayerInfo second with
    /// PushObject, so Lua receives (type, info).
    /// </summary>
    public static Delegate System_Action_FF_RankingType_Client_PlayerInfo(LuaFunction func)
    {
        System.Action<CALTAVIA.RankingType, Client.PlayerInfo> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Two Texture2D values, each pushed with Push in parameter order. PCall receives a count of
    /// two.
    /// </summary>
    public static Delegate System_Action_Texture2D_Texture2D(LuaFunction func)
    {
        System.Action<UnityEngine.Texture2D, UnityEngine.Texture2D> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// AnimResource goes to Lua through PushObject, and nothing is returned.
    /// </summary>
    public static Delegate System_Action_Anim_AnimResource(LuaFunction func)
    {
        System.Action<Anim.AnimResource> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Lua maps an int to a string. The cast is a reference cast, so a null result is allowed,
    /// while a non-string result throws InvalidCastException. Example: for 5, Lua returning a text
    /// value yields that string.
    /// </summary>
    public static Delegate System_Func_int_string(LuaFunction func)
    {
        System.Func<System.Int32, System.String> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.String)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// GameObject then bool, both through Push. Lua sees the object as its first argument.
    /// </summary>
    public static Delegate System_Action_GameObject_bool(LuaFunction func)
    {
        System.Action<UnityEngine.GameObject, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Vector2 is a struct, so param0 is a copy. Whatever Lua does with the pushed value cannot
    /// change the caller's own Vector2 variable.
    /// </summary>
    public static Delegate System_Action_Vector2(LuaFunction func)
    {
        System.Action<UnityEngine.Vector2> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// UIWidget.OnDimensionsChanged has no parameters, so the factory uses the func.Call() path.
    /// </summary>
    public static Delegate UIWidget_OnDimensionsChanged(LuaFunction func)
    {
        UIWidget.OnDimensionsChanged fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// UIWidget.OnPostFillCallback has five parameters. The first two are pushed with Push and the
    /// last three with PushObject, so PCall is told 5.
    /// </summary>
    public static Delegate UIWidget_OnPostFillCallback(LuaFunction func)
    {
        UIWidget.OnPostFillCallback fn = (param0,param1,param2,param3,param4) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.PushObject(L, param2);
            LuaScriptMgr.PushObject(L, param3);
            LuaScriptMgr.PushObject(L, param4);
            
            // The count 5 matches the five pushes above, in parameter order.
            func.PCall(top, 5);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// UIDrawCall.OnRenderCallback passes its single parameter through Push, so the overload
    /// follows that parameter's declared type.
    /// </summary>
    public static Delegate UIDrawCall_OnRenderCallback(LuaFunction func)
    {
        UIDrawCall.OnRenderCallback fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// UIWidget.HitCheck lets Lua answer a hit test. The single argument goes through Push, and the
    /// first result must unbox to bool.
    /// </summary>
    public static Delegate UIWidget_HitCheck(LuaFunction func)
    {
        UIWidget.HitCheck fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            // A Lua result that is not a boxed Boolean makes the hit test throw instead of
            // answering false.
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Controller then string in, AnimReaction out. The controller uses PushObject and the string
    /// uses Push.
    /// </summary>
    public static Delegate System_Func_Anim_AnimController_string_Anim_AnimReaction(LuaFunction func)
    {
        System.Func<Anim.AnimController, System.String, Anim.AnimReaction> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            // The first Lua result is cast to Anim.AnimReaction. Whether this is an unboxing or a
            // reference cast depends on how AnimReaction is declared.
            return (Anim.AnimReaction)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Worked example: calling the delegate with (3, 7) pushes 3 then 7 and calls PCall(top, 2), so
    /// Lua's first parameter is 3 and its second is 7.
    /// </summary>
    public static Delegate System_Action_int_int(LuaFunction func)
    {
        System.Action<System.Int32, System.Int32> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A one-argument variant of the AnimReaction function factory. Only the controller is pushed,
    /// and the same cast applies to the first result.
    /// </summary>
    public static Delegate System_Func_Anim_AnimController_Anim_AnimReaction(LuaFunction func)
    {
        System.Func<Anim.AnimController, Anim.AnimReaction> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (Anim.AnimReaction)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// AnimController as the only argument, through PushObject, with no result read.
    /// </summary>
    public static Delegate System_Action_Anim_AnimController(LuaFunction func)
    {
        System.Action<Anim.AnimController> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A single Int32 goes through Push. This is the one-argument counterpart of the int, int
    /// factory.
    /// </summary>
    public static Delegate System_Action_int(LuaFunction func)
    {
        System.Action<System.Int32> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// System.EventHandler: the sender goes through PushVarObject and the EventArgs through
    /// PushObject. An EventArgs.Empty argument reaches Lua like any other instance.
    /// </summary>
    public static Delegate EventHandler(LuaFunction func)
    {
        System.EventHandler fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// The generic EventCallbackAction with UINodeEvent is handled like a one-argument Action, with
    /// the event object pushed through PushObject.
    /// </summary>
    public static Delegate FF_EventCallbackAction_EvdeDor_UINodeEvent(LuaFunction func)
    {
        CALTAVIA.EventCallbackAction<CALTAVIA.Unity.UINodeEvent> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int32 index or id first, then DataDungeon through PushObject, with a count of 2.
    /// </summary>
    public static Delegate System_Action_int_FF_DataDungeon(LuaFunction func)
    {
        System.Action<System.Int32, CALTAVIA.DataDungeon> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Two booleans, pushed in order. Lua receives param0 first.
    /// </summary>
    public static Delegate System_Action_bool_bool(LuaFunction func)
    {
        System.Action<System.Boolean, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A dungeon wipe result object goes in through PushObject. Nothing is returned to the caller.
    /// </summary>
    public static Delegate System_Action_FF_TaskDungeonWipe_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskDungeonWipe.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A single DataRank through PushObject. The list and paired variants follow.
    /// </summary>
    public static Delegate System_Action_FF_DataRank(LuaFunction func)
    {
        System.Action<CALTAVIA.DataRank> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// The whole List&lt;DataRank&gt; goes in as one argument through PushList, so PCall still
    /// counts 1 regardless of how many items the list has.
    /// </summary>
    public static Delegate System_Action_System_Collections_Generic_List_FF_DataRank(LuaFunction func)
    {
        System.Action<System.Collections.Generic.List<CALTAVIA.DataRank>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// RankingType with Push, then DataRank with PushObject, in that order.
    /// </summary>
    public static Delegate System_Action_FF_RankingType_FF_DataRank(LuaFunction func)
    {
        System.Action<CALTAVIA.RankingType, CALTAVIA.DataRank> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int32 first, then DataRank. This is the same shape as the int and DataDungeon factory.
    /// </summary>
    public static Delegate System_Action_int_FF_DataRank(LuaFunction func)
    {
        System.Action<System.Int32, CALTAVIA.DataRank> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int32 first, then DataRankList through PushObject as a single argument.
    /// </summary>
    public static Delegate System_Action_int_FF_DataRankList(LuaFunction func)
    {
        System.Action<System.Int32, CALTAVIA.DataRankList> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A RoleLevelUpInfo through PushObject, and no result.
    /// </summary>
    public static Delegate System_Action_FF_RoleLevelUpInfo(LuaFunction func)
    {
        System.Action<CALTAVIA.RoleLevelUpInfo> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// LevelUpEventArgs is passed alone, without a sender, unlike the sender-plus-args factories.
    /// </summary>
    public static Delegate System_Action_FF_LevelUpEventArgs(LuaFunction func)
    {
        System.Action<CALTAVIA.LevelUpEventArgs> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// TaskHeroEvolve.Result through PushObject. The hero task result factories that follow share
    /// this one-argument pattern.
    /// </summary>
    public static Delegate System_Action_FF_TaskHeroEvolve_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskHeroEvolve.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_TaskHeroExchange_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskHeroExchange.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_TaskHeroSkillLevelUp_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskHeroSkillLevelUp.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_TaskHeroTroopsSwitch_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskHeroTroopsSwitch.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_TaskHeroWarTroopsSwitch_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskHeroWarTroopsSwitch.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// DataHero is pushed as an object. The Predicate and Comparison factories below reuse the same
    /// push for each hero they receive.
    /// </summary>
    public static Delegate System_Action_FF_DataHero(LuaFunction func)
    {
        System.Action<CALTAVIA.DataHero> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_TaskHeroOneKeyPutOn_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskHeroOneKeyPutOn.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_TaskHeroOneKeyPutOff_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskHeroOneKeyPutOff.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Predicate over DataHero for calls such as List.FindAll. Each element tested causes one Lua
    /// call and one unboxing of the first result to bool.
    /// </summary>
    public static Delegate System_Predicate_FF_DataHero(LuaFunction func)
    {
        System.Predicate<CALTAVIA.DataHero> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Comparison over DataHero for List.Sort. Per the Comparison contract, a negative Lua result
    /// orders param0 before param1, zero means equal, and positive orders param1 first. Example:
    /// Lua returning -1 for heroes A and B keeps A ahead of B.
    /// </summary>
    public static Delegate System_Comparison_FF_DataHero(LuaFunction func)
    {
        System.Comparison<CALTAVIA.DataHero> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            // The first Lua result must be a boxed Int32 exactly. A boxed value of any other
            // numeric type throws InvalidCastException, which then aborts the sort.
            return (System.Int32)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Tutorial events use the sender-plus-args shape. The sender goes through PushVarObject and
    /// the TutorialEventArgs through PushObject.
    /// </summary>
    public static Delegate System_Action_object_FF_Game_TutorialEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.Game.TutorialEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// GUIDialogYesNoInputBox.YesCallback passes its one argument through Push, and Lua's first
    /// result must unbox to bool.
    /// </summary>
    public static Delegate FF_Game_GUIDialogYesNoInputBox_YesCallback(LuaFunction func)
    {
        CALTAVIA.Game.GUIDialogYesNoInputBox.YesCallback fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// GUIEidolonModel and Vector2 are both pushed with Push, unlike most CALTAVIA types, which use
    /// PushObject.
    /// </summary>
    public static Delegate System_Action_FF_Game_GUIEidolonModel_Vector2(LuaFunction func)
    {
        System.Action<CALTAVIA.Game.GUIEidolonModel, UnityEngine.Vector2> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// The single-argument GUIEidolonModel variant also uses Push, matching the two-argument
    /// factory above.
    /// </summary>
    public static Delegate System_Action_FF_Game_GUIEidolonModel(LuaFunction func)
    {
        System.Action<CALTAVIA.Game.GUIEidolonModel> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Single, Int32 and Int32 go through three Push calls and PCall(top, 3). Example: (0.5f, 1, 4)
    /// reaches Lua as three arguments in that order.
    /// </summary>
    public static Delegate System_Action_float_int_int(LuaFunction func)
    {
        System.Action<System.Single, System.Int32, System.Int32> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Predicate over IBundleLoadOperation: each tested operation crosses into Lua once, and the
    /// result must unbox to bool.
    /// </summary>
    public static Delegate System_Predicate_EvdeDor_IBundleLoadOperation(LuaFunction func)
    {
        System.Predicate<CALTAVIA.Unity.IBundleLoadOperation> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Action over IBundleLoadOperation pushes the operation with PushObject, like the predicate
    /// above.
    /// </summary>
    public static Delegate System_Action_EvdeDor_IBundleLoadOperation(LuaFunction func)
    {
        System.Action<CALTAVIA.Unity.IBundleLoadOperation> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Comparison over IBundleLoadOperation: sign rules as in the DataHero comparer, and the first
    /// result must be a boxed Int32.
    /// </summary>
    public static Delegate System_Comparison_EvdeDor_IBundleLoadOperation(LuaFunction func)
    {
        System.Comparison<CALTAVIA.Unity.IBundleLoadOperation> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Int32)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// List&lt;ConfBonus&gt; is one argument through PushList. An empty list is still pushed and
    /// counted as 1.
    /// </summary>
    public static Delegate System_Action_System_Collections_Generic_List_FF_ConfBonus(LuaFunction func)
    {
        System.Action<System.Collections.Generic.List<CALTAVIA.ConfBonus>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A bag unlock result goes through PushObject as the only argument, with no result.
    /// </summary>
    public static Delegate System_Action_FF_TaskBagUnlock_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskBagUnlock.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A bag sort result follows the same single PushObject path.
    /// </summary>
    public static Delegate System_Action_FF_TaskBagSort_Result(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskBagSort.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int32, Int32 and Int64 in order. The long goes through its own Push overload, selected by
    /// its static type.
    /// </summary>
    public static Delegate System_Action_int_int_long(LuaFunction func)
    {
        System.Action<System.Int32, System.Int32, System.Int64> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Predicate over DataItemHeroFragment, evaluated one element per Lua call, with the result
    /// unboxed to bool.
    /// </summary>
    public static Delegate System_Predicate_FF_DataItemHeroFragment(LuaFunction func)
    {
        System.Predicate<CALTAVIA.DataItemHeroFragment> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// A single Int64 through Push.
    /// </summary>
    public static Delegate System_Action_long(LuaFunction func)
    {
        System.Action<System.Int64> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// RejectReason is pushed with PushValue, the variant used here also for LogLine.
    /// </summary>
    public static Delegate System_Action_FF_RejectReason(LuaFunction func)
    {
        System.Action<CALTAVIA.RejectReason> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushValue(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Boolean then string, through two Push calls.
    /// </summary>
    public static Delegate System_Action_bool_string(LuaFunction func)
    {
        System.Action<System.Boolean, System.String> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// NetRoleData through PushObject as the only argument.
    /// </summary>
    public static Delegate System_Action_FF_NetRoleData(LuaFunction func)
    {
        System.Action<CALTAVIA.NetRoleData> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 then string, each with Push, and PCall receives a count of 2.
    /// </summary>
    public static Delegate System_Action_long_string(LuaFunction func)
    {
        System.Action<System.Int64, System.String> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// The only Func here with no parameters. It uses func.Call() and takes its result from the
    /// returned array rather than from PopValues.
    /// </summary>
    public static Delegate System_Func_FF_NetworkTask(LuaFunction func)
    {
        System.Func<CALTAVIA.NetworkTask> fn = () =>
        {
            
            // func.Call() returns the Lua results as an object array. If Lua returns nothing,
            // indexing element 0 below throws.
            object[] returns = func.Call();
            // The cast requires the first Lua result to be a NetworkTask, or null if NetworkTask
            // is a reference type.
            return (CALTAVIA.NetworkTask)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// LogLine goes through PushValue as the single argument.
    /// </summary>
    public static Delegate System_Action_FF_LogLine(LuaFunction func)
    {
        System.Action<CALTAVIA.LogLine> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushValue(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// UIListView.OnDragNotification has no parameters and is handled like UIScrollView's drag
    /// notification.
    /// </summary>
    public static Delegate EvdeDor_UIListView_OnDragNotification(LuaFunction func)
    {
        CALTAVIA.Unity.UIListView.OnDragNotification fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// Four arguments in and an object out. The view item, two ints and a string are all pushed
    /// with Push, and the result needs no unboxing because it is cast to object.
    /// </summary>
    public static Delegate System_Func_EvdeDor_UIUniversalLayoutViewItem_int_int_string_object(LuaFunction func)
    {
        System.Func<CALTAVIA.Unity.UIUniversalLayoutViewItem, System.Int32, System.Int32, System.String, System.Object> fn = (param0,param1,param2,param3) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            LuaScriptMgr.Push(L, param3);
            
            // The count 4 matches the four pushes above.
            func.PCall(top, 4);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Object)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Object, then two ints. The object uses PushVarObject and the ints use Push.
    /// </summary>
    public static Delegate System_Action_object_int_int(LuaFunction func)
    {
        System.Action<System.Object, System.Int32, System.Int32> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Object and int in, string out. The result is a reference cast, so null is accepted and a
    /// non-string throws.
    /// </summary>
    public static Delegate System_Func_object_int_string(LuaFunction func)
    {
        System.Func<System.Object, System.Int32, System.String> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.String)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Int32 then Boolean, in order, with a count of 2.
    /// </summary>
    public static Delegate System_Action_int_bool(LuaFunction func)
    {
        System.Action<System.Int32, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// FactionChatEventArgs handler with sender through PushVarObject and args through PushObject.
    /// The other faction handlers below use the same layout.
    /// </summary>
    public static Delegate System_Action_object_FF_FactionChatEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.FactionChatEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// FactionDonationEventArgs arrives second, after the sender, as in every faction factory here.
    /// </summary>
    public static Delegate System_Action_object_FF_FactionDonationEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.FactionDonationEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_object_FF_FactionApplicationEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.FactionApplicationEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_object_FF_FactionApplicantsEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.FactionApplicantsEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_object_FF_FactionRoleEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.FactionRoleEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// TrackingType and bool, both through Push. The single-argument TrackingType factory follows.
    /// </summary>
    public static Delegate System_Action_FF_TrackingType_bool(LuaFunction func)
    {
        System.Action<CALTAVIA.TrackingType, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_TrackingType(LuaFunction func)
    {
        System.Action<CALTAVIA.TrackingType> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// List&lt;FarmAwardsData&gt; through PushList as one argument.
    /// </summary>
    public static Delegate System_Action_System_Collections_Generic_List_FF_FarmAwardsData(LuaFunction func)
    {
        System.Action<System.Collections.Generic.List<CALTAVIA.FarmAwardsData>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// ShopType, Int32 and Boolean through three Push calls. Lua receives them in declaration
    /// order.
    /// </summary>
    public static Delegate System_Action_FF_ConfShopConst_ShopType_int_bool(LuaFunction func)
    {
        System.Action<CALTAVIA.ConfShopConst.ShopType, System.Int32, System.Boolean> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// EventDelegate.Callback takes no arguments, so the factory only calls func.Call().
    /// </summary>
    public static Delegate EventDelegate_Callback(LuaFunction func)
    {
        EventDelegate.Callback fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// Int64 then Boolean, through two Push calls.
    /// </summary>
    public static Delegate System_Action_long_bool(LuaFunction func)
    {
        System.Action<System.Int64, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Three scalars through Push, then the List&lt;int&gt; through PushList, and PCall receives a
    /// count of 4.
    /// </summary>
    public static Delegate System_Action_long_int_int_System_Collections_Generic_List_int(LuaFunction func)
    {
        System.Action<System.Int64, System.Int32, System.Int32, System.Collections.Generic.List<System.Int32>> fn = (param0,param1,param2,param3) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            LuaScriptMgr.PushList(L, param3);
            
            func.PCall(top, 4);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// The strengthen result goes through PushObject, followed by two ints through Push.
    /// </summary>
    public static Delegate System_Action_FF_TaskEquipmentStrengthen_Result_int_int(LuaFunction func)
    {
        System.Action<CALTAVIA.TaskEquipmentStrengthen.Result, System.Int32, System.Int32> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 then Int32, both through Push.
    /// </summary>
    public static Delegate System_Action_long_int(LuaFunction func)
    {
        System.Action<System.Int64, System.Int32> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Predicate over DataItemEquipment. The first Lua result must be a boxed Boolean.
    /// </summary>
    public static Delegate System_Predicate_FF_DataItemEquipment(LuaFunction func)
    {
        System.Predicate<CALTAVIA.DataItemEquipment> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Int64 followed by three Int32 values, giving four pushes and PCall(top, 4).
    /// </summary>
    public static Delegate System_Action_long_int_int_int(LuaFunction func)
    {
        System.Action<System.Int64, System.Int32, System.Int32, System.Int32> fn = (param0,param1,param2,param3) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            LuaScriptMgr.Push(L, param3);
            
            func.PCall(top, 4);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64, Int32 and Int32, giving three pushes. This is the three-argument sibling of the
    /// factory above.
    /// </summary>
    public static Delegate System_Action_long_int_int(LuaFunction func)
    {
        System.Action<System.Int64, System.Int32, System.Int32> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// List&lt;DataItemTreasure&gt; through PushList as one argument.
    /// </summary>
    public static Delegate System_Action_System_Collections_Generic_List_FF_DataItemTreasure(LuaFunction func)
    {
        System.Action<System.Collections.Generic.List<CALTAVIA.DataItemTreasure>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Boolean through Push, then FightRoleInfo through PushObject.
    /// </summary>
    public static Delegate System_Action_bool_FF_FightRoleInfo(LuaFunction func)
    {
        System.Action<System.Boolean, CALTAVIA.FightRoleInfo> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// ModuleName through Push as the single argument.
    /// </summary>
    public static Delegate System_Action_FF_ModuleName(LuaFunction func)
    {
        System.Action<CALTAVIA.ModuleName> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// List&lt;int&gt; through PushList. The list itself counts as one Lua argument.
    /// </summary>
    public static Delegate System_Action_System_Collections_Generic_List_int(LuaFunction func)
    {
        System.Action<System.Collections.Generic.List<System.Int32>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// PlayerId is pushed with Push, not PushObject, followed by the Boolean.
    /// </summary>
    public static Delegate System_Action_FF_PlayerId_bool(LuaFunction func)
    {
        System.Action<CALTAVIA.PlayerId, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Submit-reject dialog events use the sender-plus-args layout.
    /// </summary>
    public static Delegate System_Action_object_FF_Game_DialogTextFieldSubmitRejectEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.Game.DialogTextFieldSubmitRejectEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Submit dialog events use the same two pushes as the reject variant.
    /// </summary>
    public static Delegate System_Action_object_FF_Game_DialogTextFieldSubmitEventArgs(LuaFunction func)
    {
        System.Action<System.Object, CALTAVIA.Game.DialogTextFieldSubmitEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// CheckMethod passes its argument through Push and expects a boxed Boolean back.
    /// </summary>
    public static Delegate FF_Game_CheckMethod(LuaFunction func)
    {
        CALTAVIA.Game.CheckMethod fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Two arguments: the first through Push, the second through PushValue. The first Lua result is
    /// cast to string, so a null result is allowed.
    /// </summary>
    public static Delegate FF_Game_GUICountdownLabel_CustomizationHandler(LuaFunction func)
    {
        CALTAVIA.Game.GUICountdownLabel.CustomizationHandler fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushValue(L, param1);
            
            func.PCall(top, 2);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.String)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// The first Lua result must be a boxed Double exactly. A boxed Int32 or Single throws
    /// InvalidCastException, since unboxing does not convert between numeric types.
    /// </summary>
    public static Delegate System_Func_FF_RankingType_double(LuaFunction func)
    {
        System.Func<CALTAVIA.RankingType, System.Double> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Double)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// Func over DataRank returning bool, used like a predicate. The DataRank goes in through
    /// PushObject.
    /// </summary>
    public static Delegate System_Func_FF_DataRank_bool(LuaFunction func)
    {
        System.Func<CALTAVIA.DataRank, System.Boolean> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Boolean)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// LuaProtocol through PushObject as the only argument.
    /// </summary>
    public static Delegate System_Action_LANRAREL_IO_LuaProtocol(LuaFunction func)
    {
        System.Action<LANRAREL.IO.LuaProtocol> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// The remote troop data factories (plain, extended and top arena) each push one object and
    /// ignore the result.
    /// </summary>
    public static Delegate System_Action_FF_DataRemotePlayerTroop(LuaFunction func)
    {
        System.Action<CALTAVIA.DataRemotePlayerTroop> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_DataRemotePlayerExtendedTroop(LuaFunction func)
    {
        System.Action<CALTAVIA.DataRemotePlayerExtendedTroop> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate System_Action_FF_DataRemotePlayerTopArenaTroop(LuaFunction func)
    {
        System.Action<CALTAVIA.DataRemotePlayerTopArenaTroop> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// DataServer then DataUserVersion, both through PushObject, in that order.
    /// </summary>
    public static Delegate System_Action_FF_DataServer_FF_DataUserVersion(LuaFunction func)
    {
        System.Action<CALTAVIA.DataServer, CALTAVIA.DataUserVersion> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// LockUIState through Push. Its overload is chosen by its declared type.
    /// </summary>
    public static Delegate System_Action_FF_Net_SyncLayer_LockUIState(LuaFunction func)
    {
        System.Action<CALTAVIA.Net.SyncLayer.LockUIState> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Client.Character.Hero through PushObject.
    /// </summary>
    public static Delegate System_Action_Client_Character_Hero(LuaFunction func)
    {
        System.Action<Client.Character.Hero> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// GPlayer through PushObject as the only argument.
    /// </summary>
    public static Delegate System_Action_LANRAREL_Realm_GPlayer(LuaFunction func)
    {
        System.Action<LANRAREL.Realm.GPlayer> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 through Push, then GPosition through PushObject.
    /// </summary>
    public static Delegate System_Action_long_LANRAREL_Realm_GPosition(LuaFunction func)
    {
        System.Action<System.Int64, LANRAREL.Realm.GPosition> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// SetCameraEnabledEventArgs handler: sender through PushVarObject, args through PushObject.
    /// </summary>
    public static Delegate System_Action_object_Unique_Cameras_SetCameraEnabledEventArgs(LuaFunction func)
    {
        System.Action<System.Object, Unique.Cameras.SetCameraEnabledEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Unique.Model through PushObject.
    /// </summary>
    public static Delegate System_Action_Unique_Model(LuaFunction func)
    {
        System.Action<Unique.Model> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// ResourceGameObject through PushObject, with no result.
    /// </summary>
    public static Delegate System_Action_Unique_ResourceGameObject(LuaFunction func)
    {
        System.Action<Unique.ResourceGameObject> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// HeroFashionMan.CallbackArgs through PushObject.
    /// </summary>
    public static Delegate System_Action_FF_HeroFashionMan_CallbackArgs(LuaFunction func)
    {
        System.Action<CALTAVIA.HeroFashionMan.CallbackArgs> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// UIInput.OnValidate sends three arguments through Push and needs a boxed Char back. A Lua
    /// string or number result throws InvalidCastException on unboxing.
    /// </summary>
    public static Delegate UIInput_OnValidate(LuaFunction func)
    {
        UIInput.OnValidate fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            // Unboxing to Char requires the stored value to be a Char itself, not a one-character
            // string.
            return (System.Char)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// UIInput.DoSymbolImpl also sends three arguments, and its first result must be a boxed Int32.
    /// </summary>
    public static Delegate UIInput_DoSymbolImpl(LuaFunction func)
    {
        UIInput.DoSymbolImpl fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            object[] returns = func.PopValues(top);
            func.EndPCall(top);
            return (System.Int32)returns[0];
        };

        return fn;
    }
    /// <summary>
    /// UIProgressBar.OnDragFinished takes no parameters, so it uses the func.Call() path.
    /// </summary>
    public static Delegate UIProgressBar_OnDragFinished(LuaFunction func)
    {
        UIProgressBar.OnDragFinished fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// Parameterless FFAction: same body as the System.Action factory, typed as CALTAVIA.FFAction
    /// to match its key.
    /// </summary>
    public static Delegate FF_FFAction(LuaFunction func)
    {
        CALTAVIA.FFAction fn = () =>
        {
            func.Call();
        };

        return fn;
    }
    /// <summary>
    /// FFAction twin of the TaskFriendDataGet.Result factory, with the same single PushObject.
    /// </summary>
    public static Delegate FF_FFAction_FF_TaskFriendDataGet_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskFriendDataGet.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Sender through PushVarObject and FriendEventArgs through PushObject, matching the
    /// System.Action form.
    /// </summary>
    public static Delegate FF_FFAction_object_FF_FriendEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Object, CALTAVIA.FriendEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// FriendMan.EventType through Push, as in the System.Action twin.
    /// </summary>
    public static Delegate FF_FFAction_FF_FriendMan_EventType(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.FriendMan.EventType> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 array through PushArray, the FFAction counterpart of the longs factory.
    /// </summary>
    public static Delegate FF_FFAction_longs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64[]> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushArray(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_DataEidolon(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.DataEidolon> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_DataEidolonCouple(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.DataEidolonCouple> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// RankingType through Push, then PlayerInfo through PushObject, with a count of 2.
    /// </summary>
    public static Delegate FF_FFAction_FF_RankingType_Client_PlayerInfo(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.RankingType, Client.PlayerInfo> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int32 then DataDungeon, in the same order as the System.Action form.
    /// </summary>
    public static Delegate FF_FFAction_int_FF_DataDungeon(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int32, CALTAVIA.DataDungeon> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_bool_bool(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Boolean, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_int(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int32> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_DataRank(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.DataRank> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// List&lt;DataRank&gt; through PushList, still a single Lua argument.
    /// </summary>
    public static Delegate FF_FFAction_System_Collections_Generic_List_FF_DataRank(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.DataRank>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_RoleLevelUpInfo(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.RoleLevelUpInfo> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Two ints through Push. Calling with (3, 7) yields PCall(top, 2) with Lua receiving 3 first.
    /// </summary>
    public static Delegate FF_FFAction_int_int(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int32, System.Int32> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_LevelUpEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.LevelUpEventArgs> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskHeroEvolve_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskHeroEvolve.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskHeroExchange_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskHeroExchange.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskHeroSkillLevelUp_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskHeroSkillLevelUp.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskHeroTroopsSwitch_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskHeroTroopsSwitch.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskHeroWarTroopsSwitch_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskHeroWarTroopsSwitch.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_DataHero(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.DataHero> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskHeroOneKeyPutOn_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskHeroOneKeyPutOn.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskHeroOneKeyPutOff_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskHeroOneKeyPutOff.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Tutorial events in FFAction form, with the same sender-then-args pushes.
    /// </summary>
    public static Delegate FF_FFAction_object_FF_Game_TutorialEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Object, CALTAVIA.Game.TutorialEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// List&lt;ConfBonus&gt; in FFAction form, pushed through PushList.
    /// </summary>
    public static Delegate FF_FFAction_System_Collections_Generic_List_FF_ConfBonus(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.ConfBonus>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_bool(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Boolean> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskBagUnlock_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskBagUnlock.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TaskBagSort_Result(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TaskBagSort.Result> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int32, Int32 and Int64, giving three pushes, the same as the System.Action variant.
    /// </summary>
    public static Delegate FF_FFAction_int_int_long(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int32, System.Int32, System.Int64> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_long(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// RejectReason goes through PushValue here too, keeping both delegate families consistent.
    /// </summary>
    public static Delegate FF_FFAction_FF_RejectReason(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.RejectReason> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushValue(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_bool_string(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Boolean, System.String> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_NetRoleData(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.NetRoleData> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_long_string(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64, System.String> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// A string through Push. Null passes through unchanged.
    /// </summary>
    public static Delegate FF_FFAction_string(LuaFunction func)
    {
        CALTAVIA.FFAction<System.String> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Faction chat handler in FFAction form. The four faction factories after it follow the same
    /// layout.
    /// </summary>
    public static Delegate FF_FFAction_object_FF_FactionChatEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Object, CALTAVIA.FactionChatEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_object_FF_FactionDonationEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Object, CALTAVIA.FactionDonationEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_object_FF_FactionApplicationEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Object, CALTAVIA.FactionApplicationEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_object_FF_FactionApplicantsEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Object, CALTAVIA.FactionApplicantsEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_object_FF_FactionRoleEventArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Object, CALTAVIA.FactionRoleEventArgs> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushVarObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TrackingType_bool(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TrackingType, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_TrackingType(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.TrackingType> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_System_Collections_Generic_List_FF_FarmAwardsData(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Collections.Generic.List<CALTAVIA.FarmAwardsData>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// ShopType, Int32 and Boolean through Push, with a count of 3.
    /// </summary>
    public static Delegate FF_FFAction_FF_ConfShopConst_ShopType_int_bool(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.ConfShopConst.ShopType, System.Int32, System.Boolean> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_long_bool(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Three scalars through Push and a List&lt;int&gt; through PushList, giving four arguments.
    /// </summary>
    public static Delegate FF_FFAction_long_int_int_System_Collections_Generic_List_int(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64, System.Int32, System.Int32, System.Collections.Generic.List<System.Int32>> fn = (param0,param1,param2,param3) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            LuaScriptMgr.PushList(L, param3);
            
            func.PCall(top, 4);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 plus three Int32 values, with PCall receiving 4.
    /// </summary>
    public static Delegate FF_FFAction_long_int_int_int(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64, System.Int32, System.Int32, System.Int32> fn = (param0,param1,param2,param3) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            LuaScriptMgr.Push(L, param3);
            
            func.PCall(top, 4);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 plus two Int32 values, with PCall receiving 3.
    /// </summary>
    public static Delegate FF_FFAction_long_int_int(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64, System.Int32, System.Int32> fn = (param0,param1,param2) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            LuaScriptMgr.Push(L, param2);
            
            func.PCall(top, 3);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Boolean through Push, then FightRoleInfo through PushObject.
    /// </summary>
    public static Delegate FF_FFAction_bool_FF_FightRoleInfo(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Boolean, CALTAVIA.FightRoleInfo> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_FF_ModuleName(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.ModuleName> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// List&lt;int&gt; through PushList.
    /// </summary>
    public static Delegate FF_FFAction_System_Collections_Generic_List_int(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Collections.Generic.List<System.Int32>> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushList(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// PlayerId through Push, then a Boolean.
    /// </summary>
    public static Delegate FF_FFAction_FF_PlayerId_bool(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.PlayerId, System.Boolean> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.Push(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// DataServer then DataUserVersion, both through PushObject.
    /// </summary>
    public static Delegate FF_FFAction_FF_DataServer_FF_DataUserVersion(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.DataServer, CALTAVIA.DataUserVersion> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// LockUIState through Push as the only argument.
    /// </summary>
    public static Delegate FF_FFAction_FF_Net_SyncLayer_LockUIState(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.Net.SyncLayer.LockUIState> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    public static Delegate FF_FFAction_LANRAREL_Realm_GPlayer(LuaFunction func)
    {
        CALTAVIA.FFAction<LANRAREL.Realm.GPlayer> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// Int64 through Push, then GPosition through PushObject.
    /// </summary>
    public static Delegate FF_FFAction_long_LANRAREL_Realm_GPosition(LuaFunction func)
    {
        CALTAVIA.FFAction<System.Int64, LANRAREL.Realm.GPosition> fn = (param0,param1) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.Push(L, param0);
            LuaScriptMgr.PushObject(L, param1);
            
            func.PCall(top, 2);
            func.EndPCall(top);
        };

        return fn;
    }
    /// <summary>
    /// HeroFashionMan.CallbackArgs through PushObject. This is the last FFAction factory.
    /// </summary>
    public static Delegate FF_FFAction_FF_HeroFashionMan_CallbackArgs(LuaFunction func)
    {
        CALTAVIA.FFAction<CALTAVIA.HeroFashionMan.CallbackArgs> fn = (param0) =>
        {
            int top = func.BeginPCall();
            System.IntPtr L = func.GetLuaState();
            LuaScriptMgr.PushObject(L, param0);
            
            func.PCall(top, 1);
            func.EndPCall(top);
        };

        return fn;
    }

    /// <summary>
    /// Empties the type table. Until Register runs again, CreateDelegate logs an error and returns
    /// null for every type. Delegates built earlier keep working because they hold func directly.
    /// </summary>
    public static void Clear()
    {
        // Removing every key is what allows a later Register to call Add again without hitting
        // duplicate-key exceptions.
        dict.Clear();
    }
}
