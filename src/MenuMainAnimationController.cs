/*
 * Drives the main menu aircraft through its clips. Start sets each clip's wrap mode and speed from
 * the inspector fields, then plays the arrival clip. Each play method also blends in the looping
 * rotor clip for aircraft 2 or 3. MenuMainController sends playGoingAnimation by name through
 * SendMessage. goingAnimationEndedNowDestroy removes the whole object.
 */
using UnityEngine;

public class MenuMainAnimationController : MonoBehaviour
{
	public int airCraftNumber;
	public float blendTargetWeight =0.5f;
	public float blendFadeLength =0.5f;
	public float speedRotor =1;
	public float speedComing =1;
	public float speedFly =1;
	public float speedGoing =1;
	public float speedOpenWeapon =1;
	
	
	void Start()
	{
		// Only aircraft 2 and 3 get a rotor clip, so the same number check repeats in every play
		// method.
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
		
		animation["AC_Big_FLY Coming"].wrapMode = WrapMode.Once;
		animation["AC_Big_FLY Coming"].speed = speedComing;
		
		animation["C4D Animation Take"].wrapMode = WrapMode.Once;
		animation["C4D Animation Take"].speed = speedOpenWeapon;
		
		animation["AC_Big_FLY"].wrapMode = WrapMode.Loop;
		animation["AC_Big_FLY"].speed = speedFly;
		
		animation["AC_Big_FLY Going"].wrapMode = WrapMode.Once;
		animation["AC_Big_FLY Going"].speed = speedGoing;
		
		playComingAnimation();
	}
	
	void playComingAnimation()
	{
		animation.Play("AC_Big_FLY Coming");
		// Play stops the other clips on the same layer, so the rotor is blended back in after each
		// Play or CrossFade, rising to blendTargetWeight over blendFadeLength seconds.
		if ( airCraftNumber == 2 )
			animation.Blend("SelectAC2_Rotor", blendTargetWeight, blendFadeLength);
		else if ( airCraftNumber == 3 )
			animation.Blend("SelectAC3_Rotor", blendTargetWeight, blendFadeLength);
	}
	
	void playOpenWeaponAnimation()
	{
		animation.CrossFade("C4D Animation Take");
		if ( airCraftNumber == 2 )
			animation.Blend("SelectAC2_Rotor", blendTargetWeight, blendFadeLength);
		else if ( airCraftNumber == 3 )
			animation.Blend("SelectAC3_Rotor", blendTargetWeight, blendFadeLength);
	}
	void playFlyAnimation()
	{
		animation.CrossFade("AC_Big_FLY");
		if ( airCraftNumber == 2 )
			animation.Blend("SelectAC2_Rotor", blendTargetWeight, blendFadeLength);
		else if ( airCraftNumber == 3 )
			animation.Blend("SelectAC3_Rotor", blendTargetWeight, blendFadeLength);
	}
	
	void playGoingAnimation()
	{
		animation.Play("AC_Big_FLY Going");
		if ( airCraftNumber == 2 )
			animation.Blend("SelectAC2_Rotor", blendTargetWeight, blendFadeLength);
		else if ( airCraftNumber == 3 )
			animation.Blend("SelectAC3_Rotor", blendTargetWeight, blendFadeLength);
	}
	
	void goingAnimationEndedNowDestroy()
	{
		// Destroying the GameObject makes MenuMainController's menuAircraft reference compare
		// equal to null.
		Destroy( this.gameObject );
	}
}
