/*
 * Steps enum values forward or backward with wrap-around. The generic Next moves through the array
 * from Enum.GetValues, while the UnitType extensions cycle only among Infantry, Mounted and
 * Machines and send every other value to None.
 */
namespace Phoenix
{
	public static class EnumHelper
	{
		/// <summary>
		/// The next declared value of the enum, wrapping from the last back to the first.
		/// </summary>
		public static T Next<T>(T value) where T : struct, System.Enum
		{
			T[] values = (T[])System.Enum.GetValues(typeof(T));
			// A value not in the array (for example, a cast integer) makes IndexOf return -1, so
			// index becomes 0 and the first value is returned.
			int index = System.Array.IndexOf(values, value) + 1;
			return values[index % values.Length];
		}

		public static UnitEntityData.UnitType Next(this UnitEntityData.UnitType typeEnum)
		{
			switch (typeEnum)
			{
				case UnitEntityData.UnitType.Infantry:
					return UnitEntityData.UnitType.Mounted;
				case UnitEntityData.UnitType.Mounted:
					return UnitEntityData.UnitType.Machines;
				case UnitEntityData.UnitType.Machines:
					return UnitEntityData.UnitType.Infantry;
				// None and Summons land here, so they drop out of the cycle instead of wrapping.
				default:
					return UnitEntityData.UnitType.None;
			}
		}

		public static UnitEntityData.UnitType Prev(this UnitEntityData.UnitType typeEnum)
		{
			switch (typeEnum)
			{
				case UnitEntityData.UnitType.Infantry:
					return UnitEntityData.UnitType.Machines;
				case UnitEntityData.UnitType.Machines:
					return UnitEntityData.UnitType.Mounted;
				case UnitEntityData.UnitType.Mounted:
					return UnitEntityData.UnitType.Infantry;
				default:
					return UnitEntityData.UnitType.None;
			}
		}
	}
}
