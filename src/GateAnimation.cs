/*
 * Plays the gate's animation once, the first time the aircraft comes within distanceFromAircraft
 * while the user is alive. The Animation and this script are both switched on only while the gate
 * is visible to a camera.
 */
using UnityEngine;

public class GateAnimation : MonoBehaviour
{
	public AnimationClip currentAnimation;
	public float distanceFromAircraft = 10;
	
	public WrapMode wrapModeAnimation = WrapMode.ClampForever;

	public float animationSpeed = 1;
	private Animation animationAttached;
	private bool hasStartedPlay;
	
	void Awake ()
	{
		animationAttached = GetComponent( "Animation" ) as Animation;
		animationAttached.wrapMode = wrapModeAnimation;
		
		foreach ( AnimationState state in animationAttached )
		{
			state.speed = animationSpeed;
		}
		
		animationAttached.enabled = false;
		// Disabling the script stops Update until OnBecameVisible turns it back on, so the
		// distance check is skipped off-screen.
		enabled = false;
	}
	
	void Update ()
	{
		
		if ( ( !hasStartedPlay ) && ( ControllerXCode.isUserAlive ) )
		{
			if ( Vector3.Distance( transform.position, ControllerXCode.currentAircraftTransform.position ) < distanceFromAircraft )
			{
				animation.Play();
				// Latching here stops the clip from restarting on every later frame in range.
				hasStartedPlay = true;
			}
		}
	}
	
	void OnBecameVisible() 
  	{ 
		animationAttached.enabled = true;
		enabled = true;
  	} 
  	
  	void OnBecameInvisible() 
  	{ 
		animationAttached.enabled = false;
		enabled = false;
  	} 
}
