/*
 * Keeps the player's mail list and turns raw mail payloads into MailData. Incoming mails go
 * through AddMail, which decodes the byte blob with PhoenixSerializer and fills in the reward
 * amounts and collectability. AddMail also folds every SocialReward mail into one shared mail held
 * in m_mutualSocialMail. Lookup, removal and the unread and collectable checks scan the list
 * linearly. The static helpers build and read blobs, raising
 * ServerSecurityCheck.IsPlayerDataInitializing around that work and lowering it afterwards.
 */
using Phoenix.NetProtocol;
using System;
using System.Collections.Generic;
using System.IO;
using DalviVan;

namespace Phoenix
{
    public class MailsManager
    {
        /// <summary>
        /// Kept in arrival order. A merged social mail appears once, at the position of the first
        /// social reward.
        /// </summary>
        private List<MailData> m_mails = new List<MailData>();
        /// <summary>
        /// The SocialReward mail that later social rewards are merged into. It is also an element
        /// of m_mails, and it is reset by Clear and by removing it.
        /// </summary>
        private MailData m_mutualSocialMail;

        public List<MailData> Mails { get { return m_mails; } }
        public MailData MutualSocialMail { get { return m_mutualSocialMail; } }

        public void Clear()
        {
            m_mails.Clear();
            m_mutualSocialMail = null;
        }

        public void AddMail(ulong id, uint senderId, ulong facebookSenderId, uint createTime, MailType type, string title, byte[] content, bool wasRead)
        {
            // Read social rewards are dropped before decoding; unread ones go on to be merged.
            if (type == MailType.SocialReward && wasRead)
            {
                return;
            }
            // A blob that fails to decode comes back null, and the overload below then marks the
            // mail as not collectable.
            MailBlob mailBlob = GetMailBlobFromBytes(content);
            AddMail(id, senderId, facebookSenderId, createTime, type, title, mailBlob, wasRead);
        }

        public void AddMail(ulong id, uint senderId, ulong facebookSenderId, uint createTime, MailType type, string title, MailBlob blob, bool wasRead)
        {
            MailData mailData = new MailData
            {
                ID = id,
                SenderId = senderId,
                CreateTime = createTime,
                MailType = type,
                Title = title,
                WasRead = wasRead,
                Collectable = true,
                FacebookSenderId = facebookSenderId,
            };
            if (blob != null)
            {
                // The uint blob fields are cast to int; in an unchecked context, values above
                // int.MaxValue become negative.
                mailData.Gems = (int)blob.Gems;
                mailData.Elixir = (int)blob.Elixir;
                mailData.Gold = (int)blob.Gold;
                mailData.RuneId = (int)blob.RuneId;
                mailData.GoldKey = (int)blob.GoldKey;
                mailData.SilverKey = (int)blob.SilverKey;
                mailData.RuneDust = (int)blob.RuneDust;
                mailData.ChestId = (int)blob.ChestId;
                mailData.LeagueType = (int)blob.LeagueType;
				mailData.SummonerDust = (int)blob.SummonerDust;

				// Collectable only if some reward field is non-zero; LeagueType also counts. For
				// example, a blob with Gold 50 and everything else 0 is collectable, while an
				// all-zero blob is not.
				mailData.Collectable = !(mailData.Gems == 0 && mailData.Elixir == 0 && mailData.Gold == 0 
					&& mailData.RuneId == 0 && mailData.GoldKey == 0 && mailData.SilverKey == 0
					&& mailData.RuneDust == 0 && mailData.ChestId == 0 && mailData.LeagueType == 0 && mailData.SummonerDust == 0);
            }
            else
            {
                mailData.Collectable = false;
            }
            if (type == MailType.SocialReward)
            {
                // Combine social rewards mails into one
                if (m_mutualSocialMail == null)
                {
                    m_mutualSocialMail = mailData;
                    m_mails.Add(m_mutualSocialMail);
                }
                else
                {
                    // CombineMail returns null and changes nothing on a type, rune, chest or
                    // read-state mismatch, so such a mail is listed on its own.
                    if (MailDataHelper.CombineMail(m_mutualSocialMail, mailData) == null)
                    {
                        m_mails.Add(mailData);
                    }
                }
            }
            else
            {
                m_mails.Add(mailData);
            }
        }

        /// <summary>
        /// Matches only a mail's own ID. Ids absorbed into a merged mail live in CombinedIds and
        /// are not searched, so looking one up returns null.
        /// </summary>
        public MailData GetMailById(ulong id)
        {
            for (int i = 0; i < m_mails.Count; ++i)
            {
                if (m_mails[i].ID == id)
                {
                    return m_mails[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Removes only the first match. Removing the shared social mail clears m_mutualSocialMail,
        /// so the next social reward starts a new shared mail.
        /// </summary>
        public void RemoveMail(ulong id)
        {
            for (int i = 0; i < m_mails.Count; ++i)
            {
                if (m_mails[i].ID == id)
                {
                    if (m_mails[i] == m_mutualSocialMail)
                    {
                        m_mutualSocialMail = null;
                    }
                    m_mails.RemoveAt(i);
                    return;
                }
            }
        }

        public bool HaveUnreadMessages()
        {
            for (int i = 0; i < m_mails.Count; ++i)
            {
                if (!m_mails[i].WasRead)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mails without a blob, or with all-zero rewards, never count here, because AddMail set
        /// their Collectable to false.
        /// </summary>
        public bool HaveRewardsToCollect()
        {
            for (int i = 0; i < m_mails.Count; ++i)
            {
                if (m_mails[i].Collectable)
                {
                    return true;
                }
            }
            return false;
        }

        public static MailBlob GetMailBlobFromBytes(byte[] bytes)
        {
            MailBlob mailBlob = null;
            // Raised while deserializing, and lowered again on both the success path and the
            // caught-exception path.
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            using (MemoryStream m = new MemoryStream(bytes, false))
            {
                PhoenixSerializer ps = new PhoenixSerializer();
                try
                {
                    mailBlob = (MailBlob)ps.Deserialize(m, null, typeof(MailBlob));
                }
                catch (Exception ex)
                {
                    ServerSecurityCheck.IsPlayerDataInitializing = false;
					PhoenixLog.LogError("Error: Cannot load mail blob! [" + ex.Message + "]");
                    return null;
                }
            }
            ServerSecurityCheck.IsPlayerDataInitializing = false;
            return mailBlob;
        }

        /// <summary>
        /// Unlike AddMail, this leaves Collectable at its default of false, sets no
        /// FacebookSenderId and adds nothing to the list. A failed decode yields a mail with all
        /// rewards at zero.
        /// </summary>
        public static MailData CreateMail(ulong id, uint senderId, uint createTime, MailType type, string title, byte[] blobData, bool wasRead)
        {
            MailBlob mailBlob = GetMailBlobFromBytes(blobData);
            MailData mailData = new MailData
            {
                ID = id,
                SenderId = senderId,
                CreateTime = createTime,
                MailType = type,
                Title = title,
                WasRead = wasRead,
            };
            if (mailBlob != null)
            {
                mailData.Gems = (int)mailBlob.Gems;
                mailData.Elixir = (int)mailBlob.Elixir;
                mailData.Gold = (int)mailBlob.Gold;
                mailData.RuneId = (int)mailBlob.RuneId;
                mailData.GoldKey = (int)mailBlob.GoldKey;
                mailData.SilverKey = (int)mailBlob.SilverKey;
                mailData.RuneDust = (int)mailBlob.RuneDust;
                mailData.ChestId = (int)mailBlob.ChestId;
                mailData.LeagueType = (int)mailBlob.LeagueType;
				mailData.SummonerDust = (int)mailBlob.SummonerDust;
            }
            return mailData;
        }

        /// <summary>
        /// Negative arguments cast to uint wrap to large values in an unchecked context. There is
        /// no league type parameter, so LeagueType keeps its default.
        /// </summary>
        public static byte[] CreateMailBlob(int gems = 0, int gold = 0, int elixir = 0, int runeDust = 0, int summonerDust = 0, int silverKey = 0, int goldKey = 0, int runeId = 0,
            int chestId = 0)
        {
            ServerSecurityCheck.IsPlayerDataInitializing = true;

            MailBlob mailBlob = new MailBlob();

            mailBlob.Gold = (uint)gold;
            mailBlob.Elixir = (uint)elixir;
            mailBlob.Gems = (uint)gems;
            mailBlob.SilverKey = (uint)silverKey;
            mailBlob.GoldKey = (uint)goldKey;
            mailBlob.RuneDust = (uint)runeDust;
            mailBlob.RuneId = (uint)runeId;
            mailBlob.ChestId = (uint)chestId;
			mailBlob.SummonerDust = (uint)summonerDust;


            // The flag is lowered before SerializeToBytes runs, so only the field assignments
            // happen while it is raised.
            ServerSecurityCheck.IsPlayerDataInitializing = false;
            return SerializeToBytes(mailBlob);
        }

        public static byte[] SerializeToBytes(MailBlob blob)
        {
            // 1024 is only the starting capacity; ToArray returns exactly the bytes that were
            // written.
            using (MemoryStream m = new MemoryStream(1024))
            {
                new PhoenixSerializer().Serialize(m, blob);
                return m.ToArray();
            }
        }
    }
}
