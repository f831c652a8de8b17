// Stand-in for the ShareSDK share kit (a sharing service): a ShareContent only gathers the share
// parameters (one entry per setter, plus one set per platform); nothing is shared anywhere.
using System.Collections;
using LitJson;

public class ShareContent
{
	readonly Hashtable shareParams = new Hashtable();
	readonly Hashtable customizeShareParams = new Hashtable();

	public void SetTitle(string title) { shareParams["title"] = title; }
	public void SetText(string text) { shareParams["text"] = text; }
	public void SetUrl(string url) { shareParams["url"] = url; }
	public void SetImagePath(string imagePath) { shareParams["imagePath"] = imagePath; }
	public void SetImageUrl(string imageUrl) { shareParams["imageUrl"] = imageUrl; }
	public void SetShareType(int shareType) { shareParams["shareType"] = shareType; }
	public void SetTitleUrl(string titleUrl) { shareParams["titleUrl"] = titleUrl; }
	public void SetComment(string comment) { shareParams["comment"] = comment; }
	public void SetSite(string site) { shareParams["site"] = site; }
	public void SetSiteUrl(string siteUrl) { shareParams["siteUrl"] = siteUrl; }
	public void SetAddress(string address) { shareParams["address"] = address; }
	public void SetFilePath(string filePath) { shareParams["filePath"] = filePath; }
	public void SetMusicUrl(string musicUrl) { shareParams["musicUrl"] = musicUrl; }
	public void SetLatitude(string latitude) { shareParams["latitude"] = latitude; }
	public void SetLongitude(string longitude) { shareParams["longitude"] = longitude; }
	public void SetSource(string source) { shareParams["source"] = source; }
	public void SetAuthor(string author) { shareParams["author"] = author; }
	public void SetSafetyLevel(int safetyLevel) { shareParams["safetyLevel"] = safetyLevel; }
	public void SetContentType(int contentType) { shareParams["contentType"] = contentType; }
	public void SetHidden(int hidden) { shareParams["hidden"] = hidden; }
	public void SetIsPublic(bool isPublic) { shareParams["isPublic"] = isPublic; }
	public void SetIsFriend(bool isFriend) { shareParams["isFriend"] = isFriend; }
	public void SetIsFamily(bool isFamily) { shareParams["isFamily"] = isFamily; }
	public void SetFriendsOnly(bool friendsOnly) { shareParams["friendsOnly"] = friendsOnly; }
	public void SetGroupID(string groupID) { shareParams["groupID"] = groupID; }
	public void SetAudioPath(string audioPath) { shareParams["audioPath"] = audioPath; }
	public void SetVideoPath(string videoPath) { shareParams["videoPath"] = videoPath; }
	public void SetNotebook(string notebook) { shareParams["notebook"] = notebook; }
	public void SetTags(string tags) { shareParams["tags"] = tags; }
	public void SetObjectID(string objectID) { shareParams["objectID"] = objectID; }
	public void SetAlbumID(string albumID) { shareParams["albumID"] = albumID; }
	public void SetEmotionPath(string emotionPath) { shareParams["emotionPath"] = emotionPath; }
	public void SetExtInfoPath(string extInfoPath) { shareParams["extInfoPath"] = extInfoPath; }
	public void SetSourceFileExtension(string sourceFileExtension) { shareParams["sourceFileExtension"] = sourceFileExtension; }
	public void SetSourceFilePath(string sourceFilePath) { shareParams["sourceFilePath"] = sourceFilePath; }
	public void SetThumbImageUrl(string thumbImageUrl) { shareParams["thumbImageUrl"] = thumbImageUrl; }
	public void SetUrlDescription(string urlDescription) { shareParams["urlDescription"] = urlDescription; }
	public void SetBoard(string board) { shareParams["board"] = board; }
	public void SetMenuX(float menuX) { shareParams["menuX"] = menuX; }
	public void SetMenuY(float menuY) { shareParams["menuY"] = menuY; }
	public void SetVisibility(string visibility) { shareParams["visibility"] = visibility; }
	public void SetBlogName(string blogName) { shareParams["blogName"] = blogName; }
	public void SetRecipients(string recipients) { shareParams["recipients"] = recipients; }
	public void SetCCRecipients(string cCRecipients) { shareParams["cCRecipients"] = cCRecipients; }
	public void SetBCCRecipients(string bCCRecipients) { shareParams["bCCRecipients"] = bCCRecipients; }
	public void SetAttachmentPath(string attachmentPath) { shareParams["attachmentPath"] = attachmentPath; }
	public void SetDesc(string desc) { shareParams["desc"] = desc; }
	public void SetIsPrivateFromSource(bool isPrivateFromSource) { shareParams["isPrivateFromSource"] = isPrivateFromSource; }
	public void SetResolveFinalUrl(bool resolveFinalUrl) { shareParams["resolveFinalUrl"] = resolveFinalUrl; }
	public void SetFolderId(int folderId) { shareParams["folderId"] = folderId; }
	public void SetTweetID(string tweetID) { shareParams["tweetID"] = tweetID; }
	public void SetToUserID(string toUserID) { shareParams["toUserID"] = toUserID; }
	public void SetPermission(string permission) { shareParams["permission"] = permission; }
	public void SetEnableShare(bool enableShare) { shareParams["enableShare"] = enableShare; }
	public void SetImageWidth(float imageWidth) { shareParams["imageWidth"] = imageWidth; }
	public void SetImageHeight(float imageHeight) { shareParams["imageHeight"] = imageHeight; }
	public void SetAppButtonTitle(string appButtonTitle) { shareParams["appButtonTitle"] = appButtonTitle; }
	public void SetAndroidExecParam(Hashtable androidExecParam) { shareParams["androidExecParam"] = androidExecParam; }
	public void SetAndroidMarkParam(string androidMarkParam) { shareParams["androidMarkParam"] = androidMarkParam; }
	public void SetIphoneExecParam(Hashtable iphoneExecParam) { shareParams["iphoneExecParam"] = iphoneExecParam; }
	public void SetIphoneMarkParam(string iphoneMarkParam) { shareParams["iphoneMarkParam"] = iphoneMarkParam; }
	public void SetIpadExecParam(Hashtable ipadExecParam) { shareParams["ipadExecParam"] = ipadExecParam; }
	public void SetIpadMarkParam(string ipadMarkParam) { shareParams["ipadMarkParam"] = ipadMarkParam; }

	// Parameters that replace the common ones on one platform.
	public void SetShareContentCustomize(PlatformType platform, ShareContent content)
	{
		customizeShareParams[((int)platform).ToString()] = content.GetShareParams();
	}

	public Hashtable GetShareParams()
	{
		if (customizeShareParams.Count > 0)
			shareParams["customizeShareParams"] = customizeShareParams;
		return shareParams;
	}

	public string GetShareParamsStr()
	{
		return JsonMapper.ToJson(GetShareParams());
	}
}

public class ShareType
{
	public const int Photo = 1;
}

public enum PlatformType
{
	SinaWeibo = 1,
	WeChatMoments = 2,
	Facebook = 3,
	Twitter = 4,
	Line = 5,
}

// The share kit's scene object; with no kit behind it, it has nothing to do.
public class MBShareSDK : UnityEngine.MonoBehaviour
{
}
