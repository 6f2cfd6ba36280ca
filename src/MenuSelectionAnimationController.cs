/*
 * Animates one aircraft on the selection platform. Start sets clip wrap modes and speeds, then
 * plays the aircraft's own arrival clip, keeping the rotor clip blended in for aircraft 2 or 3. If
 * the stored purchased flag for this aircraft is 1, the looping 360 clip is also blended in.
 * MenuMainController.UpdateAircrafts calls UpdateAircrafIsPurchased to replay the arrival and
 * check the flag again.
 */
using UnityEngine;

public class MenuSelectionAnimationController : MonoBehaviour
{
	public int airCraftNumber;
	public float blendTargetWeight =0.5f;
	public float blendFadeLength =0.5f;
	public float speedRotor =1;
	public float speedComing =1;
	public float speed360 =1;
	public float speedGoing =1;
	public float speedOpenWeapon =1;
	
	void Start()
	{
		if ( airCraftNumber == 2 )
		{
			animation["SelectAC2_Rotor"].wrapMode = WrapMode.Loop;
			animation["SelectAC2_Rotor"].speed = speedRotor;
		}
		else if ( airCraftNumber == 3 )
		{
			animation["SelectAC3_Rotor"].wrapMode = WrapMode.Loop;
			animation["SelectAC3_Rotor"].speed = speedRotor;
		}
		
		// Clip names are built from airCraftNumber, so 3 gives SelectAC3_Coming, and each aircraft
		// needs a clip with exactly that name.
		animation["SelectAC"+airCraftNumber+"_Coming"].wrapMode = WrapMode.Once;
		animation["SelectAC"+airCraftNumber+"_Coming"].speed = speedComing;
		
		animation["C4D Animation Take"].wrapMode = WrapMode.Once;
		animation["C4D Animation Take"].speed = speedOpenWeapon;
		
		animation["SelectAC_360"].wrapMode = WrapMode.Loop;
		animation["SelectAC_360"].speed = speed360;
		
		
		
		playComingAnimation();
	}
	
	void playComingAnimation()
	{
		animation.Play("SelectAC"+airCraftNumber+"_Coming");
		if ( airCraftNumber == 2 )
			animation.Blend("SelectAC2_Rotor", blendTargetWeight, blendFadeLength);
		else if ( airCraftNumber == 3 )
			animation.Blend("SelectAC3_Rotor", blendTargetWeight, blendFadeLength);
		
		// Only a stored 1 counts as purchased; a missing key reads as 0 and leaves the 360 clip
		// off.
		if ( PlayerPrefs.GetInt("isAircraft"+airCraftNumber+"Purchased", 0) == 1 )
			animation.Blend("SelectAC_360", blendTargetWeight, blendFadeLength);
	}
	
	public void UpdateAircrafIsPurchased()
	{
	
		// Play stops the clips already blended on this layer, so the 360 clip comes back only if
		// the stored value is now 1.
		animation.Play("SelectAC"+airCraftNumber+"_Coming");
		if ( airCraftNumber == 2 )
			animation.Blend("SelectAC2_Rotor", blendTargetWeight, blendFadeLength);
		else if ( airCraftNumber == 3 )
			animation.Blend("SelectAC3_Rotor", blendTargetWeight, blendFadeLength);
		
		if ( PlayerPrefs.GetInt("isAircraft"+airCraftNumber+"Purchased", 0) == 1 )
			animation.Blend("SelectAC_360", blendTargetWeight, blendFadeLength);
		
	}
	
}
