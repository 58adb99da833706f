namespace Phoenix
{
	public static class EnumHelper
	{
		/// <summary>
		/// Cycles Infantry, Mounted, Machines and back to Infantry; None, Summons and any other
		/// value give None.
		/// </summary>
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
				default:
					return UnitEntityData.UnitType.None;
			}
		}

		/// <summary>
		/// Walks the same cycle as Next in reverse, so Prev(Next(x)) == x for the three cycled
		/// types.
		/// </summary>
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
