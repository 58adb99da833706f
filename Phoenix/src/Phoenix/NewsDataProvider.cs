/*
 * News data provider passing a fixed resource path to ObjectDataProvider, whose constructor
 * ignores it.
 */
using System.IO.Compression;

using DalviVan.GameFramework;

using ProtoBuf;

using UnityEngine;

namespace Phoenix
{
	class NewsDataProvider : ObjectDataProvider
	{
		public NewsDataProvider( GameBase baseGame ) 
			: base( baseGame, "NewsBundle/NewsData.db" )
		{
		}
	}
}
