#region Definitions.cs
/// <summary>
/// Bit flags. AK_CallbackBits (0xFFFFF) covers the low 20 bits, so the values from 0x100000 up lie
/// outside it. AK_MusicSyncAll 0x7F00 spans bits 8 to 14. AK_AudioInterruption 0x22000000 contains
/// the AK_Monitoring bit 0x20000000, so a test for AK_Monitoring also matches it.
/// </summary>
public enum AkUnsupportedCallbackType : int
{
    AK_SpeakerVolumeMatrix	        = 1 << 4,   ///< Bus callback flag: Speaker matrix mixing coefficients.
    AK_MusicSyncAll                 = 0x7F00,   ///< Music callback flag: Use this to receive all music notifications.
    AK_CallbackBits                 = 0xFFFFF,  ///< Bitmask for all callback types.
    AK_EnableGetSourcePlayPosition  = 0x100000, ///< Obsolete: does nothing.
    AK_EnableGetMusicPlayPosition   = 0x200000, ///< Obsolete: does nothing.
    AK_EnableGetSourceStreamBuffering = 0x400000,   ///< Obsolete: does nothing.
    AK_Monitoring	                = 0x20000000,	///< Monitoring message.
    AK_Bank				            = 0x40000000,	///< Soundbank callback flag.
    AK_AudioInterruption			= 0x22000000
}

#endregion

#region CAkUnitySoundEngine.cs
public enum AkBankContent
{
    AkBankContent_StructureOnly = 0,    ///< The bank contains only structure data.
    AkBankContent_All           = 1,    ///< The bank contains both structure data and media (sounds, gestures, etc).
};

/// <summary>
/// AkMalloc and AkAllocMask share value 1, so Enum.ToString may give either name for 1. Masking
/// isolates parts, e.g. AkMalloc | AkFixedSizeBlocksMode == 9, and 9 &amp; AkBlockMgmtMask == 8.
/// </summary>
public enum AkMemPoolAttributes
{
    AkNoAlloc				    = 0,        ///< No allocation is necessary
    AkMalloc					= 1,        ///< use platform allocation
    AkAllocMask					= 1,		///< Allocation policy mask

    AkFixedSizeBlocksMode		= 1 << 3,	///< Fixed size block allocator
    AkBlockMgmtMask				= AkFixedSizeBlocksMode,	///< Block management mask
};

#endregion

#region AkCallback.cs
public enum AkAudioAPI
{
    AkAPI_Default               = 1 << 0,	///< Cross platform API only.
    AkAPI_Dummy                 = 1 << 2,   ///< Use all API's except file, null binding.    
}

/// <summary>
/// All output values stay below AkOutput_NumOutputs (32), e.g. AkOutput_Main is 16.
/// </summary>
public enum AkAudioOutputType
{
    AkOutput_Dummy = 1 << 2,            ///< No sound output.
    AkOutput_MergeToMain = 1 << 3,      ///< Merge to main output.
    AkOutput_Main = 1 << 4,             ///< Output to main output.
    AkOutput_NumOutputs = 1 << 5,       ///< Comparing as int with this returns if fits or not in output identifier.
};

public enum AkBusType
{
    AkBusType_Master = 1 << 0,  ///< Master bus.
    AkBusType_Primary = 1 << 1  ///< Output path.
};

/// <summary>
/// Flags combine, e.g. Peak | RMS == 5. Without [Flags], ToString on 5 prints "5".
/// </summary>
public enum AkMeteringFlags
{
    AK_NoMetering = 0,										///< No metering at all.
    AK_EnableBusMeter_Peak = 1,								///< Enable Peak metering for that bus.
    AK_EnableBusMeter_TruePeak = 2,							///< Enable True peak metering for that bus.
    AK_EnableBusMeter_RMS = 4,								///< Enable RMS metering for that bus.
    AK_EnableBusMeter_KPower = 16,							///< Enable K-Weighted Power metering for that bus.
};

public enum AkChannelOrdering
{
    ChannelOrdering_Standard = 0,		///< Traditional ordering (FL,FR,FC,LFE,Ls,Rs,Lb,Rb)
    ChannelOrdering_RunTime = 1,		///< Plugin specified ordering
};
#endregion

#region AnimationCenter.cs
/// <summary>
/// Implicit values 0, 1, 2; the last member's value equals the count of the ones before it, so new
/// modes go above it.
/// </summary>
public enum MultiPositionTypeLabel
{
    Simple_Mode,            ///< Normal usage, single position (Default value for all objects).
    Large_Mode,             ///< Large object used to play looping sound at multiple positions (use MultiPosition), starting and finishing with a SetPosition command.
    MultiPosition_Mode,        ///< HAVE TO BE LAST VALUE, used to count number of value only.
}
#endregion

#region UniWebView.cs
/// <summary>
/// Device orientation.
/// </summary>
public enum UniWebViewOrientation {
    /// <summary>
    /// Portrait (vertical) orientation.
    /// </summary>
    Portrait,

    /// <summary>
    /// LandScape (horizontal) orientation.
    /// </summary>
    LandScape
}

/// <summary>
/// The edge your transition animation begin to show. 
/// </summary>
public enum UniWebViewTransitionEdge {
    /// <summary>
    /// There will be no sliding animation when showing the web view.
    /// </summary>
    None,

    /// <summary>
    /// The web view will slide in from top of the screen.
    /// </summary>
    Top,

    /// <summary>
    /// The web view will slide in from left of the screen.
    /// </summary>
    Left,

    /// <summary>
    /// The web view will slide in from bottom of the screen.
    /// </summary>
    Bottom,

    /// <summary>
    /// The web view will slide in from right of the screen.
    /// </summary>
    Right
}
#endregion

#region MainView.cs
/// <summary> State of the multi-position setting system. </summary>
public enum MultiPositionType
{
    /// <summary>
    /// Implicit values 0, 1, 2.
    /// </summary>
    MultiPositionType_SingleSource,     ///< All positions will map to a single entry in the positions array (ie. { {1,1,1} }).
    MultiPositionType_MultiSources,     ///< Each position will map to a single entry in the positions array (ie. { {1,0,0}, {1,0,0}, ... }).
    MultiPositionType_MultiDirections   ///< Positions span a width. There should be two positions only.
};
#endregion

#region ExternAnimationAPI.cs
/// <summary> Type of preparation requested on a list of events. </summary>
public enum PreparationType
{
    /// <summary>
    /// Load is 0 and Unload is 1.
    /// </summary>
    Preparation_Load,			///< Load the required banks to play the referred content.
    Preparation_Unload			///< Unload the required banks to play the referred content.
};

/// <summary> Behavior of the “dynamic sequence” type playlist. </summary>
public enum DynamicSequenceType
{
    DynamicSequenceType_SampleAccurate,		///< Schedule consecutive playlist items with sample accuracy.
    DynamicSequenceType_NormalTransition,	///< Use the transition time to schedule playlist items.
};

/// <summary> Interpolation curve shape. </summary>
public enum AkCurveInterpolation
{
    /// <summary>
    /// Implicit values run 0 to 8 through Exp3. LastFadeCurve aliases Exp3 at 8, and Constant
    /// follows at 9, so fade curves are 0 through 8. Inserting before Exp3 shifts both the alias
    /// and Constant.
    /// </summary>
    AkCurveInterpolation_Log3,			///< Logarithm with basis 3
    AkCurveInterpolation_Sine,			///< Sine function
    AkCurveInterpolation_Log1,			///< Logarithm with basis 1.1 (MIDI -> -96.325dB conversion)
    AkCurveInterpolation_InvSCurve,		///< Inverted 's' curve (converges slowly towards ends)
    AkCurveInterpolation_Linear,		///< Linear
    AkCurveInterpolation_SCurve,		///< 's' curve (converges slowly towards the middle)
    AkCurveInterpolation_Exp1,			///< Exponent with basis 1.1 (MIDI -> -96.325dB conversion)
    AkCurveInterpolation_SineRecip,		///< Reciprocal of sine function
    AkCurveInterpolation_Exp3,			///< Exponent with basis 3
    AkCurveInterpolation_LastFadeCurve = AkCurveInterpolation_Exp3,			///< Last curve waveform used for a fade
    AkCurveInterpolation_Constant,		///< Constant. Always 1.  Note: We do not recommend using a curve of this type as a RTPC curve because it often leads to audible artifacts.
};
#endregion

#region WWise_Manager.cs
/// <summary> Wwise connection types. </summary>
public enum AkConnectionType
{
    /// <summary>
    /// Direct is 0, so it has no bit and HasFlag(ConnectionType_Direct) is always true; the sends
    /// are 1, 2 and 4.
    /// </summary>
    ConnectionType_Direct = 0,     ///< Sound was played directly to this bus.
    ConnectionType_GameDefSend = 1 << 0,    ///< Sent via game-defined send.
    ConnectionType_UserDefSend = 1 << 1,    ///< Sent via user-defined send.
    ConnectionType_CrossDeviceSend = 1 << 2  ///< Sent via game-defined cross device send.
};

/// <summary> Wwise node types. </summary>
public enum AkNodeType
{
    AkNodeType_Default = 0,	///< Action-only node. Not part of the mix graph. Triggering is stateless.
    AkNodeType_Bus = 1,		///< Bus or master bus. Part of the mix graph. Triggering is statefull per separate bus pipe.
};

/// <summary> Event callback results. </summary>
public enum ResponseState
{
    /// <summary>
    /// Implicit values 0 to 3.
    /// </summary>
    Begin,		///< Waapi event begin
    Success,	///< Waapi event success
    Fail,		///< Waapi event fail
    Cancel		///< no use, waapi event cancel 
}
#endregion

#region WwiseReportManager.cs
/// <summary> Log messages severity level. </summary>
public enum LogSeverity
{
    /// <summary>
    /// Implicit values 0 to 6 in the listed order, e.g. LogError is 5 and LogException 6.
    /// Reordering changes any numeric comparison of severities.
    /// </summary>
    Log,			///< The operation succeeded
    LogDebug,		///< Debug tips
    LogInfo,		///< Informational log
    LogWarning,		///< warning
    LogAssert,		///< assert
    LogError,		///< error, normally the log panel pops up
    LogException	///< Exception, normally the log panel pops up
}
#endregion

#region PlayWaapi.cs
/// <summary> Log messages level of verbosity. </summary>
public enum ErrorLevel
{
    /// <summary>
    /// ErrorLevel_All equals 1 | 2 == 3.
    /// </summary>
    ErrorLevel_Message = 1 << 0,	///< Standard message
    ErrorLevel_Error = 1 << 1,	///< Error
    ErrorLevel_All = ErrorLevel_Message | ErrorLevel_Error,	///< Standard message and error
}
#endregion

#region WwiseProjectInfo.cs
/// <summary> Mixtures of channel types. </summary>
public enum AkChannelConfigType
{
    AK_ChannelConfigType_Anonymous = 0,	///< No categories.
    AK_ChannelConfigType_Standard = 1,	///< The standard any-to-any model.
    AK_ChannelConfigType_Ambisonic = 2,		///< Ambisonic speaker configuration.
};

/// <summary> Action to be performed on the target in result of the execution of an action event. </summary>
public enum AkActionOnEventType
{
    /// <summary>
    /// Implicit values 0 to 4; reordering changes stored ints.
    /// </summary>
    AkActionOnEventType_Stop,					///< Stop the target
    AkActionOnEventType_Pause,					///< Pause the target
    AkActionOnEventType_Resume,					///< Resume the target
    AkActionOnEventType_Break,					///< Break out of decision tree
    AkActionOnEventType_ReleaseEnvelope,		///< Stop then release envelope
};

/// <summary> Group type enumerators. </summary>
public enum AkGroupType
{
    AkGroupType_Switch = 0,		///< Switch type identification..
    AkGroupType_State = 1,		///< State type identification.
};
#endregion

#region WwiseStateUserInterface.cs
/// <summary> Panner 3D type: Panner 2D type, or Multipositions panner 2D type enumerators. </summary>
public enum AkPannerType
{
    Ak2D = 0,
    Ak3D = 1,
};

/// <summary> 3D position source type: User-defined in Unity or Game-defined in Wwise.</summary>
public enum AkPositionSourceType    // mirror AkPositionProvider
{
    AkUserDef = 0,  ///< In Multi Position mode User define MUST be set.
    AkGameDef = 1   ///< In Multi Position mode Game define CAN be set.
};

/// <summary> 3D panning rule: Speakers or Headphones.</summary>
public enum AkPanningRule
{
    AkPanningRule_Speakers = 0,
    AkPanningRule_Headphones = 1,
};

/// <summary> A heterogeneous container of RTCP value types (primitive or gameObject specific).</summary>
public enum RTPCValue_type
{
    /// <summary>
    /// Implicit values 0 to 3.
    /// </summary>
    RTPCValue_Default,		///< Specifically set on a game object
    RTPCValue_Global,		///< Set outside of a game object
    RTPCValue_GameObject,	///< Fake state value used in the RTPC Manager
    RTPCValue_Unavailable,	///< Not set
};
#endregion

#region Other

public enum ColorCorrectionMode
{
    Simple = 0,
    Advanced = 1,
}

#endregion

#region Interface
// 用于标记Lua和C#交互时，C#类的数据传到Lua的接口
public interface ICustomLuaData
{
    /// <summary>
    /// L arrives as a raw IntPtr, so no managed check guards it; it is only as valid as the state
    /// the caller supplies.
    /// </summary>
    void Push(System.IntPtr L);
}

// 用于Lua和C#交互时，有属性、方法等的C#类以便Lua使用。
public interface ILuaWrap
{
    void Register();
}
#endregion
