/*
 * Spins its object every frame by rotationX, rotationY and rotationZ degrees per second,
 * independent of frame rate.
 */
using UnityEngine;

public class ControllerMenuMainCube : MonoBehaviour
{
	public int rotationX = 40;
	
	public int rotationY = 60;
	
	public int rotationZ = 10;
	
	public virtual void Update()
	{
		transform.Rotate(rotationX * Time.deltaTime, rotationY * Time.deltaTime, rotationZ * Time.deltaTime);
	}
}
