namespace DalviVan
{
	/// <summary>
	/// Seeded generator: the same seed gives the same sequence, and SetSeed starts the sequence
	/// again from a new seed.
	/// </summary>
	public class Random
	{
		private System.Random m_random;

		public Random(int seed)
		{
			SetSeed(seed);
		}

		public void SetSeed(int seed)
		{
			m_random = new System.Random(seed);
		}

		public int Next(int maxValue)
		{
			return m_random.Next(maxValue);
		}

		public int Next(int minValue, int maxValue)
		{
			return m_random.Next(minValue, maxValue);
		}

		public double NextDouble()
		{
			return m_random.NextDouble();
		}
	}
}
