/*
 * Streams corridor segments along the z axis as the aircraft flies. Awake places corridor 0 and an
 * entrance marker at the origin, and Start finds the aircraft by the "Aircraft" tag. Each Update
 * checks whether the aircraft has gone far enough into the current sector. If it has, the next
 * corridor and its entrance marker are spawned one sector length ahead and the corridor two
 * sectors back is destroyed.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class GameCorridorGeneration : MonoBehaviour
{
    public Transform[] corridors;

    public Transform sectorEnterance;

    private Transform sectorEnteranceObject;

    private Transform[] corridorObjects;

    private int sectorLength;

    private int sectorDistanceToNewSector;

    private int currentSector;

    private GameObject currentAircraft;

    public GameCorridorGeneration()
    {
        // With these values, sector n's corridor starts at z = 206n, and the next one is spawned
        // once the aircraft passes 206n + 26. Past z 26, corridor 1 appears at 206; past z 232,
        // corridor 2 appears at 412.
        sectorLength = 206;
        sectorDistanceToNewSector = 26;
    }

    public virtual void Awake()
    {
        corridorObjects = new Transform[corridors.Length];
        // currentSector is still 0 here. The corridors array must hold at least one prefab, or
        // this indexing throws.
        corridorObjects[currentSector] = (Transform)Instantiate(corridors[0], Vector3.zero, Quaternion.identity);
        corridorObjects[currentSector].tag = "Corridor";
        sectorEnteranceObject = (Transform)Instantiate(sectorEnterance, Vector3.zero, Quaternion.identity);
        sectorEnteranceObject.tag = "SectorEnterance";
    }

    public virtual void Start()
    {
        currentAircraft = GameObject.FindWithTag("Aircraft");
        if (currentAircraft)
        {
            Debug.Log("Ok - Aircraft");
        }
        else
        {
            Debug.Log("Error - No Aircraft");
        }
    }

    public virtual void Update()
    {
        // Spawning stops after the last prefab in corridors. It never happens if no tagged
        // aircraft was found in Start.
        if (currentAircraft && currentSector + 1 < corridorObjects.Length && currentAircraft.transform.position.z > currentSector * sectorLength + sectorDistanceToNewSector)
        {
            currentSector = currentSector + 1;
            if (currentSector - 2 >= 0)
            {
                // This keeps only the previous and current corridors alive; entrance markers are
                // not destroyed here.
                Object.Destroy(corridorObjects[currentSector - 2].gameObject);
            }

            // The entrance marker is placed at the start of the new sector and named with its number,
            // which GameLogic.EnterNextSector reads after the first 15 characters.
            sectorEnteranceObject = (Transform)Instantiate(sectorEnterance, new Vector3(0f, 0f, currentSector * sectorLength), Quaternion.identity);
            sectorEnteranceObject.tag = "SectorEnterance";
            sectorEnteranceObject.name = "SectorEnterance" + currentSector;
            corridorObjects[currentSector] = (Transform)Instantiate(
                    corridors[currentSector],
                    new Vector3(0f, 0f, currentSector * sectorLength),
                    Quaternion.identity
                );
            corridorObjects[currentSector].tag = "Corridor";
        }
    }

    public void Main()
    {
    }
}
