/*
 * Command data for a regulation display: the abstract base holds a title locale key and a scroll
 * vector, and the two concrete kinds each pass their own CmdID to the base and add activity and
 * command fields.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game 
{
	public abstract class CmdRegulation : CmdBase
	{
		public string titleLocale;
		public Vector3 scrollVec;

		protected CmdRegulation(CmdID id) : base(id)
		{
		}
	} // class CmdRegulation

	public class CmdRegulationNormal : CmdRegulation
	{
		public bool useCmdRegulation;
		public string detailLocalePrefix;
		public int activityId;
		public CmdID relatedCmdId = CmdID.CmdNone;

		public CmdRegulationNormal() : base(CmdID.CmdRegulationNormal)
		{
		}
	} // class CmdRegulationNormal

	public class CmdRegulationSpecial : CmdRegulation
	{
		public RegulationType regulationType;
		public CmdID cmdId;
		public int activityId;

		public CmdRegulationSpecial() : base(CmdID.CmdRegulationSpecial)
		{
		}
	} // class CmdRegulationSpecial
} // namespace CALTAVIA
