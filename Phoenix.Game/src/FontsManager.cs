/*
 * Keeps one app-wide font choice that follows the game language. Awake indexes the serialized
 * language rows into a dictionary. The saved language, or the system language when none is saved,
 * then picks the current font and line-spacing offset, which text components read through the
 * static Instance. Once the game exists, Start hooks the game's pre-language-change event so each
 * switch reruns the same selection. Each selection also writes the chosen language and font keys
 * to the game settings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Phoenix;

public class FontsManager : MonoBehaviour
{
	[Serializable]
	public class LanguageToFont
	{
		public string m_language;
		public Font m_font;
		public float m_spacingOffset;
	}

	[SerializeField] private LanguageToFont[] m_languageFonts;

	private Dictionary<string, LanguageToFont> m_fontsCache; 
	private static FontsManager m_instance;

	[SerializeField] private Font m_currentFont;
	[SerializeField] private float m_lineSpacingOffset;

	public static FontsManager Instance
	{
		get { return m_instance; }
	}

	public Font CurrentFont
	{
		get { return m_currentFont; }
		private set { m_currentFont = value; }
	}

	public float CurrentLineSpacingOffset
	{
		get { return m_lineSpacingOffset; }
		set { m_lineSpacingOffset = value; }
	}

	public bool KeepBasicFont
	{
		get;
		set;
	}

	private void Awake()
	{
		// Any later copy destroys its own GameObject and returns, so Instance keeps pointing at
		// the first manager and its cache.
		if (m_instance != null)
		{
			Destroy(gameObject);
			return;
		}

		m_instance = this;
		DontDestroyOnLoad(gameObject);

		InitializeFontsCache();
		InitializeCurrentFont();
	}

	private void Start ()
	{
		if (DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance != null &&
			DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance != null)
		{
			InitializeGame(DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance);
		}
	}

	private void InitializeFontsCache()
	{
		if (m_languageFonts == null)
		{
			return;
		}
		
		m_fontsCache = new Dictionary<string, LanguageToFont>();

		for (int i = 0; i < m_languageFonts.Length; i++)
		{
			// Dictionary.Add throws if two rows share a language code.
			m_fontsCache.Add(m_languageFonts[i].m_language, m_languageFonts[i]);
		}
	}

	private void SetCurrentFont(string languageCode)
	{
		DalviVan.GameFramework.GameBase.GameSettings.SetString(SettingsKey.USERLANGUAGE, languageCode);

		// An unknown code stays saved as the user language, but the font, offset and saved font
		// key fall back to the "en" row, which must exist.
		if (!m_fontsCache.ContainsKey(languageCode))
		{
			// Fallback to ENGLISH
			m_currentFont = m_fontsCache["en"].m_font;
			m_lineSpacingOffset = m_fontsCache["en"].m_spacingOffset;

			KeepBasicFont = true;

			DalviVan.GameFramework.GameBase.GameSettings.SetString(SettingsKey.USERLANGUAGEFONT, "en");
			
			return;
		}

		m_currentFont = m_fontsCache[languageCode].m_font;
		m_lineSpacingOffset = m_fontsCache[languageCode].m_spacingOffset;

		DalviVan.GameFramework.GameBase.GameSettings.SetString(SettingsKey.USERLANGUAGEFONT, languageCode);

		// Only "ru" and "pl" turn KeepBasicFont off, which lets text components swap their font
		// when enabled.
		if (languageCode != "ru" && languageCode != "pl")
		{
			KeepBasicFont = true;
		}
		else
		{
			KeepBasicFont = false;
		}
	}

	private void InitializeCurrentFont()
	{
		string currentLanguageCode = DalviVan.GameFramework.GameBase.GameSettings.GetString(SettingsKey.USERLANGUAGE, Application.systemLanguage.GetCode());
		SetCurrentFont(currentLanguageCode);
	}

	public void InitializeGame(PhoenixGame game)
	{
		// Prevents subscribing twice when both Start and an outside caller pass the game.
		if (m_game != null)
		{
			return;
		}

		m_game = game;
		m_game.PreLanguageChanged += OnPreLanguageChanged;
	}

	private void OnPreLanguageChanged(string language)
	{
		SetCurrentFont(language);
	}

	private PhoenixGame m_game;
}
