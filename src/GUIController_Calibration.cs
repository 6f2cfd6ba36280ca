using UnityEngine;
using System;

[Serializable]
public class GUIController_Calibration : MonoBehaviour
{


/// <summary>
/// Static so the bonus slots can tell every calibration controller that a tap is in progress.
/// </summary>
public static bool AnyHitTestWorking;
public GUITexture Calibrated;
//Defines the image aspect ratio (1.0-means full width and 0 means a small texture)
public Vector2 ImageScreenRate;
public bool ProtectImageRate;
public Vector2 PositionOfImage;
//Helps to adjust the rates. Incase we want to play with it you can always
//adjust it by incrementing by small amounts
public Vector2 IndexRates;

public void Start()
{
	
	AnyHitTestWorking = false;
	Calibrated.enabled = false;
	
	//Calculates the aspect ratio of the image
	float ImageRate = Calibrated.pixelInset.height/Calibrated.pixelInset.width;
	Rect inset = Calibrated.pixelInset;
	//Sets the Width of the image acording to ImageScreenRate which was adjusted by developer via Editor
	inset.width = ImageScreenRate.x * Screen.width;
	
	
	if (ProtectImageRate)
	{
		//Adjust the Size of the image according to Width and Image Aspect Ratio
		inset.height = ImageRate * inset.width;
	}
	else
	{
           //Sets the Height of the image acording to ImageScreenRate which was adjusted by developer via Editor
		inset.height = ImageScreenRate.y * Screen.height;
	}
	
	
	//Calculates the y position of the image according to IndexRates
	inset.y = inset.height * IndexRates.y;
	
	//Calculates the X position of the image according to IndexRates
	inset.x= inset.width * IndexRates.x ;
	Calibrated.pixelInset = inset;
	
	//Places the image at PositionOfImage
	Vector3 position = Calibrated.transform.position;
	position.x = PositionOfImage.x ;
	
	position.y = PositionOfImage.y ;
	Calibrated.transform.position = position;
	
}

public void DeactivateGUIWarning()
{
	
	Calibrated.enabled = false;
}

	public void Update(){

// A right-button press only counts when no bonus slot is currently being pressed.
if(!AnyHitTestWorking)
		{

	if(Input.GetMouseButton(1))
			{
	
				ControllerXCode.getInput(ControllerXCode.UnityInputTypeNeedCalibration);
				Calibrated.enabled = true;
				
				// The warning hides itself 0.75 s later; repeated presses queue more Invoke calls,
				// each hiding it again.
				Invoke("DeactivateGUIWarning",0.75f);
			}

}
	}
}
