/*
 * Converts server protocol objects into the client's data objects, and back for a few of them. It
 * also builds the localized text shown for chat messages and crystal-transport records. Most
 * methods are independent static conversions. Chat payloads are the exception: ToOctetsData writes
 * a fixed byte layout that ToBaseChatItemData reads back field by field, so the two must change
 * together. A few paths touch shared state: ListGFactionCrystalTransportCarrierTo rebuilds the
 * DataRun crystal-transport data, HeroMapper reuses one static hero array, and the task conversion
 * reuses a static id buffer. Pooled TempList results are owned by the caller, who must dispose
 * them.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
using CALTAVIA;

namespace CALTAVIA
{
	public static class NetDataUtil
	{
        /// <summary>
        /// Role type value that marks a robot opponent. ToDataArenaEnemyItem compares
        /// GSimpleRoleInfo.roletype with it before it substitutes a randomized level from
        /// GetFackLevel.
        /// </summary>
        private const int RobotType = 3;
        /// <summary>
        /// Half-width of the random offset GetFackLevel adds to the local role's level. Random.Next
        /// excludes its upper bound, so with 5 the offset drawn runs from -5 to 4.
        /// </summary>
        private const int FackLevelRange = 5;

        /// <summary>
        /// Packs the appearance fields of an existing chat item into the same byte payload as the
        /// seven-argument overload, so a resent or forwarded message carries its sender's hero,
        /// face, hair and feature values.
        /// </summary>
        public static Octets ToOctetsData(BaseChatItemData chatData)
        {

            return ToOctetsData(chatData.HeroCfgId, chatData.HeroFaceId, chatData.HeroHairId, chatData.HeroHairColorId, chatData.HeroUpStarLevel, chatData.chatLengthSeconds, chatData.FeatureId);
        }

        /// <summary>
        /// Reuses the chat payload layout for a faction badge. The badge id travels in the hair
        /// colour slot, the other appearance slots are -1, and length and feature are 0, so a
        /// reader gets the badge back as HeroHairColorId.
        /// </summary>
        public static Octets ToFactionBadgeOctetsData(int badge)
        {
            return ToOctetsData(-1, -1, -1, badge, -1, 0, 0);
        }

        /// <summary>
        /// Serializes a 45-byte chat payload whose field order must match the read order in
        /// ToBaseChatItemData exactly. Bubble style, gender and text colour come from the local
        /// chat settings, not from the arguments. The send time is the clock value at the moment of
        /// the call.
        /// </summary>
        public static Octets ToOctetsData(int heroId, int faceId, int hairId, int hairColorId, int heroUpStarLevel,
            byte chatSecond, int featureId)
        {
            DataChatSetting dataChatSetting = Bean<SettingsMan>.Instance.ChatSetting;
            // Without a chat settings object the payload falls back to bubble style 1 and gender
            // 0. The text colour is derived from whichever style was chosen, so colour and style
            // stay consistent.
            int bubbleStyleId = (null != dataChatSetting) ? dataChatSetting.BubbleStyleId : 1;
            int bubbleChatGender = (null != dataChatSetting) ? (int) dataChatSetting.gender : 0;
            int bubbleChatColor = BaseChatItemData.GetChatTextColorInt(bubbleStyleId);

            OctetsStream os;
            os= new OctetsStream();
            // The reader checks each field against its cumulative end offset in this layout, so a
            // new field has to be appended after the colour. Inserting one in the middle would
            // shift every later offset and break decoding.
            os.marshal(chatSecond);             // length: 1
            os.marshal(heroId);                 // length: 4
            os.marshal(faceId);                 // length: 4
            os.marshal(hairId);                 // length: 4
            os.marshal(hairColorId);            // length: 4
            os.marshal(heroUpStarLevel);        // length: 4
            os.marshal(Bean<TimeMan>.Instance.Now); // length: 8
            os.marshal(featureId);              // length: 4
            os.marshal(bubbleStyleId);          // length: 4
            os.marshal(bubbleChatGender);           // length : 4
            os.marshal(bubbleChatColor);   // length : 4
            //total length 45
            return os;

        }

        /// <summary>
        /// Keeps only the PublicChat entries of a mixed protocol list, in their original order, and
        /// converts them. Entries of any other protocol type are dropped without notice.
        /// </summary>
        public static List<BaseChatItemData> ToDataChatItemDataList(List<Protocol> protocols)
        {
            int length;
            int index;
            PublicChat d;
            List<BaseChatItemData> retList = null;
            // The pooled list is released when the using block ends, so the conversion must finish
            // inside it. ToDataChatItemDataList copies the entries into a fresh List first, so the
            // result outlives the pooled one.
            using (TempList<PublicChat> gs = TempList<PublicChat>.Alloc())
            {
                length = protocols.Count;
                for(index = 0; index < length; ++index)
                {
                    d = protocols[index] as PublicChat;
                    if(null == d)
                    {
                        continue;
                    }
                    gs.Add(d);
                }

                retList = ToDataChatItemDataList(gs);
            }
            return retList;
        }

        /// <summary>
        /// Converts each public chat in order through ToBaseChatItemData into a new ordinary List.
        /// A null source list gives an empty result.
        /// </summary>
        public static List<BaseChatItemData> ToDataChatItemDataList(IList<PublicChat> dataList)
        {
            return ToFirmDataList(dataList, ToBaseChatItemData);
        }
        /// <summary>
        /// Decodes the appearance and style payload written by ToOctetsData and resolves the text
        /// to show. When the message type has a matching locale format and the expected arguments,
        /// the text is rebuilt locally and also stored as the localized message. Otherwise the
        /// server's raw text is used.
        /// </summary>
        public static BaseChatItemData ToBaseChatItemData(PublicChat data)
        {
            // A missing payload becomes an empty stream, so every field below falls back to zero
            // instead of failing.
            OctetsStream os = (null == data.data) ? new OctetsStream(0) : new OctetsStream(data.data);
            // Each guard compares the stream size with the end offset of its field in the 45-byte
            // layout: 1, 5, 9, 13, 17, 21, 29, 33, 37, 41 and 45. A 29-byte payload, for example,
            // yields values through the send timestamp and zeros for feature, bubble style, gender
            // and colour.
            byte receivedLength = os.size() >= sizeof(byte) * 1 ? os.unmarshal_byte() : (byte)0;
            int heroId = os.size() >= sizeof(byte) + sizeof(int) * 1 ? os.unmarshal_int() : 0;
            int faceId = os.size() >= sizeof(byte) + sizeof(int) * 2 ? os.unmarshal_int() : 0;
            int hairId = os.size() >= sizeof(byte) + sizeof(int) * 3 ? os.unmarshal_int() : 0;
            int hairColorId = os.size() >= sizeof(byte) + sizeof(int) * 4 ? os.unmarshal_int() : 0;
            int upStarLevel = os.size() >= sizeof(byte) + sizeof(int) * 5 ? os.unmarshal_int() : 0;
            // The timestamp is eight bytes wide, so its end offset is 1 + 5 * 4 + 8 = 29. Every
            // later threshold adds four to that.
            long timeStamp = os.size() >= sizeof(byte) + sizeof(int) * 5 + sizeof(long) ? os.unmarshal_long() : 0;
            int featureId = os.size() >= sizeof(byte) + sizeof(int) * 6 + sizeof(long) ? os.unmarshal_int() : 0;

            int bubbleStyleId = os.size() >= sizeof(byte) + sizeof(int) * 7 + sizeof(long) ? os.unmarshal_int() : 0;
            int chatGender = os.size() >= (sizeof(byte) + sizeof(int) * 8 + sizeof(long)) ? os.unmarshal_int() : 0;
            int chatTextColor = os.size() >= (sizeof(byte) + sizeof(int) * 9 + sizeof(long)) ? os.unmarshal_int() : 0;

            bool needApplyLocale = false;
            string finalMsg = string.Empty;
            // Each localized case checks for an exact argument count, or at least four for the
            // wedding summon, before formatting. A count mismatch or a missing argument list falls
            // back to data.msg.
            switch ((BaseChatItemData.ChatContentType)data.msg_type)
            {
                // Both restaurant variants take one argument, which is inserted into the locale
                // format named by the restaurant config.
                case BaseChatItemData.ChatContentType.FactionRestaurant2:
                case BaseChatItemData.ChatContentType.FactionRestaurant3:
                    {
                        if (null != data.msg_args && 1 == data.msg_args.Count)
                        {
                            finalMsg = Locale.L(Config.factionrestaurantconst.locale, data.msg_args[0]);
                            needApplyLocale = true;
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // One argument goes into the special-colour locale format from the crystal
                // transport config.
                case BaseChatItemData.ChatContentType.CrystalTransprot4:
                    {
                        if (null != data.msg_args && 1 == data.msg_args.Count)
                        {
                            finalMsg = Locale.L(Config.crystaltransportconst.special_color_local, data.msg_args[0]);
                            needApplyLocale = true;
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // The arguments are the sender, the pack quality as an integer, and a third value.
                // The quality number is replaced by its display name from the gambling manager. A
                // non-numeric quality keeps the raw text.
                case BaseChatItemData.ChatContentType.FactionGamblingPackSent5:
                    {
                        int packQuality = 0;
                        if (null != data.msg_args && 3 == data.msg_args.Count && int.TryParse(data.msg_args[1], out packQuality))
                        {
                            needApplyLocale = true;
                            string qualityName = Bean<FactionGamblingMan>.Instance.GetPacketQualityName(packQuality);
                            finalMsg = Locale.L("ui.faction.gambling.text.send.packet.broadcast", data.msg_args[0], qualityName, data.msg_args[2]);
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // All four arguments pass straight into the jackpot broadcast format without
                // conversion.
                case BaseChatItemData.ChatContentType.FactionGamblingJacktop6:
                    {
                        if (null != data.msg_args && 4 == data.msg_args.Count)
                        {
                            needApplyLocale = true;
                            finalMsg = Locale.L("ui.faction.gambling.text.get.jacktop.broadcast", data.msg_args[0], data.msg_args[1], data.msg_args[2], data.msg_args[3]);
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // Takes six arguments. The third is the pack quality and is replaced by its name.
                // The inner break leaves the switch at once, with the raw text, when that argument
                // is not numeric.
                case BaseChatItemData.ChatContentType.FactionGamblingIncreasement7:
                    {
                        if (null != data.msg_args && 6 == data.msg_args.Count)
                        {
                            needApplyLocale = true;
                            int packQuality = 0;
                            if( ! int.TryParse(data.msg_args[2], out packQuality))
                            {
                                finalMsg = data.msg;
                                break;
                            }

                            string qualityName = Bean<FactionGamblingMan>.Instance.GetPacketQualityName(packQuality);

                            finalMsg = Locale.L("ui.faction.gambling.text.gambling.increment.broadcast", data.msg_args[0], data.msg_args[1], qualityName, data.msg_args[3], data.msg_args[4], data.msg_args[5]);
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // Two arguments, inserted unchanged into the faction invitation format.
                case BaseChatItemData.ChatContentType.FactionRestaurantInvite8:
                    {
                        if (null != data.msg_args && 2 == data.msg_args.Count)
                        {
                            needApplyLocale = true;
                            finalMsg = Locale.L("ui.faction.chat.invite", data.msg_args[0], data.msg_args[1]);
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // The second argument is itself a locale key and is localized before insertion.
                // The first, third and fourth arguments are inserted as sent.
                case BaseChatItemData.ChatContentType.TeamDungeon:
                    {
                        if (null != data.msg_args && 4 == data.msg_args.Count)
                        {
                            needApplyLocale = true;
                            finalMsg = Locale.L("ui_room_world_convene_duplicate", data.msg_args[0],
                            Locale.L(data.msg_args[1]),
                            data.msg_args[2],
                            data.msg_args[3]);
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // The fourth argument is parsed as a hero element number and shown as that
                // element's name. If it does not parse, the raw text is used instead.
                case BaseChatItemData.ChatContentType.TeamDungeonRandom:
                    {
                        if (null != data.msg_args && 4 == data.msg_args.Count)
                        {
                            int heroElement = 0;
                            needApplyLocale = true;
                            if (int.TryParse(data.msg_args[3], out heroElement))
                            {
                                finalMsg = Locale.L("ui_room_world_convene_random_dungeon", data.msg_args[0],
                                Locale.L(data.msg_args[1]),
                                data.msg_args[2],
                                CaptainTool.HeroElementName(heroElement));
                            }
                            else
                            {
                                finalMsg = data.msg;
                            }
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // Unlike the plain team dungeon case, both the second and the third arguments are
                // treated as locale keys here.
                case BaseChatItemData.ChatContentType.TeamDungeonThree:
                    {
                        if (null != data.msg_args && 4 == data.msg_args.Count)
                        {
                            needApplyLocale = true;
                            finalMsg = Locale.L("ui_room_world_convene_activity_three", data.msg_args[0],
                            Locale.L(data.msg_args[1]),
                            Locale.L(data.msg_args[2]),
                            data.msg_args[3]);
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // The third argument is a wedding scene config id; the scene's localized name goes
                // into the message. Arguments past the fourth are ignored.
                case BaseChatItemData.ChatContentType.WeddingSummon:
                    {
                        if (null != data.msg_args && 4 <= data.msg_args.Count)
                        {
                            int sceneID = 0;
                            if (int.TryParse(data.msg_args[2], out sceneID))
                            {
                                needApplyLocale = true;

                                ConfWeddingScene scene = Config.Get<ConfWeddingScene>(sceneID);
                                if (null != scene)
                                {
                                    finalMsg = Locale.L("ui.wedding.scene.summon.chat", data.msg_args[0],
                                    data.msg_args[1],
                                    Locale.L(scene.name),
                                    data.msg_args[3]);
                                }
                            }
                        }
                        else
                        {
                            finalMsg = data.msg;
                        }
                        break;
                    }
                // Any other message type shows the server text unchanged and leaves the localized
                // message null.
                default :
                    {
                        finalMsg = data.msg;
                        break;
                    }
            }

            // receivedTime is the local clock at decode time, while the sender's clock value read
            // from the payload goes to ChatDataSentTime. _localedMsg holds finalMsg only when a
            // case above rebuilt the text; otherwise it stays null.
            BaseChatItemData cd = new BaseChatItemData
            {
                msg = finalMsg,
                url = data.url,
                _localedMsg = (needApplyLocale ? finalMsg : null),
                playerId = ExtractPlayerId(data),
                rolename = data.src_rolename,
                vipLevel = data.vip_level,
                chatChannel = (ChatChannel)data.chat_channel,
                chatLengthSeconds = receivedLength,
                HeroCfgId = heroId,
                HeroFaceId = faceId,
                HeroHairId = hairId,
                HeroHairColorId = hairColorId,
                HeroUpStarLevel = upStarLevel,
                receivedTime = Bean<TimeMan>.Instance.Now,
                ChatDataSentTime = timeStamp,
                FeatureId = featureId,
                BubbleStyleId = bubbleStyleId,

                ChatGender = (Gender)chatGender,
                ChatTextColor = chatTextColor
            };

            return cd;
        }

        /// <summary>
        /// Decodes a private chat payload. Its layout is shorter than public chat and ordered
        /// differently: length byte, eight-byte timestamp, then gender, bubble style and text
        /// colour, 21 bytes in all. Here the payload timestamp becomes receivedTime, and VIP level
        /// is fixed at 0.
        /// </summary>
        public static PrivateChatItemData ToPrivateChatItemData(PrivateChat data)
        {
            OctetsStream os = new OctetsStream(data.data);
            // The thresholds are the cumulative end offsets 1, 9, 13, 17 and 21. A 9-byte payload,
            // for example, gives the length and timestamp and zeros for gender, style and colour.
            byte receivedLength = os.size() >= sizeof(byte) * 1 ? os.unmarshal_byte() : (byte)0;
            long timeStamp = os.size() >= sizeof(byte) * 1 + sizeof(long) ? os.unmarshal_long() : 0;
            int chatGender = os.size() >= sizeof(byte) * 1 + sizeof(long) + sizeof(int) ? os.unmarshal_int() : 0;
            int bubbleStyle = os.size() >= sizeof(byte) * 1 + sizeof(long) + (sizeof(int) * 2) ? os.unmarshal_int() : 0;
            int chatTextColor = os.size() >= sizeof(byte) * 1 + sizeof(long) + (sizeof(int) * 3) ? os.unmarshal_int() : 0;

			PrivateChatItemData cd = new PrivateChatItemData {
				msg = data.msg,
				url = data.url,
				playerId = ExtractPlayerId(data),
				rolename = data.src_rolename,
				vipLevel = 0,
				dstPlayerId = ExtractDstPlayerId(data),
				dstRolename = data.dst_rolename,
				chatChannel = ChatChannel.PRIVATE,
				chatLengthSeconds = receivedLength,
				receivedTime = timeStamp,
                ChatGender = (Gender)chatGender,
                BubbleStyleId = bubbleStyle,
                ChatTextColor = chatTextColor
			};
            return cd;
        }

        /// <summary>
        /// A null chat gives default(PlayerId) instead of throwing; otherwise the sender's role id
        /// and server id are paired.
        /// </summary>
        public static PlayerId ExtractPlayerId(PublicChat data)
        {
            return null == data ? default(PlayerId) :
                new PlayerId(data.src_roleid, data.src_serverid);
        }

        public static PlayerId ExtractPlayerId(PrivateChat data)
        {
            return null == data ? default(PlayerId) :
                new PlayerId(data.src_roleid, data.src_serverid);
        }

        /// <summary>
        /// Same pattern for the recipient side of a private chat, reading the dst role and server
        /// ids.
        /// </summary>
        public static PlayerId ExtractDstPlayerId(PrivateChat data)
        {
            return null == data ? default(PlayerId) :
                new PlayerId(data.dst_roleid, data.dst_serverid);
        }

        /// <summary>
        /// Rebuilds the shared crystal-transport run data from a server carrier list. It clears the
        /// carrier list, resets the own carrier id to (0, 0), converts each carrier, flags those
        /// that contain the local role, and finally sorts the list by time.
        /// </summary>
        public static void ListGFactionCrystalTransportCarrierTo(List<GFactionCrystalTransportCarrier> list)
		{
			DataCrystalTransportRun dataCrystalTransportRun = Singleton<DataRun>.Instance.crystalTransportData;
			dataCrystalTransportRun.carriers.Clear();
			// Reset first so that, when no carrier in the new list contains the local role, the id
			// reads (0, 0) instead of keeping a value from the previous list.
			dataCrystalTransportRun.selfCarrierID = new PlayerId(0L, 0);
			int count = list.Count;
			long roleId = Bean<UserMan>.Instance.GetRoleId();
			for (int i = 0; i < count; i++)
			{
				// carriers[i] matches list[i] only because the list was cleared above and exactly
				// one entry is added per iteration. The index-based updates just below depend on
				// that match.
				dataCrystalTransportRun.carriers.Add(NetDataUtil.GFactionCrystalTransportCarrierToDataCrystalTransportCarrier(list[i]));
				if (NetDataUtil.IsSelfCarrier(dataCrystalTransportRun.carriers[i], roleId))
				{
                    dataCrystalTransportRun.carriers[i].isSelf = true;
					// Each carrier containing the local role gets a random display line from
					// CrystalTransportTool with bounds 1 and 4. If several carriers contain the
					// role, the last one processed sets selfCarrierID.
					dataCrystalTransportRun.carriers[i].line = CrystalTransportTool.GetRandomDataCarrierLine(1, 4);
					dataCrystalTransportRun.selfCarrierID = dataCrystalTransportRun.carriers[i].carrierID;
				}
			}
			// Sorting waits until the loop is done, because sorting inside it would break the
			// positional match between carriers and list.
			dataCrystalTransportRun.carriers.Sort(new Comparison<DataCrystalTransportCarrier>(CrystalTransportTool.SortCarrierByTime));
		}

		/// <summary>
		/// Chooses a locale key by appending the bonus count. "ui_crystal_transport_arrive" with
		/// three bonuses becomes "ui_crystal_transport_arrive_3", with arguments str1, str2, str3
		/// and the three counts in list order. Counts other than 2 or 3 log an error and return an
		/// empty string.
		/// </summary>
		public static string AutoLocale(string locale, string str1, string str2, string str3, List<ConfBonus> bonus)
		{
			int count = bonus.Count;
			switch (count)
			{
			case 2:
				return Locale.L(string.Format("{0}_{1}", locale, 2), new object[]
				{
					str1,
					str2,
					str3,
					bonus[0].bonus_count,
					bonus[1].bonus_count
				});
			case 3:
				return Locale.L(string.Format("{0}_{1}", locale, 3), new object[]
				{
					str1,
					str2,
					str3,
					bonus[0].bonus_count,
					bonus[1].bonus_count,
					bonus[2].bonus_count
				});
			}
			LogMan.Error(string.Format("{0} bonus num error = {1}", locale, count), new object[0]);
			return string.Empty;
		}

		/// <summary>
		/// Builds the arrival message for the carrier that carries the local role. It finds the
		/// role among the team members and computes what that member keeps after the carrier's
		/// robberies. It then formats the result with the cargo colour name and one line per
		/// robbery. If the role is not on the team, the result is empty.
		/// </summary>
		public static string GFactionCrystalTransportCarrierToString(GFactionCrystalTransportCarrier info)
		{
			long roleId = Bean<UserMan>.Instance.GetRoleId();
			GFactionCrystalTransportTeamMember gFactionCrystalTransportTeamMember = null;
			int count = info.team.members.Count;
			for (int i = 0; i < count; i++)
			{
				if (info.team.members[i].info.roleid == roleId)
				{
					gFactionCrystalTransportTeamMember = info.team.members[i];
					break;
				}
			}
			if (gFactionCrystalTransportTeamMember != null)
			{
				// The robbery count is the number of records on the carrier. The special-ship flag
				// comes from comparing the carrier's departure time with its special-colour
				// departure time.
				List<ConfBonus> myLastIncome = NetDataUtil.GetMyLastIncome((RaffleColorType)gFactionCrystalTransportTeamMember.cargo_color, info.records.Count, info.team.faction_level, info.departure_time, CrystalTransportTool.IsThisShipHasRedShipEffect(info.departure_time, info.special_color_departure_time));
				return NetDataUtil.AutoLocale("ui_crystal_transport_arrive", NetDataUtil.GetCarrierColor((long)gFactionCrystalTransportTeamMember.cargo_color), NetDataUtil.GetRobInfo(info), string.Empty, myLastIncome);
			}
			return string.Empty;
		}

		/// <summary>
		/// Income multiplier from faction level: 1 plus that level's extra factor. The table is
		/// read with a 1-based level, so level 1 reads element 0. A level of 0, or one above the
		/// table length, falls outside the array.
		/// </summary>
		private static float CalculateFactionLevelFactor(int factionLevel)
		{
			return Config.crystaltransportconst.factionExtraIncomeFactor[factionLevel - 1] + 1f;
		}

		/// <summary>
		/// Same as CalculateFactionLevelFactor, but reads the robber table, so robbers and owners
		/// can scale differently.
		/// </summary>
		private static float CalculateFactionLevelRobFactor(int factionLevel)
		{
			return Config.crystaltransportconst.robberfactionExtraIncomeFactor[factionLevel - 1] + 1f;
		}

		/// <summary>
		/// Returns 1 + extraIncomeFactor when the departure time is positive and falls in a
		/// double-income period, and 1 otherwise. A departure time of 0 therefore never doubles.
		/// </summary>
		private static float CalculateDoubleFactor(long departure_time)
		{
			if (departure_time > 0L && Bean<CrystalTransportMan>.Instance.IsInDoubleTime(departure_time))
			{
				return Config.crystaltransportconst.extraIncomeFactor + 1f;
			}
			return 1f;
		}

		/// <summary>
		/// Adds the counts of bonus2 into bonus1 position by position and returns bonus1. If either
		/// list is null the other is returned. Lists of different length log an error and return
		/// null. Entries are paired only by index, so both lists must be built in the same order,
		/// as two GetRobIncome results are.
		/// </summary>
		public static List<ConfBonus> MergeBonusList(List<ConfBonus> bonus1 = null, List<ConfBonus> bonus2 = null)
		{
			if (bonus1 == null)
			{
				return bonus2;
			}
			if (bonus2 == null)
			{
				return bonus1;
			}
			if (bonus1.Count != bonus2.Count)
			{
				LogMan.Error("MergeBonusList error", new object[0]);
				return null;
			}
			int count = bonus1.Count;
			for (int i = 0; i < count; i++)
			{
				ConfBonus bonus = bonus1[i];
				bonus.bonus_count += bonus2[i].bonus_count;
			}
			return bonus1;
		}

		/// <summary>
		/// Owner income for a carrier of the given colour before any robbery. It lists each self
		/// income entry, then each extra entry, then one faction funds entry, all scaled by the
		/// faction-level factor. Departure time 0 is passed, so the double factor is 1 here.
		/// </summary>
		public static List<ConfBonus> GetTransportIncome(RaffleColorType color, int factionLevel)
		{
			List<ConfBonus> list = new List<ConfBonus>();
			ConfCrystalTransportConst.ConfCrystalTransportQuality confCrystalTransportQuality = Config.crystaltransportconst.quality[(int)color];
			if (confCrystalTransportQuality == null)
			{
				LogMan.Error("GetTransportIncome errror color" + color, new object[0]);
			}
			float factor = NetDataUtil.CalculateFactionLevelFactor(factionLevel) * NetDataUtil.CalculateDoubleFactor(0L);
			for (int i = 0; i < confCrystalTransportQuality.selfIncome.Length; i++)
			{
				// Counts are truncated after adding 0.01, so a product that lands just below a
				// whole number through float error still gives that number. For example, 50 * 1.2
				// may evaluate to 59.99998, which becomes 60.00998 and then 60.
				list.Add(new ConfBonus
				{
					bonus_count = (int)(confCrystalTransportQuality.selfIncome[i].bonus_count * factor + 0.01f),
					bonus_type = confCrystalTransportQuality.selfIncome[i].bonus_type,
					bonus_id = confCrystalTransportQuality.selfIncome[i].bonus_id,
                    up_float = confCrystalTransportQuality.selfIncome[i].up_float
				});
			}
			for (int j = 0; j < confCrystalTransportQuality.selfIncomeExtra.Length; j++)
			{
				list.Add(new ConfBonus
				{
					bonus_count = (int)(confCrystalTransportQuality.selfIncomeExtra[j].bonus_count * factor + 0.01f),
					bonus_type = confCrystalTransportQuality.selfIncomeExtra[j].bonus_type,
					bonus_id = confCrystalTransportQuality.selfIncomeExtra[j].bonus_id,
                    up_float = confCrystalTransportQuality.selfIncomeExtra[j].up_float
				});
			}

			// The faction funds entry goes last, so callers formatting these lists see self income
			// first and faction funds at the end.
			list.Add(new ConfBonus
			{
				bonus_count = (int)(confCrystalTransportQuality.factionIncome * factor + 0.01f),
				bonus_type = EGoodsType.GOODS_FACTION_FUNDS
			});
			return list;
		}

		/// <summary>
		/// Income for a revenge win. The colour's self and faction amounts are scaled by the robber
		/// shares, then by the product of the robber faction-level factor, an optional double
		/// factor and revengeIncomeFactor. Extra self income is not part of this list.
		/// </summary>
		public static List<ConfBonus> GetRevengeIncome(RaffleColorType color, int factionLevel, bool doubleReward)
		{
			List<ConfBonus> list = new List<ConfBonus>();
			ConfCrystalTransportConst.ConfCrystalTransportQuality confCrystalTransportQuality = Config.crystaltransportconst.quality[(int)color];
			if (confCrystalTransportQuality == null)
			{
				LogMan.Error("GetRobIncome errror color " + color, new object[0]);
			}
			// Example: robber level factor 0.2, doubleReward with extraIncomeFactor 1 and
			// revengeIncomeFactor 0.5 give 1.2 * 2 * 0.5 = 1.2.
			float factor = Config.crystaltransportconst.robberfactionExtraIncomeFactor[factionLevel - 1] + 1f;
			factor *= ((!doubleReward) ? 1f : (Config.crystaltransportconst.extraIncomeFactor + 1f));
			factor *= Config.crystaltransportconst.revengeIncomeFactor;
			for (int i = 0; i < confCrystalTransportQuality.selfIncome.Length; i++)
			{
				list.Add(new ConfBonus
				{
					bonus_count = (int)(confCrystalTransportQuality.selfIncome[i].bonus_count * confCrystalTransportQuality.robberIncome * factor + 0.01f),
					bonus_id = confCrystalTransportQuality.selfIncome[i].bonus_id,
					bonus_type = confCrystalTransportQuality.selfIncome[i].bonus_type,
                    up_float = confCrystalTransportQuality.selfIncome[i].up_float
				});
			}

			list.Add(new ConfBonus
			{
				bonus_count = (int)(confCrystalTransportQuality.factionIncome * confCrystalTransportQuality.robberFactionIncome * factor + 0.01f),
				bonus_type = EGoodsType.GOODS_FACTION_FUNDS
			});
			return list;
		}

		/// <summary>
		/// Income for a successful robbery. The robber gets the colour's robberIncome share of each
		/// self entry and its robberFactionIncome share of faction funds. Both are scaled by the
		/// robber faction-level factor and by the double factor for the carrier's departure time.
		/// </summary>
		public static List<ConfBonus> GetRobIncome(RaffleColorType color, int factionLevel, long departure_time)
		{
			List<ConfBonus> list = new List<ConfBonus>();
			ConfCrystalTransportConst.ConfCrystalTransportQuality confCrystalTransportQuality = Config.crystaltransportconst.quality[(int)color];
			if (confCrystalTransportQuality == null)
			{
				LogMan.Error("GetRobIncome errror color " + color, new object[0]);
			}
			float factor = NetDataUtil.CalculateFactionLevelRobFactor(factionLevel) * NetDataUtil.CalculateDoubleFactor(departure_time);
			for (int i = 0; i < confCrystalTransportQuality.selfIncome.Length; i++)
			{
				// Example: self count 1000, robberIncome 0.1 and factor 1.5 give (int)(150 + 0.01)
				// = 150.
				list.Add(new ConfBonus
				{
					bonus_count = (int)(confCrystalTransportQuality.selfIncome[i].bonus_count * confCrystalTransportQuality.robberIncome * factor + 0.01f),
					bonus_id = confCrystalTransportQuality.selfIncome[i].bonus_id,
					bonus_type = confCrystalTransportQuality.selfIncome[i].bonus_type,
                    up_float = confCrystalTransportQuality.selfIncome[i].up_float
				});
			}

			list.Add(new ConfBonus
			{
				bonus_count = (int)(confCrystalTransportQuality.factionIncome * confCrystalTransportQuality.robberFactionIncome * factor + 0.01f),
				bonus_type = EGoodsType.GOODS_FACTION_FUNDS
			});
			return list;
		}

		/// <summary>
		/// Compensation for a failed robbery. It uses the constant compensation entries rather than
		/// any colour's table, scaled by the same robber factor a successful robbery would use.
		/// </summary>
		public static List<ConfBonus> GetRobFailIncome(int factionLevel, long departure_time)
		{
			List<ConfBonus> list = new List<ConfBonus>();
			float factor = NetDataUtil.CalculateFactionLevelRobFactor(factionLevel) * NetDataUtil.CalculateDoubleFactor(departure_time);
			ConfCrystalTransportConst confCrystalTransportConst = Config.crystaltransportconst;
			for (int i = 0; i < confCrystalTransportConst.compensateSelfIncome.Length; i++)
			{
				list.Add(new ConfBonus
				{
					bonus_count = (int)(confCrystalTransportConst.compensateSelfIncome[i].bonus_count * factor + 0.01f),
					bonus_id = confCrystalTransportConst.compensateSelfIncome[i].bonus_id,
					bonus_type = confCrystalTransportConst.compensateSelfIncome[i].bonus_type,
                    up_float = confCrystalTransportConst.compensateSelfIncome[i].up_float
				});
			}

			list.Add(new ConfBonus
			{
				bonus_count = (int)(confCrystalTransportConst.compensateFactionIncome * factor + 0.01f),
				bonus_type = EGoodsType.GOODS_FACTION_FUNDS
			});
			return list;
		}

		/// <summary>
		/// Owner income after robberies. Self income is reduced by robberIncome per robbery and
		/// faction funds by robberFactionIncome per robbery. The special-ship bonus, when present,
		/// is added to both multipliers.
		/// </summary>
		public static List<ConfBonus> GetMyLastIncome(RaffleColorType color, int robCount, int factionLevel, long departure_time, bool hasFactionSpecialShip)
		{
			List<ConfBonus> list = new List<ConfBonus>();
			ConfCrystalTransportConst.ConfCrystalTransportQuality confCrystalTransportQuality = Config.crystaltransportconst.quality[(int)color];
			if (confCrystalTransportQuality == null)
			{
				LogMan.Error("GetLastIncome errror color " + color, new object[0]);
			}
			float factor = NetDataUtil.CalculateFactionLevelFactor(factionLevel) * NetDataUtil.CalculateDoubleFactor(departure_time);
			float specialShipBonus = (!hasFactionSpecialShip) ? 0f : Config.crystaltransportconst.special_income_factor;
			// Each robbery takes the quality's robber share off the owner's multiplier, and the
			// special-ship bonus is then added on. Example: factor=1.2, robberIncome=0.1, 2
			// robberies, no special ship: 1.2 * 0.8 = 0.96.
			float selfFactor = factor * (1f - confCrystalTransportQuality.robberIncome * (float)robCount) + specialShipBonus;
			// Faction funds follow the same formula with the robberFactionIncome share. For
			// example, factor 1.2, share 0.2 and one robbery give 1.2 * 0.8 = 0.96.
			float factionFactor = factor * (1f - confCrystalTransportQuality.robberFactionIncome * (float)robCount) + specialShipBonus;
			for (int i = 0; i < confCrystalTransportQuality.selfIncome.Length; i++)
			{
				list.Add(new ConfBonus
				{
					bonus_count = (int)(confCrystalTransportQuality.selfIncome[i].bonus_count * selfFactor + 0.01f),
					bonus_type = confCrystalTransportQuality.selfIncome[i].bonus_type,
					bonus_id = confCrystalTransportQuality.selfIncome[i].bonus_id,
                    up_float = confCrystalTransportQuality.selfIncome[i].up_float
				});
			}

			// Extra income uses the plain multiplier factor, so robberies and the special ship don't
			// change it.
			for (int j = 0; j < confCrystalTransportQuality.selfIncomeExtra.Length; j++)
			{
				list.Add(new ConfBonus
				{
					bonus_count = (int)(confCrystalTransportQuality.selfIncomeExtra[j].bonus_count * factor + 0.01f),
					bonus_type = confCrystalTransportQuality.selfIncomeExtra[j].bonus_type,
					bonus_id = confCrystalTransportQuality.selfIncomeExtra[j].bonus_id,
                    up_float = confCrystalTransportQuality.selfIncomeExtra[j].up_float
                });
			}

			// Faction funds come last, which gives two or three entries when the colour has one
			// self entry and at most one extra. AutoLocale accepts only those counts.
			list.Add(new ConfBonus
			{
				bonus_count = (int)(confCrystalTransportQuality.factionIncome * factionFactor + 0.01f),
				bonus_type = EGoodsType.GOODS_FACTION_FUNDS
			});
			return list;
		}

		/// <summary>
		/// Concatenates one localized line per robbery record. Each line names the robber's faction
		/// in its rank format and the robber's role name. With no records the result is an empty
		/// string.
		/// </summary>
		private static string GetRobInfo(GFactionCrystalTransportCarrier info)
		{
			string text = string.Empty;
			for (int i = 0; i < info.records.Count; i++)
			{
                text += Locale.L("ui_crystal_transport_arrive_rob",
                    GetFactionColorName(Bean<CrystalTransportMan>.Instance.GetFactionRank(info.records[i].faction_id), info.records[i].faction_name),
                    Locale.L("ui_crystal_transport_role_name", info.records[i].rolename));
			}
			return text;
		}

		/// <summary>
		/// Converts a server carrier into client data and derives the flags the carrier list uses.
		/// The carrier is special when its highest crystal is red. It is also marked for belonging
		/// to the local faction, for having two or more robberies, and for having the local role as
		/// its first robber.
		/// </summary>
		public static DataCrystalTransportCarrier GFactionCrystalTransportCarrierToDataCrystalTransportCarrier(GFactionCrystalTransportCarrier carrier)
		{
			long factionId = Bean<LocalUserFactionMan>.Instance.FactionId;
			long roleid = Singleton<DataRun>.Instance.user.roleid;
			DataCrystalTransportCarrier dataCarrier = new DataCrystalTransportCarrier
			{
				carrierID = new PlayerId(carrier.carrier_id, 0),
				startTime = carrier.departure_time,
				special_color_departure_time = carrier.special_color_departure_time,
                plunderInfo = GSimpleRoleInfoToDataCrystalTransportPlunderInfo(carrier.plunderer),
                teamInfo = GFactionCrystalTransportTeamToDataCrystalTransportTeamInfo(carrier.team)
			};
			dataCarrier.isSpecial = dataCarrier.teamInfo.maxCrystalColor == RaffleColorType.Red;
			dataCarrier.flagId = CrystalTransportTool.ComputeDataCarrierFlagId(carrier.departure_time);
			int count = carrier.records.Count;
			for (int i = 0; i < count; i++)
			{
				// Robber role ids are appended in record order, which makes robList[0] the first
				// robber.
				dataCarrier.teamInfo.robList.Add(carrier.records[i].roleid);
			}
			dataCarrier.isMyFaction = factionId == dataCarrier.teamInfo.factionID;
			// Two or more robbery records count as full.
			dataCarrier.isRobbedFull = (dataCarrier.teamInfo.robList.Count > 1);
			dataCarrier.isRobbedByMe = (dataCarrier.teamInfo.robList.Count > 0 && dataCarrier.teamInfo.robList[0] == roleid);
			return dataCarrier;
		}

        private static DataCrystalTransportPlunderInfo GSimpleRoleInfoToDataCrystalTransportPlunderInfo(GSimpleRoleInfo info)
        {
            if (info == null) return null;
            return new DataCrystalTransportPlunderInfo {
                factionName = info.factionName,
                roleName = info.rolename,
            };
        }

        private static DataCrystalTransportTeamInfo GFactionCrystalTransportTeamToDataCrystalTransportTeamInfo(GFactionCrystalTransportTeam team)
		{
			// Builds team info and takes the faction id and name from the first member, so the
			// member list must not be empty. Fight power and crystal colour are the maxima over
			// all members.
			DataCrystalTransportTeamInfo dataCrystalTransportTeamInfo = new DataCrystalTransportTeamInfo();
			dataCrystalTransportTeamInfo.teamID = team.team_id;
			dataCrystalTransportTeamInfo.masterID = team.owner_id;
			dataCrystalTransportTeamInfo.members = NetDataUtil.ListGFactionCrystalTransportTeamMemberToListDataCrystalTransportTeamMemberInfo(team.members);
			dataCrystalTransportTeamInfo.factionID = dataCrystalTransportTeamInfo.members[0].factionID;
			dataCrystalTransportTeamInfo.factionName = dataCrystalTransportTeamInfo.members[0].factionName;
            dataCrystalTransportTeamInfo.maxFightPower = NetDataUtil.GetMaxFightPowerFromMembers(dataCrystalTransportTeamInfo.members);
            dataCrystalTransportTeamInfo.maxCrystalColor = NetDataUtil.GetMaxCrystalColorFromMembers(dataCrystalTransportTeamInfo.members);
			return dataCrystalTransportTeamInfo;
		}

        /// <summary>
        /// Largest fight power among the members, starting from 0. An empty list, or one with only
        /// non-positive powers, gives 0.
        /// </summary>
        private static long GetMaxFightPowerFromMembers(List<DataCrystalTransportTeamMemberInfo> list)
        {
            long fightPower = 0;
            int count = list.Count;
            for (int j = 0; j < count; j++)
            {
                if (list[j].fightPower > fightPower)
                {
                    fightPower = list[j].fightPower;
                }
            }
            return fightPower;
        }

        /// <summary>
        /// Highest crystal colour among the members by enum order, starting from White. An empty
        /// list gives White.
        /// </summary>
        private static RaffleColorType GetMaxCrystalColorFromMembers(List<DataCrystalTransportTeamMemberInfo> list)
        {
            RaffleColorType color = RaffleColorType.White;
            int count = list.Count;
            for (int j = 0; j < count; j++)
            {
                if (list[j].crystalColor > color)
                {
                    color = list[j].crystalColor;
                }
            }
            return color;
        }

        /// <summary>
        /// Converts each member in order into a new list of the same length.
        /// </summary>
        private static List<DataCrystalTransportTeamMemberInfo> ListGFactionCrystalTransportTeamMemberToListDataCrystalTransportTeamMemberInfo(List<GFactionCrystalTransportTeamMember> list)
		{
			List<DataCrystalTransportTeamMemberInfo> list2 = new List<DataCrystalTransportTeamMemberInfo>();
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				list2.Add(NetDataUtil.GFactionCrystalTransportTeamMemberToDataCrystalTransportTeamMemberInfo(list[i]));
			}
			return list2;
		}

		/// <summary>
		/// Field-by-field copy of one member. The position and cargo colour integers are cast to
		/// their enums without range checks.
		/// </summary>
		private static DataCrystalTransportTeamMemberInfo GFactionCrystalTransportTeamMemberToDataCrystalTransportTeamMemberInfo(GFactionCrystalTransportTeamMember member)
		{
			return new DataCrystalTransportTeamMemberInfo
			{
				position = (CrystalTransportPosition)member.position,
				crystalColor = (RaffleColorType)member.cargo_color,
				roleID = member.info.roleid,
				roleName = member.info.rolename,
				level = member.info.level,
				fightPower = member.info.fightpower,
				career = member.info.career,
				hairID = member.info.hair_id,
				hairColor = member.info.haircolor,
				faceID = member.info.face_id,
				factionName = member.info.factionName,
				factionID = member.info.factionId
			};
		}

		/// <summary>
		/// Linear search: true as soon as any team member has the given role id, false for an empty
		/// team.
		/// </summary>
		private static bool IsSelfCarrier(DataCrystalTransportCarrier carrier, long selfRoleID)
		{
			int count = carrier.teamInfo.members.Count;
			for (int i = 0; i < count; i++)
			{
				if (carrier.teamInfo.members[i].roleID == selfRoleID)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Faction event records come first, followed by the role's own plunder records. The two
		/// groups are not merged or sorted by time here.
		/// </summary>
		public static List<DataCrystalTransportRecord> GetCrystalTransportRecordList(List<GFactionCrystalTransportEvent> eventList, List<GRoleFactionCrystalTransportPlunderRecord> recordList)
		{
			List<DataCrystalTransportRecord> list = NetDataUtil.GFactionCrystalTransportEventListToStringList(eventList);
			list.AddRange(NetDataUtil.GRoleFactionCrystalTransportPlunderRecordListToStringList(recordList));
			return list;
		}

		private static List<DataCrystalTransportRecord> GFactionCrystalTransportEventListToStringList(List<GFactionCrystalTransportEvent> list)
		{
			List<DataCrystalTransportRecord> list2 = new List<DataCrystalTransportRecord>();
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				list2.Add(NetDataUtil.GFactionCrystalTransportEventListToString(list[i]));
			}
			return list2;
		}

		/// <summary>
		/// Formats one faction transport event by its type. Each case reads fixed positions in the
		/// event's longs and strings lists, and types outside 0 to 5 leave the text unset.
		/// </summary>
		private static DataCrystalTransportRecord GFactionCrystalTransportEventListToString(GFactionCrystalTransportEvent record)
		{
			DataCrystalTransportRecord dataCrystalTransportRecord = new DataCrystalTransportRecord();
			dataCrystalTransportRecord.time = record.time;
			List<ConfBonus> list = null;
			long departureTime;
			bool hasSpecialShip;
			switch (record.event_type)
			{
			case 0:
				// Type 0 reads the faction rank at longs[0], the colour at 4, the faction level at
				// 5 and an optional departure time at 6. A list of six or fewer entries uses
				// departure time 0, so no double income applies to the rob income shown.
				departureTime = ((record.longs.Count <= 6) ? 0L : record.longs[6]);
				list = NetDataUtil.GetRobIncome((RaffleColorType)record.longs[4], (int)record.longs[5], departureTime);
				dataCrystalTransportRecord.text = NetDataUtil.AutoLocale("ui_crystal_transport_record_berob_win", Bean<TimeMan>.Instance.CTimeToStringHM(record.time), NetDataUtil.GetFactionColorName(record.longs[0], record.strings[0]), Locale.L("ui_crystal_transport_role_name", record.strings[2]), list);
				break;
			case 1:
				// Type 1 picks the single-faction format when the second faction name is empty,
				// and the two-faction format otherwise.
				if (string.IsNullOrEmpty(record.strings[1]))
				{
					dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_event_1_1", Bean<TimeMan>.Instance.CTimeToStringHM(record.time), NetDataUtil.GetFactionColorName(record.longs[0], record.strings[0]), record.longs[0]);
				}
				else
				{
					dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_event_1", Bean<TimeMan>.Instance.CTimeToStringHM(record.time), NetDataUtil.GetFactionColorName(record.longs[0], record.strings[0]), NetDataUtil.GetFactionColorName(record.longs[1], record.strings[1]), record.longs[0]);
				}
				break;
			case 2:
				// Type 2 shows only the time and the carrier colour from longs[1].
				dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_record_start", Bean<TimeMan>.Instance.CTimeToStringHM(record.time), NetDataUtil.GetCarrierColor(record.longs[1]));
				break;
			case 3:
				dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_record_berob", Bean<TimeMan>.Instance.CTimeToStringHM(record.time), NetDataUtil.GetFactionColorName(record.longs[0], record.strings[0]), Locale.L("ui_crystal_transport_role_name", record.strings[2]));
				break;
			case 4:
				dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_record_berob_lose", Bean<TimeMan>.Instance.CTimeToStringHM(record.time), NetDataUtil.GetFactionColorName(record.longs[0], record.strings[0]), Locale.L("ui_crystal_transport_role_name", record.strings[2]));
				break;
			case 5:
				// Type 5 reads the colour at longs[1], the robbery count at 2 and the faction
				// level at 3. An optional departure time sits at 4, and an optional special-ship
				// flag at 5 counts as set only when positive.
				departureTime = ((record.longs.Count <= 4) ? 0L : record.longs[4]);
				hasSpecialShip = (record.longs.Count > 5) && (record.longs[5] > 0L);
				list = NetDataUtil.GetMyLastIncome((RaffleColorType)record.longs[1], (int)record.longs[2], (int)record.longs[3], departureTime, hasSpecialShip);
				dataCrystalTransportRecord.text = NetDataUtil.AutoLocale("ui_crystal_transport_record_arrived", Bean<TimeMan>.Instance.CTimeToStringHM(record.time), NetDataUtil.GetCarrierColor(record.longs[1]), record.longs[2].ToString(), list);
				break;
			}
			return dataCrystalTransportRecord;
		}

		private static List<DataCrystalTransportRecord> GRoleFactionCrystalTransportPlunderRecordListToStringList(List<GRoleFactionCrystalTransportPlunderRecord> list)
		{
			List<DataCrystalTransportRecord> list2 = new List<DataCrystalTransportRecord>();
			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				list2.Add(NetDataUtil.GRoleFactionCrystalTransportPlunderRecordToString(list[i]));
			}
			return list2;
		}

		/// <summary>
		/// Formats one of the role's own robbery records. A win shows the rob income; a loss shows
		/// the compensation income.
		/// </summary>
		private static DataCrystalTransportRecord GRoleFactionCrystalTransportPlunderRecordToString(GRoleFactionCrystalTransportPlunderRecord record)
		{
			DataCrystalTransportRecord dataCrystalTransportRecord = new DataCrystalTransportRecord();
			dataCrystalTransportRecord.time = record.plunder_time;
			if (record.win)
			{
				List<ConfBonus> list = NetDataUtil.GetRobIncome((RaffleColorType)record.color1, record.faction_level, record.departure_time);
				// When teams need more than one member, the second crystal colour's income is
				// added to the first, so one line covers both. Both lists come from GetRobIncome
				// with the same factors, so their entries line up by position as MergeBonusList
				// requires.
				if (Config.crystaltransportconst.teamMemberMinCount > 1)
				{
					list = NetDataUtil.MergeBonusList(list, NetDataUtil.GetRobIncome((RaffleColorType)record.color2, record.faction_level, record.departure_time));
				}
				dataCrystalTransportRecord.text = NetDataUtil.AutoLocale("ui_crystal_transport_record_rob_win", Bean<TimeMan>.Instance.CTimeToStringHM(record.plunder_time), NetDataUtil.GetFactionColorName(Bean<CrystalTransportMan>.Instance.GetFactionRank(record.faction_id), record.faction_name), string.Empty, list);
			}
			else
			{
				List<ConfBonus> list2 = NetDataUtil.GetRobFailIncome(record.faction_level, record.departure_time);
				dataCrystalTransportRecord.text = NetDataUtil.AutoLocale("ui_crystal_transport_record_rob_lose", Bean<TimeMan>.Instance.CTimeToStringHM(record.plunder_time), NetDataUtil.GetFactionColorName(Bean<CrystalTransportMan>.Instance.GetFactionRank(record.faction_id), record.faction_name), string.Empty, list2);
			}
			return dataCrystalTransportRecord;
		}

		/// <summary>
		/// Formats a faction transport event for the broadcast view. Only types 0, 1 and 2 produce
		/// text; any other type leaves it unset.
		/// </summary>
		public static DataCrystalTransportRecord GFactionCrystalTransportEventToString(GFactionCrystalTransportEvent info)
		{
			DataCrystalTransportRecord dataCrystalTransportRecord = new DataCrystalTransportRecord();
			dataCrystalTransportRecord.time = info.time;
			switch (info.event_type)
			{
			case 0:
				dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_event_0", Bean<TimeMan>.Instance.CTimeToStringHM(info.time), NetDataUtil.GetFactionColorName(info.longs[0], info.strings[0]), Locale.L("ui_crystal_transport_role_name", info.strings[2]), NetDataUtil.GetFactionColorName(info.longs[1], info.strings[1]), Locale.L("ui_crystal_transport_role_name", info.strings[3]), NetDataUtil.GetCarrierColor(info.longs[4]));
				break;
			case 1:
				if (string.IsNullOrEmpty(info.strings[1]))
				{
					dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_event_1_1", Bean<TimeMan>.Instance.CTimeToStringHM(info.time), NetDataUtil.GetFactionColorName(info.longs[0], info.strings[0]), info.longs[0]);
				}
				else
				{
					dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_event_1", Bean<TimeMan>.Instance.CTimeToStringHM(info.time), NetDataUtil.GetFactionColorName(info.longs[0], info.strings[0]), NetDataUtil.GetFactionColorName(info.longs[1], info.strings[1]), info.longs[0]);
				}
				break;
			case 2:
				dataCrystalTransportRecord.text = Locale.L("ui_crystal_transport_event_2", Bean<TimeMan>.Instance.CTimeToStringHM(info.time), NetDataUtil.GetFactionColorName(info.longs[0], info.strings[0]), NetDataUtil.GetCarrierColor(info.longs[1]));
				break;
			}
			return dataCrystalTransportRecord;
		}

		/// <summary>
		/// Maps a colour number from 0 to 5 to its localized name, white through red. Any other
		/// value gives an empty string. Negative values become very large numbers after the cast to
		/// ulong, so they match no case either.
		/// </summary>
		private static string GetCarrierColor(long color)
		{
		    string result = string.Empty;

            long num = color;
            switch ((ulong)num)
            {
                case 0uL:
                    result = Locale.L("ui_crystal_transport_event_white");
                    break;
                case 1uL:
                    result = Locale.L("ui_crystal_transport_event_green");
                    break;
                case 2uL:
                    result = Locale.L("ui_crystal_transport_event_blue");
                    break;
                case 3uL:
                    result = Locale.L("ui_crystal_transport_event_purple");
                    break;
                case 4uL:
                    result = Locale.L("ui_crystal_transport_event_orange");
                    break;
                case 5uL:
                    result = Locale.L("ui_crystal_transport_event_red");
                    break;
            }
            return result;
        }

		/// <summary>
		/// Wraps the faction name in a rank-specific format. Ranks 1, 2 and 3 have their own keys
		/// and all others use the generic one. Subtracting 1 before the unsigned cast sends rank 0
		/// to ulong.MaxValue, so 0 and negative ranks also take the default.
		/// </summary>
		private static string GetFactionColorName(long rank, string factionName)
		{
			string result = string.Empty;
			long num = rank;
			switch ((ulong)(num - 1L))
			{
			case 0uL:
				result = Locale.L("ui_crystal_transport_event_rank_1", factionName);
				break;
			case 1uL:
				result = Locale.L("ui_crystal_transport_event_rank_2", factionName);
				break;
			case 2uL:
				result = Locale.L("ui_crystal_transport_event_rank_3", factionName);
				break;
			default:
				result = Locale.L("ui_crystal_transport_event_rank_n", factionName);
				break;
			}
			return result;
		}

        /// <summary>
        /// Builds the dungeon run. It keeps one status per dungeon history, keyed by dungeon id. It
        /// keeps running totals of challenge counts and stars for normal, hard and nightmare
        /// standard chapters and for daily dungeons. Chapter histories are kept in server order.
        /// </summary>
        public static DataDungeonsRun ToDataDungeonRun(List<GDungeonHistory> histories, List<GChapterHistory> histories2)
        {
            DataDungeonsRun run = new DataDungeonsRun();
            Dictionary<int, DataDungeonStatus> dungeon2ValuesDictionary = new Dictionary<int, DataDungeonStatus>();
            for (int i = 0; i < histories.Count; i++)
            {
                int dungeonId = histories[i].dungeonid;
                // Dictionary.Add throws if the same dungeon id appears twice in the history list.
                dungeon2ValuesDictionary.Add(dungeonId, ToDataDungeonStatus(histories[i]));
                ConfDungeon confDngeon = Config.Get<ConfDungeon>(dungeonId, false);
                // A dungeon without config still gets a status entry but adds nothing to the
                // totals. Play types other than standard and daily also add nothing.
                if (null != confDngeon)
                {
                    switch (confDngeon.playType)
                    {
                        case DungeonPlayType.Standard:
                            {
                                ConfDungeonChapter dungeonChapter = Bean<DungeonMan>.Instance.GetDungeonChapterConf(dungeonId);
                                if (null != dungeonChapter)
                                {
                                    if (dungeonChapter.type == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
                                    {
                                        run.accumulativeNormalFinishCount += dungeon2ValuesDictionary[dungeonId].challengeCount;
                                        run.accumulativeNormalFinishStar += Bean<DungeonMan>.Instance.CalcStarCount(dungeon2ValuesDictionary[dungeonId].star);
                                    }
                                    else if (dungeonChapter.type == DungeonChaptersType.DUNGEONCHAPTERS_HARD)
                                    {
                                        run.accumulativeHardFinishCount += dungeon2ValuesDictionary[dungeonId].challengeCount;
                                        run.accumulativeHardFinishStar += Bean<DungeonMan>.Instance.CalcStarCount(dungeon2ValuesDictionary[dungeonId].star);
                                    }
                                    else if (dungeonChapter.type == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE)
                                    {
                                        run.accumulativeNightmareFinishCount += dungeon2ValuesDictionary[dungeonId].challengeCount;
                                        run.accumulativeNightmareFinishStar += Bean<DungeonMan>.Instance.CalcStarCount(dungeon2ValuesDictionary[dungeonId].star);
                                    }
                                }
                                break;
                            }
                        case DungeonPlayType.DailyDungeon:
                            {
                                run.accumulativeDailyFinishCount += dungeon2ValuesDictionary[dungeonId].challengeCount;
                                run.accumulativeDailyFinishStar += Bean<DungeonMan>.Instance.CalcStarCount(dungeon2ValuesDictionary[dungeonId].star);
                                break;
                            }
                    }
                }
            }

            List<DataChapterHistory> chapterHistoryList = new List<DataChapterHistory>();
            for (int i = 0, len = histories2.Count; i < len; ++i)
            {
                chapterHistoryList.Add(ToDataChapterHistory(histories2[i]));
            }

            run.status = dungeon2ValuesDictionary;
            run.dungeonChapterHistories = chapterHistoryList;

            return run;
        }

		/// <summary>
		/// Combines stage, award and the skip flag for one dungeon; skipping defaults to not
		/// allowed.
		/// </summary>
		public static DataDungeon ToDataDungeon(GDungeon dungeon, bool skipable = false)
		{
			DataDungeon dataDungeon = new DataDungeon
			{
				id = dungeon.dungeonid,
				stage = NetDataUtil.ToDataStage(dungeon),
				award = NetDataUtil.ToDataDungeonAward(dungeon),
				allow_skip = skipable
			};
	        // The recommended friend is kept only when present and its role id is non-zero.
	        if (null != dungeon.recommend_friend && 0 != dungeon.recommend_friend.roleid)
			{
				dataDungeon.recommend_player = dungeon.recommend_friend;
			}
			return dataDungeon;
		}

		public static DataDungeonAward ToDataDungeonAward(GDungeon dungeon)
		{
			return new DataDungeonAward
			{
				money = dungeon.award.money,
				award_bonuses = dungeon.award.award_bonuses,
				ether = dungeon.award.ether,
				exp = dungeon.award.exp,
				win_bonuses = dungeon.win_bonuses,
				lose_bonuses = dungeon.lose_bonuses
			};
		}

		public static DataDungeonStatus ToDataDungeonStatus(GDungeonHistory history)
		{
            return new DataDungeonStatus {
                challengeCount = history.count,
                star = history.star_status,
                todayCount = history.today_count,
                todayPurchased = history.today_cash_count,
            };
		}

        private static DataChapterHistory ToDataChapterHistory(GChapterHistory history)
        {
            return new DataChapterHistory()
            {
                dungeonChapterId = history.chapterid,
                obtained_record = history.obtained_record,
            };
        }

		/// <summary>
		/// The stage id is the first configured stage of the dungeon. Without a config entry a
		/// warning is raised and the stage id keeps its default.
		/// </summary>
		private static DataStage ToDataStage(GDungeon dungeon)
		{
            DataStage dataStage = new DataStage { loots = ToLootData(dungeon.monsters) };
			ConfDungeon confDungeon = Config.Get<ConfDungeon>(dungeon.dungeonid);
			if (confDungeon != null)
			{
				int[] stages = confDungeon.stages;
				dataStage.stageId = stages[0];
			}
			else
			{
				Config.WarnConfigInvalid<ConfDungeon>(dungeon.dungeonid);
			}
			return dataStage;
		}

		/// <summary>
		/// Turns each monster into loot data that lists its item drops followed by its money drops.
		/// Null monsters are skipped, and a null list gives an empty result.
		/// </summary>
		private static List<LootData> ToLootData(List<GBattleMonster> monsters)
		{
			List<LootData> list = new List<LootData>();
			if (monsters == null)
				return list;
			foreach (GBattleMonster current in monsters)
			{
				if (current == null)
					continue;
				List<ConfBonus> list2 = new List<ConfBonus>();
				for (int i = 0; i < current.drop_bonuses.Count; i++)
				{
					list2.Add(new ConfBonus
					{
						bonus_type = (EGoodsType)current.drop_bonuses[i].bonus_type,
						bonus_id = current.drop_bonuses[i].bonus_id,
						bonus_count = current.drop_bonuses[i].bonus_count
					});
				}
				for (int i = 0; i < current.drop_money.Count; i++)
				{
					MoneyType type = (MoneyType)current.drop_money[i].type;
					EGoodsType bonus_type = EGoodsType.GOODS_MONEY;
					// Only the CASH money type maps to GOODS_CASH; every other money type is
					// recorded as GOODS_MONEY.
					if (type == MoneyType.CASH)
					{
						bonus_type = EGoodsType.GOODS_CASH;
					}
					list2.Add(new ConfBonus
					{
						bonus_type = bonus_type,
						bonus_count = current.drop_money[i].count
					});
				}
				list.Add(new LootData(current.uuid, current.stageid, current.spawnid, current.monsterid, current.rage, list2));
			}
			return list;
		}

		/// <summary>
		/// Expands the server's eidolons and couples against the full config, so every configured
		/// entry appears: unlocked if the server sent it, locked otherwise. Both lists are then
		/// handed to a new run.
		/// </summary>
		public static DataEidolonsRun ToDataEidolonsRun(List<GEidolon> sEidolons, List<GEidolonCouple> sCouples)
		{
			DataEidolonsRun result = null;
			TempList<DataEidolon> tempEidolons = null;
			TempList<DataEidolonCouple> tempCouples = null;

			tempEidolons = ToInflatedDataList<ConfEidolon, DataEidolon, GEidolon>(
				sEidolons, ConfEidolonToId, GEidolonToId, ToUnlockedDataEidolon, ToLockedDataEidolon
			);

			tempCouples = ToInflatedDataList<ConfEidolonCouple, DataEidolonCouple, GEidolonCouple>(
				sCouples, ConfEidolonCoupleToId, GEidolonCoupleToId, ToUnlockedDataEidolonCouple, ToLockedDataEidolonCouple
			);

			result = new DataEidolonsRun();
			result.SetEidolons(tempEidolons, tempCouples);

			// Both temporary lists are disposed as soon as SetEidolons returns, so they exist only
			// for that call.
			tempEidolons.Dispose();
			tempCouples.Dispose();

			return result;
		}

		/// <summary>
		/// Null config gives id 0, which matches no server entry unless one also reports 0.
		/// </summary>
		private static int ConfEidolonToId(ConfEidolon conf)
		{
			return conf == null ? 0 : conf.id;
		}

		private static int GEidolonToId(GEidolon g)
		{
			return g == null ? 0 : g.eidolon_id;
		}

		/// <summary>
		/// A star count of 0 above level 1 is shown as the previous level with a full set of
		/// activation steps. Level 3 with star 0 becomes level 2 with activation_steps_per_level
		/// stars. Level 1 with star 0 stays as it is.
		/// </summary>
		private static DataEidolon ToUnlockedDataEidolon(GEidolon g)
		{
			int level = g.level;
			int star = g.star;

			if (star == 0 && level > 1) {
				star = Config.eidolonconst.activation_steps_per_level;
				level--;
			}

			return new DataEidolon(g.eidolon_id, g.uuid, g.equip != 0, level, star);
		}

		/// <summary>
		/// Locked placeholder: no uuid, not equipped, level and star 0.
		/// </summary>
		private static DataEidolon ToLockedDataEidolon(int id)
		{
			return new DataEidolon(id, 0L, false, 0, 0);
		}

		private static int ConfEidolonCoupleToId(ConfEidolonCouple conf)
		{
			return conf == null ? 0 : conf.id;
		}

		private static int GEidolonCoupleToId(GEidolonCouple g)
		{
			return g == null ? 0 : g.couple_id;
		}

		/// <summary>
		/// A couple the server sent is unlocked at its server level; a locked one uses level 0.
		/// </summary>
		private static DataEidolonCouple ToUnlockedDataEidolonCouple(GEidolonCouple g)
		{
			return new DataEidolonCouple(g.couple_id, true, g.level);
		}

		private static DataEidolonCouple ToLockedDataEidolonCouple(int id)
		{
			return new DataEidolonCouple(id, false, 0);
		}

		/// <summary>
		/// Returns one entry per non-null config record, in the config dictionary's enumeration
		/// order. Each entry is the unlocked form when a server object has the same id, and the
		/// locked form otherwise. Server objects whose id has no config record are dropped. The
		/// returned list is pooled and the caller must dispose it.
		/// </summary>
		private static TempList<TData> ToInflatedDataList<TConf, TData, TLanrarel>(
			List<TLanrarel> serverList,
			Func<TConf, int> cIdentifier,
			Func<TLanrarel, int> gIdentifier,
			Func<TLanrarel, TData> unlockedCtor,
			Func<int, TData> lockedCtor)
			where TConf : class
			where TData : class
			where TLanrarel : class {

			int id = 0;
			int length = 0;
			TLanrarel gObj;
			TConf cObj;
			IEnumerator<TConf> cEnum;
			TempList<TData> ret;
			TempDictionary<int, TLanrarel> gDict;

			gObj = default(TLanrarel);
			cObj = default(TConf);
			cEnum = null;
			ret = null;
			gDict = null;

			// 以TGnet类型的eidolon_id为键的字典, 用到的时候, 临时创建.
			length = serverList.Count;
			gDict = TempDictionary<int, TLanrarel>.Alloc(Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < length; ++i) {
				gObj = serverList[i];
				if (gObj == null) {
					continue;
				}
				id = gIdentifier(gObj);
				// Indexer assignment rather than Add, so when two server objects share an id the
				// later one replaces the earlier one instead of throwing.
				gDict[id] = gObj;
			}

			// 这里会读取很多配置.
			cEnum = Config.ReadFullDict<TConf>().Values.GetEnumerator();
			ret = TempList<TData>.Alloc();

			while (cEnum.MoveNext()) {
				cObj = cEnum.Current;
				if (cObj == null) {
					continue;
				}

				gObj = null;
				id = cIdentifier(cObj);
				gDict.TryGetValue(id, out gObj);
				if (gObj != null) {
					ret.Add(unlockedCtor(gObj));
				} else {
					ret.Add(lockedCtor(id));
				}
			}

			return ret;
		}

		/// <summary>
		/// Escapes square brackets with a backslash, so "[ab]" becomes "\[ab\]".
		/// RemoveNguiSymbolEscape undoes this. Null stays null.
		/// </summary>
		public static string EscapeNguiSymbol(string text)
		{
			return text == null ? null : text.Replace("[", @"\[").Replace("]", @"\]");
		}

		/// <summary>
		/// Reverses EscapeNguiSymbol, turning "\[ab\]" back into "[ab]".
		/// </summary>
		public static string RemoveNguiSymbolEscape(string text)
		{
			return text.Replace(@"\[", "[").Replace(@"\]", "]");
		}

		/// <summary>
		/// Copies the role's faction data into a new event args object whose sub-sections are all
		/// created fresh. A null input returns null.
		/// </summary>
		public static FactionRoleEventArgs ToFactionRoleEventArgs(GRoleFactionData g)
		{
			if (g == null)
				return null;
			var args = new FactionRoleEventArgs {
				Base = new FactionRoleEventArgs.RoleBase(),
				Donation = new FactionRoleEventArgs.RoleDonation(),
				Tech = new FactionRoleEventArgs.RoleTech(),
				Gambling = new FactionRoleEventArgs.RoleGambling(),
				CrystalTransport = new FactionRoleEventArgs.RoleCrystalTransport(),
				RoutineDungeon = new FactionRoleEventArgs.RoleRoutineDungeon(),
				Restaurant = new FactionRoleEventArgs.RoleRestaurant()
			};

			args.Base.FactionId = g.factionId;
			args.Base.FactionName = g.factionName;
			args.Base.FactionMoney = g.faction_money;

			args.Donation.ObtainedAwards = g.faction_donate_award;
			args.Donation.LastDonatedAt = g.last_faction_donate_time;

			args.Tech.TechPoint = g.faction_tech_point;

			args.Gambling.NumPacketsSentToday = g.faction_gambling_packet_today_normal_send_count;
			args.Gambling.DiamondPacketsEndTime = g.faction_gambling_packet_reserve_time;
			args.Gambling.DiamondPacketsTodaySentCount = g.faction_gambling_packet_today_diamond_send_count;

			args.CrystalTransport.Position = g.faction_transport_position;
			args.CrystalTransport.Colour = g.faction_transport_color;
			args.CrystalTransport.Colours = g.faction_transport_colors;
			args.CrystalTransport.BingoRollCount = g.faction_transport_bingo_roll_count;
			args.CrystalTransport.PlunderCount = g.faction_transport_plunder_count;
			args.CrystalTransport.SailCount = g.faction_transport_sail_count;

			args.RoutineDungeon.UsedCount = g.faction_routine_dungeon_count;
			args.RoutineDungeon.BoughtCount = g.faction_routine_dungeon_buy_count;
			args.RoutineDungeon.ObtainedRewards = g.faction_routine_dungeon_obtain_rewards;

			args.Restaurant.FeastStatus = g.faction_restaurant_feast_status;
			args.Restaurant.LastFeastTime = g.last_faction_restaurant_feast_time;

			args.Base.LastLeaveFactionAt = g.last_faction_quit_time;
			return args;
		}

		/// <summary>
		/// Converts each record in order into an ordinary List that needs no disposal.
		/// </summary>
		public static List<DataFactionApplyRecord> ToDataFactionApplyRecordFirmList(List<GRoleFactionApplyRecord> gs)
		{
			return ToFirmDataList<GRoleFactionApplyRecord, DataFactionApplyRecord>(gs, ToDataFactionApplyRecord);
		}

		/// <summary>
		/// A null record gives null; otherwise only the time and faction id are kept.
		/// </summary>
		public static DataFactionApplyRecord ToDataFactionApplyRecord(GRoleFactionApplyRecord g)
		{
			if (g == null)
				return null;
			return new DataFactionApplyRecord {
				Time = g.time,
				FactionId = g.factionid
			};
		}

		/// <summary>
		/// Records each application by faction id and time, in list order. A null list gives an
		/// empty run.
		/// </summary>
		public static DataLocalUserFactionRun ToDataLocalUserFactionRun(List<GRoleFactionApplyRecord> applyRecords, GRoleStatus gRoleStatus)
		{
			var dataLocalUserFactionRun = new DataLocalUserFactionRun();
			int num = 0;
			if (applyRecords != null)
			{
				num = applyRecords.Count;
			}
			for (int i = 0; i < num; i++)
			{
				GRoleFactionApplyRecord gRoleFactionApplyRecord = applyRecords[i];
				dataLocalUserFactionRun.AddApplicationRecord(gRoleFactionApplyRecord.factionid, gRoleFactionApplyRecord.time);
			}
			return dataLocalUserFactionRun;
		}

		/// <summary>
		/// Pooled result the caller must dispose. A faction with id 0 converts to null and is still
		/// added as a null entry.
		/// </summary>
		public static TempList<DataFaction> ToDataFactionList(List<GSimpleFaction> gs)
		{
			return ToDataList<GSimpleFaction, DataFaction>(gs, ToDataFaction);
		}

		/// <summary>
		/// A missing faction, or faction id 0, yields null. The name is bracket-escaped for
		/// display, and the master is built from the president's id and name only.
		/// </summary>
		public static DataFaction ToDataFaction(GFaction g)
		{
			if (g == null || g.factionid == 0L) return null;
			var f = new DataFaction(g.factionid) {
				Name = EscapeNguiSymbol(g.factionname),
				Alias = g.alias,
				Badge = g.badge,
				Level = g.level,
				Ranking = g.rank,
				Funds = g.fund,
				Bulletin = g.notification,
				AppliedWarSeasonRound = g.faction_battle_apply_season
			};
			f.SetShadowMaster(new DataFactionMember(g.president_id) {
				Name = g.president_name
			});
			f.Members.SetAbdicationStatus(g.resign_cooldown_time, g.candidate_id);
			f.Facilities.SetLevels(g.facilities);
			return f;
		}

		/// <summary>
		/// Same rules as the GFaction overload. It adds member count and recruit conditions instead
		/// of funds, bulletin and facilities.
		/// </summary>
		public static DataFaction ToDataFaction(GSimpleFaction g)
		{
			if (g == null || g.factionid == 0L) return null;
			var f = new DataFaction(g.factionid) {
				Name = EscapeNguiSymbol(g.factionname),
				Alias = g.alias,
				Badge = g.badge,
				Level = g.level,
				Ranking = g.rank,
				CurrentMemberCount = g.member_count
			};
			f.SetShadowMaster(new DataFactionMember(g.president_id) {
				Name = g.president_name
			});
			f.RecruitConditions = ToFactionRecruitConditions(g.apply_level_conditions, g.apply_operation_conditions, g.recruit_manifesto);
			return f;
		}

		/// <summary>
		/// Wraps recruitment settings in a faction object with id 0. It carries no faction
		/// identity, only the recruitment fields and publish counters.
		/// </summary>
		public static DataFaction ToDataFaction(GApplicants g)
		{
			if (g == null)
				return null;
			return new DataFaction(0L) {
				NotificationSent = g.recruit_publish_count,
				LastAdvertisedAt = g.last_recruit_publish_time,
				RecruitConditions = ToFactionRecruitConditions(g.apply_level_conditions, g.apply_operation_conditions, g.recruit_manifesto)
			};
		}

		/// <summary>
		/// Wraps a faction event list in a faction object with id 0. The pooled log list is
		/// disposed once SetEvents returns.
		/// </summary>
		public static DataFaction ToDataFaction(List<GFactionEvent> eventList)
		{
			if (eventList == null)
				return null;
			var f = new DataFaction(0L);
			using (TempList<DataFactionEventLog> logs = NetDataUtil.ToDataFactionEventLogList(eventList))
			{
				f.Logs.SetEvents(logs);
			}
			return f;
		}

		/// <summary>
		/// Reverse of ToDataFaction for a simple faction. The name is unescaped, and the recruit
		/// conditions are encoded as integers: level 0 when no level restriction applies, and
		/// operation 0 for manual approval or 1 otherwise.
		/// </summary>
		public static GSimpleFaction ToGSimpleFaction(DataFaction data)
		{
			if (data == null)
				return null;
			var g = new GSimpleFaction {
				factionid = data.Uuid,
				factionname = RemoveNguiSymbolEscape(data.Name),
				alias = data.Alias,
				level = data.Level,
				badge = data.Badge,
				rank = data.Ranking,
				member_count = data.CurrentMemberCount
			};
			DataFactionMember dataFactionMember = data.Master;
			g.president_id = dataFactionMember.PlayerId;
			g.president_name = dataFactionMember.Name;
			FactionRecruitConditions recruitConditions = data.RecruitConditions;
			g.apply_level_conditions = (recruitConditions.DoesRestrictLevel ? recruitConditions.Level : 0);
			g.apply_operation_conditions = (recruitConditions.RequiresManualApproval ? 0 : 1);
			return g;
		}

		/// <summary>
		/// The approval integer is cast directly to FactionApplyOperationType, with no range check.
		/// </summary>
		public static FactionRecruitConditions ToFactionRecruitConditions(int level, int approval, string manifesto)
		{
			return new FactionRecruitConditions(level, (FactionApplyOperationType)approval)
			{
				Manifesto = manifesto
			};
		}

		/// <summary>
		/// Sets the facility levels first, then the upgrade in progress with its type and time.
		/// </summary>
		public static FactionFacilityCollection ToFactionFacilityCollection(GFacilities g)
		{
			var fac = new FactionFacilityCollection();
			fac.SetLevels(g.facilities);
			fac.SetUpgrading(g.upgrade_type, g.upgraded_time);
			return fac;
		}

		/// <summary>
		/// Ordinary List version; ToDataFactionMemberList below returns a pooled list instead.
		/// </summary>
		public static List<DataFactionMember> ToDataFactionMemberFirmList(List<GFactionMember> gs)
		{
			return ToFirmDataList<GFactionMember, DataFactionMember>(gs, ToDataFactionMember);
		}

		/// <summary>
		/// Pooled result the caller must dispose.
		/// </summary>
		public static TempList<DataFactionMember> ToDataFactionMemberList(List<GFactionMember> gs)
		{
			return ToDataList<GFactionMember, DataFactionMember>(gs, ToDataFactionMember);
		}

		/// <summary>
		/// Builds a member from the server record. The troop holds at most hero_count_per_troop
		/// heroes, taken from the start of the hero list: with a limit of 5 and 7 heroes, only the
		/// first 5 are converted.
		/// </summary>
		public static DataFactionMember ToDataFactionMember(GFactionMember g)
		{
			if (g == null)
				return null;

			var m = new DataFactionMember(g.roleid);
			SetupDataFactionPlayer(m, g.info);
			m.DonationToday = (FactionDonationLevel)g.contribute_level;
			m.DonationValue = g.contribute_value;
			m.Remarks = g.remarks;
			m.IsOnline = g.online;
			m.LastJoinTime = g.last_join_time;
			// Any positive hire-out start time counts as ready to be hired.
			m.ReadyBeHired = g.hireOutStartTime > 0;

			int troopCount = g.info.heros.Count;
			if (troopCount > Config.heroconst.hero_count_per_troop) {
				troopCount = Config.heroconst.hero_count_per_troop;
			}

			m.Troop = new DataHero[troopCount];
			for (int i = 0; i < troopCount; ++i) {
				// Each troop hero is tagged with the member's role id through the one-argument
				// PlayerId constructor.
				m.Troop[i] = NetDataUtil.ToRemotePlayerDataHero(g.info.heros[i], new PlayerId(g.roleid));
			}

			var h = (FactionMemberHierarchy)g.hierarchy;
			m.MemberAuthorities = DataFactionMemberAuthorities.GetMemberAuthorities(h);
			return m;
		}

		/// <summary>
		/// Builds a member with id 0 that carries only donation value, authorities and join time.
		/// </summary>
		public static DataFactionMember ToForgedDataFactionMember(GSimpleFactionMember g)
		{
			if (g == null)
				return null;
			var h = (FactionMemberHierarchy)g.hierarchy;
			return new DataFactionMember(0L) {
				DonationValue = g.contribute_value,
				MemberAuthorities = DataFactionMemberAuthorities.GetMemberAuthorities(h),
				LastJoinTime = g.last_join_time
			};
		}

		/// <summary>
		/// Turns an applicant into a member view. Profile fields are copied, member-only values are
		/// reset to defaults, and the authorities are those of a regular member.
		/// </summary>
		public static DataFactionMember ToDataFactionMember(DataFactionApplicant applicant)
		{
			if (applicant == null)
			{
				return null;
			}
			var m = new DataFactionMember(applicant.PlayerId)
			{
				Name = applicant.Name,
				HeroId = applicant.HeroId,
				Level = applicant.Level,
				FightPower = applicant.FightPower,
				CareerId = applicant.CareerId,
				HairId = applicant.HairId,
				HairColor = applicant.HairColor,
				FaceId = applicant.FaceId,
				VipLevel = applicant.VipLevel,
				LastLoginAt = applicant.LastLoginAt,
				LastLogoutAt = applicant.LastLogoutAt,
				IsOnline = applicant.IsOnline,
				LastJoinTime = applicant.LastJoinTime,
				MainHeroUpStars = applicant.MainHeroUpStars,
				DonationValue = 0,
				Remarks = string.Empty,
            	DonationToday = FactionDonationLevel.None,
            	position = CrystalTransportPosition.None
			};
            m.MemberAuthorities = DataFactionMemberAuthorities.GetMemberAuthorities(FactionMemberHierarchy.Regular);
			return m;
		}

		/// <summary>
		/// Pooled result the caller must dispose.
		/// </summary>
		public static TempList<DataFactionApplicant> ToDataFactionApplicantList(List<GFactionApplicant> gs)
		{
			return ToDataList<GFactionApplicant, DataFactionApplicant>(gs, ToDataFactionApplicant);
		}

		/// <summary>
		/// Applicant with profile fields, online state and the time of the last application; null
		/// gives null.
		/// </summary>
		public static DataFactionApplicant ToDataFactionApplicant(GFactionApplicant g)
		{
			if (g == null)
				return null;
			var a = new DataFactionApplicant(g.roleid);
			SetupDataFactionPlayer(a, g.info);
			a.IsOnline = g.online;
			a.LastAppliedAt = g.last_apply_time;
			return a;
		}

		/// <summary>
		/// Pooled result the caller must dispose.
		/// </summary>
		public static TempList<DataFactionEventLog> ToDataFactionEventLogList(List<GFactionEvent> gs)
		{
			return ToDataList<GFactionEvent, DataFactionEventLog>(gs, ToDataFactionEventLog);
		}

		/// <summary>
		/// The long and string parameter lists are copied into new arrays, so later changes to the
		/// server lists don't reach the log.
		/// </summary>
		public static DataFactionEventLog ToDataFactionEventLog(GFactionEvent g)
		{
			if (g == null)
				return null;
			return new DataFactionEventLog {
				EventType = (FactionEventType)g.event_type,
				HappenedAt = g.time,
				PlayerId = g.roleid,
				PlayerName = g.rolename,
				Int64Params = g.longs.ToArray(),
				StringParams = g.strings.ToArray()
			};
		}

		/// <summary>
		/// Looks up the raw data stored under the byte value of the requested type and passes it to
		/// the creator. When nothing is stored under that key, the result is null.
		/// </summary>
		public static TPanelData ToFactionWarPanelData<TPanelData>(
			FactionWarNetDataType netDataType, Dictionary<byte, MarshalData> data, Func<MarshalData, TPanelData> creator)
			where TPanelData : class
		{
			MarshalData mdat;
			if (data.TryGetValue((byte)netDataType, out mdat)) {
				return creator(mdat);
			}
			return default(TPanelData);
		}

		/// <summary>
		/// One record per server entry; a null list returns null rather than an empty list.
		/// </summary>
		public static List<DataFactionWarPersonalRecord> ToDataFactionWarPersonalRecords(List<GFactionBattlePersonRecord> records)
		{
			if (records == null)
				return null;
			var l = new List<DataFactionWarPersonalRecord>();
			for (int i = 0; i < records.Count; ++i) {
				l.Add(new DataFactionWarPersonalRecord(records[i]));
			}
			return l;
		}

		/// <summary>
		/// One position per server entry; a null list returns null rather than an empty list.
		/// </summary>
		public static List<DataFactionWarResrcPtPosition> ToDataFactionWarResrcPtPositionList(List<GFactionBattleDataFortPosition> resrcPtList)
		{
			if (resrcPtList == null)
				return null;
			var l = new List<DataFactionWarResrcPtPosition>();
			for (int i = 0; i < resrcPtList.Count; ++i) {
				l.Add(new DataFactionWarResrcPtPosition(resrcPtList[i]));
			}
			return l;
		}

		/// <summary>
		/// Counts assist entries whose last assist time is at or after the start of today. Null
		/// entries and a null list count as nothing.
		/// </summary>
		public static int CountAssists(List<GFactionMemberAssistInfo> assists)
		{
			int cSum = 0;
			long todayStart = Bean<TimeMan>.Instance.BeginningOfToday();
			int count = (null == assists) ? 0 : assists.Count;
			for (int i = 0; i < count; ++i)
			{
				GFactionMemberAssistInfo assist = assists[i];
				if (null == assist)
				{
					continue;
				}
				if (assist.last_faction_training_assist_time < todayStart)
				{
					continue;
				}
				++cSum;
			}

			return cSum;
		}

		/// <summary>
		/// Pooled result the caller must dispose.
		/// </summary>
		public static TempList<DataFactionSeat> ToDataFactionSeatList(List<GFactionRestaurantSeat> gs)
		{
			return ToDataList(gs, ToDataFactionSeat);
		}

		public static DataFactionSeat ToDataFactionSeat(GFactionRestaurantSeat g)
		{
			if (null == g) return null;

			return new DataFactionSeat {
				index = g.index,
				info = g.info
			};
		}

		/// <summary>
		/// Copies profile fields and looks for the main hero. The first non-null hero marked
		/// main_partner supplies the hero id and star count. If none does and the hero id is still
		/// 0, the career id is used in its place.
		/// </summary>
		private static void SetupDataFactionPlayer(DataFactionPlayer player, GSimpleRoleInfo g)
		{
			if (player == null) return;
			player.Name = g.rolename;
			player.Level = g.level;
			player.FightPower = g.fightpower;
			player.CareerId = g.career;
			player.HairId = g.hair_id;
			player.HairColor = g.haircolor;
			player.FaceId = g.face_id;
			player.TitileId = g.titleId;
			player.VipLevel = g.vip;
			player.LastLoginAt = g.last_login_time;
			player.LastLogoutAt = g.last_logout_time;

            GSimpleHero simpleHero = null;
            int count = (null == g.heros) ? 0 : g.heros.Count;
            for (int i = 0; i < count; ++i)
            {
                simpleHero = g.heros[i];
                if (null == simpleHero || ! simpleHero.main_partner)
                {
                    continue;
                }
                player.HeroId = simpleHero.heroid;
                player.MainHeroUpStars = simpleHero.star;
                break;
            }
			if (player.HeroId == 0) {
				player.HeroId = g.career;
			}
		}

		/// <summary>
		/// Applies the converter to each entry in order and collects the results in a pooled list
		/// the caller must dispose. A null source gives an empty pooled list.
		/// </summary>
		private static TempList<TD> ToDataList<TG, TD>(IList<TG> gs, Func<TG, TD> converter)
		{
			TG dummyG = default(TG);

			int count = (null == gs) ? 0 : gs.Count;
			var ret = TempList<TD>.Alloc();

			for (int i = 0; i < count; ++i)
			{
				TG g = gs[i];
				if (g.Equals(dummyG))
					continue;
				ret.Add(converter(g));
			}
			return ret;
		}

		/// <summary>
		/// Same as ToDataList, but returns an ordinary List that needs no disposal.
		/// </summary>
		private static List<TD> ToFirmDataList<TG, TD>(IList<TG> gs, Func<TG, TD> converter)
		{
			var ret = new List<TD>();
			TG dummyG = default(TG);

			int count = (null == gs) ? 0 : gs.Count;

			for (int i = 0; i < count; ++i)
			{
				TG g = gs[i];
				if (g.Equals(dummyG))
					continue;
				ret.Add(converter(g));
			}
			return ret;
		}

		/// <summary>
		/// Pooled result the caller must dispose.
		/// </summary>
		public static TempList<DataMonsterStatus> ToDataMonsterStatusList(List<GFactionRoutineMonster> gs)
		{
			return ToDataList(gs, ToDataMonsterStatus);
		}

		public static DataMonsterStatus ToDataMonsterStatus(GFactionRoutineMonster g)
		{
			if (null == g)
			{
				return null;
			}

			return new DataMonsterStatus {
				MonsterId = g.id,
				RemainingHp = g.remain_hp,
				TotalHp = g.max_hp
			};
		}

		/// <summary>
		/// Appends converted monsters to gs without clearing it first. Does nothing when either
		/// list is null.
		/// </summary>
		public static void InflateGFactionRoutineMonsterList(IList<DataMonsterStatus> data, IList<GFactionRoutineMonster> gs)
		{
			if (null == data || null == gs)
			{
				return;
			}

			var count = data.Count;
			DataMonsterStatus dms = null;
			GFactionRoutineMonster frm = null;
			for (int i = 0; i < count; ++i)
			{
				dms = data[i];
				frm = ToGFactionRoutineMonster(dms);
				if (null == frm)
				{
					continue;
				}

				gs.Add(frm);
			}
		}

		/// <summary>
		/// Reverse of ToDataMonsterStatus; null gives null.
		/// </summary>
		public static GFactionRoutineMonster ToGFactionRoutineMonster(DataMonsterStatus data)
		{
			if (null == data)
			{
				return null;
			}

			return new GFactionRoutineMonster {
				id = data.MonsterId,
				remain_hp = data.RemainingHp,
				max_hp = data.TotalHp
			};
		}

		/// <summary>
		/// Pooled result the caller must dispose.
		/// </summary>
		public static TempList<DataFactionRoutineDungeonProgress> ToDataFactionRoutineDungeonProgressList(List<GFactionRoutineDungeonHistory> gs)
		{
			return ToDataList(gs, ToDataFactionRoutineDungeonProgress);
		}

		public static DataFactionRoutineDungeonProgress ToDataFactionRoutineDungeonProgress(GFactionRoutineDungeonHistory g)
		{
			if (null == g)
			{
				return null;
			}

			return new DataFactionRoutineDungeonProgress {
				ChapterId = g.chapter_id,
				DungeonId = g.dungeon_id,
				Progress = g.progress,
				CurrentChallenger = g.combating_rolename,
				CurrentChallengerId = g.combating_roleid,
				FatalAttackBlower = g.contributed_rolename,
				FatalAttackBlowerId = g.contributed_roleid
			};
		}

		/// <summary>
		/// Converts each reward list under its own key; a null map gives null.
		/// </summary>
		public static Dictionary<int, IList<DataFactionRoutineDungeonPointReward>> ToFactionRoutineDungeonPointRewardStatus(Dictionary<int, List<GFactionBossCampaignReward>> gMap)
		{
			if (null == gMap)
			{
				return null;
			}

			var retMap = new Dictionary<int, IList<DataFactionRoutineDungeonPointReward>>(Singleton<Int32EqualityComparer>.Instance);

			var enumerator = gMap.GetEnumerator();
			while (enumerator.MoveNext())
			{
				retMap[enumerator.Current.Key] = ToDataFactionRoutineDungeonPointRewardFirmList(enumerator.Current.Value);
			}

			return retMap;
		}

		public static List<DataFactionRoutineDungeonPointReward> ToDataFactionRoutineDungeonPointRewardFirmList(List<GFactionBossCampaignReward> gs)
		{
			return ToFirmDataList(gs, ToDataFactionRoutineDungeonPointReward);
		}

		public static DataFactionRoutineDungeonPointReward ToDataFactionRoutineDungeonPointReward(GFactionBossCampaignReward g)
		{
			if (null == g)
			{
				return null;
			}

			// g.index is zero-based and Ordinal one-based, so index 0 becomes ordinal 1. Every
			// record the server sends is marked as collected.
			return new DataFactionRoutineDungeonPointReward {
				ChapterId = g.chapter_id,
				Ordinal = g.index + 1,
				Collected = true,
				CollectorId = g.roleid,
				Collector = g.rolename,
				RewardIndex = g.reward
			};
		}

		/// <summary>
		/// Pooled result the caller must dispose; names are escaped by ToDataRank.
		/// </summary>
		public static TempList<DataRank> ToDataRankList(List<GRank> gs)
		{
			return ToDataList(gs, ToDataRank);
		}


		/// <summary>
		/// Converts a battle hero by copying its fields, then turning each packed long attribute
		/// value into a double and storing it under its attribute type.
		/// </summary>
		public static RemotePlayerDataHero ToRemotePlayerDataHero(GBattleHero bH, PlayerId ownerId)
		{
			var playerHero = new RemotePlayerDataHero(ownerId);
            // Attr
			RealAttributeType realAttrType = RealAttributeType.REAL_NONE;
			double attrVal = 0.0;

			playerHero.cfgId = bH.heroid;
			playerHero.uuid = bH.uuid;
			playerHero.level = bH.level;
			playerHero.grade = bH.grade;
			playerHero.troopIndex = bH.troops_index;
			playerHero.index = bH.index;
			playerHero.HeroName = bH.name;
			playerHero.upStar = bH.star;
			playerHero.SkillSlotLevels = bH.skills.ToArray();
            playerHero.augiteId = bH.augiteId;
            playerHero.SetMainHeroFlag(bH.main_partner);
            playerHero.SetFightPower(bH.fightPower);
            playerHero.SetCaptainGrade(bH.captain_grade);
            playerHero.SetPotentialScore(bH.potentialCredit);
			
			foreach (var kvp in bH.attributes) {
				realAttrType = (RealAttributeType)kvp.Key;
				attrVal = FightAttributeValue.GetDoubleValueFromLong(kvp.Value);
				playerHero.SetRemotePlayerRealAttributeValue(realAttrType, attrVal);
			}

			return playerHero;
		}

		/// <summary>
		/// Slim conversion carrying identity, level, grade, star, troop index and augite only; no
		/// attributes or skills are set.
		/// </summary>
		public static DataHero ToRemotePlayerDataHero(GSimpleHero simpleHero, PlayerId playerId)
		{
			var playerHero = new RemotePlayerDataHero(playerId);

			playerHero.uuid = simpleHero.uuid;
			playerHero.cfgId = simpleHero.heroid;
			playerHero.level = simpleHero.level;
			playerHero.exp = simpleHero.exp;
			playerHero.grade = simpleHero.grade;
			playerHero.upStar = simpleHero.star;
			playerHero.troopIndex = simpleHero.troops_index;
			playerHero.augiteId = simpleHero.augiteId;
			return playerHero;
		}

		/// <summary>
		/// A server id of 0 is replaced by the current server id, so (123, 0) becomes role 123 on
		/// the local server.
		/// </summary>
		public static PlayerId ToPlayerId(long roleId, int serverId)
		{
			return new PlayerId(roleId, Dezero(serverId));
		}

		/// <summary>
		/// A null id becomes role 0 on the current server, because the zero server id passes
		/// through Dezero.
		/// </summary>
		public static PlayerId ToPlayerId(GServerRoleId g)
		{
			long roleId = 0L;
			int serverId = 0;

			if (null != g)
			{
				roleId = g.roleId;
				serverId = g.serverId;
			}

			return ToPlayerId(roleId, serverId);
		}

		public static GServerRoleId ToGServerRoleId(PlayerId playerId)
		{
			return new GServerRoleId {
				roleId = playerId.roleId,
				serverId = playerId.serverId
			};
		}

		/// <summary>
		/// Local role ids come first, wrapped with the one-argument PlayerId constructor.
		/// Cross-server ids follow, with server 0 mapped to the current server.
		/// </summary>
		public static List<PlayerId> CombineCurrentAndOtherServerPlayerIds(
			IList<long> currentServerIdList, IList<GServerRoleId> otherServerIdList)
		{
			var ret = new List<PlayerId>();
			PlayerId playerId = default(PlayerId);
			int count = 0;

			if (null != currentServerIdList)
			{
				count = currentServerIdList.Count;
			}

			for (int i = 0; i < count; ++i)
			{
				playerId = new PlayerId(currentServerIdList[i]);
				ret.Add(playerId);
			}

			count = (null == otherServerIdList) ? 0 : otherServerIdList.Count;
			for (int i = 0; i < count; ++i)
			{
				playerId = ToPlayerId(otherServerIdList[i]);
				ret.Add(playerId);
			}

			return ret;
		}

		/// <summary>
		/// Wraps a single id in a pooled list so the list overload can be reused; the list is
		/// released once the split is done.
		/// </summary>
		public static void SplitCurrentAndOtherServerPlayerIds(
			PlayerId playerId, IList<long> currentServerIdList, IList<GServerRoleId> otherServerIdList)
		{
			using (TempList<PlayerId> tempList = TempList<PlayerId>.Alloc())
			{
				tempList.Add(playerId);
				SplitCurrentAndOtherServerPlayerIds(tempList, currentServerIdList, otherServerIdList);
			}
		}

		/// <summary>
		/// Sorts each id into one of two output lists by whether it is on the current server: local
		/// ids as bare role ids, others as role-and-server pairs. An id whose target list is null
		/// is dropped. The output lists are appended to, not cleared.
		/// </summary>
		public static void SplitCurrentAndOtherServerPlayerIds(
			IList<PlayerId> playerIdList, IList<long> currentServerIdList, IList<GServerRoleId> otherServerIdList)
		{
			PlayerId playerId = default(PlayerId);
			bool isCurrentServer = false;
			bool hasCurrentList = false;
			bool hasOtherServerList = false;

			int count = 0;
			if (null != playerIdList)
			{
				count = playerIdList.Count;
			}

			hasCurrentList = null != currentServerIdList;
			hasOtherServerList = null != otherServerIdList;

			for (int i = 0; i < count; ++i)
			{
				playerId = playerIdList[i];
				isCurrentServer = Bean<ServerMan>.Instance.IsSameServer(playerId);
				if (isCurrentServer && hasCurrentList)
				{
					currentServerIdList.Add(playerId.roleId);
					continue;
				}

				if ( ! isCurrentServer && hasOtherServerList)
				{
					otherServerIdList.Add(ToGServerRoleId(playerId));
					continue;
				}
			}
		}

		/// <summary>
		/// A null friend or role info gives role 0 on the current server.
		/// </summary>
		public static PlayerId GetPlayerId(GFriend g)
		{
			GBasicRoleInfo roleInfo = null;
			if (null != g)
			{
				roleInfo = g.roleInfo;
			}

			return GetPlayerId(roleInfo);
		}

		public static PlayerId GetPlayerId(GFriendApplicant g)
		{
			GBasicRoleInfo roleInfo = null;
			if (null != g)
			{
				roleInfo = g.roleInfo;
			}

			return GetPlayerId(roleInfo);
		}

		/// <summary>
		/// Reads the uuid as the role id; null gives role 0 on the current server.
		/// </summary>
		public static PlayerId GetPlayerId(GBasicRoleInfo g)
		{
			long roleId = 0L;
			int serverId = 0;

			if (null != g)
			{
				roleId = g.uuid;
				serverId = g.serverId;
			}

			return ToPlayerId(roleId, serverId);
		}

		public static PlayerId GetPlayerId(GSimpleRoleInfo g)
		{
			long roleId = 0L;
			int serverId = 0;

			if (null != g)
			{
				roleId = g.roleid;
				serverId = g.serverId;
			}

			return ToPlayerId(roleId, serverId);
		}

		public static PlayerId GetPlayerId(GRoleInfo g)
		{
			long roleId = 0L;
			int serverId = 0;

			if (null != g)
			{
				roleId = g.roleid;
				serverId = g.serverId;
			}

			return ToPlayerId(roleId, serverId);
		}

		public static List<DataFriend> ToDataFriends(List<GFriend> list)
		{
			return ToFirmDataList(list, ToDataFriend);
		}

		public static List<DataFriendApp> ToDataFriendApps(List<GFriendApplicant> list)
		{
			return ToFirmDataList(list, ToDataFriendApp);
		}

		/// <summary>
		/// Same conversion as ToDataRemotePlayerList; null entries give null from
		/// ToDataRemotePlayer.
		/// </summary>
		public static List<DataRemotePlayer> ToFriendRecommends(List<GBasicRoleInfo> list)
		{
			return ToFirmDataList(list, ToDataRemotePlayer);
		}

		public static List<DataRemotePlayer> ToDataRemotePlayerList(List<GBasicRoleInfo> list)
		{
			return ToFirmDataList(list, ToDataRemotePlayer);
		}

		public static List<DataFriend> ToDataFriendList(List<GFriend> list)
		{
			return ToFirmDataList(list, ToDataFriend);
		}

		/// <summary>
		/// Player id from the basic info, then the shared field copy in ApplyGInfo.
		/// </summary>
		public static DataRemotePlayer ToDataRemotePlayer(GBasicRoleInfo g)
		{
			if (null == g)
			{
				return null;
			}

			var player = new DataRemotePlayer(GetPlayerId(g));
			ApplyGInfo(g, player);
			return player;
		}

		/// <summary>
		/// Converts a full role record. When several heroes are marked main_partner, the last one
		/// supplies the main hero id and star, because the loop does not stop at the first. The
		/// player is set offline here regardless of the record.
		/// </summary>
		public static DataRemotePlayer ToDataRemotePlayer(GRoleInfo g)
		{
			if (null == g)
			{
				return null;
			}

			int mainHeroConf = 0;
			int upStar = 0;
			int count = 0;
			DataRemotePlayer player = new DataRemotePlayer(GetPlayerId(g));
			if (null != g.heros)
			{
				count = g.heros.Count ;
			}
			GBattleHero battleHero = null;
            for (int i = 0; i < count; ++i)
            {
                battleHero = g.heros[i];
                if (null == battleHero || !battleHero.main_partner)
                {
                    continue;
                }
                mainHeroConf = battleHero.heroid;
                upStar = battleHero.star;
            }
            player.PlayerName = g.rolename;
            player.CareerId = g.career;
            player.FaceId = g.face_id;
            player.HairId = g.hair_id;
            player.HairColor = g.haircolor;
            player.Level = g.level;
            player.FactionName = g.faction_name;
            player.FightPower = g.fightpower;
            player.LastLogoutTime = g.last_logout_time;
            player.VipLevel = g.vip;
            player.MainHeroId = mainHeroConf;
            player.UpStar = upStar;
            player.IsOnline = false;    // 应该总是离线
            AddFeatureIfExists(g.featureId, player);
			return player;
		}

		/// <summary>
		/// A null applicant or role info gives null. The request time is the apply time.
		/// </summary>
		public static DataFriendApp ToDataFriendApp(GFriendApplicant g)
		{
			if (null == g || null == g.roleInfo)
			{
				return null;
			}

			var player = new DataFriendApp(GetPlayerId(g));
			ApplyGInfo(g.roleInfo, player);
			player.RequestTime = g.applyTime;
			return player;
		}

		/// <summary>
		/// The qualification comes from the main hero's config at the player's star level. It stays
		/// 0 when that hero has no config entry.
		/// </summary>
		public static DataFriend ToDataFriend(GFriend g)
		{
			if (null == g || null == g.roleInfo)
			{
				return null;
			}

			int qualification = 0;
			ConfHero hero = null;
			DataFriend player = new DataFriend(GetPlayerId(g));
			ApplyGInfo(g.roleInfo, player);
			hero = Config.Get<ConfHero>(player.MainHeroId);
			if (null != hero)
			{
				qualification = hero.GetQualificationByUpStar(player.UpStar);
			}
			player.HasGiftReady = g.isGiftSent;
			player.LastSentFromAt = g.lastGiftSentTime;
			player.HasBeenSentTo = g.isTodayGiftReceived;
			player.LastSentGiftAt = g.lastGiftReceivedTime;
			player.Closeness = g.closeness;
			player.Qualifycation = qualification;
			return player;
		}

		/// <summary>
		/// Converts a simple role record into a troop view. The player counts as online when the
		/// last login is later than the last logout, and the name is localized when the record says
		/// so. Every hero is converted, and the last main_partner hero sets the main hero id and
		/// star.
		/// </summary>
		public static DataRemotePlayerTroop ToDataRemotePlayerTroop(GSimpleRoleInfo g)
		{
			if (null == g) {
				return null;
			}

			int count = 0;

			DataRemotePlayerTroop player = new DataRemotePlayerTroop(GetPlayerId(g));
			if (null != g.heros) {
				count = g.heros.Count;
			}

			player.RoleType = (RoleType)g.roletype;
			player.CareerId = g.career;
			player.FaceId = g.face_id;
			player.HairId = g.hair_id;
			player.HairColor = g.haircolor;
			player.Level = g.level;
			player.VipLevel = g.vip;
			player.FightPower = g.fightpower;
			player.LastLogoutTime = g.last_logout_time;
			player.FactionId = g.factionId;
			player.EidolonId = g.eidolon_id;
			player.PetId = g.battlePetId;
			player.TitleId = g.titleId;
			player.FactionName = g.factionName;
			player.IsOnline = (g.last_login_time > g.last_logout_time);
			player.PlayerName = g.localename ? Locale.L(g.rolename) : g.rolename;
			player.Heroes = new DataSimpleHeroInfo[count];
			for (int i = 0; i < count; ++i) {
				player.Heroes[i] = NetDataUtil.ToDataArenaEnemyHeroData(g.heros[i]);
				if (!g.heros[i].main_partner) {
					continue;
				}
				player.MainHeroId = g.heros[i].heroid;
				player.UpStar = g.heros[i].star;
			}

			// Marriage fields are filled only when a wedding state is present and marked as
			// married; otherwise only Married = false is set.
			if (null != g.weddingState && g.weddingState.wedding) {
				player.Married = true;
				player.MarriedMate = new PlayerId(g.weddingState.oathId.roleId, g.weddingState.oathId.serverId);
				player.MarriedMateName = g.weddingState.oathName;
				player.MarriedRank = g.weddingState.weddingRank;
				player.MarriedMateRingExp = (int)g.weddingState.oathRingExp;
				player.MarryRingExp = (int)g.weddingState.roleRingExp;
			} else {
				player.Married = false;
			}

			return player;
		}

		/// <summary>
		/// Builds a detailed troop view. Wearables are mapped by slot with pooled mappers, and
		/// heroes are placed into slots through HeroMapper. Assist heroes are converted in order,
		/// and finally the script extension is called with the server record.
		/// </summary>
		public static DataRemotePlayerExtendedTroop ToDataRemotePlayerExtendedTroop(GRoleInfo g)
		{
			if (null == g) {
				return null;
			}

			GBattleHero[] gHeroes;
			GBattleHero gHero;
			RemotePlayerDataHero hero;
			int heroLength;

			// The mappers are pooled and returned right after use. They keep no per-call state,
			// since each Map call builds a new dictionary.
			EquipmentMapper equipmentMapper = ObjectPool<EquipmentMapper>.Alloc();
			TreasureMapper treasureMapper = ObjectPool<TreasureMapper>.Alloc();
			GemMapper gemMapper = ObjectPool<GemMapper>.Alloc();

			DataRemotePlayerExtendedTroop player = new DataRemotePlayerExtendedTroop(GetPlayerId(g));
			player.CareerId = g.career;
			player.FaceId = g.face_id;
			player.HairId = g.hair_id;
			player.HairColor = g.haircolor;
			player.Level = g.level;
			player.FightPower = g.fightpower;
			player.LastLogoutTime = g.last_logout_time;
			player.VipLevel = g.vip;
			player.FactionId = g.faction_id;
			player.FactionName = g.faction_name;
			player.IsOnline = (g.last_login_time > g.last_logout_time);
			player.TitleId = g.titleId;
			player.EidolonId = g.eidolon_id;
			player.EidolonLevel = g.eidolon_star;
			player.PlayerName = g.localename ? Locale.L(g.rolename) : g.rolename;

			player.Equipments = equipmentMapper.Map(g.equipments);
			player.Treasures = treasureMapper.Map(g.treasures);
			player.Gems = gemMapper.Map(g.gems);

			ObjectPool<EquipmentMapper>.Dealloc(equipmentMapper);
			ObjectPool<TreasureMapper>.Dealloc(treasureMapper);
			ObjectPool<GemMapper>.Dealloc(gemMapper);

			// MapGHeroToSlot returns a shared static array that the next call overwrites, so its
			// contents are copied into player.Heroes straight away.
			gHeroes = HeroMapper.MapGHeroToSlot(g.heros);

			heroLength = Config.heroconst.hero_count_per_troop;
			player.Heroes = new RemotePlayerDataHero[heroLength];
			for (int i = 0; i < heroLength; ++i) {
				gHero = gHeroes.GetItemEx(i);
				if (null == gHero) {
					continue;
				}

				hero = NetDataUtil.ToRemotePlayerDataHero(gHero, player.PlayerId);
				player.Heroes[i] = hero;
				// The main hero takes the player's name as both its hero name and player name, and
				// its slot index is recorded in MainHeroIndex.
				if (null == hero || !hero.IsMainHero) {
					continue;
				}
				hero.HeroName = player.PlayerName;
				hero.PlayerName = player.PlayerName;
				player.MainHeroId = hero.cfgId;
				player.UpStar = hero.upStar;
				player.MainHeroIndex = i;
			}

			heroLength = null == g.assistHeros ? 0 : g.assistHeros.Count;
			player.AssistHeroes = new DataHero[heroLength];

			for (int i = 0; i < heroLength; ++i)
			{
				player.AssistHeroes[i] = NetDataUtil.ToRemotePlayerDataHero(g.assistHeros[i], player.PlayerId);
			}

			LuaExtension.CallLua(player, "_CopyExtendFields", g);
			return player;
		}

		/// <summary>
		/// Top-arena troops use nine slots, filled by each hero's fight index.
		/// </summary>
		public static DataRemotePlayerTopArenaTroop ToDataRemotePlayerTopArenaTroop(PlayerId playerId, List<GSimpleHero> heroes, int title)
		{
			DataRemotePlayerTopArenaTroop retInstance = new DataRemotePlayerTopArenaTroop();
			retInstance.PlayerId = playerId;
			retInstance.Heroes = ToIndexedSimpleHeroes(heroes, 9);
			retInstance.Title = title;
			return retInstance;
		}

		/// <summary>
		/// Places each hero at slot fightIndex - 1, so fight index 3 fills slot 2. Heroes with an
		/// index below 1 or above troopLength are skipped, and slots without a hero stay null. A
		/// negative length returns null.
		/// </summary>
		private static DataSimpleHeroInfo[] ToIndexedSimpleHeroes(List<GSimpleHero> gs, int troopLength)
		{
			if (troopLength < 0)
				return null;

			var heroes = new DataSimpleHeroInfo[troopLength];
			DataSimpleHeroInfo data = null;
			GSimpleHero g = null;
			int gLength = 0; 
			int index = 0;

			if (null != gs)
				gLength = gs.Count;

			for (int i = 0; i < gLength; ++i)
			{
				g = gs[i];
				if (null == g)
				{
					continue;
				}

				data = NetDataUtil.ToDataArenaEnemyHeroData(g);
				if (null == data)
				{
					continue;
				}

				index = data.fightIndex;
				if (index > troopLength || !(index > 0) )
				{
					continue;
				}
				heroes[index - 1] = data;
			}

			return heroes;
		}

		/// <summary>
		/// Copies the basic role fields, reads the main hero from basicHero, and adds the role's
		/// feature when one is set.
		/// </summary>
		private static void ApplyGInfo(GBasicRoleInfo g, DataRemotePlayer d)
		{
			d.PlayerName = g.roleName;
			d.CareerId = g.professionId;
			d.FaceId = g.faceId;
			d.HairId = g.hairId;
			d.HairColor = g.hairColor;
			d.Level = g.roleLevel;
			d.FactionName = g.factionName;
			d.FightPower = g.fightingPower;
			d.IsOnline = g.isOnline;
			d.LastLogoutTime = g.lastOfflineTime;
			d.VipLevel = g.vip;
			d.MainHeroId = g.basicHero.main_hero_id;
			d.UpStar = g.basicHero.up_star;
			AddFeatureIfExists(g.featureId, d);
		}

		/// <summary>
		/// A feature id of 0 means none. Otherwise the feature is added only when its config
		/// exists, using the id stored in that config entry.
		/// </summary>
		private static void AddFeatureIfExists(int featureId, DataRemotePlayer d)
		{
			ConfItemFeature confFeature = null;

			if (featureId == 0) {
				return;
			}

			confFeature = Config.Get<ConfItemFeature>(featureId);
			if (null != confFeature) {
				d.Features.Add(confFeature.featureId);
			}
		}

		/// <summary>
		/// Builds a dictionary keyed by the extracted player id; a later entry with the same id
		/// replaces an earlier one. A null delegate gives an empty dictionary.
		/// </summary>
		private static Dictionary<PlayerId, TD> ToFriendDataDict<TG, TD>(List<TG> list, Func<TG, PlayerId> playerIdExtractor, Func<TG, TD> converter) where TD : DataRemotePlayer
		{
			Dictionary<PlayerId, TD> retDict = new Dictionary<PlayerId, TD>();
			PlayerId playerId = default(PlayerId);
			int count = 0;

			if (null == playerIdExtractor || null == converter)
			{
				return retDict;
			}

			count = list.Count;

			for (int i = 0; i < count; ++i)
			{
				playerId = playerIdExtractor(list[i]);
				retDict[playerId] = converter(list[i]);
			}
			return retDict;
		}

        /// <summary>
        /// Server id 0 stands for the current server and is replaced by it; any other id is
        /// returned unchanged.
        /// </summary>
        private static int Dezero(int serverId)
        {
            if (0 == serverId) {
                return Bean<ServerMan>.Instance.GetCurrentServerId();
            }
            return serverId;
        }
        /// <summary>
        /// Each fashion is taken from a pool, added to the run, and returned to the pool as soon as
        /// Add returns.
        /// </summary>
        public static DataHeroFashionRun ToDataHeroFashionRun(List<LANRAREL.Realm.GHeroFashion> list, LANRAREL.Realm.GRoleStatus status)
        {
            DataHeroFashionRun run = new DataHeroFashionRun();
            run.EquippedId = status.hero_fashion_id;
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                var _hero_fashion = list[i];
                DataHeroFashion obj = ToDataHeroFashion(_hero_fashion);
                run.Add(obj);
                ObjectPool<DataHeroFashion>.Dealloc(obj);
            }
            return run;
        }
        /// <summary>
        /// Returns a pooled object with uuid 0; null input gives null.
        /// </summary>
        public static DataHeroFashion ToDataHeroFashion(LANRAREL.Realm.GHeroFashion item)
        {
            if (null == item) return null;
            DataHeroFashion data = ObjectPool<DataHeroFashion>.Alloc();
            data.id = item.fashionId;
            data.uuid = 0;
            data.strengthenLevel = item.strengthen_level;
            return data;
        }


		/// <summary>
		/// Handles the room-specific notification. The inviter id includes the inviter's server id,
		/// and the room fields are filled only when invite data is present.
		/// </summary>
		public static DataRoomInvite ToNewRoomInvite(RoomInvitationRequestNotify notify)
		{
			DataRoomInvite invite = new DataRoomInvite();
			if (null != notify.inviteData)
			{
				GInvitationPostRoomData roomData = notify.inviteData;
				invite.roomId = roomData.roomId;
				invite.packDungeonId = roomData.dungeonId;
				invite.roomType = (RoomType)roomData.roomType;
				invite.id = roomData.tripleDungeonIndex;
				invite.activityId = roomData.tripleDungeonFortuneId;
				invite.hardness = roomData.tripleDungeonDifficulty;

			}
			invite.inviterPlayerId = new PlayerId(notify.inviter, notify.inviterServerId);
			invite.iType = InviteType.Room;
			invite.inviterName = notify.inviterName;
			invite.inviterLevel = notify.inviterLevel;
			invite.inviterFaceId = notify.inviterFaceId;
			invite.inviterHairId = notify.inviterHairId;
			invite.inviterMainHeroUpStar = notify.inviterUpStar;
			invite.viplevel = notify.inviterVIPLevel;
			invite.inviterCareerId = notify.inviterCareerId;
			invite.inviterHairColor = notify.inviterHairColor;
			invite.inviterFightPower = notify.inviterFightPower;
			invite.inviterMainHeroId = notify.inviterMainHeroId;
			return invite;
		}

		/// <summary>
		/// Room fields are copied only when the invite data is room data. A transport invitation
		/// forces the room type to CrystalTransport. The inviter id uses the one-argument PlayerId
		/// constructor, so no server id is carried.
		/// </summary>
		public static DataRoomInvite ToRoomInvite(InvitationRequestNotify notify)
		{
			DataRoomInvite invite = new DataRoomInvite();
			
			if (notify.inviteData is GInvitationPostRoomData)
			{
				GInvitationPostRoomData roomData = notify.inviteData as GInvitationPostRoomData;
				invite.roomId = roomData.roomId;
				invite.packDungeonId = roomData.dungeonId;
				invite.roomType = (RoomType)roomData.roomType;
				invite.id = roomData.tripleDungeonIndex;
				invite.activityId = roomData.tripleDungeonFortuneId;
				invite.hardness = roomData.tripleDungeonDifficulty;
   			}
			invite.invitationId = notify.invitationId;
			invite.iType = (InviteType)notify.iType;
			if(invite.iType == InviteType.Transport)
			{
				invite.roomType = RoomType.CrystalTransport;
			}
			invite.inviterPlayerId = new PlayerId(notify.inviter);
			invite.inviterName = notify.inviterName;
			invite.inviterLevel = notify.inviterLevel;
			invite.inviterFaceId = notify.inviterFaceId;
			invite.inviterHairId = notify.inviterHairId;
			invite.inviterMainHeroUpStar = notify.inviterUpStar;
			invite.viplevel = notify.inviterVIPLevel;
			invite.inviterCareerId = notify.inviterCareerId;
			invite.inviterHairColor = notify.inviterHairColor;
			invite.inviterFightPower = notify.inviterFightPower;
			invite.inviterMainHeroId = notify.inviterMainHeroId;
			return invite;
		}

		/// <summary>
		/// The faction is filled only when the invite data is a simple faction, and it is null for
		/// faction id 0. The inviter id carries no server id.
		/// </summary>
		public static DataFactionInvite ToFactionInvite(InvitationRequestNotify notify)
		{
			DataFactionInvite invite = new DataFactionInvite();
			
			if (notify.inviteData is GSimpleFaction)
			{
				GSimpleFaction faction = notify.inviteData as GSimpleFaction;
				invite.faction = ToDataFaction(faction);
			}
			invite.inviterPlayerId = new PlayerId(notify.inviter);
			invite.inviterName = notify.inviterName;
			invite.invitationId = notify.invitationId;
			invite.inviterLevel = notify.inviterLevel;
			invite.inviterFaceId = notify.inviterFaceId;
			invite.inviterHairId = notify.inviterHairId;
			invite.inviterMainHeroUpStar = notify.inviterUpStar;
			invite.viplevel = notify.inviterVIPLevel;
			invite.inviterCareerId = notify.inviterCareerId;
			invite.inviterHairColor = notify.inviterHairColor;
			invite.inviterFightPower = notify.inviterFightPower;
			invite.iType = (InviteType)notify.iType;
			invite.inviterMainHeroId = notify.inviterMainHeroId;
			return invite;
		}

        /// <summary>
        /// Each bag becomes a package keyed by bag type, holding its items keyed by uuid.
        /// Dictionary.Add throws on a repeated bag type or item uuid.
        /// </summary>
        public static DataItemsRun ToDataItemRun(List<GRoleBag> roleBags)
        {
            DataItemsRun run = new DataItemsRun();
            int PackageCount = roleBags.Count;
            for (int p = 0; p < PackageCount; ++p)
            {
                GRoleBag roleBag = roleBags[p];
                DataPackage package = new DataPackage
                {
                    lastSlot = roleBag.lastslot,
                    unlockCount = roleBag.unlockcount,
                };
                if (roleBag.gItems.Count > 0)
                {
                    for (int i = 0; i < roleBag.gItems.Count; ++i)
                    {
                        GItem gItem = roleBag.gItems[i];
                        package.items.Add(gItem.uuid, ToDataItem(gItem));
                    }
                }
                run.packages.Add((BagType)roleBag.type, package);
            }
            return run;
        }

        /// <summary>
        /// Converts each item in order into an array of the same length.
        /// </summary>
        public static DataItem[] ToChangedDataItems(List<GItem> items)
        {
            DataItem[] dataItems = new DataItem[items.Count];
            for (int i = 0, len = items.Count; i < len; ++i)
            {
                dataItems[i] = ToDataItem(items[i]);
            }
            return dataItems;
        }

        /// <summary>
        /// Builds display-only items from bonuses, with count and type only; no uuid or item id is
        /// set. Counts are narrowed to int.
        /// </summary>
        public static DataItem[] ToFakeDataItems(List<GSpecificalBonus> bonuses)
        {
            DataItem[] dataItems = new DataItem[bonuses.Count];
            for (int i = 0; i < bonuses.Count; ++i)
            {
                dataItems[i] = new DataItem() { count = (int)bonuses[i].count, itemType = bonuses[i].type };
            }
            return dataItems;
        }

        /// <summary>
        /// Chooses the item subclass by the configured item type first. With no config, or a config
        /// type that has no case here, it falls back to the server's item type. Unknown server
        /// types use the DataItem constructor that takes the whole server item.
        /// </summary>
        public static DataItem ToDataItem(GItem gItem)
        {
            var confItem = Config.Get<ConfItem>(gItem.itemid);
            if (null != confItem)
            {
                switch (confItem.type)
                {
                    case ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL:
                        {
                            var dataItem = new DataItemEquipmentFragment
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                            };
                            return dataItem;
                        }
                    case ConfItem.Type.ITEM_TYPE_PET_FRAGMENT:
                        {
                            var dataItem = new DataItem
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                            };
                            return dataItem;
                        }
                    case ConfItem.Type.ITEM_TYPE_EXP_MEDICINE:
                        {
                            var dataItem = new DataItemEXPMedicine
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                            };
                            return dataItem;
                        }
                    case ConfItem.Type.ITEM_TYPE_HERO_MATERIAL:
                        {
                            var dataItem = new DataItemHeroFragment
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                            };
                            return dataItem;
                        }
                    case ConfItem.Type.ITEM_TYPE_CAPTAIN:
                        {
                            var dataItem = new DataItemCaptain
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                            };
                            return dataItem;
                        }
                    case ConfItem.Type.ITEM_TYPE_TREASURE_FRAGMENT:
                        {
                            var dataItem = new DataItemTreasureFragment
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                            };
                            return dataItem;
                        }
                    case ConfItem.Type.ITEM_TYPE_TRADE_CARD:
                        {
                            var dataItem = new DataItemCard
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                            };
                            return dataItem;
                        }
           // These prop-like types also carry the expiry time unchanged and the creation time
           // divided by 1000.
           case ConfItem.Type.ITEM_TYPE_ADD_VALUE:
                    case ConfItem.Type.ITEM_TYPE_GIFT:
                    case ConfItem.Type.ITEM_TYPE_NORMAL:
                    case ConfItem.Type.ITEM_TYPE_REFINE_STONE:
                    case ConfItem.Type.ITEM_TYPE_PET_EXP_MEDICINE:
                    case ConfItem.Type.ITEM_TYPE_DUNGEON:
                    case ConfItem.Type.ITEM_TYPE_GIFT_GUARANTEED:
                        {
                            var dataItem = new DataItemProp
                            {
                                id = gItem.itemid,
                                count = gItem.count,
                                uuid = gItem.uuid,
                                expiredTime = gItem.expiredTime,
                                createTime = gItem.createTime / 1000L,
                            };
                            return dataItem;
                        }
                    default:
                        break;
                }
            }
            switch ((ItemType)gItem.type)
            {
                case ItemType.MAGIC:
                    {
                        var dataItem = new DataItemMagic
                        {
                            id = gItem.itemid,
                            count = gItem.count,
                            uuid = gItem.uuid,
                            Extra = ToDataMagicExtra(gItem.itemid, gItem.data)
                        };
                        return dataItem;
                    }
                case ItemType.EQUIPMENT:
                    {
                        var dataItem = new DataItemEquipment
                        {
                            id = gItem.itemid,
                            count = gItem.count,
                            uuid = gItem.uuid,
                            Extra = ToDataEquipmentExtra(gItem.itemid, gItem.data)
                        };
                        return dataItem;
                    }
                case ItemType.TREASURE:
                    {
                        var dataItem = new DataItemTreasure
                        {
                            id = gItem.itemid,
                            count = gItem.count,
                            uuid = gItem.uuid,
                            Extra = ToDataTreasureExtra(gItem.itemid, gItem.data)
                        };
                        return dataItem;
                    }
                case ItemType.CHANGE_CARD:
                    {
                        var dataItem = new DataItemChangeCard
                        {
                            id = gItem.itemid,
                            count = gItem.count,
                            uuid = gItem.uuid,
                            expiredTime = gItem.expiredTime,
                            Extra = ToDataChangeCardExtra(gItem.itemid, gItem.data)
                        };
                        return dataItem;
                    }
                case ItemType.GEM:
                    {
                        var dataItem = new DataItemGem
                        {
                            id = gItem.itemid,
                            count = gItem.count,
                            uuid = gItem.uuid,
                            Extra = ToDataGemExtra(gItem.itemid, gItem.data)
                        };
                        return dataItem;
                    }
                case ItemType.FEATURE:
                    {
                        var dataItem = new DataItem
                        {
                            id = gItem.itemid,
                            count = gItem.count,
                            uuid = gItem.uuid,
                        };
                        return dataItem;
                    }
                default:
                    return new DataItem(gItem);
            }
		}

		/// <summary>
		/// The extra data must be magic item data for the cast to succeed. The attributes come from
		/// the first configured entry whose level matches the item's level. They stay unset when no
		/// entry matches or the config is missing.
		/// </summary>
		private static ItemExtra ToDataMagicExtra(int magicId, MarshalData data)
		{
			GItemDataItemMagic glevel = (GItemDataItemMagic)data;
			var extra = new ItemMagicExtra {
				level = glevel.level
			};

			ConfItemMagic cMagic = Config.Get<ConfItemMagic>(magicId);
			if (cMagic != null && cMagic.magic_attributes != null) {
				for (int i = 0; i < cMagic.magic_attributes.Length; ++i) {
					if (cMagic.magic_attributes[i].level != glevel.level) {
						continue;
					}

					extra.attributes = cMagic.magic_attributes[i].attributes;
					break;
				}
			}

			return extra;
		}

        /// <summary>
        /// Copies the equipment progression counters. The extra data must be equipment data for the
        /// cast to succeed.
        /// </summary>
        public static ItemExtra ToDataEquipmentExtra(int equipmentId, MarshalData data)
        {
            var glevel = (GItemDataEquipment) data;
			var extra = new ItemExtraEquipment
			{
				strengthen_level = glevel.strengthen_level,
				refine_level = glevel.refine_level,
				refine_exp = glevel.refine_exp,
				refine_count = glevel.refine_count,
				sum_money = glevel.sum_money,
				sum_cash = glevel.sum_cash,
				sum_refine_stone_cost=glevel.sum_refine_stone_cost ,
				star_count = glevel.star,
				alchemy_level = glevel.alchemy_level
			};
			return extra;
        }

        /// <summary>
        /// Copies the treasure strengthening and refining counters. The extra data must be treasure
        /// data.
        /// </summary>
        public static ItemExtra ToDataTreasureExtra(int treasureId, MarshalData data)
        {
            var gstrength = (GItemDataTreasure)data;
			var extra = new ItemExtraTreasure
			{
				strengthen_level = gstrength.strengthen_level,
				strengthen_exp = gstrength.strengthen_exp,
				refine_level = gstrength.refine_level,
				sum_money = gstrength.sum_money,
				sum_cash = gstrength.sum_cash,
				sum_item_cost = gstrength.sum_item_cost
			};
			return extra;
        }

        /// <summary>
        /// Keeps the remaining use count and the last begin time from the change-card data.
        /// </summary>
        public static ItemExtra ToDataChangeCardExtra(int treasureId, MarshalData data)
        {
            var gstrength = (GItemDataChangeCard)data;
			var extra = new ItemExtraChangeCard
			{
                remain_use_count = gstrength.remain_use_count,
                last_begin_time = gstrength.last_begin_time
			};
			return extra;
        }

        /// <summary>
        /// The gem's exp is narrowed to int for level_exp.
        /// </summary>
        public static ItemExtra ToDataGemExtra(int gemId, MarshalData data)
        {
            var ggem = (GItemDataGem)data;
			var extra = new ItemGemExtra
			{
                level = ggem.level,
				level_exp = (int)ggem.exp
			};
			return extra;
		}

		public static DataItem ToDataItem(int id, int count)
		{
			return new DataItem()
			{
				id = id,
				count = count
			};
		}

		public static DataCaptainRun ToDataCaptainRun(List<GCaptain> captains, List<int> dungeonRecords)
		{
			var retInstance = new DataCaptainRun();
			retInstance.SetAllObtainedCaptains(captains);
            retInstance.SetDungeonRecords(dungeonRecords);
			return retInstance;
		}

		/// <summary>
		/// Builds an equipment item from the slim server item. The star count comes from the item's
		/// level field and is set after construction through EquipmentExtra.
		/// </summary>
		public static DataItemEquipment ToEquipment(GSimpleItem gItem)
		{
			var extra = new ItemExtraEquipment
			{
				strengthen_level = gItem.strengthen_level,
				refine_level = gItem.refine_level,
				alchemy_level = gItem.alchemy_level
			};
			
			var obj = new DataItemEquipment
			{
				uuid = gItem.uuid,
				id = gItem.itemid,
				Extra = extra
			};
			obj.EquipmentExtra.star_count = gItem.level;
			return obj;
		}

		/// <summary>
		/// The gem level comes from the strengthen_level field of the slim item.
		/// </summary>
		public static DataItemGem ToGem(GSimpleItem gItem)
		{
			var extra = new ItemGemExtra
			{
				level = gItem.strengthen_level
			};
			
			var obj = new DataItemGem
			{
				uuid = gItem.uuid,
				id = gItem.itemid,
				Extra = extra
			};
			return obj;
		}

		public static DataItemTreasure ToTreasure(GSimpleItem gItem)
		{
			var extra = new ItemExtraTreasure
			{
				strengthen_level = gItem.strengthen_level,
				refine_level = gItem.refine_level
			};
			
			var obj = new DataItemTreasure
			{
				uuid = gItem.uuid,
				id = gItem.itemid,
				Extra = extra
			};
			return obj;
		}

		/// <summary>
		/// Converts room members into list items and skips null entries. A member without role info
		/// gives an item with only the master flag. The shown hero defaults to the first hero in
		/// the list and is replaced by the hero with troop index 1 when the detailed troop
		/// conversion finds one.
		/// </summary>
		public static List<DataRoomItem> RoomMembersToRoomItems(List<GRoomMemberDetail> roomMembers)
		{
            var items = new List<DataRoomItem>();

            GRoomMemberDetail room_member = null;
            DataRoomItem room_item = null;
            DataRemotePlayerExtendedTroop player;
            int heroLength, index;

            int count = roomMembers.Count;
			for (int i = 0; i < count; i++)
			{
			    room_member = roomMembers[i];
                if (null == room_member) continue;

                room_item = new DataRoomItem {isMaster = room_member.roomManager};
                if (null != room_member.roleInfo)
                {
                    room_item.uuid = room_member.roleInfo.roleid;
                    room_item.playerId = new PlayerId(room_member.roleInfo.roleid, room_member.roleInfo.serverId);
                    room_item.roleType = (RoleType) room_member.roleInfo.roletype;
                    room_item.level = room_member.roleInfo.level;
                    room_item.fightPower = room_member.roleInfo.fightpower;
                    room_item.name = room_member.roleInfo.rolename;
                    room_item.CareerId = room_member.roleInfo.career;
                    room_item.FaceStyle = room_member.roleInfo.face_id;
                    room_item.HairStyle = room_member.roleInfo.hair_id;
                    room_item.HairColorID = room_member.roleInfo.haircolor;
                    // heros[0] is read without a count check, so role info sent with a member
                    // needs at least one hero.
                    room_item.HeroId = room_member.roleInfo.heros[0].heroid;
                    room_item.TitleId = room_member.roleInfo.titleId;
                    room_item.FirstHeroid = room_item.HeroId;
                    room_item.IsFirstMainPartner = true;

                    player = NetDataUtil.ToDataRemotePlayerExtendedTroop(room_member.roleInfo);
                    // The remote player cache is updated with the same role info while the list is
                    // built.
                    Bean<RemotePlayerMan>.Instance.SetPlayerData(room_member.roleInfo);

                    // troop's index == 1, a.k.a. first troop
                    if (null != player && null != player.Heroes)
                    {
                        heroLength = player.Heroes.Length;
                        for (index = 0; index < heroLength; ++index)
                        {
                            if (null != player.Heroes[index] && player.Heroes[index].troopIndex == 1)
                            {
                                room_item.FirstHeroid = player.Heroes[index].cfgId;
                                room_item.IsFirstMainPartner = player.Heroes[index].IsMainHero;
                                room_item.FirstHeroFightPower = player.Heroes[index].FightPower;
                                room_item.hero = player.Heroes[index];
                                break;
                            }
                        }
                    }
                }

				items.Add(room_item);
			}

			return items;
		}

		/// <summary>
		/// Converts transport team members in two passes. The first finds the highest fight power
		/// and cargo colour; the second builds the items and marks who holds those maxima. Ties
		/// mark every holder, except that when the master ties, only the master keeps the mark.
		/// </summary>
		public static List<DataRoomItem> RoomMembersToRoomItems(List<GFactionCrystalTransportTeamMember> roomMembers, long masterID)
		{
			var items = new List<DataRoomItem>();
			int count = roomMembers.Count;
			GFactionCrystalTransportTeamMember member = null;
			long maxFightPower = 0;
			int maxCargoColor = 0;

			for (int j = 0; j < count; j++)
			{
                member = roomMembers[j];
                if (null != member)
				{
					if (member.info.fightpower > maxFightPower)
					{
						maxFightPower = member.info.fightpower;
					}
					if (member.cargo_color > maxCargoColor)
					{
						maxCargoColor = member.cargo_color;
					}
				}
			}
			for (int i = 0; i < count; i++)
			{
				member = roomMembers[i];
                if (null != member)
				{
					DataCrystalTransportRoomItem item = new DataCrystalTransportRoomItem ();
					item.uuid = member.info.roleid;
					item.playerId = new PlayerId (member.info.roleid, member.info.serverId);
					item.level = member.info.level;
					item.fightPower = member.info.fightpower;
					item.name = member.info.rolename;
					item.isMaster = (member.info.roleid == masterID);
					item.CareerId = member.info.career;
					item.FaceStyle = member.info.face_id;
					item.HairStyle = member.info.hair_id;
					item.HairColorID = member.info.haircolor;
					item.TitleId = member.info.titleId;
					for (int mainHeroID = 0; mainHeroID < member.info.heros.Count; mainHeroID++) {
						if (member.info.heros [mainHeroID].main_partner) {
							item.HeroId = member.info.heros [mainHeroID].heroid;
							break;
						}
					}

					item.crystalType = (RaffleColorType)member.cargo_color;
					item.positionID = (CrystalTransportPosition)member.position;
					if (maxFightPower == member.info.fightpower) {
						item.isTopFightPower = true;
						if (item.isMaster) {
							// Raising the maximum by 100 stops later members from matching it, and
							// the loop clears the mark from items already added. With A at 5000,
							// master B at 5000 and C at 5000, only B ends up marked.
							maxFightPower += 100; 
							for (int cleanIndex = 0; cleanIndex < i; cleanIndex++) {
								((DataCrystalTransportRoomItem)items [cleanIndex]).isTopFightPower = false;
							}						
						}
					} else {
						item.isTopFightPower = false;
					}
					// Same tie rule for cargo colour: the master wins a tie and earlier items lose
					// the mark.
					if (maxCargoColor == member.cargo_color) {
						item.isTopQuality = true;
						if (item.isMaster) {
							maxCargoColor += 100; 
							for (int cleanIndex = 0; cleanIndex < i; cleanIndex++) {
								((DataCrystalTransportRoomItem)items [cleanIndex]).isTopQuality = false;
							}						
						}
					} else {
						item.isTopQuality = false;
					}
					items.Add(item);
				}
			}
			return items;
		}

		/// <summary>
		/// Casts the operation byte straight to RoomOperateType and keeps both parameters and the
		/// server id as given.
		/// </summary>
		public static DataRoomOperate ToRoomOperate(byte operate, long parameter1, long parameter2, int serverId)
		{
			DataRoomOperate op = new DataRoomOperate();
			op.operate = (RoomOperateType)operate;  
			op.parameter1 = parameter1;
			op.parameter2 = parameter2;
			op.serverId = serverId;
		    return op;
		}
        /// <summary>
        /// A kick is an Expel operation with the kicked role id in parameter1. The server id is
        /// left at its default.
        /// </summary>
        public static DataRoomOperate ToRoomOperate(long kickRoleID)
        {
            DataRoomOperate op = new DataRoomOperate();
            op.operate = RoomOperateType.Expel;
            op.parameter1 = kickRoleID;
            op.parameter2 = 0;
            return op;
        }

        /// <summary>
        /// playerId1 pairs parameter1 with the given server id. The member list is rebuilt as
        /// player ids, and a null member list gives an empty one.
        /// </summary>
        public static DataRoomNotify ToRoomNotify(byte operate, long parameter1, long parameter2, int serverId, GRoleInfo roleInfo, List<GServerRoleId> members)
        {
            DataRoomNotify op = new DataRoomNotify
            {
                operate = (RoomNotifyType) operate,
                parameter1 = parameter1,
                parameter2 = parameter2,
                playerId1 = new PlayerId(parameter1, serverId),
                roleInfo = roleInfo
            };

            op.members = new List<PlayerId>();
            if (null != members)
            {
                int count = members.Count;
                for (int i = 0; i < count; i++)
                {
                    op.members.Add(new PlayerId(members[i].roleId, members[i].serverId));
                }
            }
            return op;
        }

        /// <summary>
        /// Stores each coordinate in hundredths, truncated toward zero: x = 1.234 becomes 123, and
        /// -0.019 becomes -1.
        /// </summary>
        public static GPosition ToGPosition(this FFVector3 pos)
        {
            GPosition p = new GPosition();
            p.x = (int)(pos.x * 100);
            p.y = (int)(pos.y * 100);
            p.z = (int)(pos.z * 100);
            return p;
        }

        /// <summary>
        /// Inverse of ToGPosition: 123 becomes 1.23. Precision below one hundredth, lost in
        /// ToGPosition, does not come back.
        /// </summary>
        public static FFVector3 ToVector3(this GPosition pos)
        {
            return new FFVector3(1.0f * pos.x / 100, 1.0f * pos.y / 100,1.0f * pos.z / 100);
        }

		#region Bounty mission & Arena History
        /// <summary>
        /// Combines bounty, arena and tower fields from role data and role status into one login
        /// object.
        /// </summary>
        public static DataTrialLogin ToDataTrialLogin(GRoleData roleData, GRoleStatus roleStatus)
        {
            DataTrialLogin dataTrialLogin = new DataTrialLogin();
            dataTrialLogin.canPlayCount = roleStatus.bounty_mission_count;
            dataTrialLogin.freeRefreshBountyMissionCount = roleStatus.free_refresh_bounty_mission_count;
            dataTrialLogin.bountyMissionArray = ToTrialBountyMissionItemArray(roleData.bounty_missions);
            dataTrialLogin.highRankReward = roleStatus.history_arena_rank;
            dataTrialLogin.lastBountyMissionPlayCountRefreshTime = roleStatus.last_refresh_bounty_mission_time;
            dataTrialLogin.curDifficultyGrade = roleStatus.tower_difficulty;
            dataTrialLogin.totalBountyMissionStarCount = roleStatus.bounty_mission_star_count;
            dataTrialLogin.towerPointObtainedRecords = roleData.tower_obtained_records;
            dataTrialLogin.towerAttrFixData = ToTowerAttrFixData(roleData.tower_remained_data);
            dataTrialLogin.towerResetCount = roleStatus.tower_reset_count;
            dataTrialLogin.towerPointMaxHistoricalRecord = roleStatus.historical_max_tower_score;
            dataTrialLogin.arenaHighRankAwardGetIdList = roleData.arena_obtained_records;
            return dataTrialLogin;
        }

        /// <summary>
        /// Stores remaining HP and rage values by hero position. A null record logs a warning and
        /// returns empty fix data.
        /// </summary>
        public static TowerAttrFixData ToTowerAttrFixData(GTowerRemain data)
        {
            TowerAttrFixData fixData = new TowerAttrFixData();
            if(null == data)
            {
                LogMan.Warning("GTowerRemain is null");
                return fixData;
            }
            for (int i = 0; i < data.remained_hps.Count; ++i)
            {
                fixData.SetHeroHpFixValue(i, data.remained_hps[i]);
            }
            for (int i = 0; i < data.remained_rages.Count; ++i)
            {
                fixData.SetHeroMpFixValue(i, data.remained_rages[i]);
            }
            fixData.SetEidolonApFixValue(data.remained_eidolon_star);
            return fixData;
        }

        /// <summary>
        /// Null lists are skipped; the eidolon value is set in every case.
        /// </summary>
        public static TowerAttrFixData ToTowerAttrFixData(List<int> hpfix, List<int> mpfix, int eidolonValue)
        {
            TowerAttrFixData fixData = new TowerAttrFixData();
            if (null != hpfix)
            {
                for (int i = 0; i < hpfix.Count; ++i)
                {
                    fixData.SetHeroHpFixValue(i, hpfix[i]);
                }                
            }
            if (null != mpfix)
            {
                for (int i = 0; i < mpfix.Count; ++i)
                {
                    fixData.SetHeroMpFixValue(i, mpfix[i]);
                }
            }
            fixData.SetEidolonApFixValue(eidolonValue);
            return fixData;
        }        
       
        /// <summary>
        /// Requires exactly bounty_mission_default_num missions; otherwise it logs a crash report
        /// and returns null. Each mission goes to slot idx - 1, so with 3 missions idx 2 fills slot
        /// 1. Null missions and out-of-range indexes leave their slot null, and a repeated idx
        /// overwrites the earlier mission.
        /// </summary>
        public static TrialBountyMissionItem[] ToTrialBountyMissionItemArray(this List<GBountyMission> bountyMissions)
        {
            if (Config.roleconst.bounty_mission_default_num != bountyMissions.Count)
            {
                LogMan.Crash("Config.roleconst.bounty_mission_default_num != bountyMissions.Count , value is {0} ,{1}.",
                    Config.roleconst.bounty_mission_default_num, bountyMissions.Count);
                return null;
            }

            int length = bountyMissions.Count;
            TrialBountyMissionItem[] trialBountyMissionItems = new TrialBountyMissionItem[length];
            for (int i = 0; i < length; i++)
            {
                GBountyMission bountyMission = bountyMissions[i];
                if (bountyMission == null)
                    continue;

                if (bountyMission.idx > Config.roleconst.bounty_mission_default_num || bountyMission.idx < 1)
                    continue;

                TrialBountyMissionItem item = new TrialBountyMissionItem();
                item.bountyMissionId = bountyMission.id;
                // Any non-zero status counts as passed.
                item.hasPassed = bountyMission.status != 0;
                trialBountyMissionItems[bountyMission.idx - 1] = item;
            }
            return trialBountyMissionItems;
        }

        /// <summary>
        /// Walks the server list from the end, so the last record comes first in the result. Null
        /// records are skipped.
        /// </summary>
        public static List<DataArenaFightHistoryItemData> ToArenaFightHistoryItemDataList(List<GBattleRecord> arenaFightHistory)
        {
            List<DataArenaFightHistoryItemData> arenaFightHistoryItemDatas =
                new List<DataArenaFightHistoryItemData>();

            for (int i = arenaFightHistory.Count - 1; i >= 0; i--)
            {
                if(arenaFightHistory[i] == null)
                    continue;
                arenaFightHistoryItemDatas.Add(ToDataArenaFightHistoryItemData(arenaFightHistory[i]));
            }
            return arenaFightHistoryItemDatas;
        }

        /// <summary>
        /// A null list gives an empty list rather than null.
        /// </summary>
        public static List<ConfBonus> ToConfBonusDataList(List<GBonus> data)
        {
            List<ConfBonus> confBonuses = new List<ConfBonus>();
            if (data == null)
            {
                return confBonuses;
            }
            for (int i = 0; i < data.Count; i++)
            {
                confBonuses.Add(ToConfBonusData(data[i]));
            }
            return confBonuses;
        }

        /// <summary>
        /// Server bonuses carry no float value, so up_float is 0.
        /// </summary>
        public static ConfBonus ToConfBonusData(GBonus data)
        {
            ConfBonus confBonuse = new ConfBonus();
            confBonuse.bonus_count = data.bonus_count;
            confBonuse.bonus_id = data.bonus_id;
            confBonuse.bonus_type = (EGoodsType) data.bonus_type;
            confBonuse.up_float = 0; 
            return confBonuse;
        }

        /// <summary>
        /// One group per dictionary entry, in enumeration order. The keys are dropped and null
        /// groups skipped. A null dictionary logs a crash report and returns null.
        /// </summary>
        public static List<List<DataArenaEnemyItem>> ToDataArenaEnemyItemGroupList(Dictionary<int, List<GSimpleArenaOpponent>> dic)
        {
            if (dic == null)
            {
                LogMan.Crash("ToDataArenaEnemyItemGroupList called but dic is null!");
                return null;
            }
            List<List<DataArenaEnemyItem>> arenaEnemyItemGroup = new List<List<DataArenaEnemyItem>>();
            var iter = dic.GetEnumerator();
            while (iter.MoveNext())
            {
                List<GSimpleArenaOpponent> dataList = iter.Current.Value;
                if(dataList == null)
                    continue;
                List<DataArenaEnemyItem> subList = new List<DataArenaEnemyItem>();
                for (int i = 0; i < dataList.Count; i++)
                {
                    subList.Add(ToDataArenaEnemyItem(dataList[i]));
                }

                arenaEnemyItemGroup.Add(subList);
            }

            return arenaEnemyItemGroup;
        }

        /// <summary>
        /// rankOffset is previous rank minus new rank: moving from rank 50 to 30 gives 20, and a
        /// drop gives a negative value.
        /// </summary>
        public static DataArenaFightHistoryItemData ToDataArenaFightHistoryItemData(GBattleRecord data)
        {
            DataArenaFightHistoryItemData arenaFightHistoryItemData = new DataArenaFightHistoryItemData();
            arenaFightHistoryItemData.fightTime =data.battle_end_time;
            arenaFightHistoryItemData.rankOffset =data.pre_rank - data.rank;
            arenaFightHistoryItemData.enemyData = ToDataArenaEnemyItem(data.opponent, false);
            arenaFightHistoryItemData.win = data.battle_win;
            return arenaFightHistoryItemData;
        }

        /// <summary>
        /// Returns the local role's level shifted by a random amount from -5 to 4, clamped to
        /// 1..max_level. At level 3, an offset of -5 gives -2, which clamps to 1.
        /// </summary>
        public static int GetFackLevel()
        {
            System.Random random = new System.Random();
            int level = Singleton<DataRun>.Instance.role.level;
            int facklevel = level + random.Next(-FackLevelRange, FackLevelRange);
            return MathUtil.Clamp(facklevel, 1, Config.roleconst.max_level);
        }

        /// <summary>
        /// Builds an arena opponent item. Robots get a randomized level when requested. Heroes go
        /// into a list of hero_count_per_troop slots by troops_index and are then sorted with empty
        /// slots last. Features combine the record's feature id with one the script side may
        /// return. A null record gives an empty item.
        /// </summary>
        public static T ToDataArenaEnemyItem<T>(GSimpleRoleInfo enemyData, bool needFackLevel = false)
            where T : DataArenaEnemyItem, new()
        {
            T enemyItem = new T();
            if (enemyData == null)
                return enemyItem;
            enemyItem.playerGuid = enemyData.roleid;
            if (enemyData.localename)
            {
                enemyItem.playerName = Locale.L(enemyData.rolename);
            }
            else
            {
                enemyItem.playerName = enemyData.rolename;
            }
            // Rank stays 0 here; the GSimpleArenaOpponent overload sets it afterwards.
            enemyItem.rank = 0;
            if (needFackLevel && RobotType == enemyData.roletype)
            {
                enemyItem.level = GetFackLevel();
            }
            else
            {
                enemyItem.level = enemyData.level;
            }
            enemyItem.roleType = enemyData.roletype;
            enemyItem.fightPower = enemyData.fightpower;
            enemyItem.careerId = enemyData.career;
            enemyItem.faceId = enemyData.face_id;
            enemyItem.hairId = enemyData.hair_id;
            enemyItem.hairColor = enemyData.haircolor;
            enemyItem.heroDatas = new List<DataSimpleHeroInfo>();
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; i++)
            {
                enemyItem.heroDatas.Add(null);
            }
            // mainHeroId stays -1 when no hero is marked main.
            int mainHeroId = -1;
            for (int i = 0; i < enemyData.heros.Count; i++)
            {
                // Heroes with troops_index outside 1..hero_count_per_troop are logged and skipped.
                // Valid ones go to slot troops_index - 1.
                if (enemyData.heros[i].troops_index < 1 ||
                    enemyData.heros[i].troops_index > Config.heroconst.hero_count_per_troop)
                {
                    LogMan.Crash("enemyData.heros[i].troops_index error roleId is {0} i is {1} enemyData.heros[i].troops_index is {2}",
                        enemyData.roleid, i, enemyData.heros[i].troops_index);
                    continue;
                }
                DataSimpleHeroInfo simpleHeroInfo = ToDataArenaEnemyHeroData(enemyData.heros[i]);
                enemyItem.heroDatas[enemyData.heros[i].troops_index - 1] = simpleHeroInfo;
                if (simpleHeroInfo.isMainHero)
                {
                    mainHeroId = simpleHeroInfo.heroId;
                }
            }
            enemyItem.mainHeroId = mainHeroId;
            // After sorting, positions no longer follow troops_index: heroes are ordered by
            // fightIndex, with the empty slots at the end.
            enemyItem.heroDatas.Sort(SimpleHeroListSortFunction);
            enemyItem.features = new List<int>();
            // The record's own feature id is added even when it is 0; the script result is added
            // only when positive.
            enemyItem.features.Add(enemyData.featureId);
            double objtFeatureId = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.SuperWeaponMan", "_GetLuaExtendedFeatureIdsFromGSimpleRoleInfo", enemyData);
            if (objtFeatureId > 0)
                enemyItem.features.Add((int)objtFeatureId);
            return enemyItem;
        }

        /// <summary>
        /// Non-generic form returning the base item type.
        /// </summary>
        public static DataArenaEnemyItem ToDataArenaEnemyItem(GSimpleRoleInfo enemyData, bool needFackLevel = false)
        {
            return ToDataArenaEnemyItem<DataArenaEnemyItem>(enemyData, needFackLevel);
        }

        /// <summary>
        /// Same hero slot handling as ToDataArenaEnemyItem, but sets no level, rank or features. It
        /// keeps the server id and starts with an empty text list.
        /// </summary>
        public static DataEnemyItem ToDataEnemyItem(GSimpleRoleInfo enemyData)
        {
            DataEnemyItem enemyItem = new DataEnemyItem();
            if (enemyData == null)
                return enemyItem;
            enemyItem.playerGuid = enemyData.roleid;
            if (enemyData.localename)
            {
                enemyItem.playerName = Locale.L(enemyData.rolename);
            }
            else
            {
                enemyItem.playerName = enemyData.rolename;
            }
            enemyItem.serverId = enemyData.serverId;
            enemyItem.careerId = enemyData.career;
            enemyItem.faceId = enemyData.face_id;
            enemyItem.hairId = enemyData.hair_id;
            enemyItem.hairColor = enemyData.haircolor;
            enemyItem.heroDatas = new List<DataSimpleHeroInfo>();
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; i++)
            {
                enemyItem.heroDatas.Add(null);
            }
            int mainHeroId = -1;
            for (int i = 0; i < enemyData.heros.Count; i++)
            {
                if (enemyData.heros[i].troops_index < 1 ||
                    enemyData.heros[i].troops_index > Config.heroconst.hero_count_per_troop)
                {
                    LogMan.Crash("enemyData.heros[i].troops_index error roleId is {0} i is {1} enemyData.heros[i].troops_index is {2}",
                        enemyData.roleid, i, enemyData.heros[i].troops_index);
                    continue;
                }
                DataSimpleHeroInfo simpleHeroInfo = ToDataArenaEnemyHeroData(enemyData.heros[i]);
                enemyItem.heroDatas[enemyData.heros[i].troops_index - 1] = simpleHeroInfo;
                if (simpleHeroInfo.isMainHero)
                {
                    mainHeroId = simpleHeroInfo.heroId;
                }
            }
            enemyItem.mainHeroId = mainHeroId;
            enemyItem.heroDatas.Sort(SimpleHeroListSortFunction);
            enemyItem.showTexts = new List<string>();
            return enemyItem;
        }

        /// <summary>
        /// Nulls sort after any hero, and heroes are ordered by fightIndex, ascending.
        /// </summary>
        public static int SimpleHeroListSortFunction(DataSimpleHeroInfo data1, DataSimpleHeroInfo data2)
        {
            if (data1 == null && data2 == null)
            {
                return 0;
            }
            if (data1 == null)
            {
                return 1;
            }
            if (data2 == null)
            {
                return -1;
            }
            return data1.fightIndex.CompareTo(data2.fightIndex);           
        }

        /// <summary>
        /// Same ordering rule for battle heroes, using troops_index.
        /// </summary>
        public static int HeroListSortByTroopIndexFunction(GBattleHero data1, GBattleHero data2)
        {
            if (data1 == null && data2 == null)
            {
                return 0;
            }
            if (data1 == null)
            {
                return 1;
            }
            if (data2 == null)
            {
                return -1;
            }
            return data1.troops_index.CompareTo(data2.troops_index);
        }

        /// <summary>
        /// Converts the opponent's role info, then fills in the rank that the role conversion
        /// leaves at 0.
        /// </summary>
        public static DataArenaEnemyItem ToDataArenaEnemyItem(GSimpleArenaOpponent enemyData)
        {
            DataArenaEnemyItem enemyItem = ToDataArenaEnemyItem(enemyData.info, false);
            enemyItem.rank = enemyData.rank;
            return enemyItem;
        }
        
        /// <summary>
        /// Copies hero fields. troops_index becomes fightIndex, which the slot placement and sort
        /// functions above read.
        /// </summary>
        public static DataSimpleHeroInfo ToDataArenaEnemyHeroData(GSimpleHero battleHero)
        {
            DataSimpleHeroInfo enemyHeroData = new DataSimpleHeroInfo();
            enemyHeroData.uuid = battleHero.uuid;
            enemyHeroData.heroId = battleHero.heroid;
            enemyHeroData.heroLevel = battleHero.level;
            enemyHeroData.heroGrade = battleHero.grade;
            enemyHeroData.isMainHero = battleHero.main_partner;
            enemyHeroData.fightIndex = battleHero.troops_index;
            enemyHeroData.heroUpStars = battleHero.star;
            enemyHeroData.fightPower = battleHero.fight_power;
            enemyHeroData.augiteId = battleHero.augiteId;
            return enemyHeroData;
        }
    
        /// <summary>
        /// One bool per byte: zero is false, any other value true.
        /// </summary>
        public static List<bool> ToBoolList(Octets data)
        {
            int length;            
            byte[] byteData = data.getBytes();
            length = byteData.Length;
            List<bool> boolData = new List<bool>(length);
            for (var i = 0; i < length; i++)
            {
                boolData.Add(byteData[i] != 0);
            }
            return boolData;

        }
        #endregion

        public static NetRoleData ToNetRoleData(LANRAREL.Realm.GRoleData gRoleData)
        {
            NetRoleData netRoleData = new NetRoleData(gRoleData);
            return netRoleData;
        }

		/// <summary>
		/// Only the login time is taken from the response; all three sync flags start false.
		/// </summary>
		public static DataSerial ToDataSerial(Login_Re loginRe)
		{
			var r = new DataSerial();
			r.login_timestamp = loginRe.roledata.rolebase.last_login_time;
			r.need_sync_friend = false;
			r.need_sync_mail = false;
			r.need_sync_broadcast = false;
			return r;
		}

		private static DataAttrSet ToAttrSet(GAttributeSetPack dEquip)
		{
			var d = new DataAttrSet();
			d.attrSetId = dEquip.attribute_set_id;
			d.value = dEquip.value;
			return d;
		}

		/// <summary>
		/// Copies base, status and surface fields into the role run. Faction money, today's
		/// gambling packet count and the training help count start at 0. The script extension runs
		/// last, so it sees every field already set.
		/// </summary>
		public static DataRoleRun ToDataRoleRun(GRoleBase rolebase, GRoleStatus rolestatus, GHero mainHero, GRoleSurface roleSurface, List<GHeroLotteryStatistic> lotteries, GRoleFactionIndispensableData factionIndispensableData, List<GCaptainPlane> captainPlanes)
		{
			var r = new DataRoleRun();
			r.id = rolebase.roleid;
			r.name = rolebase.rolename;
			r.cash = rolebase.cash;
			r.cash_add = rolebase.cash_add;
			r.cash_status = (DataRoleRun.CashStatus)rolebase.cash_status;
			r.phone_number = rolebase.phoneNumber;
			r.last_login_time = rolebase.last_login_time;
			r.createTime = rolebase.create_time;
			r.vip = rolebase.vip;
			r.vip_exp = rolebase.vip_exp;
			r.is_show_vip = rolebase.is_show_vip;
			r.is_gm = rolebase.is_gm;
			r.hero_id = mainHero.heroid;
			r.online_day_count = rolebase.online_day_count;

			r.level = rolestatus.level;
			r.exp = rolestatus.exp;
			r.money = rolestatus.money;
            r.athleticsMoney = rolestatus.arena_money;
            r.mysteriousMoney = rolestatus.mysterious_money;
            r.towerMoney = rolestatus.tower_money;
			r.factionMoney = 0;
			r.crossServerBattleHonor = rolestatus.honour_point;
			r.crossServerBattleBattleValue = rolestatus.battle_chance_count;
			r.status = rolestatus.status;
			r.spirit = rolestatus.spirit;
			r.stamina = rolestatus.stamina;
			r.chatEnergy = rolestatus.chat_energy;
			r.careerId = rolestatus.career;
			r.sex = (Gender)rolestatus.sex;
			r.fightpower = rolestatus.fightpower;
			r.fraction = rolestatus.fraction;
			r.historical_max_fightpower = rolestatus.historical_max_fightpower;
			r.fightpower_level = rolestatus.fightPower_level;
			r.activity_point = rolestatus.activity_point;
			r.achievement_point = rolestatus.achievement_point;
			r.last_update_spirit_time = rolestatus.last_update_spirit_time;
			r.last_update_stamina_time = rolestatus.last_update_stamina_time;
			r.last_update_chat_energy_time = rolestatus.last_update_chat_energy_time;
			r.gemCoin = rolestatus.gem_coin;
			r.hero_fashion_strengthen_level = rolestatus.hero_fashion_level;
            r.hair_id = roleSurface.hair_id;
            r.face_id = roleSurface.face_id;
            r.skin_id = roleSurface.skin_id;
            r.hair_color_id = roleSurface.haircolor_id;
            r.cloth_id = roleSurface.clothes_id;
            r.voice_id = roleSurface.voice_id;
			r.skill_point = rolestatus.skill_point;
			r.last_update_skill_point_time = rolestatus.last_update_skill_point_time;
			r.bounty_mission_star_history_count = rolestatus.bounty_mission_star_count;
			r.prestige = rolestatus.prestige;
			r.prestige_statistic = NetDataUtil.ToCaptainElementPrestigeStatistic(captainPlanes);
			r.farm_total_second = rolestatus.farm_total_second;
			r.faction_routine_dungeon_fatal_count = factionIndispensableData.faction_routine_dungeon_fatal_count;
			r.friend_history_max_count = rolestatus.friend_max_count;
			r.tournamentWinCountWithoutClean = rolestatus.tournamentWinCountWithoutClean;
			r.tutorial = new DataTutorialHistory(rolestatus.tutorial);
			r.rage = rolestatus.rage;
			r.rename_count = rolestatus.rename_count;
			r.tower_point = rolestatus.tower_score;
            r.hero_lotteries = NetDataUtil.ToHeroLotteryStatistic(lotteries);
			r.eidolonActivationCoin = rolestatus.eidolon_activition_coin;
			r.change_npc_id = rolestatus.change_npc_id;
			r.change_card_id = rolestatus.change_card_id;
			r.change_card_item_id = rolestatus.change_card_item_id;
			r.change_card_finish_time = rolestatus.stop_change_npc_time;
			r.chargeMonthCards = rolestatus.monthCards;
			r.chargeGiftBoughtTimesMap = rolestatus.chargeGiftCountMap;
			r.chargeGoodsBoughtTimesMap = rolestatus.chargeNormalCountMap;
            r.chargeAmountHistoryMap = rolestatus.chargeAmountHistoryMap;
            r.chargeGiftHistoryMap = rolestatus.chargeGiftHistoryMap;
            r.taskBuyHistoryMap = rolestatus.taskBuyHistoryMap;
			r.todayMonthCardGetIds = rolestatus.todayMonthCardGetIds;
            r.chargeGiftLastGetTimeMap = rolestatus.chargeGiftLastGetTime;
			r.todayGoodsBoughtTimesMap = rolestatus.chargeDailyCountMap;
            r.chargePoint = rolestatus.charge_point;
			r.chargeId = rolestatus.charge_id;
			r.chargeIdTime = rolestatus.charge_id_time;
            r.card_exchange_count = rolestatus.card_exchange_count;

			r.last_across_day_refresh_time = rolestatus.dailyUpdateTime;
            r.factionGamblingTodaySendPacketCount = 0;

			r.lastFreeLotteryTimeMap = rolestatus.gemLotteryStatistic.lastFreeLotteryTimeMap;
			r.is_half_price_gem_lottery_used = rolestatus.gemLotteryStatistic.isHalfPriceGemLotteryUsed;
			r.gem_lottery_whole_count = rolestatus.gemLotteryStatistic.gem_lottery_whole_count;
			r.freeLotteryCountWithoutClean = rolestatus.gemLotteryStatistic.freeLotteryCountWithoutClean;

			r.equipmentLastFreeLotteryTimeMap = rolestatus.equipment_lotter_statistic.lastFreeLotteryTimeMap;
			r.petLastFreeLotteryTimeMap = rolestatus.petLotteryStatistic.lastFreeLotteryTimeMap;

			r.is_half_price_euipment_lottery_used = rolestatus.equipment_lotter_statistic.isHalfPriceGemLotteryUsed;
			r.is_half_price_pet_lottery_used = rolestatus.petLotteryStatistic.isHalfPriceGemLotteryUsed;
			r.equipment_lottery_whole_count = rolestatus.equipment_lotter_statistic.gem_lottery_whole_count;
			r.pet_lottery_whole_count = rolestatus.petLotteryStatistic.gem_lottery_whole_count;

			r.farm_help_friend_history_num = rolestatus.farm_help_friends_count;
			r.faction_training_help_other_history_num = 0;
			r.featureId = rolestatus.feature_id;
			r.featurePoint = rolestatus.feature_point;
			r.lastQuitFactionAt = factionIndispensableData.last_faction_quit_time;
			r.superWeaponMoney = rolestatus.super_weapon_money;
            r.stockFund = rolestatus.stock_fund_money;
            r.petCoin = rolestatus.pet_coin;
            r.summon_coin = rolestatus.summon_coin;
            r.cardExchangeCounts = rolestatus.cardSystemExchangeCount;

            LuaExtension.CallLua(r, "_CopyExtendFields", rolestatus);
            return r;
		}

		/// <summary>
		/// Casts each integer to a colour, in order, without range checks.
		/// </summary>
		public static List<RaffleColorType> ToCrystalTransportRollSections(List<int> list)
		{
            var retList = new List<RaffleColorType>();
            int count = list.Count;
            for (int i = 0; i < count; ++i)
            {
                retList.Add((RaffleColorType)list[i]);
            }
            return retList;
		}

        /// <summary>
        /// A null plane logs an error and returns null, which the caller skips.
        /// </summary>
        private static CaptainElementPrestigeStatistic ToElementPrestigeStatistic(GCaptainPlane d)
		{
			if (d == null)
			{
				LogMan.Error("GCaptainPlane is null!");
				return null;
			}
		    CaptainElementPrestigeStatistic cd = new CaptainElementPrestigeStatistic(d);
			return cd;
		}

		/// <summary>
		/// Keys each captain plane statistic by its element. Null entries are logged and skipped.
		/// For a repeated element the first entry is kept and a warning logged.
		/// </summary>
		public static Dictionary<HeroElement, CaptainElementPrestigeStatistic> ToCaptainElementPrestigeStatistic(List<GCaptainPlane> captain_planes)
		{
            Dictionary<HeroElement, CaptainElementPrestigeStatistic> prestigeStatistic = new Dictionary<HeroElement, CaptainElementPrestigeStatistic>();
			for (int i = 0; i < captain_planes.Count; i++)
			{
				var sis = ToElementPrestigeStatistic(captain_planes[i]);
				if (sis == null)
					continue;
                if (!prestigeStatistic.ContainsKey(sis.Element))
                    prestigeStatistic.Add(sis.Element, sis);
                else
                    LogMan.Warning("服务器传了相同Captain Element多条记录:{0}", sis.Element);
			}
			return prestigeStatistic;
		}

        /// <summary>
        /// A null statistic logs an error and returns null, which the caller skips.
        /// </summary>
        private static HeroLotteryStatistic ToHeroLotteryStatistic(GHeroLotteryStatistic d)
        {
            if (d == null)
            {
                LogMan.Error("GHeroLotteryStatistic is null!");
                return null;
            }
            HeroLotteryStatistic cd = new HeroLotteryStatistic(d);
            return cd;
        }

        /// <summary>
        /// Same rules, keyed by lottery currency mode: the first statistic for each mode is kept.
        /// </summary>
        public static Dictionary<LotteryCurrencyMode, HeroLotteryStatistic> ToHeroLotteryStatistic(List<GHeroLotteryStatistic> lotteries)
        {
            Dictionary<LotteryCurrencyMode, HeroLotteryStatistic> dictionary = new Dictionary<LotteryCurrencyMode, HeroLotteryStatistic>();
            for (int i = 0; i < lotteries.Count; i++)
            {
                var sis = ToHeroLotteryStatistic(lotteries[i]);
                if (sis == null)
                    continue;
                if(!dictionary.ContainsKey(sis.Mode))
                    dictionary.Add(sis.Mode, sis);
                else
                    LogMan.Warning("服务器传了相同抽奖模式多条记录:{0}", sis.Mode);
            }
            return dictionary;
        }

		/// <summary>
		/// Converts every partner, then inserts the main hero at index 0, so the hero list always
		/// starts with the main hero. The pooled list is released after SetAllHeroes and
		/// SetTroopInBattle have run.
		/// </summary>
		public static DataHeroRun ToDataHeroRun(GHero mainHero, List<GHero> partners, List<long> heroTroops, List<long> heroAssists, Dictionary<int, List<int>> hero_war_troops, List<int> heroOnceGot, List<int> heroTroopRecommendHasObtainReward)
		{
			var dataRun = new DataHeroRun();
			dataRun.SetMainHeroUUID(mainHero.uuid);

			using(var heros = TempList<DataHero>.Alloc())
			{
				for (int i = 0; i < partners.Count; ++i) {
					GHero ghero = partners[i];
					heros.Add(ToDataHero(ghero));
				}
				heros.Insert(0, ToDataHero(mainHero));
				dataRun.SetAllHeroes(heros);
				dataRun.SetTroopInBattle(hero_war_troops);
			}

			dataRun.SetTroop(heroTroops);
			dataRun.SetAssist(heroAssists);
            dataRun.SetHerosOnceGot(heroOnceGot);
            dataRun.SetHeroTroopRecommendRewardObtained(heroTroopRecommendHasObtainReward);
			return dataRun;
		}

		/// <summary>
		/// Copies the stored hero fields, then calls SetToNakedAttributes and
		/// SetIntrinsicSkillAttributeFactor in that order.
		/// </summary>
		public static DataHero ToDataHero(GHero hero)
		{
            int[] skillSlotLevel =  hero.skill_slots_level.ToArray();
            DataHero data = new DataHero
			{
				cfgId = hero.heroid,
				level = hero.level,
				uuid = hero.uuid,
				grade = hero.grade,
				exp = hero.exp,
                upStar = hero.upstar,
                troopIndex = hero.troops_index,
                SkillSlotLevels = skillSlotLevel,
                augiteId = hero.augite_id
            };

            data.SetToNakedAttributes();
            data.SetIntrinsicSkillAttributeFactor();

            return data;
		}

        #region Tasks

        /// <summary>
        /// Builds the task run from the task data, then marks each activity and achievement point
        /// award already taken.
        /// </summary>
        public static DataTasksRun ToDataTasksRun(GRoleStatus rolestatus, GTaskInfo taskInfo, List<int> activity_point_award, List<int> achievement_point_award)
		{
			var run = ToDataTasksRunWithOnlyTaskData(rolestatus.level, taskInfo);
		    
			foreach (int activityPointAwardGotId in activity_point_award)
				run.OnActivityPointAwardGotIdAdded(activityPointAwardGotId);

			foreach (int achievementPointAwardGotId in achievement_point_award)
				run.OnAchievementPointAwardGotIdAdded(achievementPointAwardGotId);

            return run;
        }

        /// <summary>
        /// Shared buffer reused by every call of ToDataTasksRunWithOnlyTaskData. It is cleared at
        /// the start of each call and collects the ids removed from the unhandled set.
        /// </summary>
        private static List<int> toDeleteUnhandledList = new List<int>();

        /// <summary>
        /// Builds the client task run from the server task info. Tasks with missing or abolished
        /// config, or already vanished, are skipped. Sub-cycle tasks are collected and attached to
        /// their parent cycle tasks last. Every other task is recorded by status: 0 accepted, 3
        /// accepted and completed, 1 finished. The finished-id list is then applied.
        /// </summary>
        public static DataTasksRun ToDataTasksRunWithOnlyTaskData(int roleLevel, GTaskInfo taskInfo)
        {
			var run = new DataTasksRun();
			run.OnInit();

            // The task manager's unhandled set is refreshed from the finished list and its vanish
            // checks cleared before the loop. The loop then adds a vanish check back for each task
            // it keeps that has a vanish type.
            Bean<TaskMan>.Instance.BigRefreshUnhandled(taskInfo != null ? taskInfo.finish_task_list : null);
            Bean<TaskMan>.Instance.ClearVanishCheck();
			toDeleteUnhandledList.Clear();

            if (taskInfo != null)
            {
                using (TempDictionary<int, DataTaskItem> subCycleParentDict = TempDictionary<int, DataTaskItem>.Alloc(Singleton<Int32EqualityComparer>.Instance)) {
                    if (taskInfo.tasks != null && taskInfo.tasks.Count > 0) {
						long nowDate = Bean<TimeMan>.Instance.Now;

                        foreach (GTask task in taskInfo.tasks) {
                            ConfTask confTask = Config.Get<ConfTask>(task.task_id, false);
                            if (confTask == null || confTask.task_abolished) {
                                continue;
                            }
                            if (IsTaskVanished(confTask, task.create_time, nowDate)) continue;
                            if (confTask.vanish_type != TaskVanishType.TASK_VANISH_NONE) Bean<TaskMan>.Instance.AddVanishCheck(confTask.id);

                            if (confTask.task_type == TaskType.TASK_TYPE_SUB_CYCLE) {
                                subCycleParentDict.Add(
                                    confTask.id, NetDataUtil.ToAcceptedSubCycleTaskItemData(task));
                            }
                            else {
                                // finished ones are handled in client data run
								toDeleteUnhandledList.Add(task.task_id);

                                // Statuses other than 0, 1 and 3 are not recorded.
                                if (task.task_status == 0) {
                                    if (confTask.task_type == TaskType.TASK_TYPE_CYCLE)
                                        run.OnAcceptedTask(ToCycleTaskItemData(roleLevel, task, confTask));
                                    else
                                        run.OnAcceptedTask(NetDataUtil.ToAcceptedTaskItemData(task));
                                } else if (task.task_status == 3) {
                                    run.OnAcceptedTask(NetDataUtil.ToAcceptedTaskItemData(task, true));
                                } else if (task.task_status == 1) {

                                    // A finished cycle task is still recorded through
                                    // ToCycleTaskItemData, which decides its status from today's
                                    // finish count.
                                    if (confTask.task_type == TaskType.TASK_TYPE_CYCLE)
                                        run.OnAcceptedTask(ToCycleTaskItemData(roleLevel, task, confTask));
                                    else
                                        run.OnLoginInitFinishedTask(task.task_id);

                                    // Sent as accepted task inevitably due to lack of completion values
                                    if ((task.task_id >= Config.taskconst.task_daily_id_start && task.task_id <= Config.taskconst.task_daily_id_end) ||
                                        (task.task_id >= Config.taskconst.task_achievement_id_start && task.task_id <= Config.taskconst.task_achievement_id_end)) 
                                    {
                                        run.OnAcceptedTask(NetDataUtil.ToFinishedTaskItemData(task));
                                    }
                                }
                            }
                        }
                    }

					// Removes the ids of every non-sub-cycle task seen above from the unhandled
					// set in one call.
					Bean<TaskMan>.Instance.RemoveFromUnhandled(toDeleteUnhandledList);

                    if (taskInfo.finish_task_list != null && taskInfo.finish_task_list.Count > 0) {
                        foreach (int finishId in taskInfo.finish_task_list) {
                            run.OnLoginInitFinishedTask(finishId);

                            // Finished ids in the daily or achievement ranges also get a finished
                            // item with no objective values, since only the id is known here.
                            if ((finishId >= Config.taskconst.task_daily_id_start && finishId <= Config.taskconst.task_daily_id_end) ||
                                (finishId >= Config.taskconst.task_achievement_id_start && finishId <= Config.taskconst.task_achievement_id_end))
                            {
                                run.OnAcceptedTask(NetDataUtil.ToFinishedTaskItemDataByOnlyId(finishId));
                            }
                        }
                    }

                    // 这个循环执行在最后 来保证 ( _LoginInitFunction(run:{}) ) 里ERROR:_cycleSubTaskData ~= nil 的情况不会出现
                    foreach (KeyValuePair<int, DataTaskItem> dic in subCycleParentDict) {
                        run.OnCycleTaskMeetsSubCycleTask(dic.Value.fatherTaskId, dic.Value);
                    }
                }
            }

            return run;
        }

		/// <summary>
		/// Tells whether a task has expired. An hour-based task with a parameter below 1 counts as
		/// expired at once. Otherwise it expires when the current time minus the grace period
		/// TimePeriod(0, 0, 20) is later than the creation time divided by 1000 plus
		/// TimePeriod(vanish_param, 0, 0). A date-based task compares the same shifted time with
		/// vanish_date. A null config counts as vanished.
		/// </summary>
		public static bool IsTaskVanished(ConfTask confTask, long accept_time, long curDate)
		{
            if (confTask == null) return true;

            long backupHour = TimeUtil.TimePeriod(0, 0, 20);

            if (TaskVanishType.TASK_VANISH_HOUR == confTask.vanish_type) {
                if (confTask.vanish_param < 1) return true;
                if (curDate - backupHour > accept_time / 1000 + TimeUtil.TimePeriod(confTask.vanish_param, 0, 0)) {
                    return true;
                }
            } else if (TaskVanishType.TASK_VANISH_DATE == confTask.vanish_type) {
                if (Bean<TimeMan>.Instance.IsLaterThan((curDate - backupHour), confTask.vanish_date)) return true;
            }

            return false;
		}

		/// <summary>
		/// Sub-cycle tasks start as accepted, with their parent id and creation time.
		/// </summary>
		public static DataTaskItem ToAcceptedSubCycleTaskItemData(GTask task)
		{
			var robj = new DataTaskItem(task.task_id, TaskStatus.TASK_HAS_ACCEPTED);
            Global.Assert(task.cycle_task_data != null);
			robj.fatherTaskId = task.cycle_task_data.father_task_id;
            robj.createTime = task.create_time;

            // sub cycle task may be completed but not finished
			if (task.task_status == 1) robj.TaskStatus = TaskStatus.TASK_OVER;

			return robj;
        }

		/// <summary>
		/// Decides a cycle task's status. If the role's level has cycle config and fewer than
		/// everyday_count rounds are finished today, the task is accepted when sub tasks were
		/// generated and can-accept otherwise. In every other case it is TASK_OVER.
		/// </summary>
		public static DataTaskItem ToCycleTaskItemData(int roleLevel, GTask task, ConfTask taskConf)
		{
			DataTaskItem result = null;
			Global.Assert(task.cycle_task_data != null);
			
			ConfCycleTask cycleConf = TaskTool.GetConfCycleTask(roleLevel);
			TaskStatus taskStatus = TaskStatus.TASK_OVER;

			if(cycleConf != null)
			{
				if(task.cycle_task_data.finish_count < cycleConf.everyday_count)
				{
					if(task.cycle_task_data.born_task_ids.Count > 0)
					{
						taskStatus = TaskStatus.TASK_HAS_ACCEPTED;
					}
					else
					{
						taskStatus = TaskStatus.TASK_CAN_ACCEPT;
					}
					result = new DataTaskItem(task.task_id, taskStatus);

					if(task.cycle_task_data.born_task_ids.Count > 0)
					{
                        result.cycleData = new DataTaskItem.CycleData();
                        if (cycleConf.cycle_bonuses != null) result.cycleData.maxSubCycleCount = cycleConf.cycle_bonuses.Length;
						// The current sub cycle is the last generated one: with born ids [11, 12],
						// the index is 2 and the task id 12.
						result.cycleData.nowSubCycleIndex = task.cycle_task_data.born_task_ids.Count;
						result.cycleData.nowSubCycleTaskId = task.cycle_task_data.born_task_ids[result.cycleData.nowSubCycleIndex - 1];
					}
				}
				else
				{
					result = new DataTaskItem(task.task_id, taskStatus);
				}
			}
			else
			{
				result = new DataTaskItem(task.task_id, taskStatus);
			}

			return result;
		}

		/// <summary>
		/// Completed tasks skip the objective values. Otherwise each objective's value is applied
		/// and the award type refreshed.
		/// </summary>
		public static DataTaskItem ToAcceptedTaskItemData(GTask task, bool completed = false)
		{
			var robj = new DataTaskItem(task.task_id, TaskStatus.TASK_HAS_ACCEPTED, completed);
			robj.createTime = task.create_time;

            if (!completed)
            {
                for (int i = 0; i < task.objectives.Count; ++i) {
                    robj.TryRefreshOrUpdateTaskFinishValue((ObjectiveConditionType)task.objectives[i].type, task.objectives[i].key, task.objectives[i].value, false);
                }
                
                // Task which value record stored on server
				robj.RefreshTaskAwardType();
            }

			return robj;
		}

		/// <summary>
		/// Finished item that still carries its objective values and refreshed award type.
		/// </summary>
		public static DataTaskItem ToFinishedTaskItemData(GTask task)
		{
			var robj = new DataTaskItem(task.task_id, TaskStatus.TASK_HAS_FINISHED);

            for (int i = 0; i < task.objectives.Count; ++i) {
                robj.TryRefreshOrUpdateTaskFinishValue((ObjectiveConditionType)task.objectives[i].type, task.objectives[i].key, task.objectives[i].value, false);
            }

			robj.RefreshTaskAwardType();
            return robj;
		}

		/// <summary>
		/// Finished item known by id only: no objective values, but the award type is refreshed.
		/// </summary>
		public static DataTaskItem ToFinishedTaskItemDataByOnlyId(int taskId)
		{
			var robj = new DataTaskItem(taskId, TaskStatus.TASK_HAS_FINISHED);
			robj.RefreshTaskAwardType();

			return robj;
		}

		public static DataTaskItem ToCanAcceptTaskItemData(int taskId)
		{
			return new DataTaskItem(taskId, TaskStatus.TASK_CAN_ACCEPT);
		}

        #endregion

        public static DataMailsRun ToDataMailsRun(List<GMail> mails)
        {
            var dataMailsRun = new DataMailsRun();
            dataMailsRun.SetMailList(mails);
            return dataMailsRun;
        }

        public static DataEquipmentRun ToDataEquipmentRun(Dictionary<int, long> equipments)
        {
            var dataEquipmentRun = new DataEquipmentRun
            {
                equipments = equipments
            };
            return dataEquipmentRun;
        }
		/// <summary>
		/// A null gem map is replaced with an empty one; the neighbouring run builders store the
		/// given collections as they are.
		/// </summary>
		public static DataItemGemRun ToDataGemRun(Dictionary<int, long> gems)
        {
            var dataGemRun = new DataItemGemRun
            {
                gems = null != gems ? gems : new Dictionary<int, long>(),
            };
            return dataGemRun;
        }

        public static DataTreasureRun ToDataTreasureRun(Dictionary<int, long> treasures)
        {
            var dataTreasureRun = new DataTreasureRun
            {
                treasures = treasures
            };
            return dataTreasureRun;
        }

        public static DataShopRun ToDataShopRun(List<GShop> shops)
        {
            var dataShopRun = new DataShopRun
            {
                shops = shops
            };
            return dataShopRun;
        }

        /// <summary>
        /// The rank name is bracket-escaped for display; the other fields are copied as sent.
        /// </summary>
        public static DataRank ToDataRank(GRank rankrecord)
        {
            var dataserank= new DataRank
                {
                    id = rankrecord.id,
                    rank = rankrecord.rank,
                    old_rank = rankrecord.old_rank,
                    name = EscapeNguiSymbol(rankrecord.name),
                    level = rankrecord.level,
                    value = rankrecord.value,
                    value1 = rankrecord.value1,
					value2 = rankrecord.value2,
                    extraId = rankrecord.extraId,
                    extraName = rankrecord.extraName
                };
            return dataserank;
        }
		#region baseGroup
        public static DataDailyPlayRun ToDataDailyPlayRun(GRoleData roleData)
        {
            var dataDailyPlayRun = new DataDailyPlayRun 
            {
                firstLoginLevelOfToday = roleData.rolestatus.daily_first_login_level,
                playTimesDict = roleData.daily_dungeons
            };
            return dataDailyPlayRun;
        }


        public static DataTeamDungeonRun ToDataTeamDungeonRun(GRoleData roleData)
        {
            var dataTeamDungeonRun = new DataTeamDungeonRun
            {
                playTimesDict = roleData.team_dungeon_today_single_count,
                teamDungeonHasPass = roleData.team_dungeon_has_pass,
                teamDungeonHasObatinFirstPassReward = roleData.team_dungeon_has_obatin_first_pass_reward,
				team_dungeon_total_count = roleData.team_dungeon_total_time,
            };
            return dataTeamDungeonRun;
        }

        /// <summary>
        /// Titles are initialized before the server titles and the visible title are applied.
        /// </summary>
        public static DataTitleRun ToDataTitleRun(GRoleData roleData)
        {
            DataTitleRun dataTitleRun = new DataTitleRun();
            dataTitleRun.InitTitles();
            dataTitleRun.SetAllServerTitles(roleData.titles);
            dataTitleRun.ResetTitleGlobalVisible(roleData.titleInShow);
            return dataTitleRun;
        }

        public static DataVIPRun ToDataVIPRun(Dictionary<int, List<GVipAward>> vip_bonus)
        {
            var dataVipRun = new DataVIPRun
            {
                vip_bonuses = vip_bonus
            };
            return dataVipRun;
        }

        public static DataHeroAwakenRun ToDataHeroAwaken(List<int> awakenJoints)
        {
            var dataHeroAwakenRun = new DataHeroAwakenRun
            {
                awakenJoints = awakenJoints
            };
            return dataHeroAwakenRun;
        }

        public static DataFactionResearchRun ToDataFactionTech(List<GRoleFactionTech> factionTeches)
        {
            var dataResearchRun = new DataFactionResearchRun();

            dataResearchRun.SetFactionTechs(factionTeches);
            return dataResearchRun;
        }
        public static DataHeroTrialRun ToDataHeroTrialRun(GRoleData gRoleData)
        {
            DataHeroTrialRun dataHeroTrialRun = new DataHeroTrialRun();
            dataHeroTrialRun.HeroTrialCleanoutCount = gRoleData.rolestatus.hero_trial_cleanout_count;
            dataHeroTrialRun.HeroTrialBuyCleanoutCount = gRoleData.rolestatus.hero_trial_cleanout_buy_count;
            dataHeroTrialRun.AwardedChapterId = gRoleData.hero_trial_chapter_award;
            dataHeroTrialRun.HeroTrialRoundCount = gRoleData.rolestatus.hero_trial_round_count;
            dataHeroTrialRun.HeroTrialLevelId = gRoleData.rolestatus.hero_trial_level_id;
            return dataHeroTrialRun;
        }
		#endregion

		public static DataModuleUnlockRewardRun ToDataModuleUnlockReawrdRun(List<int> acquiredRewards)
		{
			DataModuleUnlockRewardRun dataModuleUnlockReawrdRun = new DataModuleUnlockRewardRun();
			dataModuleUnlockReawrdRun.SetData(acquiredRewards);
			return dataModuleUnlockReawrdRun;
		}
	    
	    /// <summary>
	    /// Maps a server list to a dictionary keyed by each item's slot index, with subclasses
	    /// defining how to read the index and convert the item. Null items and failed conversions
	    /// are skipped, and a repeated index keeps the later item.
	    /// </summary>
	    private abstract class WearablesMapper<TG, TD>
        {
            public Dictionary<int, TD> Map(List<TG> gs)
			{
                var map = new Dictionary<int, TD>(Singleton<Int32EqualityComparer>.Instance);

                TD data = default(TD);
                int length = 0;
                int index = 0;

                if (null != gs)
                {
                    length = gs.Count;
                }

                for (int i = 0; i < length; ++i)
                {
                    var g = gs[i];
                    if (null == g) continue;

                    data = ToData(g);
                    if (null == data)
                    {
                        continue;
                    }

                    index = GetIndex(g);
                    map[index] = data;
                }
			    return map;
		    }

            protected abstract int GetIndex(TG g);

            protected abstract TD ToData(TG g);
	    }

        /// <summary>
        /// Equipment, treasure and gem mappers all take the slot from equip_index and differ only
        /// in the conversion.
        /// </summary>
        private class EquipmentMapper : WearablesMapper<GSimpleItem, DataItemEquipment>
        {
            protected override int GetIndex(GSimpleItem g)
            {
                return g.equip_index;
            }

            protected override DataItemEquipment ToData(GSimpleItem g)
            {
                return NetDataUtil.ToEquipment(g);
            }
        }

        private class TreasureMapper : WearablesMapper<GSimpleItem, DataItemTreasure>
        {
            protected override int GetIndex(GSimpleItem g)
            {
                return g.equip_index;
            }

            protected override DataItemTreasure ToData(GSimpleItem g)
            {
                return NetDataUtil.ToTreasure(g);
            }
        }

        private class GemMapper : WearablesMapper<GSimpleItem, DataItemGem>
        {
            protected override int GetIndex(GSimpleItem g)
            {
                return g.equip_index;
            }

            protected override DataItemGem ToData(GSimpleItem g)
            {
                return NetDataUtil.ToGem(g);
            }
        }

        /// <summary>
        /// Places battle heroes into a troop-sized array by their index field. The array is one
        /// static buffer, resized to the configured troop size and cleared at the start of each
        /// call, so a returned array is valid only until the next call.
        /// </summary>
        private static class HeroMapper
        {
            public static GBattleHero[] MapGHeroToSlot(List<GBattleHero> gHeroes)
            {
                AssureSortedHeroes();
                ClearSortedHeroes();

                if (null == gHeroes) return sortedHeroes;

                // When an index is out of range, or there are more heroes than slots, the heroes
                // are packed in index order from slot 0 instead.
                if (!ValidateIndices(gHeroes))
                {
                    return SortGHeroIndices(gHeroes);
                }

                foreach (var gHero in gHeroes)
                {
                    if (gHero == null) continue;
                    // Indexes are 1-based: index 1 goes to slot 0.
                    sortedHeroes[gHero.index - 1] = gHero; // set by index
                }

                return sortedHeroes;
            }

            /// <summary>
            /// Fails when the list is longer than the troop size, or when a non-null hero has an
            /// index below 1 or above the troop size. Null entries are ignored.
            /// </summary>
            private static bool ValidateIndices(List<GBattleHero> gHeroes)
            {
                int maximumHeroCount = Config.heroconst.hero_count_per_troop;
                if (gHeroes.Count > maximumHeroCount) return false;

                foreach (var gHero in gHeroes)
                {
                    if (gHero == null) continue;
                    if (gHero.index < 1) return false;
                    if (gHero.index > maximumHeroCount) return false;
                }

                return true;
            }

            /// <summary>
            /// Sorts the caller's list in place, then copies as many heroes as fit. With indexes 2
            /// and 7 and five slots, the heroes land in slots 0 and 1.
            /// </summary>
            private static GBattleHero[] SortGHeroIndices(List<GBattleHero> gHeroes)
            {
                if (null == gHeroes)
                {
                    return sortedHeroes;
                }

                // 将"gHeroes"原地根据"index"字段重排序
                GenericUtils.NullSedimentingSort(gHeroes, GHeroComparer.Instance);

                int switchPosition = Math.Min(sortedHeroes.Length, gHeroes.Count);
                for (int i = 0; i < switchPosition; ++i)
                {
                    sortedHeroes[i] = gHeroes[i];
                }

                return sortedHeroes;
            }

            /// <summary>
            /// Creates the buffer on first use and resizes it when the configured troop size
            /// changes. Array.Resize keeps existing elements, which ClearSortedHeroes then wipes.
            /// </summary>
            private static void AssureSortedHeroes()
            {
                var length = Config.heroconst.hero_count_per_troop;
                if (null == sortedHeroes)
                {
                    sortedHeroes = new GBattleHero[length];
                }
                else if (length != sortedHeroes.Length)
                {
                    Array.Resize(ref sortedHeroes, length);
                }
            }

            private static void ClearSortedHeroes()
            {
                Array.Clear(sortedHeroes, 0, sortedHeroes.Length);
            }

            private static GBattleHero[] sortedHeroes;

            /// <summary>
            /// Orders heroes by index, ascending, by subtracting one index from the other.
            /// </summary>
            private class GHeroComparer : Singleton<GHeroComparer>, IComparer<GBattleHero>
            {
                public int Compare(GBattleHero x, GBattleHero y)
                {
                    return x.index - y.index;
                }
            }
        }
    }
}
