using UnityEngine;
using System;

[Serializable]
//This script controls animation visibility , it used for comined objects of mesh and animation to control invisible control and logic games
public class ControllerAnimationVisibility : MonoBehaviour 
{
	Animation parentAnimation;
	Collider colliderAttached;
	void Awake(){
		// Needs a parent with an Animation component, or Awake throws.
		parentAnimation=this.transform.parent.animation;
		if(this.collider){
			colliderAttached=this.collider;
		}else{
			// With no own collider, the parent's second child must carry one.
			colliderAttached=this.transform.parent.GetChild(1).collider;
		}
		// Starts off so animations and hits only run once the object is on screen.
		parentAnimation.enabled=false;
		colliderAttached.enabled=false;
	}
	
	void OnBecameVisible(){
		parentAnimation.enabled=true;
		colliderAttached.enabled=true;
	}
	void OnBecameInvisible(){
		parentAnimation.enabled=false;
		colliderAttached.enabled=false;
	}
	

}
