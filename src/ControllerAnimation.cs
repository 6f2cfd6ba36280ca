using UnityEngine;
using System;

[Serializable]
//This script is for controlling aircraft animation, this is needed if aircraft has rotors like animation
public class ControllerAnimation : MonoBehaviour
{
	public WrapMode animationWrapMode=WrapMode.Loop; //for inpector
	void Awake(){
		// Set before Play so the take uses the inspector wrap mode; the clip name must exist on
		// the model.
		animation.wrapMode=animationWrapMode;
		animation.Play("C4D Animation Take");
	}
}
