/*
 * A UI Text that takes its font from FontsManager. When enabled it applies the current font unless
 * the manager says to keep the basic font. It also listens to the game's language change to
 * reapply the font without that check.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

[AddComponentMenu("GardeTia/UI/TextLanguageFont")]
public class TextLanguageFont : Text
{
	protected override void OnEnable()
	{
		UpdateFont(true);

		if (DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance != null &&
			DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance != null)
		{
			DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.LanguageChanged += OnLanguageChanged;
		}
		
		base.OnEnable();
	}

	protected override void OnDisable()
	{
		if (DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance != null &&
			DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance != null)
		{
			DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.LanguageChanged -= OnLanguageChanged;
		}

		base.OnDisable();
	}

	private void UpdateFont(bool initial)
	{
		if (FontsManager.Instance != null)
		{
			if (initial && FontsManager.Instance.KeepBasicFont) return;

			font = FontsManager.Instance.CurrentFont;

			// The -1 sentinel means the authored line spacing has not been captured yet. It is
			// recorded once, so each later offset is added to the original instead of stacking.
			// Only a spacing of exactly 1 gets the offset, e.g. 1 with an offset of 0.2 gives 1.2.
			if (m_baseLineSpacing == -1.0f)
			{
				m_baseLineSpacing = lineSpacing;
			}

			if (m_baseLineSpacing == 1.0f)
			{
				lineSpacing = m_baseLineSpacing + FontsManager.Instance.CurrentLineSpacingOffset;
			}					
		}
	}

	private void OnLanguageChanged(string language)
	{
		UpdateFont(false);
	}

	private float m_baseLineSpacing = -1.0f;
}
