/*
 * Holds one chat message with its sender's identity, hero appearance and display settings, plus a
 * per-item cache of layout heights that UI code fills and reads by tag. Create builds the local
 * player's outgoing message from the role, hero, item, settings, VIP and time services, returning
 * null when the role or main hero is missing. GetChatTextColorInt turns a bubble style's hex text
 * colour into the integer stored on the item.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	[Serializable]
    public class BaseChatItemData
	{
		public enum ChatContentType
		{
			Common0,
			TeamDungeon,
			FactionRestaurant2,
			FactionRestaurant3,
			CrystalTransprot4,
			FactionGamblingPackSent5,
			FactionGamblingJacktop6,
			FactionGamblingIncreasement7,
			FactionRestaurantInvite8,
			TeamDungeonThree,
			TeamDungeonRandom,
			WeddingSummon,
		}
		[NonSerialized]
		private const int PublicChatItemMinHeight = 84;
		[NonSerialized]
		private const int PublicChatBgPostionYOffset = 32;
		[NonSerialized]
		private const int PublicChatLabelBgHeightOffset = 24;
		public PlayerId playerId = default(PlayerId);
		public string rolename;
		public ChatChannel chatChannel;
		public byte chatLengthSeconds = 0;
		public string msg;
		/// <summary>
		/// Not carried through serialization, along with msgArgs, so a deserialized item has no
		/// content type or arguments restored from the stream.
		/// </summary>
		[NonSerialized]
		public ChatContentType contentType = ChatContentType.Common0;

		[NonSerialized]
		public List<string> msgArgs = null;

		public string _localedMsg;
		public bool hasDownloadFile = false;
		public bool isFileExisted = false;
		public string savedFilePath = null;
		public string url;
		public int vipLevel;
		public long receivedTime;


		public int HeroUpStarLevel = 0;
		public int HeroCfgId;
		public int HeroFaceId;
		public int HeroHairId;
		public int HeroHairColorId;

		public long ChatDataSentTime = 0;

		public int FeatureId;

		public int BubbleStyleId = 1;
		public Gender ChatGender = Gender.GENDERTYPE_NONE;
		public int ChatTextColor = -1;

		/// <summary>
		/// Only Normal items get padding and a floor: text 20 gives max(84, 76) = 84, text 40 gives
		/// 96; any other data type returns the text height unchanged.
		/// </summary>
		public virtual int CalculateHeight(int text_height)
		{
			int height = text_height;
			if (dataType == EChatDataType.Normal)
			{
				height = Math.Max(PublicChatItemMinHeight, 56 + height);
			}
			return height;
		}

		public override bool Equals(object obj)
		{
			if (obj == this) return true;
			BaseChatItemData data = obj as BaseChatItemData;
			// Two items count as the same message when player, data type and sent time match,
			// whatever their text.
			return data != null && playerId == data.playerId && DataType == data.DataType && ChatDataSentTime == data.ChatDataSentTime;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        [Obsolete]
		public long roleid
		{
			get
			{
				return playerId.roleId;
			}
			set
			{
				// Rebuilds the whole id from the new role id and the current server id, so the
				// server part is kept.
				playerId = new PlayerId(value, serverid);
			}
		}

		public int serverid
		{
			get
			{
				return playerId.serverId;
			}
			set
			{
				playerId.serverId = value;
			}
		}

		public string LocaledText
		{
			get
			{
				// Create stores non-Common0 messages here and leaves msg empty, so those texts are
				// reached through this property.
				if (!string.IsNullOrEmpty(_localedMsg)) return _localedMsg;
				else return msg;
			}
		}

		public bool HasDownloadFile
		{
			get
			{
				return !string.IsNullOrEmpty(url);
			}
		}

		public bool IsFileExisted
		{
			get
			{
				string savedPath = SavedFilePath;
				// True if the flag was set or a non-empty saved path exists on disk, so setting
				// the flag to false does not hide an existing file.
				return isFileExisted || (!string.IsNullOrEmpty(savedPath) && FileUtils.FileExists(savedPath));
			}
			set
			{
				isFileExisted = value;
			}
		}

		public string SavedFilePath
		{
			get
			{
				return savedFilePath;
			}
		}

		private EChatDataType dataType = EChatDataType.Normal;
		[NonSerialized]
		private Dictionary<EChatItemHeightTag, int> ItemHeightCache_ = new Dictionary<EChatItemHeightTag, int>();
		public EChatDataType DataType
		{
			get
			{
				return dataType;
			}
		}

		public void SetDataType(EChatDataType type)
		{
			dataType = type;
		}

		public void AddItemHeight(EChatItemHeightTag tag, int height)
		{
			ItemHeightCache_[tag] = height;
		}

		public int GetItemHeight(EChatItemHeightTag tag)
		{
			int height = 0;
			// A tag never stored reads as 0, so 0 also means "not cached yet".
			ItemHeightCache_.TryGetValue(tag, out height);
			return height;
		}

		public void RemoveItemHeights()
		{
			ItemHeightCache_.Clear();
		}

		/// <summary>
		/// Common0 text goes to msg; other content types put the text in _localedMsg and keep args.
		/// Both timestamps read Now separately.
		/// </summary>
		public static BaseChatItemData Create(ChatChannel channel, string message, ChatContentType type = ChatContentType.Common0, List<string> args = null)
		{
			DataRoleRun role = Bean<RoleMan>.Instance.GetRole();
			DataHero hero = Bean<HeroMan>.Instance.GetMain();
			if (role == null)
			{
				LogMan.Warning("BaseChatItemData.Create role is null. Channel = " + channel);
				return null;
			}
			if (hero == null)
			{
				LogMan.Warning("BaseChatItemData.Create hero is null. Channel = " + channel);
				return null;
			}

			int featureId = 0;
			// The role's featureId is an item uuid; featureId stays 0 when no such item is found.
			DataItem item = Bean<ItemMan>.Instance.GetItemByUuid(Singleton<DataRun>.Instance.role.featureId);
			if (item != null)
			{
				featureId = item.id;
			}


			DataChatSetting chat_settings = Bean<SettingsMan>.Instance.ChatSetting;
			// Without chat settings the bubble style falls back to 1 and gender to
			// GENDERTYPE_NONE.
			int bubbleStyleId = chat_settings != null ? chat_settings.BubbleStyleId : 1;

			int colorId = GetChatTextColorInt(bubbleStyleId);


			return new BaseChatItemData() {
				msg=type == ChatContentType.Common0 ? message:string.Empty,
				contentType = type,
				msgArgs = args,
				_localedMsg = type == ChatContentType.Common0 ? null : message,
				playerId = PlayerId.Self,
				rolename = role.name,
				vipLevel = Bean<VIPMan>.Instance.GetVIPLevelWithSetting(),
				chatChannel = channel,
				receivedTime = Bean<TimeMan>.Instance.Now,
				chatLengthSeconds = 0,
				HeroCfgId = hero != null ? hero.cfgId : 0,
				HeroFaceId = role.face_id,
				HeroHairId = role.hair_id,
				HeroHairColorId = role.hair_color_id,
				HeroUpStarLevel = hero.upStar,
				ChatDataSentTime = Bean<TimeMan>.Instance.Now,
				FeatureId = featureId,
				BubbleStyleId = bubbleStyleId,
				ChatGender = chat_settings != null ? chat_settings.gender : Gender.GENDERTYPE_NONE,
				ChatTextColor = colorId
			};
		}

		public static int GetChatTextColorInt(int bubble_id)
		{
			ConfChatBubbleStyle cSetting = Config.Get<ConfChatBubbleStyle>(bubble_id, true);
			int color = -1;
			// No config for the style gives -1.
			if (cSetting == null) return color;
			// A failed parse leaves color at 0.
			int.TryParse(cSetting.text_color, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out color);
			
			// Values of up to six hex digits get 0xFF appended as a low byte: "FF8800" becomes
			// 0xFF8800FF, and a failed parse (0) becomes 0xFF. Larger values are kept as parsed.
			if (color >= 0 && color <= 0xFFFFFF) {
				color = (color << 8) | 0xFF;
			}

			return color;
		}

		public TempList<object> GetHyperlinkData()
		{
			// Returns role id then server id as strings, in that order.
			var list = TempList<object>.Alloc();
			list.Add(playerId.roleId.ToString());
			list.Add(playerId.serverId.ToString());
			return list;
		}
	}
}
