#if (UNITY_EDITOR || UNITY_IPHONE || UNITY_ANDROID || NETCOREAPP) && !UNITY_STANDALONE

using System;
using System.Collections.Generic;
using System.IO;
using CALTAVIA.Unity;
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Unity
{
public class SpeechMan : Bean<SpeechMan>
{
    enum PlayState  { Waiting, Playing, }
    enum RecordState { None, Listening, Compressing, Uploading, Uploaded, }
    enum LoadingState { Waiting, Loading, Loaded }

    public FFAction<bool, string,string, string> OnSpeechSuccess;
    public FFAction OnSpeechFailed;
    public FFAction<bool, string> OnSpeechRecognizerFinish;

    string recognizerRes = null;
    bool isRoleLoginSuccess = false;

    bool hasInitStartTimeTag = false;
    string startTimeTag;
    string StartTimeTag
    {
        get
        {
            if(!hasInitStartTimeTag)
            {
                startTimeTag = Bean<TimeMan>.Instance.Now.ToString();
            }
            hasInitStartTimeTag = true;
            return startTimeTag;
        }
    }
    Dictionary<PlayerId, int> cachedCurrentIndex;
    PlayState curPlayState = PlayState.Waiting;
    RecordState curRecordState = RecordState.None;
    LoadingState loadingState = LoadingState.Waiting;
    SpeechMonoCaller speechMonoCaller;

    string curSpeechFileName = "";

    Queue<BaseChatItemData> autoPlayQueue;
    Queue<BaseChatItemData> loadingQueue;
    BaseChatItemData curDownloadingItem;
    BaseChatItemData nextPlayItem;
    long NextActiveBgmTime_;

    public override void OnInit()
    {
        base.OnInit();
        //hook UserMan
        Bean<UserMan>.Instance.OnRoleLoginSuccess += OnRoleLoginSuccess;

        GameObject go = new GameObject("SpeechEngineCallback");
        speechMonoCaller = go.AddComponent<SpeechMonoCaller>();
        cachedCurrentIndex = new Dictionary<PlayerId, int>();

        autoPlayQueue = new Queue<BaseChatItemData>();
        loadingQueue = new Queue<BaseChatItemData>();
        NextActiveBgmTime_ = Int64.MaxValue;
    }

    public void TryAddAutoPlaySpeech(BaseChatItemData data)
    {
        if(data == null) return;

        bool canPlay = Bean<SettingsMan>.Instance.ChatSetting.CheckCanAutoPlay(data.chatChannel)
                    && Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;

        LogMan.Info("<color=#00ffff>TryAddAutoPlaySpeech: can auto = {0}, is file existed = {3}, save path = {2}, url = {1}</color>"
                    , canPlay
                    , data != null ? data.url : "<null>"
                    , data != null ? data.SavedFilePath : "<null>"
                    , data != null && data.IsFileExisted
                    );

        if(!canPlay) return;

        if(string.IsNullOrEmpty(data.url))
        {
            LogMan.Info("<color=#FFFF00>TryAddAutoPlaySpeech: string.IsNullOrEmpty(data.url)</color>");
            return;
        }

        if(data.HasDownloadFile && data.IsFileExisted)
        {
            PlaySpeech(data);
        }
        else
        {
            loadingQueue.Enqueue(data);
            TryDownload();
        }
    }

    private void MuteBgm(bool mute)
    {
        if(!Bean<SettingsMan>.Instance.MusicEnabled) return;

        Unique.Audio.AudioEngine.MuteBgm(mute);
    }

    public void ForcePlay(BaseChatItemData data)
    {
        if(data == null || string.IsNullOrEmpty(data.url))
        {
            LogMan.Info("ForcePlay: data or url is null.");
            return;
        }

        if(curRecordState != RecordState.None)
        {
            LogMan.Info("<color=#FFFF00>ForcePlay: recordState = {0}</color>", curRecordState);
            string content = Locale.L("ui.chat.speech.too.much.operation");
            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(content);
            StopSpeech();
            return;
        }

        TryStopPlay();
        autoPlayQueue.Clear();
        loadingQueue.Clear();

        LogMan.Info("ForcePlay: url = {0}, has downloaded file = {1}, is file existed = {2}", data.url, data.hasDownloadFile, data.IsFileExisted);

        if(!data.HasDownloadFile || !data.IsFileExisted)
        {
            loadingQueue.Enqueue(data);
            TryDownload();
            nextPlayItem = data;
        }
        else
        {
            PlaySpeech(data);
            nextPlayItem = null;
        }
    }

    public void TryStopPlay()
    {
        StopPlay();
    }

    public void StartSpeech(bool isPublic, PlayerId target)
    {
        LogMan.Log("StartSpeech: isPublic = {0}, target = {1}", isPublic, target.ToSimpleString());

        speechIsPublic = isPublic;

        TryStopPlay();

        if(curRecordState != RecordState.None)
        {
            LogMan.Info("<color=#FFFF00>StartSpeech: isPublic = {0}, recordState = {1}</color>", isPublic, curRecordState);
            string content = Locale.L("ui.chat.speech.too.much.operation");
            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(content);
            StopSpeech();
            return;
        }

        string fileName = GetFileWholeNamee( isPublic, target, PlayerId.Self);
        if (string.IsNullOrEmpty(fileName))
        {
            LogMan.Info("StartSpeech: fileName is null. isPublic = {0}, target = {1}, roleId = {2}", isPublic, target.ToSimpleString(), Bean<RoleMan>.Instance.RoleId);
            return;
        }

        curSpeechFileName = fileName;
        curRecordState = RecordState.Listening;
        recognizerRes = String.Empty;

        SpeechEngine.StartListen(fileName);
        MuteBgm(true);
    }

    public void StopSpeech()
    {
        if(curRecordState == RecordState.None) return;

        if (curRecordState != RecordState.Listening)
        {
            LogMan.Info("<color=#FFFF00>StopSpeech: record state = {0}</color>", curRecordState);
        }
        else
        {
            SpeechEngine.StopListen();
            MuteBgm(false);
            curRecordState = RecordState.None;
        }
    }

    public void StopRecordingAndVoicePlaying()
    {
        StopSpeech();
        TryStopPlay();
    }
    
    void OnRoleLoginSuccess(NetRoleData data)
    {
        isRoleLoginSuccess = true;
        string rootDirPath = GameSaveLoader.GetRootPathAtLocal(GameSaveType.ChatRecord);
        var roleId = Bean<RoleMan>.Instance.RoleId.ToString();
        SpeechEngine.InitArc(roleId, rootDirPath);
    }

    public void OnRecognizerFinish(string value)
    {
        recognizerRes = value;

        curRecordState = RecordState.Compressing;
    }

    public void OnCompressFileFinish()
    {
        speechMonoCaller.UploadVoiceFile(curSpeechFileName);

        curRecordState = RecordState.Uploading;
    }

    public void OnPlayAudioAutoStop()
    {
        curPlayState = PlayState.Waiting;
        MuteBgm(false);
        NextActiveBgmTime_ = Int64.MaxValue;
        LogMan.Info("<color=#ff00ff>OnPlayAudioAutoStop:</color>");
    }

    public void OnFileUploaded()
    {
        curRecordState = RecordState.Uploaded;
    }

    public void OnFileDownloaded()
    {
        loadingState = LoadingState.Loaded;
    }

    public void OnListenerError(string value)
    {
        Singleton<VirtualUIMan>.Instance.ShowErrorMessage(value);
        curRecordState = RecordState.None;
    }
    
    public void Update()
    {
        if (!isRoleLoginSuccess) return;

        UpdateRecordState();
        UpdateLoadingState();
    }

    void PlaySpeech(BaseChatItemData data)
    {
        string filepath = data.SavedFilePath;
        if (curRecordState != RecordState.None)
        {
            LogMan.Warning("PlaySpeech: recordState = {0}", curRecordState);
            return;
        }
        if (curPlayState != PlayState.Waiting)
        {
            LogMan.Warning("PlaySpeech: playState = {0}", curPlayState);
            return;
        }
        if (!FileUtils.FileExists(filepath))
        {
            LogMan.Warning("PlaySpeech: filepath = {0}, not found", filepath);
            return;
        }
        MuteBgm(true);

        curPlayState = PlayState.Playing;
        LogMan.Info("<color=#FFFF00>PlaySpeech: play voice, filepath = {0}</color>", filepath);
        SpeechEngine.StartPlaySpeech(filepath);

        NextActiveBgmTime_ = (Bean<TimeMan>.Instance.ServerUtcNow + data.chatLengthSeconds);
    }

    void StopPlay()
    {
        if(curPlayState == PlayState.Waiting) return;

        curPlayState = PlayState.Waiting;

        SpeechEngine.StopPlaySpeech();
        MuteBgm(false);

        NextActiveBgmTime_ = Int64.MaxValue;
    }

    void UpdateRecordState()
    {
        switch(curRecordState)
        {
        case RecordState.Uploaded:
            LogMan.Info("<color=#00ffff>UpdateRecordState: Uploaded. is complete = {0}</color>", speechMonoCaller.IsUploadComplete);
            if(speechMonoCaller.IsUploadComplete)
            {
                string newUrl = speechMonoCaller.UploadUrlRes;
                
                if(!Unique.ExtendedString.IsNullOrEmpty(newUrl))
                {
                    if(OnSpeechSuccess != null)
                    {

                        if(recognizerRes == null) recognizerRes = String.Empty;
                        OnSpeechSuccess.Invoke(speechIsPublic, recognizerRes, newUrl, curSpeechFileName);
                    }
                }
                else
                {
                    if(OnSpeechFailed != null)
                    {
                        OnSpeechFailed.Invoke();
                    }
                }
            }
            curRecordState = RecordState.None;
            break;
        }
    }

    private string GetSpeechFileName(PlayerId playerId)
    {
        if(playerId.roleId <= 0)
        {
            LogMan.Info("playerId = {0}, GetSpeechFileName invalid!",playerId);
            return null;
        }
        var dateTag = StartTimeTag;
        string fileName = string.Format("{0}_{1}_{2}.dat",dateTag,playerId.ToSimpleString(),GetCurrentSaveFileIndex(playerId));
        return fileName;
    }

    private string GetFileWholeNamee(bool isPublic, PlayerId playerId, PlayerId sendPlayerId)
    {
        var path= ChatMan.GetChatFileFolder( isPublic,false,playerId);
        if (string.IsNullOrEmpty(path))
        {
            LogMan.Info("playerId = {0}, isPublic = {1}", playerId.ToSimpleString(), isPublic);
            return null;
        }

        var fileName = GetSpeechFileName(sendPlayerId);
        if(string.IsNullOrEmpty(fileName))
        {
            LogMan.Info("GetSpeechFileName(sendUUID) is null or empty id is {0} ", sendPlayerId.ToSimpleString());
            return null;
        }

        FileUtils.CreateDirectoryIfNeed(path);

        fileName = Path.Combine(path, fileName);
        return fileName;
    }

    int GetCurrentSaveFileIndex(PlayerId playerId)
    {
        int index;
        if (cachedCurrentIndex.ContainsKey(playerId))
        {
            index = cachedCurrentIndex[playerId];
            ++index;
            cachedCurrentIndex[playerId] = index;
        }
        else
        {
            index = 1;
            cachedCurrentIndex.Add(playerId, index);
        }
        return index;
    }

    void TryDownload()
    {
        if(loadingState != LoadingState.Waiting || loadingQueue.Count <= 0) return;

        var data = loadingQueue.Dequeue();
        DownloadVoiceFile(data);
    }

    void UpdateLoadingState()
    {
        switch(loadingState)
        {
        case LoadingState.Loaded:
            if(speechMonoCaller.IsDownloadComplete)
            {
                LogMan.Info("<color=#00ffff>: DownloadComplete</color>");
                UpdateCurLoadingItem();
                if(nextPlayItem == null || nextPlayItem == curDownloadingItem)
                {
                    nextPlayItem = null;
                    OnLoadVoiceFileComplete(curDownloadingItem);
                }
                loadingState = LoadingState.Waiting;
                TryDownload();
            }
            else if(speechMonoCaller.IsDownloadFailed)
            {
                LogMan.Info("<color=#00ffff>: DownloadFailed</color>");
                loadingState = LoadingState.Waiting;
                if(nextPlayItem == curDownloadingItem)
                {
                    nextPlayItem = null;
                    curDownloadingItem = null;
                }
                TryDownload();
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui_chat_voice_download_file_failed"));
            }
            break;
        }
    }

    void UpdateCurLoadingItem()
    {
        if(curDownloadingItem != null)
        {
            curDownloadingItem.IsFileExisted = true;
        }
    }

    void DownloadVoiceFile(BaseChatItemData data)
    {
        if(data == null) return;
        curDownloadingItem = data;
        bool isPublic = data.chatChannel != ChatChannel.PRIVATE;
        var fileName = GetFileWholeNamee( isPublic,data.playerId, data.playerId);

        curDownloadingItem.savedFilePath = fileName;

        speechMonoCaller.DownloadVoiceFile(data.url, fileName);
        loadingState = speechMonoCaller.IsDownloadFailed ? LoadingState.Loaded : LoadingState.Loading;
    }

    void OnLoadVoiceFileComplete(BaseChatItemData data)
    {
        if(data == null) return;

        bool canByRecordState = curRecordState == RecordState.None;
        bool canByPlayState = curPlayState == PlayState.Waiting;
        bool canPlay = canByRecordState && canByPlayState;

        LogMan.Info("<color=#00ffff>OnLoadVoiceFileComplete: record state = {0}, play state = {1}, can play = {2}</color>"
                    , curRecordState, curPlayState, canPlay
                    );

        if(!canPlay) return;

        PlaySpeech(data);
    }

    bool speechIsPublic;
}

public class SpeechMonoCaller : MonoBehaviour
{
    public void UnityLog(string s)
    {
        LogMan.Info(s);
    }

    public void OnRecognizerFinish(string s)
    {
        Bean<SpeechMan>.Instance.OnRecognizerFinish(s);
    }

    public void OnCompressFileFinish(string s)
    {
        LogMan.Info("OnCompressFileFinish: success: {0}", s);
        Bean<SpeechMan>.Instance.OnCompressFileFinish();
    }

    public void PlatformCalledPlayAudioStopFinsih(string s)
    {
        Bean<SpeechMan>.Instance.OnPlayAudioAutoStop();
    }

    public void PlatformCalledPlayAudioAutoStop(string s)
    {
        Bean<SpeechMan>.Instance.OnPlayAudioAutoStop();
    }

    public void OnStartSpeech(string s)
    {

    }

    public void OnSpeechError(string s)
    {
        Bean<SpeechMan>.Instance.OnListenerError(s);
    }

    public void OnArcCallConnected()
    {
        LogMan.Info("<color=#FFFF000>OnArcCallConnected</color>");

    }

    public void OnArcCallDisconnected()
    {
        LogMan.Info("<color=#FFFF000>OnArcCallDisconnected</color>");

    }

    public void OnArcCallStatusUpdate()
    {
        LogMan.Info("<color=#00FFFF>OnArcCallStatusUpdate</color>");

    }

    public void OnArcRegister()
    {
        LogMan.Info("<color=#00FFFF>OnArcRegister</color>");

    }

    public void OnArcError()
    {
        LogMan.Info("<color=#FFFF000>OnArcError</color>");

    }

    public void OnAudioFileUploadSuccess(string s)
    {
        string[] ret = s.Split(new char[] { '|' });
        if(ret.Length < 2)
        {
            LogMan.Warning("OnAudioFileUploadSuccess: callback parameter is not valid");
            return;
        }

        string audioUrl = ret[0];
        string filepath = ret[1];
        LogMan.Info("<color=#00FFFF>OnAudioFileUploadSuccess: url = {0}, filepath = {1}</color>", audioUrl, filepath);

        uploadUrlRes = audioUrl;
        isUploadComplete = true;

        Bean<SpeechMan>.Instance.OnFileUploaded();
    }

    public void OnAudioFileUploadFailure(string s)
    {
        LogMan.Info("<color=#FFFF000>OnAudioFileUploadFailure: filepath|error_name = {0}", s);
        string[] ret = s.Split(new char[] { '|' });
        if(ret.Length < 2)
        {
            LogMan.Warning("OnAudioFileUploadFailure: callback parameter is not valid");
            return;
        }

        string filepath = ret[0];
        string error = ret[1];

        uploadUrlRes = null;
        isUploadComplete = true;

        Bean<SpeechMan>.Instance.OnFileUploaded();

        ShowNetworkFailedMessage();
    }

    public void OnAudioFileDownloadSuccess(string s)
    {
        LogMan.Info("<color=#00FFFF>OnAudioFileDownloadSuccess: url|filepath = {0}</color>", s);
        
        downloadVoiceFileRet = EVoiceFileDownloadRet.LoadComplete;
        Bean<SpeechMan>.Instance.OnFileDownloaded();
    }

    public void OnAudioFileDownloadFailure(string s)
    {
        LogMan.Info("<color=#FFFF000>OnAudioFileDownloadFailure: url|filepath|error_name|message = {0}", s);

        downloadVoiceFileRet = EVoiceFileDownloadRet.LoadFailed;
        Bean<SpeechMan>.Instance.OnFileDownloaded();
        ShowNetworkFailedMessage();
    }

    private void ShowNetworkFailedMessage()
    {
        string content = Locale.L("ui.chat.speech.voice.network.failed");
        if(string.IsNullOrEmpty(content)) return;
        Singleton<VirtualUIMan>.Instance.ShowErrorMessage(content);
    }

    private void Update()
    {
        Bean<SpeechMan>.Instance.Update();
    }

    bool isUploadComplete = false;
    string uploadUrlRes = null;

    public bool IsUploadComplete { get { return isUploadComplete; } }
    public bool IsDownloadComplete { get { return downloadVoiceFileRet == EVoiceFileDownloadRet.LoadComplete; } }
    public bool IsDownloadFailed { get { return downloadVoiceFileRet == EVoiceFileDownloadRet.LoadFailed; } }
    public string UploadUrlRes { get { return uploadUrlRes; } }

    public enum EVoiceFileDownloadRet
    {
        None,
        LoadComplete,
        LoadFailed,
    }
    EVoiceFileDownloadRet downloadVoiceFileRet = EVoiceFileDownloadRet.None;

    public class VoiceUploadData
    {
        public byte[] postHeaderBytes;
        public byte[] boundaryBytes;
        public byte[] content;

        public int Length
        {
            get
            {
                return postHeaderBytes.Length + boundaryBytes.Length + content.Length;
            }
        }
    }

    public struct VoiceFileUploadResJsonObject
    {
        public int retCode;
        public string url;
    }

    public const string SpeechServerUploadFunctionName = "upload";
    
    string uploadFilePath;
    string downloadFileUrl;
    string downloadFileSavePath;

    public void UploadVoiceFile(string filepath)
    {
        uploadFilePath = filepath;
        ResetUploadState();

        if(!CheckUploadParameter())
        {
            isUploadComplete = true;
            uploadUrlRes = null;
            return;
        }

        SpeechEngine.UploadVoiceFile(filepath);
    }

    public void DownloadVoiceFile(string url, string savePath)
    {
        downloadFileUrl = url;
        downloadFileSavePath = savePath;
        ResetDownloadState();

        if(!CheckDownloadParameter())
        {
            downloadVoiceFileRet = EVoiceFileDownloadRet.LoadFailed;
            return;
        }

        LogMan.Info("DownloadVoicefile: url = {0}, savePath {1}", url, savePath);
        SpeechEngine.DownloadVoiceFile(url, savePath);
    }

    void ResetUploadState()
    {
        isUploadComplete = false;
        uploadUrlRes = null;
    }

    void ResetDownloadState()
    {
        downloadVoiceFileRet = EVoiceFileDownloadRet.None;
    }

    bool CheckUploadParameter()
    {
        if(string.IsNullOrEmpty(uploadFilePath))
        {
            LogMan.Info("CheckUploadParameter: uploadFilePath is null");
            return false;
        }
        return true;
    }

    bool CheckDownloadParameter()
    {
        if(string.IsNullOrEmpty(downloadFileUrl))
        {
            LogMan.Info("CheckDownloadParameter: downloadFileUrl is null");
            return false;
        }
        else if(string.IsNullOrEmpty(downloadFileSavePath))
        {
            LogMan.Info("CheckDownloadParameter: downloadFileSavePath is null");
            return false;
        }

        return true;
    }
}
}
#endif
