/*
 * An ActorBehaviour subclass that only declares public fields for a unit's behaviour-tree status
 * and path, health, speeds, targeting state, target transforms and path points.
 */
using System.Collections.Generic;
using UnityEngine;
using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework.Unity;

public class AnyUnitBehaviour : ActorBehaviour
{
    public BehaviorStatus m_behaviourStatus;
    public string m_behaviourTreePath;
    public bool m_isAttacked;
    public float m_health;
    public float m_speed;
    public float m_originalSpeed;
    public float m_pathSpeed;
    public int m_targetedBy;
    public bool m_isTargetable;
    public List<Transform> m_targetGroup = new List<Transform>();
    public List<Vector2> m_path = new List<Vector2>();
}
