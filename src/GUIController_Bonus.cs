using UnityEngine;
using System;


[Serializable]
public class GUIController_Bonus : MonoBehaviour
{


public bool RenderGUI;
public GameLogic scriptGameLogic;

public GUITexture Bonus;

public Texture2D TimeBonus;
public Texture2D TimeBonusOver;
public Texture2D ShieldBonus;
public Texture2D ShieldBonusOver;
public Texture2D WeaponBonus;
public Texture2D WeaponBonusOver;

//Defines the image aspect ratio (1.0-means full width and 0 means a small texture)
public Vector2 ImageScreenRate;
public bool ProtectImageRate;
public Vector2 PositionOfFirstBonus;


//Helps to adjust the rates. Incase we want to play with it you can always
//adjust it by incrementing by small amounts
public Vector2 IndexRates;
public int SpaceBetweenTwoBonusesInPixels;

BonusType[] ActiveBonus;
//The slot values that GameLogic reads from "CurrentBonus1".."CurrentBonus4", by BonusType
static string[] BonusPrefsValues = {"", "bonusShield", "bonusTime", "bonusWeapon"};
Texture2D EmptyBonus;
//The slot textures; left empty when RenderGUI is off or the variables are invalid, and then only ActiveBonus is kept
GUITexture[] Bonuses;

public void Start()
{
	// The slot count is read from the "SelectedCar" preference, so both arrays have one entry per
	// slot; with no saved choice the game flies aircraft 1, which has one slot.
	Bonuses= new GUITexture[PlayerPrefs.GetInt("SelectedCar", 1)];
	ActiveBonus = new BonusType[PlayerPrefs.GetInt("SelectedCar", 1)];
	SaveBonuses();
	
	Bonus.enabled = false;
	if(RenderGUI)
	{
		Bonus.enabled = true;
		// The editor texture of the template is remembered as the empty-slot image that
		// ResetBonuses and UsedBonus restore.
		EmptyBonus = (Texture2D) Bonus.texture ;
		if(AreVariablesValid())
		{
			CreateEmptyBonuses();
			PlaceEmptyBonuses();
		}
		else
		{
			Debug.LogError("GUI_StarController Variables should be Valid to create Stars");
		}
	}
}

public void ResetBonuses()
{
	for (int x=0;x<ActiveBonus.Length;x++)
	{
		if(ActiveBonus[x]!=BonusType.BonusTypeNone)
		{
			ActiveBonus[x]=BonusType.BonusTypeNone;
			if(Bonuses[x]) Bonuses[x].texture = EmptyBonus;	
		}
	}
	SaveBonuses();
}

/// <summary>
/// Writes every slot to "CurrentBonus" + (slot + 1), where GameLogic's hasWeapon, hasShield and
/// hasTime read it; slots past the slot count are written empty.
/// </summary>
public void SaveBonuses()
{
	for (int x=0;x<4;x++)
	{
		PlayerPrefs.SetString("CurrentBonus"+(x+1), x<ActiveBonus.Length ? BonusPrefsValues[(int)ActiveBonus[x]] : "");
	}
}

/// <summary>
/// Fills the first empty slot; when every slot is taken, the last slot is overwritten, so a new
/// bonus is never dropped.
/// </summary>
public void EarnedShield()
{
	int index = 0;
	for (;index<ActiveBonus.Length;index++)
	{
		if(ActiveBonus[index]==BonusType.BonusTypeNone)
		{
			ActiveBonus[index] = BonusType.BonusTypeShield;
			if(Bonuses[index]) Bonuses[index].texture = ShieldBonus;
			SaveBonuses();
			return;
		}
	}
	// After the loop index equals the slot count, so index - 1 is the last slot; with zero slots
	// this is -1.
	ActiveBonus[index -1 ] = BonusType.BonusTypeShield;
	if(Bonuses[index -1 ]) Bonuses[index -1 ].texture = ShieldBonus;
	SaveBonuses();

}

/// <summary>
/// Same slot rule as EarnedShield: first empty slot, else the last one is replaced.
/// </summary>
public void EarnedTime()
{
	int index = 0;
	for (;index<ActiveBonus.Length;index++)
	{
		if(ActiveBonus[index]==BonusType.BonusTypeNone)
		{
			ActiveBonus[index] = BonusType.BonusTypeTime;
			if(Bonuses[index]) Bonuses[index].texture =TimeBonus;
			SaveBonuses();
			return;
		}
	}
	ActiveBonus[index -1 ] = BonusType.BonusTypeTime;
	if(Bonuses[index -1 ]) Bonuses[index -1 ].texture = TimeBonus;
	SaveBonuses();
	
}

/// <summary>
/// Same slot rule as EarnedShield: first empty slot, else the last one is replaced.
/// </summary>
public void EarnedWeapon()
{
	int index = 0;
	for (;index<ActiveBonus.Length;index++)
	{
		if(ActiveBonus[index]==BonusType.BonusTypeNone)
		{
			ActiveBonus[index] = BonusType.BonusTypeWeapon;
			if(Bonuses[index]) Bonuses[index].texture = WeaponBonus;
			SaveBonuses();
			return;
		}
	}
	ActiveBonus[index -1 ] = BonusType.BonusTypeWeapon;
	if(Bonuses[index - 1]) Bonuses[index - 1].texture = WeaponBonus;
	SaveBonuses();
}

public void UsedBonus(int index)
{
	if(Bonuses[index]) Bonuses[index].texture= EmptyBonus;
	ActiveBonus[index]=BonusType.BonusTypeNone;
	SaveBonuses();
	
}


/// <summary>
/// While the button is held over the slot, the highlight texture is shown and the calibration
/// warning is suppressed; releasing over the slot spends the bonus.
/// </summary>
public void TimeBonusHitTest(int index)
{
	if(Input.GetMouseButton(0))
	{
	if(Bonuses[index].HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)))
		{
			Bonuses[index].texture = TimeBonusOver;
			// Set here and cleared on release so a right-button press during a tap does not show
			// the calibration warning.
			GUIController_Calibration.AnyHitTestWorking = true;	
		}
		
		else
		{
			Bonuses[index].texture = TimeBonus;
		}	
	}
	
	if(Input.GetMouseButtonUp(0))
	{

			if(Bonuses[index].HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)))
			{
				Bonuses[index].texture = TimeBonus;
				GUIController_Calibration.AnyHitTestWorking = false;
				// UseTimeBonus runs as a coroutine on GameLogic, so the bonus lasts beyond this
				// frame independently of this object.
				scriptGameLogic.StartCoroutine(scriptGameLogic.UseTimeBonus());	
				// Emptying the slot last makes the next HitTest pass skip it, because it is then
				// BonusTypeNone.
				UsedBonus(index);
			}
			
			else
			{
				Bonuses[index].texture = TimeBonus;
				GUIController_Calibration.AnyHitTestWorking = false;
			}	

		
	}
}


public void ShieldBonusHitTest(int index)
{
	if(Input.GetMouseButton(0))
	{
	if(Bonuses[index].HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)))
		{
			Bonuses[index].texture = ShieldBonusOver;
			GUIController_Calibration.AnyHitTestWorking = true;	
		}
		
		else
		{
			Bonuses[index].texture = ShieldBonus;
		}	
	}
	
	if(Input.GetMouseButtonUp(0))
	{

			if(Bonuses[index].HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)))
			{
				Bonuses[index].texture = ShieldBonus;
				GUIController_Calibration.AnyHitTestWorking = false;
				scriptGameLogic.StartCoroutine(scriptGameLogic.UseShieldBonus());	
				UsedBonus(index);
			}
			
			else
			{
				Bonuses[index].texture = ShieldBonus;
				GUIController_Calibration.AnyHitTestWorking = false;
			}	

		
	}
}

public void WeaponBonusHitTest(int index)
{
	if(Input.GetMouseButton(0))
	{
	if(Bonuses[index].HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)))
		{
			Bonuses[index].texture = WeaponBonusOver;
			GUIController_Calibration.AnyHitTestWorking = true;	
		}
		
		else
		{
			Bonuses[index].texture = WeaponBonus;
		}	
	}
	
	if(Input.GetMouseButtonUp(0))
	{

			if(Bonuses[index].HitTest(new Vector3(Input.mousePosition.x,Input.mousePosition.y,0)))
			{
				Bonuses[index].texture = WeaponBonus;
				GUIController_Calibration.AnyHitTestWorking = false;
				// Unlike time and shield, the weapon bonus is a plain call and is not started as a
				// coroutine.
				scriptGameLogic.UseWeaponBonus();	
				UsedBonus(index);
			}
			
			else
			{
				Bonuses[index].texture = WeaponBonus;
				GUIController_Calibration.AnyHitTestWorking = false;
			}	

		
	}
	}

/// <summary>
/// Called every frame; only occupied slots are tested, each with the handler for its bonus type.
/// </summary>
public void HitTest()
{
	
	for (int x = 0;x<Bonuses.Length;x++)
	{
		if(ActiveBonus[x]!=BonusType.BonusTypeNone && Bonuses[x])
		{
			switch(ActiveBonus[x])
			{
			case BonusType.BonusTypeWeapon:
					WeaponBonusHitTest(x);
					break;
			case BonusType.BonusTypeTime:
					TimeBonusHitTest(x);
					break;
			case BonusType.BonusTypeShield:
						ShieldBonusHitTest(x);

					break;

			}
			}
	}	

	
}

public void CreateEmptyBonuses()
{
	
	//Calculates the aspect ratio of the image
	float ImageRate = Bonus.pixelInset.width/Bonus.pixelInset.height;
	Rect inset = Bonus.pixelInset;
	//Sets The Height of the BonusImage acording to ImageScreenRate which was adjusted by developer via Editor
	inset.height = ImageScreenRate.y * Screen.height;
	
	if (ProtectImageRate)
	{
		//Adjust the Size of the BonusImage according to Height and Image Aspect Ratio
		inset.width = ImageRate * inset.height;
	}
	else
	{
		//Sets the Width of the BonusImage acording to ImageScreenRate which was adjusted by developer via Editor
		inset.width = ImageScreenRate.x * Screen.width;
	}
	
	
	//Calculates the y position of the Bonus according to IndexRates
	inset.y = inset.height * IndexRates.y;
	
	//Calculates the X position of the Bonus according to IndexRates
	inset.x= inset.width * IndexRates.x ;
	// The template is resized before cloning so every Instantiate copy inherits the same inset.
	Bonus.pixelInset = inset;
	//Sets the first bonus which holds the original values all others will copy this one
	Bonuses[0] = Bonus;	
	//Instantiates Other bonuses
	for (int x = 1;x<Bonuses.Length;x++)	
	{
		// Clones start at slot 1 because slot 0 reuses the template itself.
		Bonuses[x] = (GUITexture)Instantiate(Bonus);
	}
	
}

public void PlaceEmptyBonuses()
{
	//Places the Bonuses
	for (int x = 0;x<PlayerPrefs.GetInt("SelectedCar", 1);x++)
	{
		//If it is the First Bonus set the position as PositionOfFirstBonus
		if (x==0) 
		{
			Vector3 position = Bonuses[x].transform.position;
			position.y =PositionOfFirstBonus.y;
			
			position.x =PositionOfFirstBonus.x;
			Bonuses[x].transform.position = position;
		}
		//If it is not the first bonus then place the bonuses above each other
		else
		{
			Vector3 position = Bonuses[x].transform.position;
			position.x =PositionOfFirstBonus.x;
			Bonuses[x].transform.position = position;
			// The transform position is in viewport units (0 to 1), so the pixel height plus
			// spacing is divided by Screen.height; e.g. (60 + 10) / 600 lifts each slot about
			// 0.117 above the previous one.
			position.y = Bonuses[x-1].transform.position.y+ ((Bonuses[x].pixelInset.height + SpaceBetweenTwoBonusesInPixels)/Screen.height);
			Bonuses[x].transform.position = position;
		}
	}

}

public bool AreVariablesValid()
{
	
	
	// An out-of-range x is tolerated when ProtectImageRate is set, because the width then comes
	// from the height and x is not used.
	if( ImageScreenRate.x<0 || ImageScreenRate.x>1)
	{
		if(!ProtectImageRate)
		{
			Debug.LogError ("Image Screen Rate of x should be bigger than or equal to zero and lower than and or equal to one!");
			return false;
		}
	}
	if( ImageScreenRate.y<0 || ImageScreenRate.y>1)
	{
		Debug.LogError ("Image Screen Rate of y should be bigger than or equal to zero and lower than and or equal to one!");
		return false;
	}
	if( PositionOfFirstBonus.x<0 || PositionOfFirstBonus.x>1)
	{
		Debug.LogError ("Position of Last Star of x should be bigger than or equal to zero and lower than and or equal to one!");
		return false;
	}
	if( PositionOfFirstBonus.y<0 || PositionOfFirstBonus.y>1)
	{
		Debug.LogError ("Position of Last Star of y should be bigger than or equal to zero and lower than and or equal to one!");
		return false;
	}
	
	return true;
}
public void Update()
{
	
HitTest();

}
}
