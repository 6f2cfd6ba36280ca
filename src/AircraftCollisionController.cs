using UnityEngine;
using System;

//This script control collision behaviors for scene aircraft.
[Serializable]
public class AircraftCollisionController : MonoBehaviour
{
    /// <summary>
    /// Counts nothing in the shown code; collision handling relies only on the tags checked below.
    /// </summary>
    int triggerEnterCount = 0;
    GameLogic scriptLogicGame = null;
    Transform otherTransform = null;
    Transform otherTransformParent = null;

    void Start ()
    {
        //work with script instance at ControllerXCode
        scriptLogicGame = ControllerXCode.sciptGameLogic;
    }
    void OnTriggerEnter (Collider other)
    {
        //get transform and transform's parent objects and if they are coin, bonuse weapon, bonus time, bonus shield, gate, pipe or SectorEnterance
        //call suitable methods
        otherTransform = other.transform;
        otherTransformParent = otherTransform.parent;
        // Pickups are tagged on the parent of the touched collider, so the parent is tested first;
        // a collider with no parent skips straight to the Gate, Pipe and sector checks.
        if (otherTransformParent && otherTransformParent.CompareTag("Coin")) {
            scriptLogicGame.EarnCoin(otherTransformParent);
        } else if (otherTransformParent && otherTransformParent.CompareTag("BonusWeapon")) {
            scriptLogicGame.EarnWeapon(otherTransformParent);
        } else if (otherTransformParent && otherTransformParent.CompareTag("BonusTime")) {
            scriptLogicGame.EarnTime(otherTransformParent);
        } else if (otherTransformParent && otherTransformParent.CompareTag("BonusShield")) {
            scriptLogicGame.EarnShield(otherTransformParent);
        } else if (otherTransform.CompareTag("Gate") || otherTransform.CompareTag("Pipe")) {
            scriptLogicGame.Crash(otherTransform);
        } else if (otherTransform.CompareTag("SectorEnterance")) {
            scriptLogicGame.EnterNextSector(otherTransform);
        }
    }
    void OnCollisionEnter (Collision collision)
    {
        //collisions that are not triggers are the corridor walls, they make wall sparks
        scriptLogicGame.SparkOnWall(collision);
    }
}
