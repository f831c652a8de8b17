/*
 * Keeps per-source attribute contributions and groups them by attribute type. Each AttributeBridge
 * owns an AttributeSourceChain whose stack holds the blocks that source currently contributes, and
 * each of those blocks is also added to the AttributeChain for its type, which GetValue reads.
 * ConsumeMessage replaces one source's blocks, and the clear methods pop blocks back out of their
 * chains. ConsumeMessage and ClearSource record every type they touch in ChangeList.
 * BreakDownChain and SnapshotBlocks report, for one type, which source supplied which value.
 */
namespace CALTAVIA
{
	using System;
	using System.Collections.Generic;


	public class BaseAttributeCollection
	{
		/// <summary>
		/// One chain per attribute type. It is created on first use and is kept after its blocks
		/// are removed.
		/// </summary>
		private SortedDictionary<AttributeType, AttributeChain> chains;

		/// <summary>
		/// Keyed by bridge. An entry stays after its blocks are cleared and then holds an empty
		/// stack.
		/// </summary>
		private Dictionary<AttributeBridge, AttributeSourceChain> sources;

		/// <summary>
		/// Only Clear empties this set here, while ConsumeMessage and ClearSource keep adding to
		/// it, so it grows until Clear runs or a caller clears the set that ChangeList returns.
		/// </summary>
		private HashSet<AttributeType> changeList;


		public HashSet<AttributeType> ChangeList
		{
			get {
				return changeList;
			}
		}


		public BaseAttributeCollection()
		{
			chains = new SortedDictionary<AttributeType, AttributeChain>(Singleton<AttributeTypeComparer>.Instance);
			sources = new Dictionary<AttributeBridge, AttributeSourceChain>(Singleton<AttributeBridgeEqualityComparer>.Instance);
			changeList = new HashSet<AttributeType>(Singleton<AttributeTypeEqualityComparer>.Instance);
		}


		public void ConsumeMessage(AttributeMessage message, IDictionary<AttributeType, double> map)
		{
			var bridge = message.Bridge;

			AttributeSourceChain sourceChain = null;
			if (!sources.TryGetValue(bridge, out sourceChain)) {
				// An unknown bridge with an empty map adds nothing and creates no entry. A known
				// bridge with an empty map falls through and loses all its blocks.
				if (map.Count <= 0) return;

				sourceChain = new AttributeSourceChain();
				sourceChain.Bridge = bridge;
				sources.Add(bridge, sourceChain);
			}

			// The source's earlier blocks are removed first, so the map replaces what the source
			// contributed rather than adding to it. For example, a source that gave Attack 5 and
			// then sends only Defense 3 ends with no Attack block.
			ClearSource(sourceChain.Blocks);

			AttributeBlock block = null;
			AttributeChain chain = null;
			var type = AttributeType.NONE;
			var value = 0.0;
			var etor = map.GetEnumerator();
			while (etor.MoveNext()) {
				type = etor.Current.Key;
				value = etor.Current.Value;

				block = AttributeBlock.New();
				block.Type = type;
				block.Value = value;
				block.SourceChain = sourceChain;

				if (!chains.TryGetValue(type, out chain)) {
					chain = new AttributeChain();
					chain.AttributeType = type;

					chains.Add(type, chain);
				}

				chain.AddBlock(block);
				sourceChain.Blocks.Push(block);

				changeList.Add(type);
			}
		}


		public void ClearTroopAttributes()
		{
			var etor = sources.GetEnumerator();
			while (etor.MoveNext()) {
				var bridge = etor.Current.Key;
				// Hero and MainHero sources keep their blocks. Every other target is emptied, but
				// its bridge entry stays.
				if (bridge.Target == AttributeTarget.Hero
					|| bridge.Target == AttributeTarget.MainHero) {
					continue;
				}
				// Only the stacks change, not the dictionary, so clearing while enumerating
				// sources is allowed.
				ClearSource(etor.Current.Value.Blocks);
			}
		}


		public void ClearAttributeTarget(AttributeTarget target)
		{
			var etor = sources.GetEnumerator();
			while (etor.MoveNext()) {
				var bridge = etor.Current.Key;
				if (bridge.Target != target) continue;
				ClearSource(etor.Current.Value.Blocks);
			}
		}


		public double GetValue(AttributeType type)
		{
			AttributeChain chain = null;
			if (chains.TryGetValue(type, out chain)) {
				return chain.Value;
			}
			return 0.0;
		}


		public void Clear()
		{
			chains.Clear();
			sources.Clear();
			changeList.Clear();
		}


		public IEnumerable<BlockValues> BreakDownChain(AttributeType type)
		{
			AttributeChain chain = null;
			if (!chains.TryGetValue(type, out chain)) {
				return new BlockValues[0];
			}

			var list = new List<BlockValues>();
			chain.ForEachBlock((block) => {
				var bridge = block.SourceChain.Bridge;
				list.Add(new BlockValues() {
					Target = bridge.Target,
					Source = bridge.Source,
					Extra = bridge.Extra,
					Value = block.Value,
				});
			});

			return list;
		}


		public List<FightPowerSnapshot.BaseBlock> SnapshotBlocks(AttributeType type)
		{
			AttributeChain chain = null;

			var list = new List<FightPowerSnapshot.BaseBlock>();
			if (!chains.TryGetValue(type, out chain)) {
				return list;
			}

			var bridge = new AttributeBridge();
			chain.ForEachBlock((block) => {
				bridge = block.SourceChain.Bridge;
				list.Add(new FightPowerSnapshot.BaseBlock() {
					Source = bridge.Source,
					Extra = bridge.Extra,
					Value = block.Value,
				});
			});

			return list;
		}


		/// <summary>
		/// Origin's blocks are appended as new pooled blocks to this collection's source for the
		/// same bridge. Blocks already there are not cleared first, and ChangeList is not updated.
		/// </summary>
		public void Copy(BaseAttributeCollection origin)
		{
			if (origin == null) {
				return;
			}
			var bridge = new AttributeBridge();
			AttributeSourceChain sourceChain = null;
			AttributeBlock block = null;
			AttributeChain chain = null;
			var type = AttributeType.NONE;
			var value = 0.0;
			var etor = origin.sources.GetEnumerator();
			while (etor.MoveNext()) {
				bridge = etor.Current.Key;
				sourceChain = etor.Current.Value;
				var sub = sourceChain.Blocks.GetEnumerator();

				// sourceChain is reassigned here to this collection's own entry, which is why the
				// enumerator over origin's stack was taken on the line before.
				if (!sources.TryGetValue(bridge, out sourceChain)) {
					sourceChain = new AttributeSourceChain();
					sourceChain.Bridge = bridge;
					sources.Add(bridge, sourceChain);
				}

				while (sub.MoveNext()) {
					type = sub.Current.Type;
					value = sub.Current.Value;

					block = AttributeBlock.New();
					block.Type = type;
					block.Value = value;
					block.SourceChain = sourceChain;

					chain = FindChainForType(type);
					chain.AddBlock(block);
					sourceChain.Blocks.Push(block);
				}
			}
		}


		/// <summary>
		/// Pops each block, removes it from the chain it records, marks its type changed and
		/// recycles it, which leaves the stack empty.
		/// </summary>
		private void ClearSource(Stack<AttributeBlock> blocks)
		{
			AttributeBlock block = null;
			AttributeChain chain = null;
			while (blocks.Count > 0) {
				block = blocks.Pop();
				chain = block.Chain;
				chain.RemoveBlock(block);
				changeList.Add(block.Type);

				block.Recycle();
			}
		}


		private AttributeChain FindChainForType(AttributeType type)
		{
			AttributeChain chain = null;
			if (!chains.TryGetValue(type, out chain)) {
				chain = new AttributeChain();
				chain.AttributeType = type;
				chains.Add(type, chain);
			}
			return chain;
		}


		public struct BlockValues
		{
			public AttributeTarget Target { get; set; }

			public int Source { get; set; }

			public long Extra { get; set; }

			public double Value { get; set; }
		}
	}
}
