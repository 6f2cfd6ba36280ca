/*
 * While the left button or touch is held over this GUI texture, each frame shows the over image,
 * sets the static AnyHitTestWorking flag and calls TurnStartAircraft. On release anywhere, it
 * calls TurnEndAircraft, restores the normal image and clears the flag.
 */
using UnityEngine;
using System;

  
[Serializable]
public class GUIController_Rotate : MonoBehaviour
{
	public GameLogic scriptGameLogic;
	public Texture2D ImageOver;
	private Texture2D ImageNormal;
	

	// Use this for initialization
	void Start () {
		ImageNormal = (Texture2D)guiTexture.texture;
	}
	
	void OnGUI () {
	 
	}
	
	void Update()
	{
		if (Input.GetMouseButton (0)) 
		{
			if (guiTexture.HitTest (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0)))
			{
				guiTexture.texture = ImageOver;
				GUIController_Calibration.AnyHitTestWorking = true;
				scriptGameLogic.TurnStartAircraft();
			}
			else
			guiTexture.texture = ImageNormal;
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			scriptGameLogic.TurnEndAircraft();
			guiTexture.texture = ImageNormal;
			GUIController_Calibration.AnyHitTestWorking = false;
		}
	}
}
