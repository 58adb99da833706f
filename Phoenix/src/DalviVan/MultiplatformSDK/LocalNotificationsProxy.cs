/*
 * Front end for local notifications that forwards each call to the platform implementation given
 * in the constructor and logs it. A notification is identified by a string id, either the message
 * itself or one built from a context dictionary, so the same context cancels what it scheduled. A
 * set of id hashes lets repeated cancels be skipped until that id is scheduled again.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DalviVan.MultiplatformSDK
{
	public class LocalNotificationsProxy
	{
		public interface ILocalNotificationsConfig
		{
			string GameId { get; }

			string PlayerId { get; }

			string Title { get; }

			string IconName { get; }

			string SoundName { get; }
		}

		public interface IPlatformLocalNotifications
		{
			void Initialize(ILocalNotificationsConfig config);

			void ScheduleNotification(string message, string id, long secondsInterval);

			void CancelNotification(string id);
		}

		private IPlatformLocalNotifications m_platformLocalNotifications;

		private Action<string> m_logFunction;

		/// <summary>
		/// Hashes of ids cancelled with skipConsequent; scheduling an id removes its hash.
		/// </summary>
		private HashSet<int> m_canceledIds = new HashSet<int>();

		public LocalNotificationsProxy(IPlatformLocalNotifications platformLocalNotifications, Action<string> logFunction)
		{
			m_platformLocalNotifications = platformLocalNotifications;
			m_logFunction = logFunction;
		}

		public void Initialize(ILocalNotificationsConfig config)
		{
			m_platformLocalNotifications.Initialize(config);
		}

		public void ScheduleNotifcation(string message, SortedDictionary<string, object> context = null, int seconds = 0, int minutes = 0, int hours = 0, int days = 0)
		{
			// Offset in seconds, each part widened to long before multiplying; e.g. minutes 5 and
			// hours 1 give 300 + 3600 = 3900.
			long num = seconds;
			num += (long)minutes * 60L;
			num += (long)hours * 3600L;
			num += (long)days * 60L * 60L * 24L;
			m_logFunction($"Call to schedule notification: {message}. To send in: {num}");
			// Without a context the message doubles as the id, so cancelling needs that exact
			// message.
			string text = (context == null) ? message : GenerateId(context);
			m_platformLocalNotifications.ScheduleNotification(message, text, num);
			m_canceledIds.Remove(text.GetHashCode());
		}

		public void CancelNotification(SortedDictionary<string, object> context, bool skipConsequent = false)
		{
			CancelNotification(GenerateId(context), skipConsequent);
		}

		public void CancelNotification(string id, bool skipConsequent = false)
		{
			// With skipConsequent only the first cancel of an id since its last scheduling reaches
			// the platform; later ones are logged and dropped. Without it every call is forwarded
			// and nothing is recorded.
			if (skipConsequent)
			{
				int hashCode = id.GetHashCode();
				if (m_canceledIds.Contains(hashCode))
				{
					m_logFunction($"Skipping consequent call to canel notification {id}.");
					return;
				}
				m_canceledIds.Add(hashCode);
			}
			m_logFunction($"Call to cancel notification: {id}.");
			m_platformLocalNotifications.CancelNotification(id);
		}

		/// <summary>
		/// SortedDictionary yields keys in sorted order, so equal contents always give the same id;
		/// e.g. {b: 2, a: 1} becomes "a=1&amp;b=2&amp;".
		/// </summary>
		private string GenerateId(SortedDictionary<string, object> context)
		{
			StringBuilder stringBuilder = new StringBuilder(128);
			foreach (KeyValuePair<string, object> item in context)
			{
				stringBuilder.Append(item.Key);
				stringBuilder.Append('=');
				stringBuilder.Append(item.Value.ToString());
				stringBuilder.Append('&');
			}
			return stringBuilder.ToString();
		}
	}
}
