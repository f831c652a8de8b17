/*
 * Each class ties one RankingType value to its base through the constructor and overrides
 * SetLastThreeFieldsValue, which hands a row's name, a second label and its score to the caller's
 * DoSet callback in that order. Empty strings are passed as null, while the score is passed
 * unchanged. The plain score rankings take the label from record.extraName. The World rankings
 * instead resolve record.extraId to a server name through EnterMan.GetFullCrossServerName.
 */
using UnityEngine;
using System;
using Unique;

namespace CALTAVIA
{
	public class RankingWorldCaptainPrestige4 : CommonRankingType<RankingWorldCaptainPrestige4>
	{
		public RankingWorldCaptainPrestige4() : base(RankingType.RankingWorldCaptainPrestige4)
		{
		}
		/// <summary>
		/// The extraId is cast to int before lookup, so the world label depends on that id rather
		/// than on any name stored in the record.
		/// </summary>
		public override void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet)
		{
			string world_name = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			// A null or empty name or world name reaches DoSet as null, so the callback receives
			// either a non-empty string or null for the first two arguments.
			DoSet((record.name.IsNullOrEmpty() ? null : record.name), (world_name.IsNullOrEmpty() ? null : world_name), record.value);
		}
	}

	public class RankingGemScore : CommonRankingType<RankingGemScore>
	{
		public RankingGemScore() : base(RankingType.RankingGemScore)
		{
		}
		public override void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet)
		{
			// The label comes straight from the record's extraName, with no server lookup.
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}

	public class RankingEquipmentScore : CommonRankingType<RankingEquipmentScore>
	{
		public RankingEquipmentScore() : base(RankingType.RankingEquipmentScore)
		{
		}
		public override void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet)
		{
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}

	public class RankingPotentialScore : CommonRankingType<RankingPotentialScore>
	{
		public RankingPotentialScore() : base(RankingType.RankingPotentialScore)
		{
		}
		public override void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet)
		{
			// Same mapping as the gem and equipment scores: name, extraName, then value.
			DoSet(record.name.IsNullOrEmpty() ? null : record.name, record.extraName.IsNullOrEmpty() ? null : record.extraName, record.value);
		}
	}

	public class RankingWorldGemScore : CommonRankingType<RankingWorldGemScore>
	{
		public RankingWorldGemScore() : base(RankingType.RankingWorldGemScore)
		{
		}
		public override void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet)
		{
			// If the lookup yields an empty string, the second DoSet argument becomes null.
			string world_name = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet((record.name.IsNullOrEmpty() ? null : record.name), (world_name.IsNullOrEmpty() ? null : world_name), record.value);
		}
	}

	public class RankingWorldEquipmentScore : CommonRankingType<RankingWorldEquipmentScore>
	{
		public RankingWorldEquipmentScore() : base(RankingType.RankingWorldEquipmentScore)
		{
		}
		public override void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet)
		{
			string world_name = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet((record.name.IsNullOrEmpty() ? null : record.name), (world_name.IsNullOrEmpty() ? null : world_name), record.value);
		}
	}

	public class RankingWorldPotentialScore : CommonRankingType<RankingWorldPotentialScore>
	{
		/// <summary>
		/// Binds to RankingType.RankingWroldPotentialScore, which ConvertGlobalRankTypeAtServer
		/// maps to server code 57.
		/// </summary>
		public RankingWorldPotentialScore() : base(RankingType.RankingWroldPotentialScore)
		{
		}
		public override void SetLastThreeFieldsValue(DataRank record, Action<object, object, object> DoSet)
		{
			string world_name = Bean<EnterMan>.Instance.GetFullCrossServerName((int)record.extraId);
			DoSet((record.name.IsNullOrEmpty() ? null : record.name), (world_name.IsNullOrEmpty() ? null : world_name), record.value);
		}
	}
}
