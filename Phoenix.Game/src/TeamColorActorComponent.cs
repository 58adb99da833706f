/*
 * Tints an actor's renderers through a shader property so that attackers and defenders show their
 * team colors. On each enable it builds a new property block and looks up the property ID. It then
 * picks the color from the actor's owner and the game state, and pushes the block to every
 * renderer under the Graphics child.
 */
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class TeamColorActorComponent
    : MonoBehaviour
{
    ActorBehaviour m_actorBehaviour;
    MaterialPropertyBlock m_materialPropertyBlock;

    int m_parameterTeamColor = 0;

    void OnEnable()
    {
        GenerateShaderParameterIDs();
        SetTeamColor();
    }

    void GenerateShaderParameterIDs()
    {
        m_materialPropertyBlock = new MaterialPropertyBlock();

        m_parameterTeamColor = Shader.PropertyToID("_TeamColor");
    }

    void SetTeamColor()
    {
        if (PhoenixGame.CurrentGameData == null)
        {
            return;
        }

        // The attacker color is used unchanged when no PhoenixActor is found on this object.
        Color defaultColor = PhoenixGame.CurrentGameData.AttackerColor;

        m_actorBehaviour = GetComponent<ActorBehaviour>();
        if (m_actorBehaviour != null)
        {
            PhoenixActor actor = m_actorBehaviour.Actor as PhoenixActor;
            if (actor != null)
            {
                bool bInDefenseMode = false;
                // In a replay watched as the defender, the colors are swapped so each side shows
                // the other team's color.
                if (actor.PhoenixGame != null && actor.PhoenixGame.GlobalGameState == PhoenixGame.GameState.ReplayMode
                    && actor.PhoenixGame.ReplaysManager.IsDefending)
                {
                    bInDefenseMode = true;
                }


                if (bInDefenseMode)
                {
                    defaultColor = actor.Player.IsAttacker ? PhoenixGame.CurrentGameData.DefenderColor : PhoenixGame.CurrentGameData.AttackerColor;
                }
                else
                {
                    defaultColor = actor.Player.IsAttacker ? PhoenixGame.CurrentGameData.AttackerColor : PhoenixGame.CurrentGameData.DefenderColor;
                }


            }
        }

        m_materialPropertyBlock.SetColor(m_parameterTeamColor, defaultColor);

        Transform graphics = transform.FindChild("Graphics");
        
        if (graphics != null)
        {
            Renderer[] renderers = graphics.GetComponentsInChildren<Renderer>();
            foreach (Renderer rendr in renderers)
            {
                // A property block sets the color per renderer without creating material copies.
                rendr.SetPropertyBlock(m_materialPropertyBlock);
            }
        }
    }
}
