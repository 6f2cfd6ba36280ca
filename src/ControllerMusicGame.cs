/*
 * Chooses the in-game music clip from the selected car index, read from preferences or taken from
 * the debug aircraft in debug mode. It then applies the saved music volume and plays the clip on
 * this object's AudioSource.
 */
using UnityEngine;

public class ControllerMusicGame : MonoBehaviour
{
	/// <summary>
	/// ControllerXCode copies these two sources into its statics.
	/// </summary>
	public AudioSource heartBeatSound;
	
	public AudioSource shieldBonusUseSound;
	
	public AudioClip musicGameClip1;
	
	public AudioClip musicGameClip2;
	
	public AudioClip musicGameClip3;
	
	public AudioClip musicGameClip4;

	public virtual void Start()
	{
		if (!ControllerXCode.isDebug)
		{
			// Car 1 is used when no selection has been saved.
			InitializeMusic(PlayerPrefs.GetInt("SelectedCar", 1));
		}
		else
		{
			InitializeMusic(ControllerXCode.debugAircraft);
		}
	}
	
	public virtual void InitializeMusic(int selectedCarIndex)
	{
		if (selectedCarIndex == 1)
		{
			audio.clip = musicGameClip1;
		}
		else if (selectedCarIndex == 2)
		{
			audio.clip = musicGameClip2;
		}
		else if (selectedCarIndex == 3)
		{
			audio.clip = musicGameClip3;
		}
		else if (selectedCarIndex == 4)
		{
			audio.clip = musicGameClip4;
		}
		else
		{
			// An unknown index falls back to clip 1 and logs the value.
			audio.clip = musicGameClip1;
			Debug.Log("ERROR - Music Game car index is " + selectedCarIndex);
		}
		// The volume defaults to 0.5 when no level has been saved.
		audio.volume = PlayerPrefs.GetFloat("MusicLevel", 0.5f);
		audio.Play();
	}
}
