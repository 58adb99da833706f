/*
 * Platform notification backend that turns schedule, cancel, playing-state and send requests into
 * HTTP calls against a list of servers. Each call builds an endpoint path from the configured game
 * and player ids and hands it to the thread pool, so the caller never waits and learns of results
 * only through the log function, which runs on pool threads. A request tries the servers in list
 * order and stops at the first one that answers without an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Threading;

namespace DalviVan.MultiplatformSDK
{
	public class TosterNotificationsClient : LocalNotificationsProxy.IPlatformLocalNotifications
	{
		public class SimpleConfig : LocalNotificationsProxy.ILocalNotificationsConfig
		{
			public string GameId
			{
				get;
				set;
			}

			public string IconName
			{
				get;
				set;
			}

			public string PlayerId
			{
				get;
				set;
			}

			public string SoundName
			{
				get;
				set;
			}

			public string Title
			{
				get;
				set;
			}
		}

		private const string PLAYING_STATE_ENDPOINT = "/notifications/internal/{0}/{1}/playing/{2}";

		private const string SEND_NOTIF_ENDPOINT = "/notifications/internal/{0}/{1}/notif/send";

		private const string SCHEDULE_NOTIF_ENDPOINT = "/notifications/internal/{0}/{1}/notif/{2}/schedule";

		private const string CANCEL_NOTIF_ENDPOINT = "/notifications/internal/{0}/{1}/notif/{2}/cancel";

		private const long MIN_SECONDS_SCHEDULE = 300L;

		private LocalNotificationsProxy.ILocalNotificationsConfig m_config;

		private Action<string> m_logFunction;

		private List<string> m_tostersList;

		/// <summary>
		/// Initialize runs here, so the instance has its config before any request; a later
		/// Initialize call replaces it.
		/// </summary>
		public TosterNotificationsClient(LocalNotificationsProxy.ILocalNotificationsConfig config, List<string> tostersList, Action<string> logFunction)
		{
			m_logFunction = logFunction;
			m_tostersList = tostersList;
			((LocalNotificationsProxy.IPlatformLocalNotifications)this).Initialize(config);
		}

		void LocalNotificationsProxy.IPlatformLocalNotifications.Initialize(LocalNotificationsProxy.ILocalNotificationsConfig config)
		{
			m_config = config;
		}

		public void CancelNotification(string id)
		{
			// Ids travel as the unsigned hash of the id string, so schedule and cancel for the
			// same id address the same path.
			string endpoint = $"/notifications/internal/{m_config.GameId}/{m_config.PlayerId}/notif/{(uint)id.GetHashCode()}/cancel";
			ThreadPool.QueueUserWorkItem(GetRequest, endpoint);
		}

		public void ScheduleNotification(string message, string id, long secondsInterval)
		{
			// Offsets of 300 seconds or less are logged and dropped, not sent.
			if (secondsInterval <= 300)
			{
				m_logFunction($"Skipping notification {id}. Schedule time {secondsInterval} is to near.");
				return;
			}
			string endpoint = $"/notifications/internal/{m_config.GameId}/{m_config.PlayerId}/notif/{(uint)id.GetHashCode()}/schedule";
			// SendTime is local time plus the offset in the sortable "s" format, computed when the
			// pool thread runs the closure.
			ThreadPool.QueueUserWorkItem(delegate(object rawEndpoint)
			{
				PostRequest(rawEndpoint, new NameValueCollection
				{
					["Message"] = message,
					["SendTime"] = DateTime.Now.AddSeconds(secondsInterval).ToString("s")
				});
			}, endpoint);
		}

		public void UpdatePlayingState(bool isPlaying)
		{
			// Playing state is sent as 1 or 0 in the path.
			string endpoint = $"/notifications/internal/{m_config.GameId}/{m_config.PlayerId}/playing/{(isPlaying ? 1 : 0)}";
			ThreadPool.QueueUserWorkItem(GetRequest, endpoint);
		}

		public void NotifyPlayer(string message, uint customPlayerId = 0u)
		{
			// A customPlayerId of 0 means the configured player; any other value addresses that
			// player instead.
			string text = (customPlayerId == 0) ? m_config.PlayerId : customPlayerId.ToString();
			string endpoint = $"/notifications/internal/{m_config.GameId}/{text}/notif/send";
			ThreadPool.QueueUserWorkItem(delegate(object rawEndpoint)
			{
				PostRequest(rawEndpoint, new NameValueCollection
				{
					["Message"] = message
				});
			}, endpoint);
		}

		/// <summary>
		/// Takes the endpoint as object to match the thread pool callback. Each server gets a fresh
		/// WebClient; any exception is logged and the next server is tried, and the final message
		/// is logged only when every server failed or the list is empty.
		/// </summary>
		private void GetRequest(object rawEndpoint)
		{
			string url = rawEndpoint as string;
			foreach (string toster in m_tostersList)
			{
				using (WebClient webClient = new WebClient())
				{
					try
					{
						webClient.DownloadString(toster + url);
						m_logFunction("Successful request: " + url);
						return;
					}
					catch (WebException)
					{
						m_logFunction($"Request to {toster + url} failed");
						continue;
					}
					catch (Exception ex2)
					{
						m_logFunction($"Request to {toster + url} returned exception: {ex2.ToString()}");
						continue;
					}
				}
			}
			m_logFunction("Failed to send request to any toster: " + url);
		}

		/// <summary>
		/// Same failover as GetRequest, but posts the form values with UploadValues.
		/// </summary>
		private void PostRequest(object rawEndpoint, NameValueCollection data)
		{
			string url = rawEndpoint as string;
			foreach (string toster in m_tostersList)
			{
				using (WebClient webClient = new WebClient())
				{
					try
					{
						webClient.UploadValues(toster + url, data);
						m_logFunction("Successful request: " + url);
						return;
					}
					catch (WebException)
					{
						m_logFunction($"Request to {toster + url} failed");
						continue;
					}
					catch (Exception ex2)
					{
						m_logFunction($"Request to {toster + url} returned exception: {ex2.ToString()}");
						continue;
					}
				}
			}
			m_logFunction("Failed to send request to any toster: " + url);
		}
	}
}
