/*
 * Holds only a heightmap texture set in the inspector, with no behaviour.
 */
using DalviVan.GameFramework.Unity;
using UnityEngine;

public class TownHallComponent
    : MonoBehaviour
{
    public Texture2D m_heightmap;

}
