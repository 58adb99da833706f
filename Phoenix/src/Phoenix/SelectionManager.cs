/*
 * Keeps an ordered list of selected actors in step with each actor's IsSelected flag and raises
 * the game's actor-selected event for each change. The event receives a single-selection flag and
 * whether the change is a deselection. Destroyed actors are removed from the selection through the
 * game's ActorDestroyed event.
 */
using System.Collections.Generic;

namespace Phoenix
{
    public class SelectionManager
    {
        List<PhoenixActor> m_selection = new List<PhoenixActor>(); 

        PhoenixGame m_game;

        public int Count
        {
            get
            {
                return m_selection.Count;     
            }
        }

        public PhoenixActor this[int i]
        {
            get { return m_selection[i]; }
        }

        public SelectionManager(PhoenixGame game)
        {
            m_game = game;
            m_game.ActorDestroyed += OnActorDestroyed;
        }

        /// <summary>
        /// Ignored for actors already flagged as selected, which keeps duplicates out through this
        /// path. The event's second argument is true when this actor is the only one selected.
        /// </summary>
        public void Add(PhoenixActor actor)
        {
            if (actor.IsSelected)
                return;
            
            m_selection.Add(actor);
            actor.IsSelected = true;
            m_game.InvokeActorSelected(actor, m_selection.Count == 1, false);
        }

        /// <summary>
        /// Returns false for actors not flagged as selected. The event's second argument uses the
        /// count after removal, so it is true when exactly one actor remains.
        /// </summary>
        public bool Remove(PhoenixActor actor)
        {
            if (!actor.IsSelected)
                return false;

            m_selection.Remove(actor);
            actor.IsSelected = false;
            m_game.InvokeActorSelected(actor, m_selection.Count == 1, true);

            return true; 
        }

        /// <summary>
        /// Clears each flag and raises a deselection event per actor before emptying the list.
        /// Every event sees the full, unchanged count.
        /// </summary>
        public bool Clear()
        {
            if (m_selection.Count == 0)
                return false;

            for (int i = 0; i < m_selection.Count; ++i)
            {
                m_selection[i].IsSelected = false;
           	m_game.InvokeActorSelected(m_selection[i], m_selection.Count == 1, true);
            }

            m_selection.Clear();
            return true;
        }

        public void Set(PhoenixActor actor)
        {
            Clear();
            Add(actor);
        }

        /// <summary>
        /// The passed list itself becomes the selection storage, so later Add and Remove calls
        /// change the caller's list. Only actors not already flagged get an event, with i == 0
        /// passed in place of the single-selection test.
        /// </summary>
        public void Set(List<PhoenixActor> actors)
        {
            Clear();

            for (int i = 0; i < actors.Count; ++i)
            {
                if(!actors[i].IsSelected)
                {
                    actors[i].IsSelected = true;
                    m_game.InvokeActorSelected(actors[i], i == 0, false);
                }
            }
             m_selection = actors;
        }

        public List<PhoenixActor> GetList()
        {
            return m_selection;
        }
        void OnActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor actorAttacking, bool fromMapDestroy)
        {
            Remove(actorDestroyed);
        }
    }
}
