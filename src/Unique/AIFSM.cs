/*
 * Defines the AI state machine's layer tags, its event types and the per-layer data that AI
 * behaviours read. Two layers, normal and special, sit under the top layer. Events carry a state
 * id and the layer they target, and -1 stands for the current state. An AIContext maps each layer
 * tag to a BehaviourContext. That context resolves float parameters from a literal or from the
 * blackboard reached through its sub-FSM, and picks targets from the perception context, the
 * unit's master or a fixed value.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using Unique.AIEngine;

namespace Unique
{
	public class AIFSMLayer
	{ 
		public const int NormalAILayerID = 1;
		public const int SpecialAILayerID = 2;

		public static readonly FSM.LayerTag Top = FSM.LayerTag.TopLayer;
		public static readonly FSM.LayerTag NormalAI = FSM.LayerTag.TopLayer.AddLayer(NormalAILayerID);
		public static readonly FSM.LayerTag SpecialAI = FSM.LayerTag.TopLayer.AddLayer(SpecialAILayerID);
	}

	public class AIStateType
	{
		public const int Current = -1;
	}
	
	public class AIStageChangedEvent : AIEvent
	{
		public int targetState;
		
		public AIStageChangedEvent() : base(0, AIFSMLayer.NormalAI)
		{
		}
	}

	public class AIContext
	{
		public AI_TopFSM finder;
		public StageUnits.StageUnit stageUnit;

		public Dictionary<FSM.LayerTag, BehaviourContext> contexts;
	}

	public class BehaviourContext
	{
		public AI_HFSM subFSM;
		public PreceptionContext preceptionContext;
		public int selectedSkillID;
		/// <summary>
		/// Returns the literal when the blackboard is not used. Otherwise it looks the name up
		/// through the sub-FSM's finder and returns 0 when the key is missing or holds something
		/// other than a float value.
		/// </summary>
		public double GetFloatData(CALTAVIA.BBFloat data)
		{
			if (data.useBlackBoardData)
			{
				CALTAVIA.BlackBoardValue_Float value = subFSM.Content.finder.GetVariableValue(data.blackBoardDataName) as CALTAVIA.BlackBoardValue_Float;
				if(value != null)
				{
					return value.value;
				}
			}
			else
			{
				return data.value;
			}
			return 0;
		}

		public Unique.BlackBoard.Expression.IVariableProvider GetVariableProvider()
		{
			return subFSM.Content.finder;
		}

		public CALTAVIA.BlackBoardValue GetBlackBoardData(string key)
		{
			return subFSM.Content.finder.GetVariableValue(key);
		}

		public readonly Metadata.ObjectData targetObject = new Metadata.ObjectData();
        /// <summary>
        /// useContext is checked before master, so data with both set takes the context branch.
        /// With no filter strategy, the single readonly targetObject is returned, so every such
        /// caller receives the same instance.
        /// </summary>
        public Metadata.ObjectData GetTarget(Metadata.AITargetData data)
        {
            if (data.useContext)
            {
				if(data.filterStrategy == Metadata.TargetFilterStrategy.None)
				{
					return targetObject;
				}
				else
				{
					return preceptionContext.GetTarget(data.filterStrategy);
				}
            }
            else if (data.master)
            {
                // A summoned monster targets its master's data; any other unit targets its own.
                if (subFSM.stageUnit is Client.StageUnits.SummonedMonster summoned)
                {
                    return summoned.GetMasterObjectData();
                }
                else
                {
                    return subFSM.stageUnit.ObjectData;
                }
            }
            else
            {
                return data.target;
            }
        }
	}

	public class AIEvent : FSM.LayerEvent
	{
		public AIEvent(int id, FSM.LayerTag layer) : base(id, layer)
		{
		}
	}	

	public class FiniteAIEvent : AIEvent
	{
		public FiniteAIEvent(FSM.LayerTag layer) : base(AIStateType.Current, layer)
		{
		}
	}

	public class ResetAIEvent : AIEvent
	{
		public ResetAIEvent(FSM.LayerTag layer) : base(AIStateType.Current, layer)
		{
		}
	}

	public class SyncPointEvent : AIEvent
	{
		public bool waitSync;
		public SyncPointEvent() : base(AIStateType.Current, FSM.LayerTag.AnyLayer)
		{
		}
	}
}
