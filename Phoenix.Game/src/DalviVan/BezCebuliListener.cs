/*
 * Sends error-level log messages to a remote error-log service as form POSTs; Log and LogWarning
 * discard their messages. The constructor stores the platform, environment, game name and version,
 * builds the request URL once, and creates a persistent GameObject whose component only hosts
 * coroutines. SetServerEnviroment rebuilds the URL, so later errors carry the new environment.
 * Each message is sent at most once per listener, judged by its string hash.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using System.Text;

namespace DalviVan {
	class BezCebuliListener : IListener {
		private const string SERVICE_URL = "https://errorlog.example/";

		private string m_clientPlatform;
		private string m_serverEnviroment;
		private string m_gameName;
		private string m_gameVersion;
		private string m_requestUrl;
		/// <summary>
		/// Hashes of every error already sent; it only grows, so a repeated message is never posted
		/// twice.
		/// </summary>
		private HashSet<int> m_sentHashes;
        private MonoBehaviour m_emptyBehaviour = null;

        /// <summary>
        /// Empty component that exists only so AddComponent has a concrete MonoBehaviour to attach
        /// for running coroutines.
        /// </summary>
        private class CoroutineHost : MonoBehaviour {
        }

		public BezCebuliListener(string clientPlatform, string serverEnviroment, string gameName, string gameVersion) {
			m_clientPlatform = clientPlatform;
			m_serverEnviroment = serverEnviroment;
			m_gameName = gameName;
			m_gameVersion = gameVersion;
			RefreshUrl();
			m_sentHashes = new HashSet<int>();
            GameObject bezCebuliLogger = new GameObject("BezCebuli");
            // Keeps the host object across scene loads, so coroutines waiting on requests are not
            // stopped by a scene change.
            GameObject.DontDestroyOnLoad(bezCebuliLogger);
            m_emptyBehaviour = bezCebuliLogger.AddComponent<CoroutineHost>();
		}

		/// <summary>
		/// Puts the four fields into the query string as given; for example platform "android" and
		/// env "prod" yield "...?platform=android&amp;env=prod&amp;game=...&amp;version=...".
		/// </summary>
		void RefreshUrl() {
			StringBuilder sb = new StringBuilder(100);
			sb.Append(SERVICE_URL);
			sb.Append("?platform=");
			sb.Append(m_clientPlatform);
			sb.Append("&env=");
			sb.Append(m_serverEnviroment);
			sb.Append("&game=");
			sb.Append(m_gameName);
			sb.Append("&version=");
			sb.Append(m_gameVersion);

			m_requestUrl = sb.ToString();
		}

		public void SetServerEnviroment(string serverEnviroment) {
			m_serverEnviroment = serverEnviroment;
			RefreshUrl();
		}

		public override void Log(string logMessage) {
		}

		public override void LogWarning(string logMessage) {
		}

		public override void LogError(string logMessage) {
			// Two different messages with equal hash codes count as duplicates, so the second is
			// skipped.
			int hash = logMessage.GetHashCode();
			if (m_sentHashes.Contains(hash)) {
				return;
			}
			m_sentHashes.Add(hash);

			WWWForm requestForm = new WWWForm();
			requestForm.AddField("content", logMessage);
			
            // The WWW request starts when it is constructed; the coroutine only waits for it to
            // finish and ignores the response.
            m_emptyBehaviour.StartCoroutine(WaitForRequestToFinish(new WWW(m_requestUrl, requestForm)));
		}

        IEnumerator WaitForRequestToFinish(WWW wwwRequest) {
            yield return wwwRequest;
        }
	}
}
