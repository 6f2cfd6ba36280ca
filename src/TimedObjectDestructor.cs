/*
 * Destroys its GameObject timeOut seconds after Awake, first detaching the children if
 * detachChildren is set so that they survive.
 */
using UnityEngine;

public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1.0f;
	public bool detachChildren = false;

	void Awake ()
	{
		Invoke( "DestroyNow", timeOut );
	}

	void DestroyNow ()
	{
		if ( detachChildren ) {
			transform.DetachChildren();
		}
		DestroyObject( gameObject );
	}
}
