/*
 * A menu button that plays a click sound when a press starts over it and shows the over image
 * while held inside. When released inside, it sends the method name held in OnTouchDown to the
 * GUIController_Menu object through SendMessage.
 */
using UnityEngine;
using System;
 
[Serializable]
public class GUI_ButtonHitTest : MonoBehaviour
{
	public GUIController_Menu GUIControllerScript;
	public Texture2D ImageOver;
	private Texture2D ImageNormal;
	public string OnTouchDown;
	public AudioClip clickSound;
	public  float  volumeClickSound = 0.5f;

	// Use this for initialization
	void Start () 
	{
	 ImageNormal = (Texture2D)guiTexture.texture;
	}
	
	void OnGUI () {
	 
	}
	
	void Update()
	{
		
		if (Input.GetMouseButtonDown(0))
		{
		 if ( guiTexture.HitTest (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)))
			{
				AudioSource.PlayClipAtPoint(clickSound,  ControllerXCode.currentCamera.transform.position, PlayerPrefs.GetFloat("SoundLevel",  0.5f) * volumeClickSound);
			}
		}
		
		
		if (Input.GetMouseButton (0)) 
		{
			if (guiTexture.HitTest (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)))
			{
				guiTexture.texture = ImageOver;
			
			}
			else
			guiTexture.texture = ImageNormal;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			if (guiTexture.HitTest (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)))
			{
			 guiTexture.texture = ImageNormal;
			
			 // SendMessage calls any method with exactly this name on the target's GameObject.
			 // With the default options, Unity logs an error if no component has that method.
			 GUIControllerScript.SendMessage(OnTouchDown);
			 
			 
			}
			else
			guiTexture.texture = ImageNormal;
		}
	}
}
