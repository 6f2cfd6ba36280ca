/*
 * Keeps the object's Animation and Collider off except while its renderer is visible to some
 * camera; Awake switches them off until OnBecameVisible first fires.
 */
using UnityEngine;

public class GateAnimationVisibility : MonoBehaviour
{

	private Animation currentAnimation;
	private Collider colliderAttached;
	
	void Awake ()
	{
		currentAnimation = transform.animation;
		colliderAttached = collider;
		
		currentAnimation.enabled = false;
		colliderAttached.enabled = false;
		
		
		
	}
	
	void OnBecameVisible() 
  	{ 
		currentAnimation.enabled = true;
		colliderAttached.enabled = true;
		
  	} 
  	
  	void OnBecameInvisible() 
  	{ 
		currentAnimation.enabled = false;
		colliderAttached.enabled = false;
  	} 
}
