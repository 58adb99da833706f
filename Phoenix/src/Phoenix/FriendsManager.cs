/*
 * Tracks the player's friends in two lists, friends who play and new players, plus a dictionary
 * keyed by the string ID that blocks duplicates and serves lookups. AddFriend and RemoveFriend
 * keep the dictionary and lists in step. Gifted flags come from GiftedFriends, a list of numeric
 * IDs: AddFriend sets the flag when it adds a friend, and UpdateGiftedFriends recomputes it after
 * that list changes and copies its size into InvitesUsed. GetFriendsPage returns one page,
 * skipping gifted friends for the playing list. Assigning PlayingFriends or NewPlayers replaces a
 * list without updating the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Phoenix
{
    public class FriendsManager
    {
        private List<FriendData> m_playingFriends = new List<FriendData>();

        public List<FriendData> PlayingFriends
        {
            get { return m_playingFriends; }
            set { m_playingFriends = value; }
        }


        private List<FriendData> m_newPlayers = new List<FriendData>();

        public List<FriendData> NewPlayers
        {
            get { return m_newPlayers; }
            set { m_newPlayers = value; }
        }


        private List<ulong> m_giftedFriends = new List<ulong>();

        public List<ulong> GiftedFriends
        {
            get { return m_giftedFriends; }
            set { m_giftedFriends = value; }
        }


        private int m_invitesUsed;

        public int InvitesUsed
        {
            get { return m_invitesUsed; }
            set { m_invitesUsed = value; }
        }


        public bool FetchingNewData { get; set; }


        public bool TotalPlayingFriends { get; set; }


        public bool TotalNewFriends { get; set; }


        private Dictionary<string, FriendData> m_friendDataHelper;

        public FriendsManager()
        {
            m_playingFriends = new List<FriendData>();
            m_newPlayers = new List<FriendData>();

            m_friendDataHelper = new Dictionary<string, FriendData>();
        }

        public void AddFriend(string id, string name, string avatarUrl, bool isPlaying)
        {
            // A repeated ID is ignored, even if isPlaying differs from the first call, so a friend
            // never moves between lists here.
            if (m_friendDataHelper.ContainsKey(id))
                return;

            var friendData = new FriendData() { ID = id, Name = name, AvatarURL = avatarUrl };

            if (isPlaying)
            {
                m_playingFriends.Add(friendData);

                ulong parsedId = 0;
                // The gift list holds numeric IDs; a string ID that does not parse as ulong keeps
                // Gifted false.
                if (ulong.TryParse(id, out parsedId))
                {
                    friendData.Gifted = m_giftedFriends.Contains(parsedId);
                }
            }
            else
                m_newPlayers.Add(friendData);

            m_friendDataHelper.Add(id, friendData);
        }

        public void RemoveFriend(string id)
        {
            if (!m_friendDataHelper.ContainsKey(id))
                return;

            // Looks the entry up through the dictionary so the same FriendData object is removed
            // from whichever list holds it.
            var friend = m_friendDataHelper[id];
            m_friendDataHelper.Remove(id);
            if (m_playingFriends.Contains(friend))
                m_playingFriends.Remove(friend);
            if (m_newPlayers.Contains(friend))
                m_newPlayers.Remove(friend);
        }

        public FriendData GetFriend(string id)
        {
            if (m_friendDataHelper.ContainsKey(id))
                return m_friendDataHelper[id];

            return null;
        }

        public void UpdateGiftedFriends()
        {
            for (int i = 0; i < m_playingFriends.Count; i++)
            {
                ulong parsedId = 0;
                // A friend whose ID does not parse keeps its previous Gifted value instead of
                // being reset.
                if (ulong.TryParse(m_playingFriends[i].ID, out parsedId))
                {
                    if (m_giftedFriends.Contains(parsedId))
                        m_playingFriends[i].Gifted = true;
                    else
                        m_playingFriends[i].Gifted = false;
                }
            }

            // Counts every gifted ID, including IDs that match no friend in the lists.
            m_invitesUsed = m_giftedFriends.Count;
        }

        public List<FriendData> GetFriendsPage(bool playingFriends, int page, int friendsPerPage)
        {
            // Page 2 with 10 per page gives firstItem 20.
            int firstItem = page * friendsPerPage;
            // if we're off, the array then return and so on

            List<FriendData> result = new List<FriendData>();
            if (playingFriends)
            {
                // This bound uses the full list, gifted friends included. With 12 friends, 4 of
                // them gifted, page 1 of size 10 passes the check, but skipping 10 of only 8
                // ungifted friends returns an empty list, not null.
                if (firstItem > m_playingFriends.Count || m_playingFriends.Count == 0)
                    return null;

                // Gifted friends are skipped, and a page starts after page * size ungifted friends,
                // e.g. page 1 of size 5 starts after the first 5 ungifted friends.
                int toSkip = firstItem;
                for (int i = 0; i < m_playingFriends.Count; i++)
                {
                    if (!m_playingFriends[i].Gifted)
                    {
                        if (toSkip > 0)
                        {
                            toSkip--;
                            continue;
                        }

                        result.Add(m_playingFriends[i]);
                        // With friendsPerPage of 0 or less the count never reaches zero, so every
                        // remaining ungifted friend is added.
                        friendsPerPage--;

                        if (friendsPerPage == 0)
                            break;
                    }
                }
            }
            else
            {
                if (firstItem > m_newPlayers.Count || m_newPlayers.Count == 0)
                    return null;

                // A plain slice: 23 new players, page 2 of size 10 gives items 20 to 22. When
                // firstItem equals Count, the check passes and the result is an empty list.
                int endItem = Mathf.Min(firstItem + friendsPerPage, m_newPlayers.Count);
                for (int i = firstItem; i < endItem; i++)
                    result.Add(m_newPlayers[i]);
            }

            return result;
        }
    }

    public class FriendData
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public string AvatarURL { get; set; }

        public bool Gifted { get; set; }
    }
}
