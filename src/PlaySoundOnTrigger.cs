/*
 * Plays the required AudioSource when any collider enters the trigger; with onlyPlayOnce set, only
 * the first entry plays it.
 */
using UnityEngine;



[RequireComponent (typeof (AudioSource))]
public class PlaySoundOnTrigger : MonoBehaviour {

	public bool onlyPlayOnce = true;
		
	private bool playedOnce = false;
	
	void OnTriggerEnter (Collider other) {
		
		if ( playedOnce && onlyPlayOnce )
			return;
		
		playedOnce = true;
		
		Debug.Log("PlaySound OnTriggerEnter ");
		audio.Play();
	}
}
