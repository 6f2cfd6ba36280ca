/*
 * Shows and hides a purchase confirmation pop-up and passes the player's answer to one of four
 * aircraft purchase controllers. The pop-up is a text image, OK and Cancel buttons, and an
 * optional full-screen blur frame. Start hides all of them, stretches the blur to the screen and
 * sizes and places the rest. WakeUp and Sleep then toggle the same set. The static AircraftNo is
 * set before WakeUp, and it decides which controller Approve or Cancel calls back.
 */
using UnityEngine;
using System;

  
[Serializable]
public class GUIController_PopUp : MonoBehaviour
{
	public GUI_AircraftSmHitController ASMControllerScript1;
	public GUI_AircraftSmHitController ASMControllerScript2;
	public GUI_AircraftSmHitController ASMControllerScript3;
	public GUI_AircraftSmHitController ASMControllerScript4;
	public GUITexture TextLayer;
	public GUITexture ButtonCancel;
	public GUITexture ButtonOk;
	public Vector2 ImageScreenRate;
	public bool ProtectImageRate;
	public Vector2 PositionOfImage;
	public GUITexture FrameMenuBlur;
	public bool RenderBlur;
	/// <summary>
	/// Static, so it is shared by every pop-up instance.
	/// GUI_AircraftSmHitController.PurchaseAircraft writes it. Any value other than 1 to 4,
	/// including the default 0, makes Approve and Cancel do nothing.
	/// </summary>
	public static int AircraftNo = 0;
	
	// Use this for initialization
	void Start () 
	{ 
         
		GUI_ButtonHitTestPopUp SubScript;
		FrameMenuBlur.enabled = false;
		// Setting the inset to the screen size in pixels makes the blur frame cover the whole
		// screen.
		Rect blurInset = FrameMenuBlur.pixelInset;
		blurInset.width = Screen.width;
		blurInset.height = Screen.height;
		FrameMenuBlur.pixelInset = blurInset;
		TextLayer.enabled = false;
		ButtonCancel.enabled = false;
		// Each button's GUI_ButtonHitTestPopUp component is disabled along with the texture, so
		// its Update stops running while the pop-up is hidden.
		SubScript = (GUI_ButtonHitTestPopUp) ButtonCancel.GetComponent(typeof(GUI_ButtonHitTestPopUp));
		SubScript.enabled = false;
		ButtonOk.enabled = false;
		SubScript = (GUI_ButtonHitTestPopUp)  ButtonOk.GetComponent(typeof(GUI_ButtonHitTestPopUp));
		SubScript.enabled = false; 
		PlaceGUIElements();
	}
	
	/// <summary>
	/// Each height is ImageScreenRate.y times the screen height times a fixed fraction: 0.78 for
	/// the text and 0.195 for the buttons. Width either keeps the texture's current aspect ratio or
	/// uses ImageScreenRate.x with the same fraction. For example, a 1024x768 screen with
	/// ImageScreenRate.y of 0.5 gives a text height of 299.52, and a 400x200 inset with
	/// ProtectImageRate set gives a width of 599.04.
	/// </summary>
	public void PlaceGUIElements () {
		
		// The aspect ratio has to be read before the height is overwritten below, because it comes
		// from the current inset. A zero inset height would make it infinite or NaN.
		float ScreenRate_x = TextLayer.pixelInset.width/TextLayer.pixelInset.height;		
		Rect inset = TextLayer.pixelInset;
		inset.height = ImageScreenRate.y * Screen.height * 0.78f;
		if (ProtectImageRate)
		{
			inset.width = ScreenRate_x * inset.height;	
		}else
		{
			inset.width = ImageScreenRate.x * Screen.width * 0.78f;	
		}
		TextLayer.pixelInset = inset;
		
		ScreenRate_x = ButtonOk.pixelInset.width/ButtonOk.pixelInset.height;			
		inset = ButtonOk.pixelInset;
		inset.height = ImageScreenRate.y * Screen.height * 0.195f;
		if (ProtectImageRate)
		{
			inset.width = ScreenRate_x * inset.height;	
		}else
		{
			inset.width = ImageScreenRate.x * Screen.width * 0.195f;	
		}
		ButtonOk.pixelInset = inset;
		
		ScreenRate_x = ButtonCancel.pixelInset.width/ButtonCancel.pixelInset.height;		
		inset = ButtonCancel.pixelInset;
		inset.height = ImageScreenRate.y * Screen.height * 0.195f;
		if (ProtectImageRate)
		{
			inset.width = ScreenRate_x * inset.height;	
		}else
		{
			inset.width = ImageScreenRate.x * Screen.width * 0.195f;	
		}
		ButtonCancel.pixelInset = inset;
		
		Vector3 position = ButtonOk.transform.position;
		position.x = PositionOfImage.x;		
		position.y = PositionOfImage.y;
		ButtonOk.transform.position = position;
		
		position = ButtonCancel.transform.position;
		// Pixel widths are divided by Screen.width to turn them into the 0..1 screen units of
		// transform.position. For example, a 200 px OK button on a 1024 px screen moves Cancel
		// right by 200*0.93/1024 ≈ 0.18, so it sits just inside OK's right edge.
		position.x = ButtonOk.transform.position.x + (ButtonOk.pixelInset.width * 0.93f /Screen.width);
		position.y = ButtonOk.transform.position.y;
		ButtonCancel.transform.position = position;
		
		position = TextLayer.transform.position;
		// The text starts 7% of its own width left of OK. It is raised by OK's height plus a gap
		// of 2.5% of ImageScreenRate.y times the screen height, all converted to 0..1 screen
		// units.
		position.x = ButtonOk.transform.position.x - (TextLayer.pixelInset.width * 0.07f /Screen.width);
		position.y = ButtonOk.transform.position.y + ((ButtonOk.pixelInset.height + ImageScreenRate.y * 0.025f * Screen.height)/Screen.height);
		TextLayer.transform.position = position;
 
	}
	
	/// <summary>
	/// Hides the same elements as Start does but leaves their sizes and positions alone.
	/// </summary>
	public void Sleep()
	{
		GUI_ButtonHitTestPopUp SubScript;
		FrameMenuBlur.enabled = false;
		TextLayer.enabled = false;
		ButtonCancel.enabled = false;
		SubScript = (GUI_ButtonHitTestPopUp) ButtonCancel.GetComponent(typeof(GUI_ButtonHitTestPopUp));
		SubScript.enabled = false;
		ButtonOk.enabled = false;
		SubScript = (GUI_ButtonHitTestPopUp)  ButtonOk.GetComponent(typeof(GUI_ButtonHitTestPopUp));
		SubScript.enabled = false; 
	
	}
	
	public void WakeUp()
	{
		 
		GUI_ButtonHitTestPopUp SubScript;
		// The blur is shown only when RenderBlur is set. Otherwise it is forced off in case it was
		// left on.
		if (RenderBlur)
		FrameMenuBlur.enabled = true;
		else
		FrameMenuBlur.enabled = false;
		TextLayer.enabled = true;
		ButtonCancel.enabled = true ;
		SubScript = (GUI_ButtonHitTestPopUp) ButtonCancel.GetComponent(typeof(GUI_ButtonHitTestPopUp));
		SubScript.enabled = true; 
		ButtonOk.enabled = true ;
		SubScript =(GUI_ButtonHitTestPopUp)  ButtonOk.GetComponent(typeof(GUI_ButtonHitTestPopUp));
		SubScript.enabled = true ;
	 
	}
	
	/// <summary>
	/// Chooses a controller by the static AircraftNo that the aircraft button set before WakeUp.
	/// That controller deducts the coins and hides this pop-up.
	/// </summary>
	public void Approve()
	{
		 
		switch (AircraftNo)
		{
			case 1:
				ASMControllerScript1.PurchaseApproved();
				break; 
			case 2:
				ASMControllerScript2.PurchaseApproved();
				break;
			case 3:
				ASMControllerScript3.PurchaseApproved();
				break;
			case 4:
				ASMControllerScript4.PurchaseApproved();
				break; 
		}
	 
	}
	
	/// <summary>
	/// Uses the same dispatch as Approve, but the chosen controller only hides the pop-up and wakes
	/// the selection menu.
	/// </summary>
	public void Cancel()
	{
		switch (AircraftNo)
		{
			case 1:
				ASMControllerScript1.PurchaseCanceled();
				break; 
			case 2:
				ASMControllerScript2.PurchaseCanceled();
				break;
			case 3:
				ASMControllerScript3.PurchaseCanceled();
				break;
			case 4:
				ASMControllerScript4.PurchaseCanceled();
				break; 
		}
	 
	}

}
