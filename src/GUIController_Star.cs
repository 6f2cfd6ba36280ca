/*
 * Shows a row of five star icons, lit or unlit according to a count stored in PlayerPrefs. When
 * RenderGUI is set, Start takes the Star texture as the lit image and checks the settings. It then
 * clones Star into four more icons, sizes them, and lines them up leftward from
 * PositionOfLastStar. PlayerLostStar and PlayerGainedStar repaint the row later from the
 * "userGameLife" and "CurrentStars" keys.
 */
using UnityEngine;
using System;

  
[Serializable]
public class GUIController_Star : MonoBehaviour
{ 
	public bool RenderGUI;
	public GUITexture Star;
	public Texture2D StarOff;
	public Vector2 ImageScreenRate;
	public bool ProtectImageRate;
	public Vector2 PositionOfLastStar;
	public Vector2 IndexRates;
	
	public int SpaceBetweenTwoStarsInPixels;
	
	private Texture2D StarOn;
 
	private GUITexture[]  Stars;

	
	
	public GUIController_Star ()
	{
		// The array is fixed at five, and every loop in the class indexes 0 to 4.
		Stars = new GUITexture[5];
	}
	
	// Use this for initialization
	public void Start () 
	{
		Star.enabled = false;
		if (RenderGUI)
		{
			
		// The lit texture is captured before any icons are repainted, because Stars[0] is Star
		// itself and may later be given StarOff.
		StarOn = (Texture2D) Star.texture;
		Star.enabled =  true;
		if (AreVariablesValid())
		{
			CreateStars();
			PlaceStars();
		}else
		{
			Debug.LogError("GUI_StarController Variables should be Valid to create Stars");
		}
		
		}
	}

	public  void CreateStars()
	{
		float  ScreenRate_x = Star.pixelInset.width/Star.pixelInset.height;
		int i = 1;
		Rect inset = Star.pixelInset;
		inset.height = ImageScreenRate.y * Screen.height;
		if (ProtectImageRate)
		{
			inset.width = ScreenRate_x * inset.height;	
		}else
		{
			inset.width = ImageScreenRate.x * Screen.width;	
		}
		
		// The offsets are multiples of the star's own size. For example, a width of 40 and
		// IndexRates.x of -0.5 give x = -20.
		inset.y =  inset.height * IndexRates.y;
		inset.x =  inset.width * IndexRates.x;
		Star.pixelInset = inset;
		
		Stars[0] = Star;
		for (i = 1; i < 5 ; i++)
		{
			// Clones are made after the inset is set, so all five copies share the computed size.
			Stars[i] = (GUITexture)Instantiate( Star );
		}
		
		// Icons from the stored count up to index 4 are turned off, and the second loop lights
		// those below it. With a count of 3, stars 3 and 4 are off and 0 to 2 are on. With a count
		// of 0, all are off.
		for (i=4; i >=  PlayerPrefs.GetInt("CurrentStars", 0); i--)
		{
			Stars[i].texture = StarOff;
		}
		for (i=PlayerPrefs.GetInt("CurrentStars") - 1; i >= 0; i--)
		{
			Stars[i].texture = StarOn;	 
		}
		
	}
	
	public  void PlaceStars()
	{	
		// Stars are placed right to left, because each star's x is derived from the star to its
		// right.
		for (int i = 4 ; i >= 0 ;  i-- )
		{ 	
			Vector3 position = Stars[i].transform.position;
			if (i == 4)
			{
				position.y = PositionOfLastStar.y;		
				position.x = PositionOfLastStar.x;
			}
			else
			{
				position.y = PositionOfLastStar.y;
				// Steps left by the star width plus the spacing, in 0..1 screen units. For
				// example, the last star at 0.9 with width 40, spacing 10 and a 1000 px screen
				// puts the next star at 0.85.
				position.x = Stars[i + 1].transform.position.x - ((Star.pixelInset.width + SpaceBetweenTwoStarsInPixels)/Screen.width);
	 
			}
			Stars[i].transform.position = position;
		} 
	}
	
	public  bool AreVariablesValid()
	{
		// The x rate is checked only when ProtectImageRate is off, because otherwise the width
		// comes from the aspect ratio and x is never used.
		if (ImageScreenRate.x < 0 || ImageScreenRate.x > 1)	
		if (!ProtectImageRate)
		{
		Debug.LogError("Image Screen Rate of x should be bigger than or equal to zero and lower than and or equal to one!");
		return (false);
		}
		
		if (ImageScreenRate.y < 0 || ImageScreenRate.y > 1)	
		{
		Debug.LogError("Image Screen Rate of y should be bigger than or equal to zero and lower than and or equal to one!");
		return (false);
		}
		if (PositionOfLastStar.x < 0 || PositionOfLastStar.x > 1)	
		{
		Debug.LogError("Position of Last Star of x should be bigger than or equal to zero and lower than and or equal to one!");
		return (false);
		}
		if (PositionOfLastStar.y < 0 || PositionOfLastStar.y > 1)	
		{
		Debug.LogError("Position of Last Star of y should be bigger than or equal to zero and lower than and or equal to one!");
		return (false);
		}
		if (SpaceBetweenTwoStarsInPixels < 0)	
		{
		Debug.LogError("SpaceBetweenTwoStarsInPixels should be bigger than or equal to zero!");
		return (false);
		}
		return (true);
	}
	
	public  void PlayerLostStar()
	{
		// Reads the "userGameLife" key, not "CurrentStars". The same off-then-on painting as
		// CreateStars is applied.
		for (int i = 4; i  >= PlayerPrefs.GetInt("userGameLife", 0)  ; i-- )
		{
			Stars[i].texture = StarOff;
		}
		for (int i = PlayerPrefs.GetInt("userGameLife") - 1  ; i >= 0 ; i-- )
		{
			Stars[i].texture = StarOn;
		}
	}
	
	
	
	public  void PlayerGainedStar()
	{
		// Vibrates the device before repainting the row from "CurrentStars".
		iPhoneUtils.Vibrate ();
		for (int i = 4; i  >= PlayerPrefs.GetInt("CurrentStars", 0)  ; i-- )
		{
			Stars[i].texture = StarOff;
		}
		for (int i = PlayerPrefs.GetInt("CurrentStars") - 1  ; i >= 0 ; i-- )
		{
			Stars[i].texture = StarOn;
		}
	}
	
	
	
	 
	// Update is called once per frame
	void Update () 
	{
	 
	}
	
	
	
}
