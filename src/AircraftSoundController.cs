using UnityEngine;
using System;

/// <summary>
/// Empty Update runs every frame and does nothing; sound is not handled here.
/// </summary>
[Serializable]
public class AircraftSoundController :MonoBehaviour {
	// Update is called once per frame
	void Update () {
	}
}
