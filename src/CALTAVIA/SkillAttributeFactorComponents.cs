/*
 * Stores a factor per identifier and keeps their running Sum, so reading the total needs no loop.
 * Unknown identifiers read as 0.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;


	public class SkillAttributeFactorComponents
	{
		private Dictionary<long, double> components;


		public SkillAttributeFactorComponents()
		{
			components = new Dictionary<long, double>(Singleton<Int64EqualityComparer>.Instance);
		}


		public double Sum { get; private set; }


		public double this[long identifier] {
			get {
				double value;
				components.TryGetValue(identifier, out value);
				return value;
			}
			set {
				Update(identifier, value);
			}
		}


		public void Clone(SkillAttributeFactorComponents other)
		{
			// Current entries are dropped first, so this becomes a copy of other.
			Clear();

			if (other == null || other.components == null) return;

			var etor = other.components.GetEnumerator();
			while (etor.MoveNext()) {
				components.Add(etor.Current.Key, etor.Current.Value);
				Sum += etor.Current.Value;
			}
		}


		public void Clear()
		{
			components.Clear();
			Sum = 0.0;
		}


		private double Update(long identifier, double value)
		{
			double oldValue;
			components.TryGetValue(identifier, out oldValue);
			components[identifier] = value;

			// Sum moves by the difference, so replacing 0.1 with 0.3 adds 0.2. An unknown
			// identifier counts as an old value of 0.
			Sum += (value - oldValue);

			return Sum;
		}
	}
}
