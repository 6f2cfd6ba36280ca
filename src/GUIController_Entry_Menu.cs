using UnityEngine;
using System;

[Serializable]
public class GUIController_Entry_Menu : MonoBehaviour
{

public GUITexture GTexture;
public GUITexture GTextureBG;
public void Start()
{
	
	float  imageAspectRatio;
	float  imageHeightToWidthRatio;
	
	Rect backgroundInset = GTextureBG.pixelInset;
	//Fit the background image height to the device screen height
	backgroundInset.height = Screen.height;
	
	//Fit the background image width to the device screen width
	backgroundInset.width = Screen.width;
	GTextureBG.pixelInset = backgroundInset;
	
	//Make sure the background is displayed straight
	Vector3 backgroundPosition = GTextureBG.transform.position;
	backgroundPosition.x = 0;
	GTextureBG.transform.position = backgroundPosition;
	backgroundPosition.y = 0;
	GTextureBG.transform.position = backgroundPosition;
	
	
	//A quantity to be used in calculations below
	imageAspectRatio = GTexture.pixelInset.width / GTexture.pixelInset.height;
	imageHeightToWidthRatio = GTexture.pixelInset.height / GTexture.pixelInset.width;
	
	Rect inset = GTexture.pixelInset;
	//Make the object full height
	inset.height = Screen.height;
	
	//Based on the full height, determine width to maintain aspect ratio
	inset.width = imageAspectRatio * inset.height;
	
	//Check if the object exceeds the width of the screen
	if(inset.width > Screen.width)
	{
		//if so, make it full width and give it a height which will maintain the aspect ratio
		
		inset.width = Screen.width;
		inset.height = imageHeightToWidthRatio * inset.width;
		
	}
	
	//Center the object
	inset.x = 0 - inset.width / 2;
	inset.y = 0 - inset.height / 2;
	GTexture.pixelInset = inset;
	
	Vector3 position = GTexture.transform.position;
	position.x = 0.5f ;
	GTexture.transform.position = position;
	position.y = 0.5f ;
	GTexture.transform.position = position;
// The menu level is loaded straight from Start, right after the splash has been laid out.
Application.LoadLevel("MainMenu01");
}
}
