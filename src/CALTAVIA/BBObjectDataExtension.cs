/*
 * Resolves the ObjectData that a BBObjectData refers to in a BehaviourContext. It returns either
 * the node's own stored value or the blackboard entry it names, and falls back to
 * ObjectData.Invalid when the context is null or nothing matches.
 */
using Metadata;
using Unique;
using Unique.StageUnits;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using Client.StageUnits;

namespace CALTAVIA
{
	public static class BBObjectDataExtension
	{
		public static ObjectData GetData(this BBObjectData bbobject, Unique.BehaviourContext context)
		{
			if (context != null)
			{
				if (bbobject.useBlackBoardData)
				{
					var data = context.GetBlackBoardData(bbobject.blackBoardDataName) as BlackBoardValue_ObjectData;
					if (data != null)return data.value;
					else if (bbobject.blackBoardDataName == "targetObject")
					{
						// If the blackboard has no such entry, the name targetObject maps to the
						// context's target, which is copied into the node's own reused ObjectData
						// instance.
						if (bbobject.value == null)
							bbobject.value = new ObjectData();
						bbobject.value.Assign(context.targetObject);
						return bbobject.value;
					}
				}
				else return bbobject.value;
			}
			return ObjectData.Invalid;
		}
	}
}
