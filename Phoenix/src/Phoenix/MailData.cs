/*
 * Holds one mail's header and reward amounts, and merges mails of the same kind into a single
 * entry. CombineMail folds another mail into the receiver. It rejects a mismatched type, rune,
 * chest or read state; otherwise it sums the currencies and records the absorbed mail's ID and
 * Facebook sender id. GetIdsList and GetFbIdsList then render the receiver's own id, followed by
 * those recorded ids, as one space-separated string.
 */
using DalviVan;
using System.Collections.Generic;

namespace Phoenix
{
    public class MailData
    {
        public ulong ID { get; set; }
        public MailType MailType { get; set; }
        public string Title { get; set; }
        public uint SenderId { get; set; }
        public int Gems { get; set; }
        public int Elixir { get; set; }
        public int Gold { get; set; }
        public int RuneId { get; set; }
        public bool WasRead { get; set; }
        public uint CreateTime { get; set; }
        public int SilverKey { get; set; }
        public int GoldKey { get; set; }
        public int RuneDust { get; set; }
        public int ChestId { get; set; }
        public int LeagueType { get; set; }
        public bool Collectable { get; set; }
		public int SummonerDust { get; set;	}

        public ulong FacebookSenderId { get; set; }
        public ulong FacebookRecipientId { get; set; }

        /// <summary>
        /// Filled by CombineMail with the ID of each absorbed mail; null until the first merge.
        /// </summary>
        public List<ulong> CombinedIds;
        /// <summary>
        /// Runs parallel to CombinedIds: holds the FacebookSenderId of each absorbed mail, in the
        /// same order.
        /// </summary>
        public List<ulong> CombinedFbIds;

        /// <summary>
        /// Example: ID 5 with CombinedIds [7, 9] gives "5 7 9"; with null CombinedIds it gives just
        /// "5".
        /// </summary>
        public string GetIdsList()
        {
            string idsList = ID.ToString();
            if (CombinedIds != null)
            {
                for (int i = 0; i < CombinedIds.Count; ++i)
                    idsList += " " + CombinedIds[i].ToString();
            }
            return idsList;
        }
        public string GetFbIdsList()
        {
            // Starts from the sender id, not the recipient id, so the result lists the senders of
            // the receiver and of every merged mail.
            string idsList = FacebookSenderId.ToString();
            if (CombinedFbIds != null)
            {
                for (int i = 0; i < CombinedFbIds.Count; ++i)
                    idsList += " " + CombinedFbIds[i].ToString();
            }
            return idsList;
        }        

        public MailData() { }
    }

	public static class MailDataHelper
    {
        /// <summary>
        /// Mutates and returns value itself rather than a copy. On any rejected pair it logs and
        /// returns null, and value is left unchanged.
        /// </summary>
        public static MailData CombineMail(this MailData value, MailData other)
        {
			if (other.MailType != value.MailType)
            {
                PhoenixLog.LogError("Cannot combine two different types of mails");
                return null;
            }
            // A rune id of zero or less counts as none, so a mail with a rune can merge with one
            // that has no rune.
            if (other.RuneId > 0 && value.RuneId > 0 && other.RuneId != value.RuneId)
            {
                PhoenixLog.LogError("Cannot combine mails with different runes");
                return null;
            }
            if (other.ChestId > 0 && value.ChestId > 0 && other.ChestId != value.ChestId)
            {
                PhoenixLog.LogError("Cannot combine mails with different chests");
                return null;
            }
            if (other.WasRead != value.WasRead)
            {
                PhoenixLog.LogError("Cannot combine mails with different states");
                return null;
            }
            // LeagueType keeps value's own id; RuneId and ChestId take other's id when value has
            // none.
            if (value.RuneId <= 0 && other.RuneId > 0)
                value.RuneId = other.RuneId;
            if (value.ChestId <= 0 && other.ChestId > 0)
                value.ChestId = other.ChestId;
            // In an unchecked context, totals past int.MaxValue wrap to negative values.
            value.Gems += other.Gems;
            value.Elixir += other.Elixir;
            value.Gold += other.Gold;
            value.SilverKey += other.SilverKey;
            value.GoldKey += other.GoldKey;
            value.RuneDust += other.RuneDust;
			value.SummonerDust += other.SummonerDust;

            // The merged mail stays collectable if either part was.
            value.Collectable = value.Collectable || other.Collectable;
            if (value.CombinedIds == null)
            {
                value.CombinedIds = new List<ulong>();
            }
            // Only other's own ID is recorded; any ids that other had already absorbed into its
            // own CombinedIds are not carried over.
            value.CombinedIds.Add(other.ID);

            if (value.CombinedFbIds == null)
            {
                value.CombinedFbIds = new List<ulong>();
            }
            value.CombinedFbIds.Add(other.FacebookSenderId);

            return value;
        }
    }


}
