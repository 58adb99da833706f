/*
 * Empty MonoBehaviour; attaching it adds no fields or behaviour.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;

public class UnitActorDebugComponent : MonoBehaviour
{
}
