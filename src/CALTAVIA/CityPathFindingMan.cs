/*
 * Finds the cheapest chain of wormholes between city stages. At construction it gathers the
 * wormholes of the city's default stage, of its change-condition stages and of every stage
 * reachable through an exit, and stores each stage's holes contiguously with a start index. It
 * then builds a cost matrix and runs Floyd–Warshall with a predecessor matrix, which
 * GetShortestPath uses to list the holes to take in order.
 */
using System.Collections.Generic;

#region Using Directives
using CALTAVIA.Fight;
using Client;
using Client.StageUnits;
#endregion

namespace CALTAVIA
{
	public class CityPathFindingMan : Singleton<CityPathFindingMan>
	{
		public class WormHoleData
		{
			public int stageID;
			public int unitID;
			public FFVector3 position;
			public int exitStage;
			public FFVector3 exitPostion;
		}

		List<WormHoleData> _wormHoleDatas;
		Dictionary<int, int> _stageWormHoleStartIndex;
		/// <summary>
		/// _paths[i, j] holds the hole just before j on the best route from i, or -1 if there is
		/// none; _costs holds route costs, where -1 means unconnected.
		/// </summary>
		int[,] _paths;
		float[,] _costs;

		public CityPathFindingMan()
		{
			_GetMainCityWormHoles();
			_GetWormHoleShortestPath();
		}

		public TempList<WormHoleData> GetShortestPath(
			int fromStage, FFVector3 fromPos, int toStage, FFVector3 toPos)
		{
			var resultPath = TempList<WormHoleData>.Alloc();

			// Returns an empty list for travel within one stage or when either stage has no
			// wormhole data.
			if(fromStage == toStage || !_stageWormHoleStartIndex.ContainsKey(fromStage) || !_stageWormHoleStartIndex.ContainsKey(toStage))
				return resultPath;

			int startIndex = _stageWormHoleStartIndex[fromStage];

			using(var endHoles = _GetWormHolesTransmitToStage(toStage))
			{
				float minCost = float.MaxValue;
				int resultStartHole = -1;
				int resultEndHole = -1;
				// Holes of fromStage are contiguous from startIndex, so the scan stops at the
				// first hole of another stage.
				for(int startI = startIndex; startI < _wormHoleDatas.Count; ++startI)
				{
					if(_wormHoleDatas[startI].stageID != fromStage)
						break;

					for (int endI = 0; endI < endHoles.Count; ++endI)
					{
						int start = startI;
						int end = endHoles[endI];
						float cost = _costs[start, end];
						if(_paths[start, end] < 0 && cost < 0)
							continue; // 不连通

						// The total adds the walk from fromPos to the entry hole and from the
						// final hole's exit to toPos; the smallest sum wins.
						cost += (_wormHoleDatas[start].position - fromPos).magnitude;
						cost += (_wormHoleDatas[end].exitPostion - toPos).magnitude;

						if(minCost > cost)
						{
							minCost = cost;
							resultStartHole = start;
							resultEndHole = end;
						}
					}
				}

				if(resultStartHole < 0 || resultEndHole < 0)
					return resultPath;

				_GetShortestPath(resultStartHole, resultEndHole, resultPath);
			}

			return resultPath;
		}

		TempList<int> _GetWormHolesTransmitToStage(int stage)
		{
			var list = TempList<int>.Alloc();
			for(int i = 0; i < _wormHoleDatas.Count; ++i)
			{
				if (_wormHoleDatas[i].exitStage == stage)
					list.Add(i);
			}

			return list;
		}

		void _GetShortestPath(int start, int end, IList<WormHoleData> path)
		{
			//start在前面
			path.Add(_wormHoleDatas[start]);

			if(start == end)
				return;

			// Walks predecessors back from end, inserting each one just after start, so the list
			// ends ordered start, intermediate holes, end.
			int insertAt = path.Count;
			path.Add(_wormHoleDatas[end]);
			while(_paths[start, end] != start)
			{
				end = _paths[start, end];
				path.Insert(insertAt, _wormHoleDatas[end]);
			}
		}

		void _GetWormHoleShortestPath()
		{
			_GetAdjacentCost();

			int wormholeCount = _wormHoleDatas.Count;
			_paths = new int[wormholeCount, wormholeCount];

			for(int i = 0; i < wormholeCount; ++i)
			{
				for(int j = 0; j < wormholeCount; ++j)
				{
					// Each direct edge starts with i as the predecessor of j.
					_paths[i, j] = _costs[i, j] >= 0 ? i : -1;
				}
			}

			for(int k = 0; k < wormholeCount; ++k)
			{
				for(int i = 0; i < wormholeCount; ++i)
				{
					if(k == i)
						continue;

					for(int j = 0; j < wormholeCount; ++j)
					{
						if(k == j || i == j)
							continue;

						float ik = _costs[i, k];
						float kj = _costs[k, j];
						if(ik >= 0 && kj >= 0)
						{
							// A cost of -1 counts as infinite; the predecessor of j via k is taken
							// from the k-to-j route.
							if(_costs[i, j] < 0 || (_costs[i, j] > ik + kj))
							{
								_costs[i, j] = ik + kj;
								_paths[i, j] = _paths[k, j];
							}
						}
					}
				}
			}
		}

		void _GetAdjacentCost()
		{
			int wormholeCount = _wormHoleDatas.Count;
			_costs = new float[wormholeCount, wormholeCount];
			for(int i = 0; i < wormholeCount; ++i)
			{
				for(int j = 0; j < wormholeCount; ++j)
				{
					_costs[i, j] = (i == j? 0 : -1);
				}
			}

			var enumerator = _stageWormHoleStartIndex.GetEnumerator();
			while(enumerator.MoveNext())
			{
				int stage = enumerator.Current.Key;
				int startIndex = enumerator.Current.Value;

				for(int i = startIndex; i < wormholeCount; ++i)
				{
					if(_wormHoleDatas[i].stageID != stage)
						break;

					WormHoleData start = _wormHoleDatas[i];

					for(int j = startIndex; j < wormholeCount; ++j)
					{
						if(i == j)
							continue;

						if(_wormHoleDatas[j].stageID != stage)
							break;

						// Holes in the same stage connect by the straight-line distance between
						// them.
						_costs[i, j] = (start.position - _wormHoleDatas[j].position).magnitude;
					}

					int endStage = start.exitStage;
					// This lookup needs every exit stage to be indexed, which
					// _GetMainCityWormHoles ensures.
					int endStart = _stageWormHoleStartIndex[endStage];
					for(int j = endStart; j < wormholeCount; ++j)
					{
						if(_wormHoleDatas[j].stageID != endStage)
							break;

						// 加惩罚
						_costs[i, j] = (start.exitPostion - _wormHoleDatas[j].position).magnitude + 30f;
					}
				}
			}
		}

		void _GetMainCityWormHoles()
		{
			_wormHoleDatas = new List<WormHoleData>();
			_stageWormHoleStartIndex = new Dictionary<int, int>();
			var city = Config.city;
			_stageWormHoleStartIndex.Add(city.default_stage_id, 0);
			_GetStageWormHoles(city.default_stage_id, _wormHoleDatas);
			if(city.city_change_conditions != null)
			{
				for(int i = 0; i < city.city_change_conditions.Length; ++i)
				{
					int id = city.city_change_conditions[i].stage_id;
					_stageWormHoleStartIndex.Add(id, _wormHoleDatas.Count);
					_GetStageWormHoles(id, _wormHoleDatas);
				}
			}

			// The loop bound is re-read on each pass, so holes added for newly found exit stages
			// are followed too, until every exit stage has an entry.
			for(int i = 0; i < _wormHoleDatas.Count; ++i)
			{
				int stage = _wormHoleDatas[i].exitStage;
				if(!_stageWormHoleStartIndex.ContainsKey(stage))
				{
					_stageWormHoleStartIndex.Add(stage, _wormHoleDatas.Count);
					_GetStageWormHoles(stage, _wormHoleDatas);
				}
			}
		}

		void _GetStageWormHoles(int stage, List<WormHoleData> list)
		{
			var tpl = Config.Get<Metadata.StageTemplate>(stage,true);
			// A missing stage template leaves the stage with a start index but no holes.
			if(tpl == null)	return;

			for(int i = 0; i < tpl.wormholeUnits.Count; ++i)
			{
				var worm = tpl.wormholeUnits[i] as Metadata.WormholeUnitMetadata;
				if(worm == null)
					continue;

				// Holes with no exit, or whose exit leads back to the same stage, are skipped.
				var exit = worm.exits.GetItemEx(0);
				if(exit == null || exit.stageID == stage)
					continue; //第一期只有一个出口

				list.Add(new WormHoleData {
							stageID = stage,
							unitID = worm.id,
							position = worm.position,
							exitStage = exit.stageID,
							exitPostion = exit.position, });
			}
		}
	}
}
