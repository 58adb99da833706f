/*
 * Toggles two objects beside a solo map button according to PvP and mission progress. On every
 * enable it asks the player's SoloManager whether PvP is enabled, and if so hides both objects.
 * Otherwise it shows the "available" object when the configured solo mission is available and the
 * "locked" object when it is not. After that, a serialized flag decides the locked object's final
 * state.
 */
using DalviVan;
using Phoenix;
using UnityEngine;


public class UISoloMapButtonPvPUnlock : UIPopUpWindowBehaviour
{
    [SerializeField]
    private int m_missionToCheckForAvailability = 27;

    [SerializeField]
    private GameObject m_objectWhenLocked;
    [SerializeField]
    private GameObject m_objectWhenAvailable;
    [SerializeField]
    private bool m_stateWhenPvPUnlocked;

    void OnEnable()
    {
        UpdateObjectsState();
    }

    private void UpdateObjectsState() 
    {
        if (m_objectWhenLocked == null || m_objectWhenAvailable == null)
        {
            return;
        }

        var game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null || game.Player == null || game.Player.SoloManager == null)
        {
            return;
        }

        bool isPvpAvailable = game.Player.SoloManager.IsPvpEnabled();
        // With PvP enabled, or with no map data for the configured ID further down, both objects
        // are hidden.
        if (isPvpAvailable)
        {
            m_objectWhenAvailable.SetActive(false);
            m_objectWhenLocked.SetActive(false);
            return;
        }

        var map = PhoenixGame.SoloMapsManager.FindDataByID(m_missionToCheckForAvailability);
        if (map == null)
        {
            m_objectWhenAvailable.SetActive(false);
            m_objectWhenLocked.SetActive(false);
            return;
        }

        bool soloMissionAvailable = game.Player.SoloManager.IsMissionAvailable(map);
        m_objectWhenAvailable.SetActive(soloMissionAvailable);
        m_objectWhenLocked.SetActive(!soloMissionAvailable);

        if (soloMissionAvailable)
        {
            // PvP is known to be disabled at this point, so the locked object ends up active
            // exactly when m_stateWhenPvPUnlocked is false, overriding the SetActive call just
            // above.
            bool value = isPvpAvailable ? m_stateWhenPvPUnlocked : !m_stateWhenPvPUnlocked;
            m_objectWhenLocked.SetActive(value);
        }
    }
}
