/*
 * An in-game button that works like the menu button but sends its OnTouchDown method name to
 * GUIController_Game. While it is pressed over the button, it sets the static
 * GUIController_Calibration.AnyHitTestWorking flag and clears it on any release.
 */
using UnityEngine;
using System;

  
[Serializable]
public class GUI_ButtonHitTestInGame : MonoBehaviour
{
	public GUIController_Game GUIControllerScript;
	public Texture2D ImageOver;
	private Texture2D ImageNormal;
	public string OnTouchDown;
	
	public AudioClip clickSound;
	public  float  volumeClickSound = 0.5f;

	// Use this for initialization
	void Start () {
		ImageNormal = (Texture2D)guiTexture.texture;
	}
	
	
	
	void Update()
	{
		if (Input.GetMouseButton (0)) 
		{
			if (guiTexture.HitTest (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)))
			{
				guiTexture.texture = ImageOver;
				GUIController_Calibration.AnyHitTestWorking = true;
				
				// This check sits inside the held-and-over test, so the sound plays only on the
				// frame a press begins over the button.
				if (Input.GetMouseButtonDown(0))
				{
				AudioSource.PlayClipAtPoint(clickSound,  ControllerXCode.currentCamera.transform.position,  PlayerPrefs.GetFloat("SoundLevel",  0.5f) * volumeClickSound);
				}
				
			}
			else
			guiTexture.texture = ImageNormal;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			if (guiTexture.HitTest (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)))
			{
			guiTexture.texture = ImageNormal;
			GUIController_Calibration.AnyHitTestWorking = false;
			GUIControllerScript.SendMessage(OnTouchDown);
			 
			}
			else
			{
			guiTexture.texture = ImageNormal;
			// The flag is cleared even when the release happens outside the button, so dragging
			// off does not leave it set.
			GUIController_Calibration.AnyHitTestWorking = false;
			}
		}
	}
}
