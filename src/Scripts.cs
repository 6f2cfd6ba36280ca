/*
 * For aircraft 2 or 3, Awake starts that aircraft's rotor clip looping on animation layer 1,
 * blended toward blendTargetWeight; any other number leaves the animation untouched.
 */
using UnityEngine;

public class Scripts : MonoBehaviour
{
	public int aircraftNumber =1;
	public float blendTargetWeight =0.5f;
	public float blendFadeLength =0.5f;
	public float speedRotor =1;
	
	void Awake ()
	{
		if (aircraftNumber == 2)
		{
			animation["SelectAC2_Rotor"].wrapMode = WrapMode.Loop;
			animation["SelectAC2_Rotor"].speed = speedRotor;
			// Play on layer 0 clips stops only clips on that same layer, so the rotor here keeps
			// running.
			animation["SelectAC2_Rotor"].layer = 1;
			animation.Blend("SelectAC2_Rotor", blendTargetWeight, blendFadeLength);
		}
		else if (aircraftNumber == 3)
		{
			animation["SelectAC3_Rotor"].wrapMode = WrapMode.Loop;
			animation["SelectAC3_Rotor"].speed = speedRotor;
			animation["SelectAC3_Rotor"].layer = 1;
			animation.Blend("SelectAC3_Rotor", blendTargetWeight, blendFadeLength);
		}
	}
}
