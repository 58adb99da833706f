/*
 * Grid index of static building actors, with one slot per map cell in row-major order. It answers
 * which building covers a cell and whether neighbouring cells hold walls. Buildings are stamped
 * over their footprint when added and cleared when removed or moved. Attacker-owned actors can be
 * stashed: hidden through InvokeActorShow and kept in a side list while the whole grid is reset.
 * They are later re-added one by id or all at once.
 */
using UnityEngine;
using System.Collections.Generic;
using DalviVan;

namespace Phoenix
{
	public class StaticActors
	{
		private PhoenixActor[] m_staticActors;
		private List<PhoenixActor> m_stashedActors;
	    /// <summary>
	    /// Single-bit mask of the archetype named Wall; GetWallActorAt tests building data against
	    /// it.
	    /// </summary>
	    private long m_wallArchType;
		private PhoenixGame m_game;

		public StaticActors ( PhoenixGame game, uint mapWidth, uint mapHeight )
		{
		    m_game = game;
			m_staticActors = new PhoenixActor[mapWidth * mapHeight];
			m_stashedActors = new List<PhoenixActor>();
            m_wallArchType = ArchetypeData.IdToMask(PhoenixGame.ArchetypeDataManager.FindDataByName("Wall").ID);
		}

        public void AddActor(PhoenixActor actor)
        {
            // Only actors whose data is BuildingData occupy cells; all others are ignored.
            BuildingData data = actor.ObjectData as BuildingData;
            if (data == null) return;

            uint gridLenght = m_game.Map.Width;
            float cellSize = m_game.Map.CellSize;

            if (data != null)
            {
                for (int x = 0; x < data.SizeY; x++)
                {
                    for (int z = 0; z < data.SizeX; z++)
                    {
                        // Slot index is row*width + column, with the row taken from Position.z and
                        // the column from Position.x, in cell units. Example: width 40, cell size
                        // 1, position x 10 and z 5; a 2x2 building fills slots 210, 211, 250 and
                        // 251. Loop x walks SizeY rows and z walks SizeX columns.
                        long id = ((int)(actor.Position.z / cellSize) + x) * gridLenght + (int)(actor.Position.x / cellSize) + z;
                        // Indices at or beyond the array length are skipped.
                        if (id < m_staticActors.GetLength(0))
                        {
                            m_staticActors[id] = actor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the footprint starting at cell (x, y), not at the actor's current position, which
        /// lets MoveActorFrom clear the old spot. A slot is cleared only if its occupant's
        /// Map.UniqueId equals this actor's.
        /// </summary>
        public void RemoveActor(PhoenixActor actor, int x, int y)
		{
			long id = 0;

			BuildingData data = actor.GetObjectData<BuildingData>();
			if (data == null)
				return;

			uint gridLenght = m_game.Map.Width;
			for ( int i = y; i < y+data.SizeY; i++ )
			{
				for ( int l = x; l < x+data.SizeX; l++ )
				{
					id = i * gridLenght + l;
					if (id < m_staticActors.GetLength (0) && m_staticActors [id] != null && m_staticActors [id].Map.UniqueId == actor.Map.UniqueId)
					{
						m_staticActors [id] = null;
					}
				}
			}
		}

        public void RemoveActor(PhoenixActor actor)
        {
            RemoveActor(actor, actor.CurrentBuildingMapPosX, actor.CurrentBuildingMapPosY);
        }

        /// <summary>
        /// Call after the actor's position has changed: the old footprint at (x, y) is cleared
        /// first, then AddActor stamps the new one from Position.
        /// </summary>
        public void MoveActorFrom(PhoenixActor actor, int x, int y)
		{
			RemoveActor(actor, x, y);
			AddActor(actor);
		}

		public PhoenixActor GetActorAt(int x, int y)
		{
            // Out-of-map coordinates return null instead of wrapping into another row.
            if (x < 0 || y < 0 || x > m_game.Map.Width - 1 || y > m_game.Map.Height - 1)
            {
                return null;
            }
            return m_staticActors[y*m_game.Map.Width + x];
		}

        public PhoenixActor GetWallActorAt(int x, int y)
        {
            PhoenixActor actor = GetActorAt(x, y);
            if (actor != null)
            {
                var data = actor.GetObjectData<BuildingData>();
                if (data != null && data.CheckArchetype(m_wallArchType))
                {
                    return actor;
                }
            }
            return null;
        }

        /// <summary>
        /// map needs at least four entries, ordered y+1, x+1, y-1, x-1. Entries are only ever set
        /// to true, never reset, so pass a cleared array. Returns how many of the four neighbours
        /// are walls; for example, walls at y+1 and x-1 give 2, with map[0] and map[3] true.
        /// </summary>
        public int GetNeighborhoodInformation(int x, int y, ref bool[] map)
        {
            var res = 0;
            if ((GetWallActorAt(x, y + 1) != null))
            {
                ++res;
                map[0] = true;
            }
            if ((GetWallActorAt(x + 1, y) != null))
            {
                ++res;
                map[1] = true;
            }
            if ((GetWallActorAt(x, y - 1) != null))
            {
                ++res;
                map[2] = true;
            }
            if ((GetWallActorAt(x - 1, y) != null))
            {
                ++res;
                map[3] = true;
            }
            return res;
        }

        /// <summary>
        /// Returns the live array, not a copy. Stash replaces the array, so a reference held from
        /// before then points at the old one.
        /// </summary>
        public PhoenixActor[] GetStaticActors()
        {
            return m_staticActors;
        }

		public void Stash()
		{
			// stash enemy actors instead of deleting them
			for ( int i = 0; i < m_staticActors.Length; i++ )
			{
				// Multi-cell buildings occupy several slots, so the Contains check keeps each one
				// from being stashed twice.
				if ( m_staticActors[i] != null && m_staticActors[i].ObjectData != null && m_staticActors[i].Player.IsAttacker && !m_stashedActors.Contains( m_staticActors[i] ) )
				{
					m_game.InvokeActorShow( m_staticActors[i], false );
					m_stashedActors.Add( m_staticActors[i] );
				}
			}
			// Empties the grid for every actor, not just stashed ones; the others are dropped from
			// the index.
			m_staticActors = new PhoenixActor[m_game.Map.Width * m_game.Map.Height];
		}

		/// <summary>
		/// Hides and stores the actor without touching its grid slots and without a duplicate
		/// check.
		/// </summary>
		public void Stash(PhoenixActor actor)
		{
			m_game.InvokeActorShow( actor, false );
			m_stashedActors.Add( actor );
		}

		/// <summary>
		/// Restores the first stashed actor whose building UniqueID equals bID, re-stamping its
		/// footprint and showing it again; with no match, nothing happens.
		/// </summary>
		public void BuildFromStash(int bID)
		{
			if ( m_stashedActors != null )
			{
				for ( int i = 0; i < m_stashedActors.Count; i++ )
				{
					if ( m_stashedActors[i].PlayerMapBuilding.UniqueID == bID )
					{
						AddActor( m_stashedActors[i] );
						m_game.InvokeActorShow( m_stashedActors[i], true );
						m_stashedActors.RemoveAt( i );
						return;
					}
				}
			}
		}

		/// <summary>
		/// Restores and shows every stashed actor in list order, then empties the stash.
		/// </summary>
		public void CancelStash()
		{
			if ( m_stashedActors != null )
			{
				for ( int i = 0; i < m_stashedActors.Count; i++ )
				{
                    AddActor(m_stashedActors[i]);
                    m_game.InvokeActorShow(m_stashedActors[i], true);
				}
				m_stashedActors.Clear();
			}
		}

		public void DebugStash()
		{
			string stringData = "Current stash: [";
			// An empty stash logs "Current stash: [null]"; otherwise the ids are comma-separated,
			// for example "[4,7]".
			if ( m_stashedActors.Count == 0 )
				stringData += "null";
			for ( int i = 0; i < m_stashedActors.Count; i++ )
			{
				stringData += ( ( i > 0 )?",":"" ) + m_stashedActors[i].PlayerMapBuilding.UniqueID;
			}
			stringData += "]";
			PhoenixLog.Log( stringData );
		}
	}
}
