/*
 * Spawns the player's aircraft at startup and, in debug mode, turns key presses into commands for
 * ControllerXCode. Awake first stores the speed tuning values in PlayerPrefs. It then picks the
 * aircraft index from the saved "SelectedCar" value or, in debug mode, from
 * ControllerXCode.debugAircraft, and instantiates that aircraft at the matching start position.
 * The spawned aircraft, its Transform and its index are then written into ControllerXCode's static
 * fields.
 */
using System;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour
{
    public Transform aircraft1Prefab;

    public Transform aircraft2Prefab;

    public Transform aircraft3Prefab;

    public Transform aircraft4Prefab;

    public float aircraftSpeedInitial;

    public float aircraftSpeedIncrementByDistance;

    public float aircraftSpeedIncrementValue;

    public Vector3 aircraftInitialPosition;

    public Vector3 aircraftInitialPositionInDebug;

    public Quaternion aircraftInitialRotation;

    private Transform aircraftTransform;

    private GameObject aircraftControllerScript;

    /// <summary>
    /// Defaults set at construction. Values set in the Inspector are serialized onto the instance
    /// after this, so they override these.
    /// </summary>
    public GameController()
    {
        aircraftSpeedInitial = 3f;
        aircraftSpeedIncrementByDistance = 1f;
        aircraftSpeedIncrementValue = 0.01f;
        aircraftInitialRotation = Quaternion.identity;
    }

    public virtual void Awake()
    {
        // These are written before the aircraft is instantiated, so they are already set when the
        // spawned object's Awake runs.
        PlayerPrefs.SetFloat("AircraftSpeedInitial", aircraftSpeedInitial);
        PlayerPrefs.SetFloat("AircraftSpeedIncrementByDistance", aircraftSpeedIncrementByDistance);
        PlayerPrefs.SetFloat("AircraftSpeedIncrementValue", aircraftSpeedIncrementValue);
        if (!ControllerXCode.isDebug)
        {
            // If no "SelectedCar" key is saved, car 1 is used.
            initializeGame(PlayerPrefs.GetInt("SelectedCar", 1), aircraftInitialPosition);
        }
        else
        {
            initializeGame(ControllerXCode.debugAircraft, aircraftInitialPositionInDebug);
        }
    }

    public virtual void Update()
    {
        // Debug keys are checked as an else-if chain, so at most one command is sent per frame and
        // earlier keys win: holding 3 and 0 together sends only the prepare command. GetKey
        // repeats its command on every frame the key is held.
        if (ControllerXCode.isDebug)
        {
            if (Input.GetKey("3"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypePrepareGame);
            }
            else if (Input.GetKey("0"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypePauseGame);
            }
            else if (Input.GetKey("4"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeResumeGame);
            }
            else if (Input.GetKeyUp("5"))
            {
                // Key 5 fires once on release rather than on every held frame.
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeUseWeaponBonus);
            }
            else if (Input.GetKey("6"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeUseTimeBonus);
            }
            else if (Input.GetKey("7"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeUseShieldBonus);
            }
            else if (Input.GetKey("8"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeNeedCalibration);
            }
            else if (Input.GetKey("9"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeRestartGame);
            }
            else if (Input.GetKeyDown("t"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeTurnStartAircraft);
            }
            else if (Input.GetKeyUp("t"))
            {
                ControllerXCode.getInput(ControllerXCode.UnityInputTypeTurnEndAircraft);
            }
        }
    }

    /// <summary>
    /// Indices 1 to 4 choose the matching prefab. The Transform cast matches Instantiate returning
    /// a copy of the Transform passed in.
    /// </summary>
    public virtual void initializeGame(int selectedCarIndex, Vector3 position)
    {
        Debug.Log("initializeGame with car :" + selectedCarIndex);
        if (1 == selectedCarIndex)
        {
            aircraftTransform = (Transform)Instantiate(aircraft1Prefab, position, aircraftInitialRotation);
        }
        else if (2 == selectedCarIndex)
        {
            aircraftTransform = (Transform)Instantiate(aircraft2Prefab, position, aircraftInitialRotation);
        }
        else if (3 == selectedCarIndex)
        {
            aircraftTransform = (Transform)Instantiate(aircraft3Prefab, position, aircraftInitialRotation);
        }
        else if (4 == selectedCarIndex)
        {
            aircraftTransform = (Transform)Instantiate(aircraft4Prefab, position, aircraftInitialRotation);
        }
        else
        {
            // Any other index logs an error and falls back to the first prefab, but the original
            // index is still stored below. For example, index 7 spawns aircraft 1 while
            // selectedAircraftIndex becomes 7.
            Debug.Log("ERROR - Game selected car index is " + selectedCarIndex);
            aircraftTransform = (Transform)Instantiate(aircraft1Prefab, position, aircraftInitialRotation);
        }

        ControllerXCode.selectedAircraftIndex = selectedCarIndex;
        ControllerXCode.currentAircraft = aircraftTransform.gameObject;
        ControllerXCode.currentAircraftTransform = aircraftTransform;
    }

    public void Main()
    {
    }
}
