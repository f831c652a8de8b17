/*
 * Defines the event type codes for timeline events, one enum per target: global control, play
 * control, stage, UI, camera, character, external resource, gadget and movie. Each enum uses its
 * own block of hexadecimal values, and related events are grouped in steps of 0x10. An unnamed
 * member takes the previous value plus one, so GlobalControlEventStop2DSound is 0xB020 + 1 =
 * 0xB021.
 */
namespace Anim.Config
{
    public enum AnimGlobalControlEventType
    {
        GlobalControlEventNone = 0xB000,
        GlobalControlEventSwitchScene = 0xB010,
        GlobalControlEventPlay2DSound = 0xB020,
        GlobalControlEventStop2DSound,
        GlobalControlEventPlayBGM = 0xB030,
        GlobalControlEventStopBGM,
        GlobalControlEventShowIrrelevantCharacter = 0xB040,
        GlobalControlEventHideIrrelevantCharacter,
        GlobalControlEventCustom = 0xB050,
    }

    /// <summary>
    /// Most members have explicit values, so inserting one does not shift the others. Only unnamed
    /// members depend on the member before them.
    /// </summary>
    public enum AnimPlayControlEventType : int
    {
        PlayControlEventNone = 0xA000,
        PlayControlEventPause = 0xA010,
        /// <summary>
        /// Stop, Goto and CountableGoto follow Pause as 0xA011, 0xA012 and 0xA013.
        /// </summary>
        PlayControlEventStop,
        PlayControlEventGoto,
        PlayControlEventCountableGoto,
        PlayControlEventCustom = 0xA020,
        PlayControlEventConditionGoto = 0xA030,  // Conditioner
        PlayControlEventLabel = 0xA040,
        PlayControlEventSendMessage = 0xA050,
        PlayControlEventTouchScreenGoto = 0xA060,
        /// <summary>
        /// Takes the value 0xA061, one past TouchScreenGoto.
        /// </summary>
        PlayControlEventDisableTouchScreenGoto,
    }

    public enum AnimStageEventType
    {
        StageEventNone = 0x1000,
        StageEventCustom = 0x1010,
    }

    public enum AnimUIEventType
    {
        UIEventNone = 0x9000,
        UIEventSubtitle = 0x9010,
        UIEventShowUI = 0x9020,
        UIEventHideUI,
        UIEventScreenFade = 0x9030,
        UIEventShowLetterBox = 0x9040,
        UIEventHideLetterBox,
        UIEventCustom = 0x9050,
    }

    public enum AnimCameraEventType
    {
        CameraEventNone = 0x6000,
        CameraEventEnable = 0x6010,
        CameraEventDisable,
        CameraEventAttach = 0x6020,
        CameraEventDetach,
        CameraEventCustom = 0x6030,
    }

    /// <summary>
    /// Unlike the other enums here it has no explicit values: None is 0, DarkenScene is 1 and
    /// ResetDarkenScene is 2.
    /// </summary>
    public enum AnimCameraCustomEventType
    {
        None,
        DarkenScene,
        ResetDarkenScene,
    }

    public enum AnimCharacterEventType : int
    {
        CharacterEventNone = 0x2000,
        CharacterEventShow = 0x2010,
        CharacterEventHide,
        CharacterEventMoveStatus = 0x2020,
        CharacterEventPlayBuiltinAction = 0x2030,
        CharacterEventPlayCustomAction,
        /// <summary>
        /// Follows PlayCustomAction, so its value is 0x2032.
        /// </summary>
        CharacterEventPlayQueuedAction,
        CharacterEventPlay3DSound = 0x2040,
        CharacterEventStop3DSound,
        CharacterEventChangeModel = 0x2050,
        CharacterEventSuicide = 0x2060,
        CharacterEventTalk = 0x2070,
        CharacterEventEnableTransControl = 0x2080,
        CharacterEventDisableTransControl,
        CharacterEventShowShadow = 0x2090,
        CharacterEventHideShadow,
        CharacterEventShowWeapon = 0x20A0,
        CharacterEventHideWeapon,
        CharacterEventAttach = 0x20B0,
        CharacterEventDetach,
        CharacterEventRelease = 0x20C0,
        CharacterEventCustom = 0x20D0,
    }

    public enum AnimExternalResourceEventType : int
    {
        ExternalResourceEventNone = 0x5000,
        ExternalResourceEventShow = 0x5010,
        ExternalResourceEventHide,
        ExternalResourceEventAttach = 0x5020,
        ExternalResourceEventDetach,
        ExternalResourceEventPlay3DSound = 0x5030,
        ExternalResourceEventStop3DSound,
        ExternalResourceEventPlayAction = 0x5040,
        ExternalResourceEventPlayQueuedAction,
        /// <summary>
        /// Set explicitly to 0x5051 rather than starting its group at 0x5050.
        /// </summary>
        ExternalResourceEventPlayParticles = 0x5051,
        ExternalResourceEventCustom = 0x5060,
        ExternalResourceEventShowShadow = 0x5070,
        ExternalResourceEventHideShadow,
    }

    public enum AnimGadgetEventType : int
    {
        GadgetEventChangeNone = 0x7000,
        GadgetEventShow = 0x7010,
        GadgetEventHide,
        GadgetEventChangeStatus = 0x7020,
        GadgetEventCustom = 0x7030,
    }

    public enum AnimMovieEventType : int
    {
        MovieEventNone = 0xE000,
        MovieEventPlay = 0xE010,
        MovieEventClose = 0xE020,
        /// <summary>
        /// Pause follows Close as 0xE021, while Resume starts its own group at 0xE030.
        /// </summary>
        MovieEventPause,
        MovieEventResume = 0xE030,
        MovieEventSeek = 0xE040,
    }
}
