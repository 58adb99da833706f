/*
 * Shows a tutorial message with an optional character: it fills the localized name and text, shows
 * the panel, and replaces any model under the character spot. A coroutine loads the new prefab
 * under the spot and sets its Animator's EmotIcon integer, and Cleanup removes the model again.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using DalviVan.Utils;
using LocalizationKit;
using Phoenix;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialCharacterObject : TutorialObject {
    [SerializeField]
    private Text m_messageText;
    [SerializeField]
    private Transform m_characterSpot;
    [SerializeField]
    private Text m_characterName;

    public void SetupAndShow(string textId, CharactersData characterData, int animationId)
    {
        // A null characterData leaves assetPath null, so no model is loaded and the name is blank.
        var assetPath = characterData?.CharacterPath;
        if (m_characterName != null)
        {
            m_characterName.text = characterData != null ? characterData.CharacterNameLoc._() : "";
        }

        m_messageText.text = textId._();
        Show();
        if (m_characterSpot == null)
        {
            return;
        }

        // Only child 0 is removed, so the spot is expected to hold at most one earlier model.
        if(m_characterSpot.childCount > 0)
        {
            Object.Destroy(m_characterSpot.GetChild(0).gameObject);
        }

        if (assetPath != null)
        {
            StartCoroutine(Create3DIcon(assetPath, animationId));
        }
    }

    private IEnumerator Create3DIcon(AssetPath assetPath, int animationId)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        // Waits until the prefab exists under the spot before it is looked up as child 0.
        yield return StartCoroutine(game.CreatePrefabCoroutine(assetPath, m_characterSpot, null));

        if (m_characterSpot.childCount > 0)
        {
            var animComponent = m_characterSpot.GetChild(0).GetComponentInChildren<UnityEngine.Animator>();
            // A negative animationId leaves the Animator in its default state.
            if (animComponent != null && animationId >= 0)
            {
                animComponent.SetInteger("EmotIcon", animationId);
            }
        }
    }

    protected override void Cleanup()
    {
        if (m_characterSpot == null || m_characterSpot.childCount == 0)
        {
            return;
        }

        Object.Destroy(m_characterSpot.GetChild(0).gameObject);
    }
}
