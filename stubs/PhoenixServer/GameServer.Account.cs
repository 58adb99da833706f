// Stand-in for the game's server: account merge codes, player names and languages, and the pushes a person triggers
// from the server's console (maintenance, pre-maintenance, disconnecting a player).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Phoenix;
using Phoenix.NetProtocol;

namespace PhoenixServer
{
    public partial class GameServer
    {
        private const string MergeCodeLetters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        private readonly Dictionary<string, Account> m_mergeCodes = new Dictionary<string, Account>();
        /// <summary>Approved merges by the client's address: its next login without an id is the other account.</summary>
        private readonly Dictionary<IPAddress, Account> m_approvedMerges = new Dictionary<IPAddress, Account>();
        /// <summary>The live session of each logged-in account.</summary>
        private readonly Dictionary<Account, Session> m_sessions = new Dictionary<Account, Session>();
        /// <summary>Minutes to the end of maintenance; 0 when the server is open.</summary>
        private uint m_maintenanceMinutes;

        partial void RegisterAccount()
        {
            Action<Session, object> hello = m_handlers[EMessageType.eClient_Hello];
            Action<Session, object> login = m_handlers[EMessageType.eClient_TryLogin];
            m_handlers[EMessageType.eClient_Hello] = (s, m) =>
            {
                if (m_maintenanceMinutes > 0)
                    SendMaintenance(s);
                else
                    hello(s, m);
            };
            m_handlers[EMessageType.eClient_TryLogin] = (s, m) => Login(s, (CClient_TryLogin)m, login);

            Handle<CClient_GenerateMergingCode>(EMessageType.eClient_GenerateMergingCode, GenerateMergingCode);
            Handle<CClient_SendMergeCode>(EMessageType.eClient_SendMergeCode, (s, m) =>
            {
                Account other = MergeTarget(s, m.MergingCode);
                s.Send(EMessageType.eServer_MergeTryResult, other == null
                    ? new CServer_MergeTryResult { SessionInfo = m.SessionInfo, Result = EMergingAccountResult.eCodeInvalid, Name = "", CastleLevel = 0 }
                    : new CServer_MergeTryResult { SessionInfo = m.SessionInfo, Result = EMergingAccountResult.eSuccess, Name = other.Name, CastleLevel = CastleLevel(other) });
            });
            Handle<CClient_ApproveMerging>(EMessageType.eClient_ApproveMerging, ApproveMerging);

            m_commands["g_setPlayerName"] = (s, args) =>
            {
                if (args.Length > 1)
                    s.Account.Name = args[1];
            };
            m_commands["g_setLanguage"] = (s, args) =>
            {
                if (args.Length > 1)
                    s.Account.Language = args[1];
            };
        }

        private void Login(Session s, CClient_TryLogin m, Action<Session, object> login)
        {
            if (m_maintenanceMinutes > 0)
            {
                SendMaintenance(s);
                return;
            }
            // After an approved merge the client forgets its id and logs in without one: it becomes the other account.
            Account merged = null;
            IPAddress address = Address(s);
            if (m.AuthenticationInfo != null && m.AuthenticationInfo.AnonymousId == 0)
                lock (m_approvedMerges)
                    if (m_approvedMerges.TryGetValue(address, out merged))
                        m_approvedMerges.Remove(address);
            if (merged != null)
            {
                m.AuthenticationInfo.AnonymousId = merged.AnonymousId;
                Log(s, "logs in as account " + merged.Id + " after the merge");
            }
            login(s, m);
            lock (m_sessions)
                m_sessions[s.Account] = s;
        }

        private void GenerateMergingCode(Session s, CClient_GenerateMergingCode m)
        {
            string code;
            lock (m_mergeCodes)
            {
                do
                {
                    char[] letters = new char[6];
                    for (int i = 0; i < letters.Length; i++)
                        letters[i] = MergeCodeLetters[m_random.Next(MergeCodeLetters.Length)];
                    code = new string(letters);
                } while (m_mergeCodes.ContainsKey(code));
                m_mergeCodes[code] = s.Account;
            }
            Log(s, "merge code " + code);
            s.Send(EMessageType.eServer_MergingCode, new CServer_MergingCode { SessionInfo = m.SessionInfo, MergingCode = code, Result = EMergingAccountResult.eSuccess });
        }

        /// <summary>The account a merge code belongs to; null for an unknown code or the player's own.</summary>
        private Account MergeTarget(Session s, string code)
        {
            Account other;
            lock (m_mergeCodes)
                if (code == null || !m_mergeCodes.TryGetValue(code.Trim().ToUpperInvariant(), out other) || other == s.Account)
                    return null;
            return other;
        }

        private void ApproveMerging(Session s, CClient_ApproveMerging m)
        {
            Account other = MergeTarget(s, m.MergingCode);
            if (other == null)
            {
                s.Send(EMessageType.eServer_MergeAccountsResult, new CServer_MergeAccountsResult { SessionInfo = m.SessionInfo, PlayerId = s.Account.Id, Result = EMergingAccountResult.eUnableToMerge });
                return;
            }
            lock (m_mergeCodes)
                m_mergeCodes.Remove(m.MergingCode.Trim().ToUpperInvariant());
            lock (m_approvedMerges)
                m_approvedMerges[Address(s)] = other;
            Log(s, "merged into account " + other.Id);
            s.Send(EMessageType.eServer_MergeAccountsResult, new CServer_MergeAccountsResult { SessionInfo = m.SessionInfo, PlayerId = other.Id, Result = EMergingAccountResult.eSuccess });
        }

        /// <summary>The town hall level of the account's base (0 without the game data).</summary>
        private static int CastleLevel(Account account)
        {
            if (PhoenixGame.CurrentGameData == null || account.Blob == null || account.Blob.Length == 0)
                return 0;
            Player player = Player.CreateFromBytes(account.Blob);
            return player != null ? player.GetTownHallLevel() : 0;
        }

        private static IPAddress Address(Session s)
        {
            return ((IPEndPoint)((NetworkStream)s.Stream).Socket.RemoteEndPoint).Address;
        }

        /// <summary>Closes the connection; the client sees it dropped (and reconnects after a login).</summary>
        private static void Drop(Session s)
        {
            try
            {
                ((NetworkStream)s.Stream).Socket.Shutdown(SocketShutdown.Both);
            }
            catch (ObjectDisposedException) { }
            catch (SocketException) { }
        }

        private void SendMaintenance(Session s)
        {
            s.Send(EMessageType.eServer_Maintenance, new CServer_Maintenance { SessionInfo = new CSessionInfo { sessionToken = s.Token }, EstimatedTime = m_maintenanceMinutes });
            Drop(s);
        }

        private List<Session> LiveSessions()
        {
            lock (m_sessions)
                return new List<Session>(m_sessions.Values);
        }

        /// <summary>Sends a message to the account's live session (for a test's own call, e.g. a product the server grants).</summary>
        public bool SendToAccount(uint accountId, EMessageType type, object message)
        {
            Session session = null;
            lock (m_sessions)
                foreach (KeyValuePair<Account, Session> pair in m_sessions)
                    if (pair.Key.Id == accountId)
                        session = pair.Value;
            if (session == null)
                return false;
            try
            {
                session.Send(type, message);
                return true;
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException)
            {
                return false;
            }
        }

        /// <summary>
        /// A line typed on the server's console:
        ///   accounts                     lists the accounts
        ///   maintenance &lt;minutes&gt;        closes the server: every connection drops, every new one is answered Maintenance
        ///   maintenance off              opens it again
        ///   premaintenance [off]         tells every client that PvP is off (on again with off)
        ///   kick &lt;account id&gt;            disconnects the account's client (the client: played on another device)
        /// </summary>
        public string ExecuteConsoleLine(string line)
        {
            string[] args = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            uint value;
            if (args.Length == 0)
                return "";
            switch (args[0])
            {
                case "accounts":
                {
                    List<string> lines = new List<string>();
                    lock (m_accountsByAnonymousId)
                        foreach (Account a in m_accountsByAnonymousId.Values)
                            lines.Add(a.Id + " " + a.AnonymousId + " " + a.Name);
                    return string.Join(Environment.NewLine, lines);
                }
                case "maintenance":
                    if (args.Length > 1 && args[1] == "off")
                    {
                        m_maintenanceMinutes = 0;
                        return "maintenance ended";
                    }
                    if (args.Length < 2 || !uint.TryParse(args[1], out value) || value == 0)
                        return "usage: maintenance <minutes> | maintenance off";
                    m_maintenanceMinutes = value;
                    foreach (Session s in LiveSessions())
                        Drop(s);
                    lock (m_sessions)
                        m_sessions.Clear();
                    return "maintenance for " + value + " minutes";
                case "endseason":
                    EndLeagueSeason();
                    return "league season ended: the rewards are in the players' mail";
                case "premaintenance":
                {
                    bool pvpEnabled = args.Length > 1 && args[1] == "off";
                    int sent = 0;
                    foreach (Session s in LiveSessions())
                        if (SendToAccount(s.Account.Id, EMessageType.eServer_PreMaintenance, new CServer_PreMaintenance { SessionInfo = new CSessionInfo { sessionToken = s.Token }, IsPvPEnabled = pvpEnabled }))
                            sent++;
                    return "PvP " + (pvpEnabled ? "on" : "off") + " for " + sent + " clients";
                }
                case "kick":
                    if (args.Length < 2 || !uint.TryParse(args[1], out value))
                        return "usage: kick <account id>";
                    return SendToAccount(value, EMessageType.eServer_Disconnect, new CServer_Disconnect { Reason = EDisconnectReason.eInactive })
                        ? "account " + value + " disconnected" : "account " + value + " is not connected";
                case "replay":
                    if (args.Length < 3 || !uint.TryParse(args[1], out value))
                        return "usage: replay <battle id> <file>";
                    return WriteReplay(value, args[2]);
            }
            return "unknown: " + args[0] + " (accounts, maintenance <minutes>|off, premaintenance [off], kick <account id>, endseason, replay <battle id> <file>)";
        }
    }
}
