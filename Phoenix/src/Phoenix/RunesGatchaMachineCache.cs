/*
 * Builds one RunesGatchaMachine for each machine definition in the manager and stores it by ID, so
 * draws reuse the loaded trees. Machines that fail to initialize are logged and left out, and
 * Initialize returns true regardless. A draw for an ID that is not cached returns null.
 */
using System.Collections.Generic;
using DalviVan;

namespace Phoenix
{
    //! Runes Gatcha machine cache
    //------------------------------------------------------------------------------
    /*! 
		\ingroup grp_phoenix

		\version	1.0
		\date		2016/09/07
	*/
    public class RunesGatchaMachineCache
    {
        #region Constructors

        public RunesGatchaMachineCache()
        {
        }

        #endregion Constructors

        #region Public methods
        public bool Initialize()
        {
            for (int i = 0, iEnd = PhoenixGame.RunesGatchaMachinesManager.ItemsCount; i < iEnd; ++i)
            {
                var machineData = PhoenixGame.RunesGatchaMachinesManager.GetDataByIndex(i);
                RunesGatchaMachine machine = new RunesGatchaMachine();
                if (!machine.Initialize(machineData))
                    PhoenixLog.LogError("Failed to create RuneGatchaMachine id: " + machineData.ID + ", name: " + machineData.Name);
                else
                    m_machineCache.Add(machineData.ID, machine);
            }

            return true;
        }

        public RuneEntityData GetResultForPlayer(PhoenixGame playerGame, int runesGatchaMachineId)
        {
            if (!m_machineCache.ContainsKey(runesGatchaMachineId))
                return null;

            return m_machineCache[runesGatchaMachineId].GetResultForPlayer(playerGame);
        }
        #endregion Public methods

        #region Private methods
        #endregion Private methods

        #region Private members

        Dictionary<int, RunesGatchaMachine> m_machineCache = new Dictionary<int, RunesGatchaMachine>();

        #endregion Private members
    }
}
