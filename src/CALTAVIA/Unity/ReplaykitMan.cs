/*
 * Exposes ReplayKit recording and broadcasting controls through ReplaykitMan. No method keeps
 * state or reads its arguments, so every result is fixed: support checks return false, action
 * methods return NON_IOS_TRUE_VALUE, and state queries return true.
 */
namespace CALTAVIA.Unity
{
internal class ReplaykitExternInterface
{
};



public class ReplaykitMan : Bean<ReplaykitMan>
{
    /// <summary>
    /// Every int-returning method returns this value regardless of call order, so callers always
    /// get 9999.
    /// </summary>
    private const int NON_IOS_TRUE_VALUE = 9999;

    /**************************** [1] replaykit录屏相关 ***********************/

    /**
		当前系统是否支持replaykit录屏
	*/
    public bool IsSupportRelaykit()
    {
        // The iPhone branch does not return, so iPhone also falls through to the log and false.
        if(PlatformInfo.Platform == Platform.iPhone)
        {
        }
        LogMan.Info("android return");
        return false;
    }
    
    /**
		开始用replaykit录制
		microphoneEnabled 围绕开启与关闭mic麦克风而定
									true开启mic，false关闭mic
	*/
    public int StartReplaykitRecording(bool microphoneEnabled)
    {

        LogMan.Info("start replaykit");
       
        // microphoneEnabled is never read, so true and false give the same result.
        return NON_IOS_TRUE_VALUE;
    }
    
    /**
	* 结束录制
	*/
    public int StopReplaykitRecording()
    {
        LogMan.Info("stop replaykit");
      
        return NON_IOS_TRUE_VALUE;
    }
    
    /**
		预览录制效果
	*/
    public int DisplayReplaykitRecordingContent()
    {
        LogMan.Info("display record");
       
        return NON_IOS_TRUE_VALUE;
    }
    
    /**
		是否正在replaykit录制过程中
	*/
    public bool IsReplaykitRecording()
    {
       
        // Stays true even before any start call or after StopReplaykitRecording, since no
        // recording state is kept.
        return true;
    }

    /**************************** [2] replaykit直播相关 ***********************/
  
    /**
		当前系统是否支持replaykit直播
	*/
    public bool IsSupportReplaykitBroadcast()
    {
        if (PlatformInfo.Platform == Platform.iPhone)
        {
        }
        LogMan.Info("android return");
        return false;
    }

    /**
		开启直播
	*/
    public int StartReplaykitBroadcasting()
    {
        LogMan.Info("broadcasting start");
      
        return NON_IOS_TRUE_VALUE;
    }

    /**
		结束直播
	*/
    public int StopReplaykitBroadcasting()
    {
        LogMan.Info("broadcasting stop");
       
        return NON_IOS_TRUE_VALUE;
    }

    /**
		暂停直播
	*/
    public int PauseReplaykitBroadcasting()
    {
       
        return NON_IOS_TRUE_VALUE;
    }

    /**
		重新开始直播
	*/
    public int ResumeReplaykitBroadcasting()
    {
       
        return NON_IOS_TRUE_VALUE;
    }

    /**
		当前是否正在直播中
	*/
    public bool IsReplaykitBroadcasting()
    {
       
        // This and IsReplaykitBroadcastingPaused both return true, so a caller sees broadcasting
        // and paused at once.
        return true;
    }

    /**
		当前直播是否直播暂停中
	*/
    public bool IsReplaykitBroadcastingPaused()
    {
        
        return true;
    }
};

}
