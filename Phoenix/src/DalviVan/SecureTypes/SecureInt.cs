namespace DalviVan.SecureTypes
{
	/// <summary>
	/// An int held XOR-ed with its own key to resist memory edits. Reading it gives back exactly the
	/// value stored; two values made from the same int read back equal.
	/// </summary>
	public struct SecureInt
	{
		private int m_key;
		private int m_value;

		public SecureInt(int value)
		{
			m_key = SecureKey.Next();
			m_value = value ^ m_key;
		}

		public static implicit operator int(SecureInt value)
		{
			return value.m_value ^ value.m_key;
		}

		public static implicit operator SecureInt(int value)
		{
			return new SecureInt(value);
		}
	}
}
