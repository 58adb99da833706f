using System.IO.Compression;

using DalviVan.GameFramework;
using DalviVan.GameFramework.Local;
using DalviVan.GameFramework.Logging;
using DalviVan.GameFramework.Network.Data.NetworkCommands;
using DalviVan.GameFramework.NetworkHandler;

using ProtoBuf;

using UnityEngine;

namespace Phoenix
{
	/// <summary>
	/// Passes the resource path to the base, but the base constructor shown ignores it and fills
	/// one empty slot for names and data.
	/// </summary>
	class NewsDataProvider : ObjectDataProvider
	{
		public NewsDataProvider( GameBase baseGame ) 
			: base( baseGame, "NewsBundle/NewsData.db" )
		{
		}
	}
}
