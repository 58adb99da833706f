namespace DalviVan.SecureTypes
{
	/// <summary>
	/// A long held XOR-ed with its own key to resist memory edits; reads back exactly the value stored.
	/// </summary>
	public struct SecureLong
	{
		private long m_key;
		private long m_value;

		public SecureLong(long value)
		{
			m_key = ((long)SecureKey.Next() << 32) ^ (uint)SecureKey.Next();
			m_value = value ^ m_key;
		}

		public static implicit operator long(SecureLong value)
		{
			return value.m_value ^ value.m_key;
		}

		public static implicit operator SecureLong(long value)
		{
			return new SecureLong(value);
		}
	}
}
