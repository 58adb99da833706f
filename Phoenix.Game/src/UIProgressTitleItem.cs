/*
 * Sets up the title bar for a group of PvP progress stages: a localized title, its point range,
 * its width and icon position, and a highlight color once the player passes the range's end. It
 * then loads the icon prefab under m_iconPlace in a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

public class UIProgressTitleItem : MonoBehaviour
{
	[SerializeField]
	Text 					      m_progressTitle;

	[SerializeField]
	Text 					      m_progressPoints;

	[SerializeField]
	Transform                     m_iconPlace;
    
	[SerializeField]
	float						  m_iconOffset = 100f;

	[SerializeField]
	Image[]						  m_imagesToColor;

	[SerializeField]
	Color						  m_completedColor = Color.yellow;

	public void Initialize(PvPProgressData progressData, int minProgressPoints, int playerPoints, float width)
	{
		if(m_progressTitle != null)
		{
			m_progressTitle.text = LocalizationKit.Loc._(progressData.TitleId);
		}

		// Example: minProgressPoints 500 with GetTotalPoints 1000 shows "500-1500", and the images
		// are colored at 1500 points or more.
		int maxProgressPoints = minProgressPoints + progressData.GetTotalPoints();

		if(m_progressPoints != null)
		{
			m_progressPoints.text = string.Format("{0}-{1}", minProgressPoints, maxProgressPoints);
		}

		RectTransform rt = GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(width, rt.sizeDelta.y);

		if(m_iconPlace != null)
		{
			// Moves half the width left of the local origin, then right by m_iconOffset. Example:
			// width 800 with offset 100 gives x = -300.
			m_iconPlace.localPosition = new Vector3(-width / 2.0f + m_iconOffset, 0, 0);
		}

		if(playerPoints >= maxProgressPoints)
		{
			for(int i = 0; i < m_imagesToColor.Length; ++i )
			{
				m_imagesToColor[i].color = m_completedColor;
			}
		}

		StartCoroutine(CreateIconCoroutine(progressData.IconPath));
	}

	IEnumerator CreateIconCoroutine(DalviVan.AssetPath<GameObject> iconPath)
	{
		if(iconPath == null)
		{
			yield break;
		}

		// Waits one frame, then creates the prefab under m_iconPlace.
		yield return null;

		var behaviour = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		var prefabCreationResult = new AsyncPrefabLoadResult();
		yield return StartCoroutine(behaviour.CreatePrefabCoroutine(iconPath, m_iconPlace, prefabCreationResult));
	}
}
