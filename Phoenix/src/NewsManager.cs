using System;
using Phoenix;

/// <summary>
/// Picks the news screen to show: a news item running today whose cooldown since it was last
/// shown has passed, lowest NewsOrder first. When it was last shown is kept in the game settings.
/// </summary>
public class NewsManager
{
	private const string LastShownKey = "NewsLastShown_";

	private PhoenixGame m_game;

	public NewsManager(PhoenixGame game)
	{
		m_game = game;
	}

	public NewsData GetNewsDataToShow()
	{
		if (PhoenixGame.NewsDataManager == null)
		{
			return null;
		}

		DateTime now = DateTime.UtcNow;
		long nowTimestamp = DalviVan.RealTime.UnixTimestamp;
		NewsData best = null;
		for (int i = 0; i < PhoenixGame.NewsDataManager.ItemsCount; i++)
		{
			NewsData news = PhoenixGame.NewsDataManager.GetDataByIndex(i);
			if (news == null || news.GetStartDateTime() > now || news.GetEndDateTime() < now)
			{
				continue;
			}
			long lastShown = long.Parse(DalviVan.GameFramework.GameBase.GameSettings.GetString(LastShownKey + news.ID, "0"));
			if (lastShown > 0 && nowTimestamp - lastShown < news.Cooldown)
			{
				continue;
			}
			if (best == null || news.NewsOrder < best.NewsOrder)
			{
				best = news;
			}
		}

		if (best != null)
		{
			DalviVan.GameFramework.GameBase.GameSettings.SetString(LastShownKey + best.ID, nowTimestamp.ToString());
		}
		return best;
	}
}
