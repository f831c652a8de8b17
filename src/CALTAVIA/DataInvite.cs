/*
 * Holds a snapshot of one invitation: its id and type, plus the inviter's identity, appearance,
 * level, main hero, fight power and VIP level.
 */
namespace CALTAVIA
{
	using System;
	
	public class DataInvite
	{
        public PlayerId inviterPlayerId;
        public long invitationId = 0;
		public InviteType iType = InviteType.Room;
		public String inviterName = "";
		public int inviterCareerId;
		public int inviterFaceId;
		public int inviterHairId;
		public int inviterHairColor;
		public int inviterLevel = 0;
		public int inviterMainHeroId;
		public int inviterMainHeroUpStar;
		public long inviterFightPower = 0;
		public int viplevel;
	}
}
