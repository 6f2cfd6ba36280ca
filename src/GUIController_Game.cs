/*
 * Drives the in-game overlay built from legacy GUITexture and GUIText elements. It has a playing
 * view (coin icon and count, pause button, rotation panel, distance bar) and three modal views for
 * paused, game over and won. Start reads the coin count, hides everything, sizes and places every
 * element once from the current screen size, and then shows the playing view if RenderGUI is set.
 * Each Render method hides all elements and enables one view, guarded by four flags that
 * DisableAllGUIElements clears together, so at most one flag is true after any Render call.
 * Pausing and ending write GameLogic.coinCounter to PlayerPrefs, and OnGUI keeps the count text
 * and the distance bar width in step with shared values.
 */
using UnityEngine;


/// <summary>
/// Every public reference below must be assigned, since no method checks any of them for null
/// before using it.
/// </summary>
[System.Serializable]
public class GUIController_Game : MonoBehaviour
{
		/// <summary>
		/// The calibration controller is on only while the playing view is shown; Start and every
		/// modal view turn it off.
		/// </summary>
		public GUIController_Calibration CalibrationController;
		public GUIController_Entry_Game GameEntryController;	
		/// <summary>
		/// Decides only whether Start shows the playing view; when false, every element stays
		/// hidden and calibration stays off until a Render method is called.
		/// </summary>
		public bool RenderGUI;
		
		/// <summary>
		/// Decides whether the full-screen FrameMenuBlur texture appears behind the three modal
		/// views.
		/// </summary>
		public bool RenderBlur;
		
		public GUITexture FrameMenuBlur;
		public GUITexture Coin;
		public GUIText CoinCounter;
		/// <summary>
		/// Pause, Resume, Restart, RestartGO, Exit and ExitGO each need a GUI_ButtonHitTestInGame
		/// component, because the show and hide code casts GetComponent with "as" and sets enabled
		/// on the result without a null check.
		/// </summary>
		public GUITexture Pause;
		
		public GUITexture PausedTitle;
		public GUITexture GameOverTitle;
		public GUITexture YouWonTitle;
		/// <summary>
		/// Resume, Restart and Exit belong to the paused view; RestartGO and ExitGO are the
		/// separate restart and exit buttons shared by the game over and won views.
		/// </summary>
		public GUITexture Resume;
		public GUITexture Restart;
		public GUITexture RestartGO;
		public GUITexture Exit;
		public GUITexture ExitGO;
		/// <summary>
		/// Rotation needs a GUIController_Rotate component on the same object, which is switched on
		/// and off together with the texture.
		/// </summary>
		public GUITexture Rotation;
		/// <summary>
		/// DistanceBarEmpty spans the screen width at the bottom; DistanceBarFull sits over it, and
		/// OnGUI rewrites its width.
		/// </summary>
		public GUITexture DistanceBarEmpty;
		public GUITexture DistanceBarFull;
		

		/// <summary>
		/// These flags record which view was last rendered. Each Render method skips all work while
		/// its own flag is true, so repeated calls neither redo the work nor reset the view until
		/// DisableAllGUIElements runs, directly or through another Render call.
		/// </summary>
		private bool areGameGUIElementsEnabled = false;
		private bool arePausedGUIElementsEnabled = false;
		private bool areGameOverGUIElementsEnabled = false;
		private bool areYouWonGUIElementsEnabled = false;
		
		/// <summary>
		/// Only a copy of GameLogic.coinCounter, used to build the counter text.
		/// </summary>
		private int EarnedCoin;
		
		
		//
		//  Initialization
		
		public virtual void Start()
		{
			// Play uses a sleep timeout of 0; the paused and end views set 15, and returning to
			// the playing view sets 0 again.
			Screen.sleepTimeout = 0;
			// Shows the current count at once, so the text is right before OnGUI first runs.
			EarnedCoin = GameLogic.coinCounter;
			CoinCounter.text = EarnedCoin.ToString();
			
			// this could be done in editor
			CalibrationController.enabled = false;

			// Hiding every element before layout means that only the views chosen later become
			// visible, including when RenderGUI is false.
			DisableAllGUIElements();
		
			// resize all the GUiTextures
			PlaceAllGUIElements();
		
			// RenderGameGUIElements turns the calibration controller back on after it was disabled
			// above.
			if (RenderGUI) RenderGameGUIElements();
		}
		
		//
		//  Disabling and Enabling GUI
		
		public virtual void DisableAllGUIElements()
		{
			// Hides every element, including the blur and all three titles. It also disables each
			// button's hit test component and the rotation panel so hidden items stop taking
			// input, then clears all four view flags, which is what lets a Render method run
			// again.
			GUI_ButtonHitTestInGame buttonHitTest = null;
			GUIController_Rotate rotationControlPanel = null;
			
			FrameMenuBlur.enabled = false;
			
			CoinCounter.enabled = false;
			Coin.enabled = false;
			
			Pause.enabled = false;
			// If the component is missing, GetComponent gives null here, and the next line then
			// throws a NullReferenceException that stops the rest of the hiding.
			buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			PausedTitle.enabled = false;
			GameOverTitle.enabled = false;
			YouWonTitle.enabled = false;
			
			Resume.enabled = false;
			buttonHitTest = Resume.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			RestartGO.enabled = false;
			buttonHitTest = RestartGO.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			Restart.enabled = false;
			buttonHitTest = Restart.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
		
			Exit.enabled = false;
			buttonHitTest = Exit.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			ExitGO.enabled = false;
			buttonHitTest = ExitGO.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			Rotation.enabled = false;
			rotationControlPanel = Rotation.GetComponent(typeof(GUIController_Rotate)) as GUIController_Rotate;
			rotationControlPanel.enabled = false;
			
			DistanceBarEmpty.enabled = false;
			DistanceBarFull.enabled = false;
			
			
			// Clearing all flags together keeps at most one view marked active once a Render
			// method sets its own flag afterwards.
			areGameGUIElementsEnabled = false;
			arePausedGUIElementsEnabled = false;
			areGameOverGUIElementsEnabled = false;
			areYouWonGUIElementsEnabled = false;
		}
		
		/// <summary>
		/// Turns on the playing view only, touching no flag or other element. The modal Render
		/// methods call it after their own Enable so the coin count, rotation panel and distance
		/// bar stay visible behind the menu. Because it re-enables Pause, those callers hide Pause
		/// again afterwards.
		/// </summary>
		public virtual void EnableGameGUIElements()
		{
			GUI_ButtonHitTestInGame buttonHitTest = null;
			GUIController_Rotate rotationControlPanel = null;
			
			Coin.enabled = true;
			CoinCounter.enabled = true;
					
			Pause.enabled = true;
			buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
			
			Rotation.enabled = true;
			rotationControlPanel = Rotation.GetComponent(typeof(GUIController_Rotate)) as GUIController_Rotate;
			rotationControlPanel.enabled = true;			

			DistanceBarEmpty.enabled = true;
			DistanceBarFull.enabled = true;
		}
		
		/// <summary>
		/// Shows the paused menu on top of whatever is visible: the blur according to RenderBlur,
		/// the title, and Resume, Restart and Exit with working hit tests. It also hides the Pause
		/// button so it cannot be pressed while paused.
		/// </summary>
		public virtual void EnablePausedGameGUIElements()
		{
			GUI_ButtonHitTestInGame buttonHitTest = null;
		
			// Setting enabled in both branches makes the blur follow RenderBlur even if an earlier
			// view left it on.
			if(RenderBlur) FrameMenuBlur.enabled = true; else FrameMenuBlur.enabled = false;	// we might not want to render blur	
			
			Pause.enabled = false;
			buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			PausedTitle.enabled = true;
			
			Resume.enabled = true;
			buttonHitTest = Resume.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
			
			Restart.enabled = true;
			buttonHitTest = Restart.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
					
			Exit.enabled = true;
			buttonHitTest = Exit.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
		}
		
		/// <summary>
		/// Same pattern as the paused menu, but with the game over title and the RestartGO and
		/// ExitGO buttons.
		/// </summary>
		public virtual void EnableGameOverGUIElements()
		{
			GUI_ButtonHitTestInGame buttonHitTest = null;
		
			if(RenderBlur) FrameMenuBlur.enabled = true; else FrameMenuBlur.enabled = false; 	// we might not want to render blur	
			
			Pause.enabled = false;
			buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			GameOverTitle.enabled = true;
		
			RestartGO.enabled = true;
			buttonHitTest = RestartGO.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
		
			ExitGO.enabled = true;
			buttonHitTest = ExitGO.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
		}
		
		/// <summary>
		/// Identical to EnableGameOverGUIElements except that YouWonTitle is shown; both views
		/// share RestartGO and ExitGO, which sit below the same title position.
		/// </summary>
		public virtual void EnableYouWonGUIElements()
		{
			GUI_ButtonHitTestInGame buttonHitTest = null;
		
			if(RenderBlur) FrameMenuBlur.enabled = true; else FrameMenuBlur.enabled = false;	 
			
			Pause.enabled = false;
			buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = false;
			
			YouWonTitle.enabled = true;
		
			RestartGO.enabled = true;
			buttonHitTest = RestartGO.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
		
			ExitGO.enabled = true;
			buttonHitTest = ExitGO.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
			buttonHitTest.enabled = true;
		}
		
		//
		//  Positioning of GUI
		
		public virtual void PlaceAllGUIElements()
		{
			// proportion
			// texture height / texture width -- of any distance
			float p;
			
			// height relation compared to Paused
			float height_resume_ratio = Resume.pixelInset.height / PausedTitle.pixelInset.height;
			// These ratios are read from the editor insets before any element is resized below, so
			// each button keeps its editor size relative to the element it is scaled from;
			// computing them later would read already resized heights. Example: PausedTitle 90
			// high and Resume 60 high in the editor give height_resume_ratio 0.667.
			float height_gameover_ratio = Restart.pixelInset.height / Resume.pixelInset.height; 
			float height_youwon_ratio = Exit.pixelInset.height / Resume.pixelInset.height; 
			
			// Frame Menu Blur from left top corner
			int screenw = Screen.width;
			// Rect and Vector3 are value types returned by properties, so each pixelInset or
			// position is copied, changed and assigned back; assigning a field of the property
			// directly would not compile. The blur inset becomes the full screen in pixels, and
			// its position is set to viewport (0, 0).
			Rect FrameMenuBlurInset = FrameMenuBlur.pixelInset;
			FrameMenuBlurInset.width = screenw;
			FrameMenuBlur.pixelInset = FrameMenuBlurInset;
			
			int screenh = Screen.height;
			Rect FrameMenuBlurInset2 = FrameMenuBlur.pixelInset;
			FrameMenuBlurInset2.height = screenh;
			FrameMenuBlur.pixelInset = FrameMenuBlurInset2;
			
			int x = 0;
			Vector3 FrameMenuBlurPosition = FrameMenuBlur.transform.position;
			FrameMenuBlurPosition.x = x; 
			FrameMenuBlur.transform.position = FrameMenuBlurPosition;
			int y = 0;
			Vector3 FrameMenuBlurPosition2 = FrameMenuBlur.transform.position;
			FrameMenuBlurPosition2.y = y; 
			FrameMenuBlur.transform.position = FrameMenuBlurPosition2;
			
			
			// Pause Settings from left down corner
			p = Pause.pixelInset.width / Pause.pixelInset.height;
			// p is the width-to-height ratio of the editor inset. The height becomes 7% of screen
			// height and the width p times that, so the aspect ratio is kept. Example: a 100 by 50
			// inset on a 1000 pixel high screen becomes 140 by 70. A zero editor height makes p
			// infinite or NaN.
			Rect PauseInset = Pause.pixelInset;
			PauseInset.height = Screen.height * 0.07f;
			Pause.pixelInset = PauseInset;
			
			Rect PauseInset2 = Pause.pixelInset;
			PauseInset2.width = p * Pause.pixelInset.height;
			Pause.pixelInset = PauseInset2;
			
			Rect PauseInset3 = Pause.pixelInset;
			// A y offset of minus the height hangs the texture below its position, so the position
			// marks its top edge; the x offset of minus half the width centres it on that
			// position. Example: 140 by 70 gives offsets of -70 and -70.
			PauseInset3.y = 0 - Pause.pixelInset.height;
			Pause.pixelInset = PauseInset3;
			
			Rect PauseInset4 = Pause.pixelInset;
			PauseInset4.x = 0 - Pause.pixelInset.width/2;
			Pause.pixelInset = PauseInset4;
			
			// Positions are in viewport units from 0 to 1, so these values put the button's top
			// centre near the top right corner at any resolution.
			float pauseX = 0.973f;
			Vector3 PausePosition = Pause.transform.position;
			PausePosition.x = pauseX;
			Pause.transform.position = PausePosition; 
			
			float pauseY = 0.995f;
			Vector3 PausePosition2 = Pause.transform.position;
			PausePosition2.y = pauseY;
			Pause.transform.position = PausePosition2; 
			
			
			
			// Coin
			p = Coin.pixelInset.width / Coin.pixelInset.height;
			// Coin's x offset is left as set in the editor; only its height, width and y offset
			// change, so its top edge hangs from y 0.985.
			Rect CoinInset = Coin.pixelInset;
			CoinInset.height = Screen.height * 0.06f;
			Coin.pixelInset = CoinInset;
			
			Rect CoinInset2 = Coin.pixelInset;
			CoinInset2.width = p * Coin.pixelInset.height;
			Coin.pixelInset = CoinInset2;
			
			Rect CoinInset3 = Coin.pixelInset;
			CoinInset3.y = 0 - Coin.pixelInset.height;
			Coin.pixelInset = CoinInset3;
			
			float coinX = 0.588f;
			Vector3 CoinPosition = Coin.transform.position;
			CoinPosition.x = coinX;
			Coin.transform.position = CoinPosition; 
			
			float coinY = 0.985f;
			Vector3 CoinPosition2 = Coin.transform.position;
			CoinPosition2.y = coinY;
			Coin.transform.position = CoinPosition2; 
			
			// Dividing pixel sizes by the screen size converts them to viewport units. The counter
			// text starts 1.1 coin widths to the right of the coin position and half a coin height
			// below its top. Example: a screen 1000 high and a coin 60 high give y = 0.985 - 0.03
			// = 0.955.
			float coinCounterX = Coin.transform.position.x + (Coin.pixelInset.width * 1.1f / Screen.width);
			Vector3 CoinCounterPosition = CoinCounter.transform.position;
			CoinCounterPosition.x = coinCounterX;
			CoinCounter.transform.position = CoinCounterPosition; 
					
			float coinCounterY = Coin.transform.position.y - (Coin.pixelInset.height * 0.5f / Screen.height);
			Vector3 CoinCounterPosition2 = CoinCounter.transform.position;
			CoinCounterPosition2.y = coinCounterY;
			CoinCounter.transform.position = CoinCounterPosition2; 
			
			// The counter text is tinted through its material.
			CoinCounter.material.color = Color.yellow;			
			
			// Rotation from left down corner
			p = Rotation.pixelInset.width / Rotation.pixelInset.height;
			// Rotation keeps its editor x and y offsets. It is resized to 20% of screen height
			// with its aspect ratio kept and placed near the bottom left at viewport (0.03, 0.08).
			Rect RotationInset = Rotation.pixelInset;
			RotationInset.height = Screen.height * 0.2f;
			Rotation.pixelInset = RotationInset;
			
			Rect RotationInset2 = Rotation.pixelInset;
			RotationInset2.width = p * Rotation.pixelInset.height;
			Rotation.pixelInset = RotationInset2;
			
			float RotationX = 0.03f;
			Vector3 RotationPosition = Rotation.transform.position;
			RotationPosition.x = RotationX;
			Rotation.transform.position = RotationPosition; 
			
			float RotationY = 0.08f;
			Vector3 RotationPosition2 = Rotation.transform.position;
			RotationPosition2.y = RotationY;
			Rotation.transform.position = RotationPosition2; 
			
			
			// Paused title placement from left top corner + position
			p = PausedTitle.pixelInset.width / PausedTitle.pixelInset.height;
			// The three titles share this recipe: 9% of screen height, aspect ratio kept, top
			// centre placed at viewport (0.5, 0.7).
			Rect PausedTitleInset = PausedTitle.pixelInset;
			PausedTitleInset.height = Screen.height * 0.09f;
			PausedTitle.pixelInset = PausedTitleInset;
			
			Rect PausedTitleInset2 = PausedTitle.pixelInset;
			PausedTitleInset2.width = p * PausedTitle.pixelInset.height;
			PausedTitle.pixelInset = PausedTitleInset2;
			
			Rect PausedTitleInset3 = PausedTitle.pixelInset;
			PausedTitleInset3.y = 0 - PausedTitle.pixelInset.height;
			PausedTitle.pixelInset = PausedTitleInset3;
			
			Rect PausedTitleInset4 = PausedTitle.pixelInset;
			PausedTitleInset4.x = 0 - PausedTitle.pixelInset.width/2;
			PausedTitle.pixelInset = PausedTitleInset4;
			
			float PausedTitleX = 0.5f;
			Vector3 PausedTitlePosition = PausedTitle.transform.position;
			PausedTitlePosition.x = PausedTitleX;
			PausedTitle.transform.position = PausedTitlePosition; 
			
			float PausedTitleY = 0.7f;
			Vector3 PausedTitlePosition2 = PausedTitle.transform.position;
			PausedTitlePosition2.y = PausedTitleY;
			PausedTitle.transform.position = PausedTitlePosition2; 
			
			
			// Resume placement: from left top corner + position
			p = Resume.pixelInset.width / Resume.pixelInset.height;
			
			// Resume's height is height_resume_ratio times the resized title height, so it scales
			// with the screen like the title. Example: a ratio of 0.667 and a 90 pixel title give
			// 60 pixels.
			float newHeight1_resume = height_resume_ratio * PausedTitle.pixelInset.height;
			Rect ResumeInset = Resume.pixelInset;
			ResumeInset.height = newHeight1_resume;
			Resume.pixelInset = ResumeInset;
			Rect ResumeInset2 = Resume.pixelInset;
			ResumeInset2.width = p * Resume.pixelInset.height;
			Resume.pixelInset = ResumeInset2;
			
			Rect ResumeInset3 = Resume.pixelInset;
			ResumeInset3.y = 0 - Resume.pixelInset.height;
			Resume.pixelInset = ResumeInset3;
			
			Rect ResumeInset4 = Resume.pixelInset;
			ResumeInset4.x = 0 - Resume.pixelInset.width/2;
			Resume.pixelInset = ResumeInset4;
			
			float ResumeX = 0.52f;
			Vector3 ResumePosition = Resume.transform.position;
			ResumePosition.x = ResumeX;
			Resume.transform.position = ResumePosition; 
			
			// Each menu item's top is placed at the bottom of the element above it: the title
			// height in pixels over the screen height is subtracted from the title's top. Example:
			// 0.7 - 90/1000 = 0.61. Each y reads the previous element's final position and inset,
			// so the blocks must stay in the order PausedTitle, Resume, Restart, Exit.
			float ResumeY = PausedTitle.transform.position.y - (PausedTitle.pixelInset.height /Screen.height);
			Vector3 ResumePosition2 = Resume.transform.position;
			ResumePosition2.y = ResumeY;
			Resume.transform.position = ResumePosition2; 
			
			
			// Restart placement: from left top corner + position
			p = Restart.pixelInset.width / Restart.pixelInset.height;
			
			// height_gameover_ratio was taken from the editor heights of Restart and Resume, and
			// it is applied here to Resume's new height.
			float newHeight2_restart = height_gameover_ratio * Resume.pixelInset.height;
			Rect RestartInset = Restart.pixelInset;
			RestartInset.height = newHeight2_restart;
			Restart.pixelInset = RestartInset;
			Rect RestartInset2 = Restart.pixelInset;
			RestartInset2.width = p * Restart.pixelInset.height;
			Restart.pixelInset = RestartInset2;
			
			Rect RestartInset3 = Restart.pixelInset;
			RestartInset3.y = 0 - Restart.pixelInset.height;
			Restart.pixelInset = RestartInset3;
			
			Rect RestartInset4 = Restart.pixelInset;
			RestartInset4.x = 0 - Restart.pixelInset.width/2;
			Restart.pixelInset = RestartInset4;
			
			float RestartX = 0.49f;
			Vector3 RestartPosition = Restart.transform.position;
			RestartPosition.x = RestartX;
			Restart.transform.position = RestartPosition; 
			
			float RestartY = Resume.transform.position.y - (Resume.pixelInset.height /Screen.height);
			Vector3 RestartPosition2 = Restart.transform.position;
			RestartPosition2.y = RestartY;
			Restart.transform.position = RestartPosition2; 
			
			// Exit placement: from left top corner + position
			p = Exit.pixelInset.width / Exit.pixelInset.height;
			
			// Exit likewise scales from Resume's new height, using height_youwon_ratio.
			float newHeight3_exit = height_youwon_ratio * Resume.pixelInset.height;
			Rect ExitInset = Exit.pixelInset;
			ExitInset.height = newHeight3_exit;
			Exit.pixelInset = ExitInset;
			Rect ExitInset2 = Exit.pixelInset;
			ExitInset2.width = p * Exit.pixelInset.height;
			Exit.pixelInset = ExitInset2;
			
			Rect ExitInset3 = Exit.pixelInset;
			ExitInset3.y = 0 - Exit.pixelInset.height;
			Exit.pixelInset = ExitInset3;
			
			Rect ExitInset4 = Exit.pixelInset;
			ExitInset4.x = 0 - Exit.pixelInset.width/2;
			Exit.pixelInset = ExitInset4;
			
			// substracting pixelinset.width/2 means that it is placed in a pivot point
			float ExitX = 0.4715f;
			Vector3 ExitPosition = Exit.transform.position;
			ExitPosition.x = ExitX;
			Exit.transform.position = ExitPosition; 
			
			// Exit hangs directly below Restart, closing the paused menu stack.
			float ExitY = Restart.transform.position.y - (Restart.pixelInset.height /Screen.height);
			Vector3 ExitPosition2 = Exit.transform.position;
			ExitPosition2.y = ExitY;
			Exit.transform.position = ExitPosition2; 
			
			
			// YouWon title placement from left top corner + position
			p = YouWonTitle.pixelInset.width / YouWonTitle.pixelInset.height;
			Rect YouWonInset = YouWonTitle.pixelInset;
			YouWonInset.height = Screen.height * 0.09f;
			YouWonTitle.pixelInset = YouWonInset;
			
			Rect YouWonInset2 = YouWonTitle.pixelInset;
			YouWonInset2.width = p * YouWonTitle.pixelInset.height;
			YouWonTitle.pixelInset = YouWonInset2;
			
			Rect YouWonInset3 = YouWonTitle.pixelInset;
			YouWonInset3.y = 0 - YouWonTitle.pixelInset.height;
			YouWonTitle.pixelInset = YouWonInset3;
			
			Rect YouWonInset4 = YouWonTitle.pixelInset;
			YouWonInset4.x = 0 - YouWonTitle.pixelInset.width/2;
			YouWonTitle.pixelInset = YouWonInset4;
			
			float YouWonTitleX = 0.5f;
			Vector3 YouWonTitlePosition = YouWonTitle.transform.position;
			YouWonTitlePosition.x = YouWonTitleX;
			YouWonTitle.transform.position = YouWonTitlePosition; 
			
			float YouWonTitleY = 0.7f;
			Vector3 YouWonTitlePosition2 = YouWonTitle.transform.position;
			YouWonTitlePosition2.y = YouWonTitleY;
			YouWonTitle.transform.position = YouWonTitlePosition2; 
			
			
			
			// GameOverTitle right top corner + position
			p = GameOverTitle.pixelInset.width / GameOverTitle.pixelInset.height;
			Rect GameOverInset = GameOverTitle.pixelInset;
			GameOverInset.height = Screen.height * 0.09f;
			GameOverTitle.pixelInset = GameOverInset;
			
			Rect GameOverInset2 = GameOverTitle.pixelInset;
			GameOverInset2.width = p * GameOverTitle.pixelInset.height;
			GameOverTitle.pixelInset = GameOverInset2;
			
			Rect GameOverInset3 = GameOverTitle.pixelInset;
			GameOverInset3.y = 0 - GameOverTitle.pixelInset.height;
			GameOverTitle.pixelInset = GameOverInset3;
			
			Rect GameOverInset4 = GameOverTitle.pixelInset;
			GameOverInset4.x = 0 - GameOverTitle.pixelInset.width/2;
			GameOverTitle.pixelInset = GameOverInset4;


			// GameOverTitle copies YouWonTitle's final position, so the YouWon block must run
			// first. The two titles overlap, and the Render methods here never enable both at
			// once.
			float GameOverX = YouWonTitle.transform.position.x;
			Vector3 GameOverPosition = GameOverTitle.transform.position;
			GameOverPosition.x = GameOverX;
			GameOverTitle.transform.position = GameOverPosition; 
			
			float GameOverY = YouWonTitle.transform.position.y;
			Vector3 GameOverPosition2 = GameOverTitle.transform.position;
			GameOverPosition2.y = GameOverY;
			GameOverTitle.transform.position = GameOverPosition2; 
			
			
			
			// RestartGO placement: from left top corner + position
			p = RestartGO.pixelInset.width / RestartGO.pixelInset.height;
			
			// RestartGO is scaled by height_resume_ratio against the game over title, so it has
			// the same size relation to its title as Resume has to PausedTitle.
			float newHeight_restartGO = height_resume_ratio * GameOverTitle.pixelInset.height;
			Rect RestartGOInset = RestartGO.pixelInset;
			RestartGOInset.height = newHeight_restartGO;
			RestartGO.pixelInset = RestartGOInset;

			Rect RestartGOInset2 = RestartGO.pixelInset;
			RestartGOInset2.width = p * RestartGO.pixelInset.height;
			RestartGO.pixelInset = RestartGOInset2;
			
			Rect RestartGOInset3 = RestartGO.pixelInset;
			RestartGOInset3.y = 0 - RestartGO.pixelInset.height;
			RestartGO.pixelInset = RestartGOInset3;
			
			Rect RestartGOInset4 = RestartGO.pixelInset;
			RestartGOInset4.x = 0 - RestartGO.pixelInset.width/2;
			RestartGO.pixelInset = RestartGOInset4;
			
			float RestartGOX = 0.52f;
			Vector3 RestartGOPosition = RestartGO.transform.position;
			RestartGOPosition.x = RestartGOX;
			RestartGO.transform.position = RestartGOPosition; 
			
			// RestartGO hangs below the game over title and ExitGO below RestartGO, so the game
			// over and won views share one button stack under the shared title position.
			float RestartGOY = GameOverTitle.transform.position.y - (GameOverTitle.pixelInset.height /Screen.height);
			Vector3 RestartGOPosition2 = RestartGO.transform.position;
			RestartGOPosition2.y = RestartGOY;
			RestartGO.transform.position = RestartGOPosition2; 
			
			
			// ExitGO placement: from left top corner + position
			p = ExitGO.pixelInset.width / ExitGO.pixelInset.height;
			
			float newHeight_exitGO = height_youwon_ratio * Resume.pixelInset.height;
			Rect ExitGOInset = ExitGO.pixelInset;
			ExitGOInset.height = newHeight_exitGO;
			ExitGO.pixelInset = ExitGOInset;

			Rect ExitGOInset2 = ExitGO.pixelInset;
			ExitGOInset2.width = p * Exit.pixelInset.height;
			ExitGO.pixelInset = ExitGOInset2;
			
			Rect ExitGOInset3 = ExitGO.pixelInset;
			ExitGOInset3.y = 0 - Exit.pixelInset.height;
			ExitGO.pixelInset = ExitGOInset3;
			
			Rect ExitGOInset4 = ExitGO.pixelInset;
			ExitGOInset4.x = 0 - ExitGO.pixelInset.width/2;
			ExitGO.pixelInset = ExitGOInset4;
			
			float ExitGOX = 0.505f;
			Vector3 ExitGOPosition = ExitGO.transform.position;
			ExitGOPosition.x = ExitGOX;
			ExitGO.transform.position = ExitGOPosition; 
			
			float ExitGOY = RestartGO.transform.position.y - (RestartGO.pixelInset.height /Screen.height);
			Vector3 ExitGOPosition2 = ExitGO.transform.position;
			ExitGOPosition2.y = ExitGOY;
			ExitGO.transform.position = ExitGOPosition2; 
			
			
			
			// Distance Bar
			float heightDB = Screen.height * 0.025f;
			// Both bars are 2.5% of screen height at viewport (0, 0), the bottom left, and keep
			// their editor x and y offsets; the empty bar spans the whole screen width.
			Rect DBINset = DistanceBarEmpty.pixelInset;
			DBINset.height = heightDB;
			DistanceBarEmpty.pixelInset = DBINset;
			
			int DBWidth = Screen.width;
			Rect DBINset3 = DistanceBarEmpty.pixelInset;
			DBINset3.width = DBWidth;
			DistanceBarEmpty.pixelInset = DBINset3;
			
			int DBx = 0; 
			Vector3 DBPosition = DistanceBarEmpty.transform.position;
			DBPosition.x = DBx;
			DistanceBarEmpty.transform.position = DBPosition; 
			int DBy = 0; 
			Vector3 DBPosition2 = DistanceBarEmpty.transform.position;
			DBPosition2.y = DBy;
			DistanceBarEmpty.transform.position = DBPosition2; 
			

			float newHeight = Screen.height * 0.025f;
			Rect DistanceBarFullinset = DistanceBarFull.pixelInset;
			DistanceBarFullinset.height = newHeight;
			DistanceBarFull.pixelInset = DistanceBarFullinset;
			
			// The full bar starts one pixel wide until OnGUI resizes it.
			int newWidth = 1;
			Rect DistanceBarFullinset2 = DistanceBarFull.pixelInset;
			DistanceBarFullinset2.width = newWidth;
			DistanceBarFull.pixelInset = DistanceBarFullinset2;
			
			int newX = 0;
			Vector3 DistanceBarFullPosition = DistanceBarFull.transform.position;
			DistanceBarFullPosition.x = newX;
			DistanceBarFull.transform.position = DistanceBarFullPosition; 
			int newY = 0;
			Vector3 DistanceBarFullPosition2 = DistanceBarFull.transform.position;
			DistanceBarFullPosition2.y = newY;
			DistanceBarFull.transform.position = DistanceBarFullPosition2; 
		}
		
		//
		//  MiniMenu
		
		public virtual void RenderGameGUIElements()
		{
			// Switching to the playing view turns calibration back on and sets the play sleep
			// timeout. DisableAllGUIElements also clears the modal flags, so a later pause or end
			// screen can be rendered again.
			if (areGameGUIElementsEnabled == false)
			{
				CalibrationController.enabled = true;
				Screen.sleepTimeout = 0;
				DisableAllGUIElements();
				EnableGameGUIElements();
				areGameGUIElementsEnabled = true;
			}
		}
		
		/// <summary>
		/// Saves the coin count under "EarnedCoins" before calling ControllerXCode.makeGamePause,
		/// then shows the paused view.
		/// </summary>
		public virtual void PauseGame()
		{
			Screen.sleepTimeout = 15;
			PlayerPrefs.SetInt("EarnedCoins", GameLogic.coinCounter);
			ControllerXCode.makeGamePause();
			RenderPausedGameGUIElements();
		}
		
		public virtual void RenderPausedGameGUIElements()
		{
			// Every modal view turns calibration off. The order is hide all, show the menu, then
			// show the playing view beneath it.
			if (arePausedGUIElementsEnabled == false)
			{
				GUI_ButtonHitTestInGame buttonHitTest = null;
				CalibrationController.enabled = false;
				DisableAllGUIElements();
				EnablePausedGameGUIElements();
				EnableGameGUIElements();
				// EnableGameGUIElements just turned Pause and its hit test back on, so they are
				// switched off again here; without these lines a pressable pause button would sit
				// over the menu.
				Pause.enabled = false;
				buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
				buttonHitTest.enabled = false;
				arePausedGUIElementsEnabled = true;
			}
		}
		
		/// <summary>
		/// Restores the play sleep timeout and calls ControllerXCode.makeGameResume before
		/// RenderGameGUIElements, which also clears arePausedGUIElementsEnabled so the next
		/// PauseGame redraws the menu.
		/// </summary>
		public virtual void ResumeGame()
		{
			Screen.sleepTimeout = 0;
			ControllerXCode.makeGameResume();
			RenderGameGUIElements();
		}
		
		/// <summary>
		/// Game over saves the coin count itself rather than going through PauseGame. It builds its
		/// view in the same order as the paused view, hiding Pause again after
		/// EnableGameGUIElements.
		/// </summary>
		public virtual void RenderGameOverGUIElements()
		{
			if (areGameOverGUIElementsEnabled == false)
			{
				GUI_ButtonHitTestInGame buttonHitTest = null;
				Screen.sleepTimeout = 15;
				PlayerPrefs.SetInt("EarnedCoins", GameLogic.coinCounter);
				CalibrationController.enabled = false;
				DisableAllGUIElements();
				EnableGameOverGUIElements();
				EnableGameGUIElements();
				Pause.enabled = false;
				buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
				buttonHitTest.enabled = false;
				areGameOverGUIElementsEnabled = true;
			}
		}
		
		/// <summary>
		/// Same steps as the game over view, with the won title shown instead.
		/// </summary>
		public virtual void RenderYouWonGUIElements()
		{
			if (areYouWonGUIElementsEnabled == false)
			{
				GUI_ButtonHitTestInGame buttonHitTest = null;
				Screen.sleepTimeout = 15;
				PlayerPrefs.SetInt("EarnedCoins", GameLogic.coinCounter);
				CalibrationController.enabled = false;
				DisableAllGUIElements();
				EnableYouWonGUIElements();
				EnableGameGUIElements();
				Pause.enabled = false;
				buttonHitTest = Pause.GetComponent( typeof(GUI_ButtonHitTestInGame) ) as GUI_ButtonHitTestInGame; 
				buttonHitTest.enabled = false;
				areYouWonGUIElementsEnabled = true;
			}
		}
		
		/// <summary>
		/// Restarting is handed entirely to GameEntryController.WakeUp; no view or flag changes
		/// here.
		/// </summary>
		public virtual void RestartGame()
		{
			GameEntryController.WakeUp();
		}
		
		public virtual void ExitGame()
		{
			// Loads the scene named "MenuEntry00" by name, so that scene must be in the build's
			// scene list.
			Application.LoadLevel("MenuEntry00");
		}
		
		public virtual void OnGUI()
		{
			// OnGUI can run several times per frame, once per GUI event, and each call reads
			// GameLogic.coinCounter and the "DistanceTraveled" float from PlayerPrefs.
			EarnedCoin = GameLogic.coinCounter;
			
			// The bar width is the stored distance divided by 2690, times the empty bar's width.
			// Example: 1345 on an 800 pixel bar gives 400 pixels. A missing key reads as 0, and
			// values above 2690 make the full bar wider than the empty one.
			float newWidth = PlayerPrefs.GetFloat("DistanceTraveled") / 2690 * DistanceBarEmpty.pixelInset.width;
			Rect DistanceBarFullinset = DistanceBarFull.pixelInset;
			DistanceBarFullinset.width = newWidth;
			DistanceBarFull.pixelInset = DistanceBarFullinset;
			
			// The counter text is rebuilt on every call, so it always matches the shared count.
			CoinCounter.text = EarnedCoin.ToString();
			
			
		}
}
