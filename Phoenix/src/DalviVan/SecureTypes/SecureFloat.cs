using System;

namespace DalviVan.SecureTypes
{
	/// <summary>
	/// A float held as its bit pattern XOR-ed with its own key to resist memory edits. Working on the
	/// bits keeps every value (NaN payloads and -0 included) exactly as stored.
	/// </summary>
	public struct SecureFloat
	{
		private int m_key;
		private int m_value;

		public SecureFloat(float value)
		{
			m_key = SecureKey.Next();
			m_value = BitConverter.SingleToInt32Bits(value) ^ m_key;
		}

		public static implicit operator float(SecureFloat value)
		{
			return BitConverter.Int32BitsToSingle(value.m_value ^ value.m_key);
		}

		public static implicit operator SecureFloat(float value)
		{
			return new SecureFloat(value);
		}
	}
}
