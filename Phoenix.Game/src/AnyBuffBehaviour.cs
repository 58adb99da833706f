/*
 * An ActorBehaviour subclass that adds no behaviour of its own; its Start is empty.
 */
using UnityEngine;
using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework.Unity;

public class AnyBuffBehaviour : ActorBehaviour {

    void Start()
    {

    }

}
