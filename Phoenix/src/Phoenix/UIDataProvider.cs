/*
 * Provider whose ObjectDataProvider base is bound to the game and the UI data file path.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
	internal class UIDataProvider : ObjectDataProvider
	{
		public UIDataProvider(DalviVan.GameFramework.GameBase baseGame)
			: base(baseGame, "Bundles/ObjectsData/UI.db")
		{
		}
	}
}
