/*
 * Sizes and places a main menu built from legacy GUITexture and GUIText elements, all once in
 * Start and all relative to the screen size at that moment. Pixel sizes are written into each
 * element's pixelInset, while transform positions are viewport fractions from 0 to 1, so pixel
 * offsets are divided by Screen.width or Screen.height before being used as positions. The blocks
 * must run in their current order, because later blocks read pixelInset values that earlier blocks
 * have just written. Update and Main do nothing.
 */
using UnityEngine;

[System.Serializable]
public class GUI_MainMenu : MonoBehaviour
{

	/// <summary>
	/// When true, the blur overlay is stretched to the full screen; when false, it is shrunk to
	/// zero size, which hides it without disabling the object.
	/// </summary>
	public	bool RenderBlur = true;

	/// <summary>
	/// The computed width and height of this frame are the reference for the logo, Play, Shop and
	/// coin frame sizes and for the button column positions.
	/// </summary>
	public GUITexture FrameMenu;
	public GUITexture FrameMenuBlur;

	public GUITexture LogoCF;

	public GUITexture ButtonPlay;
	public GUIText ButtonPlay_Text;

	public GUITexture ButtonOptions;
	public GUIText ButtonOptions_Text;

	public GUITexture ButtonHowTo;
	public GUIText ButtonHowTo_Text;

	public GUITexture ButtonShop;
	public GUIText ButtonShop_Text;

	/// <summary>
	/// The computed height of this frame becomes the height of the Facebook, info, achievement,
	/// leaderboard and level bubble textures.
	/// </summary>
	public GUITexture FrameCoins;
	public GUIText FrameCoins_Text;

	public GUITexture FacebookButton;

	public GUITexture ButtonMenuInfo;
	public GUITexture ButtonMenuAchi;
	public GUITexture ButtonMenuLead;

	public GUITexture MainMenuPlayerBG;
	public GUIText MainMenuPlayerBG_Text;
	
	public virtual void  Start (){
		
		float frameRatio;
		Rect inset;
		Vector3 position;
		
		
		if(RenderBlur == true) { 
			
			// Only width and height are replaced; the authored x and y offsets of the blur inset
			// are kept.
			inset = FrameMenuBlur.pixelInset;
			inset.width = Screen.width;
			inset.height = Screen.height;
			FrameMenuBlur.pixelInset = inset;
			
		}
		else {
			
			inset = FrameMenuBlur.pixelInset;
			inset.width = 0;
			inset.height = 0;
			FrameMenuBlur.pixelInset = inset;
			
		}
		
		///////////////// FRAME /////////////////
		
		inset = FrameMenu.pixelInset;
		// The authored aspect ratio is read before the height is overwritten so the width can be
		// rescaled to match. Example: an authored 400x300 frame on a 1080-pixel-high screen
		// becomes 684x513.
		frameRatio = inset.width / inset.height;

		inset.height = Screen.height * 0.475f;
		
		inset.width = frameRatio * inset.height;
		// A negative y offset equal to the height makes the texture extend downward from its
		// transform position, so that position marks its top edge.
		inset.y = 0 - inset.height;
		FrameMenu.pixelInset = inset;


		///////////////// LOGO /////////////////
		
		inset = LogoCF.pixelInset;
		// The ratio is inverted here because width is the value being driven (65% of the frame
		// width) and height follows from it.
		frameRatio = inset.height / inset.width;
		
		inset.width = FrameMenu.pixelInset.width* 0.65f;
		inset.height = frameRatio * inset.width;
		inset.y = 0 - inset.height;
		LogoCF.pixelInset = inset;
		
		position = LogoCF.transform.position;
		// Only x is set, so the logo keeps its authored vertical position.
		position.x =  ((FrameMenu.pixelInset.width * 0.15f) / Screen.width) ;
		LogoCF.transform.position = position;
		
		
		///////////////// PLAY /////////////////
		
		inset = ButtonPlay.pixelInset;
		frameRatio = inset.height / inset.width;
		
		inset.width = FrameMenu.pixelInset.width* 0.475f;			
		inset.height = frameRatio * inset.width;
		inset.y = 0 - inset.height;
		ButtonPlay.pixelInset = inset;
		
		position = ButtonPlay.transform.position;
		// Puts Play's top edge 48% of the frame height below the top of the screen. Example: with
		// a screen height of 1080 and a frame height of 513, y = (1080 - 246.24) / 1080 ≈ 0.772.
		position.y = (Screen.height - (FrameMenu.pixelInset.height * 0.48f) ) / Screen.height; 
		position.x =  ((FrameMenu.pixelInset.width * 0.12f) / Screen.width) ;
		ButtonPlay.transform.position = position;
		
		//--------------------------------------
		
		position = ButtonPlay_Text.transform.position;
		// Moves the label half the button's height down and half its width right from the button's
		// top-left anchor, after converting both to viewport units.
		position.y = ButtonPlay.transform.position.y - ((ButtonPlay.pixelInset.height / Screen.height) / 2);
		position.x = ButtonPlay.transform.position.x + ((ButtonPlay.pixelInset.width / Screen.width) / 2);
		ButtonPlay_Text.transform.position = position;
		
		// The font size follows the button's pixel height; the int cast truncates the value.
		ButtonPlay_Text.fontSize = (int)(ButtonPlay.pixelInset.height * 0.6f);
		ButtonPlay_Text.material.color = Color.black;
		
		///////////////// OPTIONS /////////////////
		
		inset = ButtonOptions.pixelInset;
		// Options and HowTo copy Play's size instead of using their own aspect ratios, so all
		// three buttons match.
		inset.width = ButtonPlay.pixelInset.width;			
		inset.height = ButtonPlay.pixelInset.height;			
		inset.y = 0 - ButtonPlay.pixelInset.height;
		ButtonOptions.pixelInset = inset;
		
		position = ButtonOptions.transform.position;
		// Each following button sits 1.33 Play-heights lower. The x offsets of 0.12, 0.065 and
		// 0.01 of the frame width shift each successive button further left.
		position.y = (Screen.height - ((FrameMenu.pixelInset.height * 0.48f) + (ButtonPlay.pixelInset.height * 1.33f)))  / Screen.height; 
		position.x =  ((FrameMenu.pixelInset.width * 0.065f) / Screen.width) ;
		ButtonOptions.transform.position = position;
		
		//--------------------------------------
		
		position = ButtonOptions_Text.transform.position;
		// Play's dimensions are used here, and they equal Options' own after the copy above.
		position.y = ButtonOptions.transform.position.y - ((ButtonPlay.pixelInset.height / Screen.height) / 2);
		position.x = ButtonOptions.transform.position.x + ((ButtonPlay.pixelInset.width / Screen.width) / 2);
		ButtonOptions_Text.transform.position = position;
		
		ButtonOptions_Text.fontSize = (int)(ButtonPlay.pixelInset.height * 0.6f);
		ButtonOptions_Text.material.color = Color.black;

		
		///////////////// HOWTO /////////////////
		
		inset = ButtonHowTo.pixelInset;
		inset.width = ButtonPlay.pixelInset.width;			
		inset.height = ButtonPlay.pixelInset.height;			
		inset.y = 0 - ButtonPlay.pixelInset.height;
		ButtonHowTo.pixelInset = inset;
		
		position = ButtonHowTo.transform.position;
		position.y = (Screen.height - ((FrameMenu.pixelInset.height * 0.48f) + ((ButtonPlay.pixelInset.height * 1.33f)* 2)))  / Screen.height; 
		position.x =  ((FrameMenu.pixelInset.width * 0.01f) / Screen.width) ;
		ButtonHowTo.transform.position = position;
		
		//--------------------------------------
		
		position = ButtonHowTo_Text.transform.position;
		position.y = ButtonHowTo.transform.position.y - ((ButtonPlay.pixelInset.height / Screen.height) / 2);
		position.x = ButtonHowTo.transform.position.x + ((ButtonPlay.pixelInset.width / Screen.width) / 2);
		ButtonHowTo_Text.transform.position = position;
		
		ButtonHowTo_Text.fontSize = (int)(ButtonPlay.pixelInset.height * 0.6f);
		ButtonHowTo_Text.material.color = Color.black;
		
		///////////////// SHOP /////////////////
		
		inset = ButtonShop.pixelInset;
		frameRatio = inset.height / inset.width;
		
		// Shop is 90% of Play's width, with its height taken from its own authored ratio.
		inset.width = FrameMenu.pixelInset.width* 0.475f* 0.9f;			
		inset.height = frameRatio * inset.width;
		inset.y = 0 - inset.height;
		ButtonShop.pixelInset = inset;
		
		position = ButtonShop.transform.position;
		// Puts Shop's top edge one frame height plus 60% of Shop's own height below the top of the
		// screen.
		position.y = (Screen.height - (FrameMenu.pixelInset.height + ButtonShop.pixelInset.height * 0.6f)) / Screen.height; 
		position.x =  0 ;
		ButtonShop.transform.position = position;
		
		//--------------------------------------
		
		position = ButtonShop_Text.transform.position;
		position.y = ButtonShop.transform.position.y - ((ButtonShop.pixelInset.height / Screen.height) / 2);
		// Unlike the other labels, this one is offset by width/4.5 rather than half the width, and
		// its font uses 0.4 of the height.
		position.x = ButtonShop.transform.position.x + ((ButtonShop.pixelInset.width / Screen.width) / 4.5f);
		ButtonShop_Text.transform.position = position;
		
		ButtonShop_Text.fontSize = (int)(ButtonShop.pixelInset.height * 0.4f);
		ButtonShop_Text.material.color = Color.black;
		
		///////////////// COINS /////////////////
		
		inset = FrameCoins.pixelInset;
		frameRatio = inset.height / inset.width;
		
		inset.width = FrameMenu.pixelInset.width* 0.475f* 0.9f;			
		inset.height = frameRatio * inset.width;
		// The inset y is not negated here, so the coin frame grows upward from its anchor at the
		// bottom-left corner (0,0).
		FrameCoins.pixelInset = inset;
		
		position = FrameCoins.transform.position;
		position.y = 0 ; 
		position.x = 0 ;
		FrameCoins.transform.position = position;
		
		//--------------------------------------
		
		position = FrameCoins_Text.transform.position;
		// The label is offset upward because the frame extends up from its anchor.
		position.y = FrameCoins.transform.position.y + ((FrameCoins.pixelInset.height / Screen.height) / 2);
		position.x = FrameCoins.transform.position.x + ((FrameCoins.pixelInset.width / Screen.width) / 2.25f);
		FrameCoins_Text.transform.position = position;
		
		FrameCoins_Text.fontSize = (int)(FrameCoins.pixelInset.height * 0.6f);
		FrameCoins_Text.material.color = Color.black;
		
		///////////////// FACEBOOK BUTTON /////////////////
		
		inset = FacebookButton.pixelInset;
		frameRatio = inset.width / inset.height;
		
		// Matching the coin frame's height keeps this button level with it along the bottom edge.
		inset.height = FrameCoins.pixelInset.height;
		inset.width = frameRatio * inset.height;
		FacebookButton.pixelInset = inset;
		
		position = FacebookButton.transform.position;
		position.y = 0.005f; 
		// The button is anchored at 94% of the coin frame's width, so it slightly overlaps that
		// frame's right end.
		position.x =  ((FrameCoins.pixelInset.width * 0.94f) / Screen.width) ;
		FacebookButton.transform.position = position;

		
		///////////////// MENU INFO BUTTON /////////////////
		
		inset = ButtonMenuInfo.pixelInset;
		frameRatio = inset.width / inset.height;
		
		inset.height = FrameCoins.pixelInset.height;
		inset.width = frameRatio * inset.height;
		// A negative x offset equal to the width makes the texture extend leftward, so anchoring
		// at x = 1 pins its right edge to the screen's right edge.
		inset.x = 0 - inset.width;
		ButtonMenuInfo.pixelInset = inset;
		
		position = ButtonMenuInfo.transform.position;
		position.y = 0; 
		position.x = 1 ; 
		ButtonMenuInfo.transform.position = position;
		
		///////////////// MENU ACHIV /////////////////
		
		inset = ButtonMenuAchi.pixelInset;
		frameRatio = inset.width / inset.height;
		
		inset.height = FrameCoins.pixelInset.height;
		inset.width = frameRatio * inset.height;
		inset.x = 0 - inset.width;
		ButtonMenuAchi.pixelInset = inset;
		
		position = ButtonMenuAchi.transform.position;
		position.y = 0; 
		// Both this offset and the leaderboard's are multiples of the Info button's width, not of
		// each button's own width.
		position.x = 1 - (ButtonMenuInfo.pixelInset.width / Screen.width) ; 
		ButtonMenuAchi.transform.position = position;
		
		///////////////// MENU LEADERBOARD /////////////////
		
		inset = ButtonMenuLead.pixelInset;
		frameRatio = inset.width / inset.height;
		
		inset.height = FrameCoins.pixelInset.height;
		inset.width = frameRatio * inset.height;
		inset.x = 0 - inset.width;
		ButtonMenuLead.pixelInset = inset;
		
		position = ButtonMenuLead.transform.position;
		position.y = 0; 
		position.x = 1 - (2 *(ButtonMenuInfo.pixelInset.width / Screen.width) ); 
		ButtonMenuLead.transform.position = position;
		
		///////////////// LEVEL BUBBLE /////////////////
		
		inset = MainMenuPlayerBG.pixelInset;
		frameRatio = inset.width / inset.height;
		
		inset.height = FrameCoins.pixelInset.height;
		inset.width = frameRatio * inset.height;
		inset.y = 0 - inset.height;

		// With both offsets negative, the bubble hangs down and to the left of its anchor at the
		// top-right corner (1,1).
		inset.x = 0 - inset.width;
		MainMenuPlayerBG.pixelInset = inset;
		
		position = MainMenuPlayerBG.transform.position;
		position.y = 1; 
		position.x = 1 ;
		MainMenuPlayerBG.transform.position = position;
		
		position = MainMenuPlayerBG_Text.transform.position;
		position.y = MainMenuPlayerBG.transform.position.y - ((MainMenuPlayerBG.pixelInset.height / Screen.height) / 2);
		// The label moves left and down from that corner by roughly half the bubble's size, and
		// unlike the other labels it is coloured white.
		position.x = MainMenuPlayerBG.transform.position.x - ((MainMenuPlayerBG.pixelInset.width / Screen.width) / 2.1f);
		MainMenuPlayerBG_Text.transform.position = position;
		
		MainMenuPlayerBG_Text.fontSize = (int)(MainMenuPlayerBG.pixelInset.height * 0.6f);
		MainMenuPlayerBG_Text.material.color = Color.white;

	}

	/// <summary>
	/// No per-frame work runs here, so the layout is not recomputed if the screen size changes
	/// after Start.
	/// </summary>
	public virtual void  Update (){

	}

	/// <summary>
	/// Main has an empty body and is not called from within this class.
	/// </summary>
	public virtual void  Main (){

	}

}
