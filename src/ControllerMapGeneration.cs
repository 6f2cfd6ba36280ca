/*
 * Spawns coin sets and bonus pickups at track parts ahead of the aircraft and destroys them after
 * the aircraft has passed. Awake fills location indices 0 through 15 at once. Start then launches
 * two coroutines that poll every 0.2 seconds: one spawns at the next parts that are within
 * generationDistance ahead of the aircraft, and the other walks the spawned objects in index order
 * and destroys those more than 10 units behind it. Both coroutines share the per-part slots in
 * coinSetObjects and bonusObjects, and their cursors only ever move forward. Nothing happens while
 * ControllerXCode reports the game paused or the user dead.
 */
using UnityEngine;
using System.Collections;

public class ControllerMapGeneration : MonoBehaviour
{
	/// <summary>
	/// Each coin-set prefab must carry a CoinSetPossibleLocation component; its ranges bound where
	/// a copy is placed.
	/// </summary>
	public Transform[] coinSets;
	/// <summary>
	/// The index into parts is the location index for both object arrays. Generation stops at the
	/// first part that is still too far ahead, so later entries should lie further along z.
	/// </summary>
	public Transform[] parts;
	public Transform bonusTime;
	
	public Transform bonusShield;
	
	public Transform bonusWeapon;
	
	/// <summary>
	/// Filled in Awake with index 0 for time, 1 for shield and 2 for weapon; generateBonus picks
	/// from it by its random index.
	/// </summary>
	private Transform[] bonusTransforms;
	public float emptyCoinSetPercent = 0.1f;
	
	
	
	/// <summary>
	/// A part is spawned once its z falls below the aircraft's z plus this distance.
	/// </summary>
	public float generationDistance;
	
	public float bonusMinX;
	
	public float bonusMaxX;
	
	public float bonusMinY;
	
	public float bonusMaxY;
	
	public float bonusPartDistance = 2;
	
	/// <summary>
	/// With 0.6 the roll spans 0 to 4.8 and truncates to 0-4, so about 37.5% of rolls (3.0-4.8)
	/// spawn no bonus.
	/// </summary>
	public float emptyBonusPercent = 0.6f;
	
	private int bonusRandomIndex;
	
	private Transform[] bonusObjects;
	
	private Vector3 tempBonusPosition;
	
	/// <summary>
	/// Starts at -1 so the first slot examined is 0.
	/// </summary>
	private int lastDeletedBonusIndex = -1;
	
	private Transform[] coinSetObjects;
	
	private CoinSetPossibleLocation[] coinSetLocationScripts;
	
	private Vector3 tempCoinSetPosition;
	
	private int coinSetRandomIndex;
	
	private Transform currentPart;
	
	/// <summary>
	/// Awake spawns indices 0 to 15 up front, and the generation coroutine continues from 16.
	/// </summary>
	private int lastGeneratedLocationIndex = 15;
	
	private int lastDeletedCoinIndex = -1;
	
	private bool hasDeleted;
	
	private bool hasGenerated;
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so both coroutines stall while Time.timeScale is 0.
	/// </summary>
	private float updateTimeForGenerationAndDeletion = 0.2f;
	
	public virtual void Awake()
	{
		coinSetLocationScripts = new CoinSetPossibleLocation[coinSets.Length];
		coinSetObjects = new Transform[parts.Length];
		bonusObjects = new Transform[parts.Length];
		bonusTransforms = new Transform[3];
		bonusTransforms[0] = bonusTime;
		bonusTransforms[1] = bonusShield;
		bonusTransforms[2] = bonusWeapon;
		for (int i = 0; i < coinSets.Length; i++)
		{
			// Caches each prefab's location script so that generateCoinSet can read its ranges
			// without a lookup per spawn.
			coinSetLocationScripts[i] = (CoinSetPossibleLocation)coinSets[i].GetComponent("CoinSetPossibleLocation");
		}
		for (int j = 0; j <= lastGeneratedLocationIndex; j++)
		{
			generateCoinSet(j);
			generateBonus(j);
		}
	}
	
	public virtual void generateBonus(int locationIndex)
	{
		if (locationIndex < parts.Length)
		{
			currentPart = parts[locationIndex];
			// The float result is truncated; 0-2 choose a prefab from bonusTransforms, and
			// anything higher leaves the slot empty.
			bonusRandomIndex = (int)Random.Range(0, 3 * (1 + emptyBonusPercent));
			if (bonusRandomIndex < 3)
			{
				tempBonusPosition.x = Random.Range(bonusMinX, bonusMaxX);
				tempBonusPosition.y = Random.Range(bonusMinY, bonusMaxY);
				tempBonusPosition.z = currentPart.position.z + bonusPartDistance;
				bonusObjects[locationIndex] = (Transform)Instantiate(bonusTransforms[bonusRandomIndex], tempBonusPosition, Quaternion.identity);
			}
			else
			{
				// Null marks a deliberately empty slot; the deletion coroutine steps past it.
				bonusObjects[locationIndex] = null;
			}
		}
		else
		{
			// An out-of-range index spawns nothing and leaves every slot untouched.
			Debug.Log("Error bonus generation at" + locationIndex);
		}
	}
	
	public virtual void generateCoinSet(int locationIndex)
	{
		if (locationIndex < parts.Length)
		{
			currentPart = parts[locationIndex];
			// For example, 4 prefabs with 0.1 give a range of 0 to 4.4; a roll truncated to 4,
			// about 9% of the time, means no coin set.
			coinSetRandomIndex = (int)Random.Range(0, coinSets.Length * (1 + emptyCoinSetPercent));
			if (coinSetRandomIndex < coinSets.Length)
			{
				// The x and y bounds come from the chosen prefab's own script, so each prefab has
				// its own spawn area; z follows the part.
				tempCoinSetPosition.x = Random.Range(coinSetLocationScripts[coinSetRandomIndex].possibleMinX, coinSetLocationScripts[coinSetRandomIndex].possibleMaxX);
				tempCoinSetPosition.y = Random.Range(coinSetLocationScripts[coinSetRandomIndex].possibleMinY, coinSetLocationScripts[coinSetRandomIndex].possibleMaxY);
				tempCoinSetPosition.z = currentPart.position.z;
				coinSetObjects[locationIndex] = (Transform)Instantiate(coinSets[coinSetRandomIndex], tempCoinSetPosition, coinSets[coinSetRandomIndex].rotation);
			}
			else
			{
				coinSetObjects[locationIndex] = null;
			}
		}
		else
		{
			Debug.Log("Error coin set generation at" + locationIndex);
		}
	}
	
	public virtual System.Collections.IEnumerator checkMapToGenerate()
	{
		while (true)
		{
			yield return new WaitForSeconds(updateTimeForGenerationAndDeletion);
			if (!ControllerXCode.isGamePaused && ControllerXCode.isUserAlive)
			{
				// Spawns consecutive parts within one tick. For example, with the aircraft at z
				// 100 and generationDistance 50, parts below z 150 are filled until a missing or
				// farther part stops the loop.
				do
				{
					int nextIndex = lastGeneratedLocationIndex + 1;
					if (nextIndex < parts.Length && parts[nextIndex] != null
						&& !(parts[nextIndex].position.z >= ControllerXCode.currentAircraftTransform.position.z + generationDistance))
					{
						generateCoinSet(nextIndex);
						generateBonus(nextIndex);
						// The cursor advances only after a spawn, so a null or distant part is
						// retried on a later tick.
						lastGeneratedLocationIndex = nextIndex;
						hasGenerated = true;
					}
					else
					{
						hasGenerated = false;
					}
				}
				while (hasGenerated);
			}
		}
	}
	
	public virtual System.Collections.IEnumerator checkMapToDelete()
	{
		while (true)
		{
			yield return new WaitForSeconds(updateTimeForGenerationAndDeletion);
			if (!ControllerXCode.isGamePaused && ControllerXCode.isUserAlive)
			{
				do
				{
					// A coin set is destroyed once its z is below the aircraft's z minus 10, and a
					// null slot is simply skipped; a live set still ahead stops the loop.
					int nextCoinIndex = lastDeletedCoinIndex + 1;
					if (nextCoinIndex < coinSetObjects.Length && coinSetObjects[nextCoinIndex] != null
						&& !(coinSetObjects[nextCoinIndex].position.z >= ControllerXCode.currentAircraftTransform.position.z - 10))
					{
						Destroy(coinSetObjects[nextCoinIndex].gameObject);
						lastDeletedCoinIndex = nextCoinIndex;
						hasDeleted = true;
					}
					else if (nextCoinIndex < coinSetObjects.Length && coinSetObjects[nextCoinIndex] == null)
					{
						lastDeletedCoinIndex = nextCoinIndex;
						hasDeleted = true;
					}
					else
					{
						hasDeleted = false;
					}

					// Only the coin step sets hasDeleted, so the bonus cursor moves at most once
					// per pass, and a bonus still ahead waits for later passes.
					int nextBonusIndex = lastDeletedBonusIndex + 1;
					if (nextBonusIndex < bonusObjects.Length && bonusObjects[nextBonusIndex] != null
						&& !(bonusObjects[nextBonusIndex].position.z >= ControllerXCode.currentAircraftTransform.position.z - 10))
					{
						Destroy(bonusObjects[nextBonusIndex].gameObject);
						lastDeletedBonusIndex = nextBonusIndex;
					}
					else if (nextBonusIndex < bonusObjects.Length && bonusObjects[nextBonusIndex] == null)
					{
						lastDeletedBonusIndex = nextBonusIndex;
					}
				}
				while (hasDeleted);
			}
		}
	}
	
	public virtual void Start()
	{
		// Starting the coroutines here runs them after the initial fill done in Awake.
		StartCoroutine(checkMapToGenerate());
		StartCoroutine(checkMapToDelete());
	}
	
	public virtual void Update()
	{
	}
}
