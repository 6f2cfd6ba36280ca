/*
 * Drives a launched rocket and reports its hits. At start it takes the aircraft's velocity plus
 * initialRocketSpeed along its own forward and spawns a launch effect, and every physics step it
 * keeps pushing forward. Collisions and trigger entries both go to one tag check, which asks the
 * game logic through SendMessage to explode what was hit and then the rocket.
 */
using UnityEngine;

public class ControllerRocket : MonoBehaviour
{
	public GameObject rocketLaunch;
	
	public GameObject rocketExpolosion;
	
	public float initialRocketSpeed;

	public virtual void Start()
	{
		Debug.Log("Rocket is launced");
		// Adding the aircraft's velocity makes the launch speed relative to the moving aircraft.
		rigidbody.velocity = ControllerXCode.currentAircraft.rigidbody.velocity + initialRocketSpeed * transform.forward;
		// Subtracting (0, 0, -0.2) places the effect 0.2 units further along world z.
		Instantiate(rocketLaunch, transform.position - new Vector3(0, 0, -0.2f), Quaternion.identity);
	}
	
	public virtual void FixedUpdate()
	{
		// A small constant force each FixedUpdate keeps the rocket accelerating along its forward.
		rigidbody.AddForce(transform.forward * 0.3f);
	}
	
	public virtual void OnCollisionEnter(Collision collisionInfo)
	{
		CheckTagAndDecideToDestry(collisionInfo.transform);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		CheckTagAndDecideToDestry(other.transform);
	}
	
	public virtual void CheckTagAndDecideToDestry(Transform collisionTransform)
	{
		// The target is exploded before the rocket. Corridor hits destroy only the rocket, and any
		// other tag is ignored so the rocket flies on.
		if (collisionTransform.CompareTag("Gate"))
		{
			ControllerXCode.sciptGameLogic.SendMessage("ExplodeGate", collisionTransform.gameObject);
			ControllerXCode.sciptGameLogic.SendMessage("ExplodeRocket", gameObject);
		}
		else if (collisionTransform.CompareTag("Pipe"))
		{
			ControllerXCode.sciptGameLogic.SendMessage("ExplodePipe", collisionTransform.gameObject);
			ControllerXCode.sciptGameLogic.SendMessage("ExplodeRocket", gameObject);
		}
		else if (collisionTransform.CompareTag("Corridor"))
		{
			ControllerXCode.sciptGameLogic.SendMessage("ExplodeRocket", gameObject);
		}
	}
}
