/*
 * Row data types for an eidolon intrinsic info list, one class per row kind: caption text,
 * attribute packs with an activated flag, skill name and description with an on flag, and intro
 * text. The vacant-skill type carries no data.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	public class EidolonIntrinsicInfoListCaptionData
	{
		public string Caption {
			get;
			set;
		}
	}

	public class EidolonIntrinsicInfoListAttrData
	{
		public bool Activated {
			get;
			set;
		}

		public ConfCommonAttrSetPack[] AttrPacks {
			get;
			set;
		}
	}

	public class EidolonIntrinsicInfoListSkillData
	{
		public bool On {
			get;
			set;
		}

		public string Name {
			get;
			set;
		}

		public string Desc {
			get;
			set;
		}
	}

	public class EidolonIntrinsicInfoListIntroData
	{
		public string Intro {
			get;
			set;
		}
	}

	public class EidolonIntrinsicInfoListVacantSkillData
	{
	}
}
