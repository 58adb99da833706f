/*
 * Wraps one behavior tree that picks a rune reward. Initialize loads the tree named by the machine
 * data and declares a "Loot" variable in a private context. GetResultForPlayer then ticks the tree
 * for one player's game. It returns the RuneEntityData left in "Loot", or null if the tree did not
 * succeed or the value has another type.
 */
using DalviVan;
using DalviVan.BehaviorTree;
using UnityEngine;

namespace Phoenix
{
    //! Runes Gatcha machine
    //------------------------------------------------------------------------------
    /*! 
		\ingroup grp_phoenix

		\version	1.0
		\date		2016/09/07
	*/
    public class RunesGatchaMachine
    {
        #region Constructors

        public RunesGatchaMachine()
        {
        }

        #endregion Constructors

        #region Public methods

        public bool Initialize(RunesGatchaMachineData data)
        {
            m_data = data;

            m_btContext = new BehaviorContext();
            // The context is created before this check, but a missing path leaves the tree null,
            // so GetResultForPlayer returns null for this machine.
            if (m_data.BehaviorTreePath == null)
                return false;

            m_behavioreTree = BehaviorTree.LoadFromAssets(null, m_data.BehaviorTreePath.BundleName, m_data.BehaviorTreePath.Path);
            m_behavioreTree.PushContext(m_btContext);
            // Declared while the machine's own context is pushed, so "Loot" belongs to
            // m_btContext, where GetResultForPlayer reads it.
            m_behavioreTree.AddLocalVariable_Object("Loot", null, false);
            m_behavioreTree.PopContext();

            return true;
        }

        public RuneEntityData GetResultForPlayer(PhoenixGame playerGame)
        {
            if (m_behavioreTree == null || playerGame == null)
                return null;

            m_behavioreTree.Game = playerGame;

            if (m_behavioreTree.Tick(m_btContext) != BehaviorStatus.Success)
            {
                // Game is cleared on both the failure and success paths, so the shared tree does
                // not keep a reference to one player's game.
                m_behavioreTree.Game = null;
                return null;
            }

            m_behavioreTree.Game = null;

            if (!m_btContext.LocalVariables.ContainsKey("Loot"))
                return null;

            return m_btContext.LocalVariables["Loot"] as RuneEntityData;
        }
        #endregion Public methods

        #region Private methods
        #endregion Private methods

        #region Private members

        RunesGatchaMachineData m_data;
        BehaviorTree m_behavioreTree;
        BehaviorContext m_btContext;

        #endregion Private members
    }
}
