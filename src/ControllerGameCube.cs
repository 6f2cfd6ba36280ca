/*
 * Spins the object by per-axis degrees per second and pushes its rigidbody forward with a unit
 * force every physics step.
 */
using UnityEngine;
using System;

//This script is for debug samples
[Serializable]
public class ControllerGameCube : MonoBehaviour
{
	public int rotationX=5;
	public int rotationY=60;
	public int rotationZ=10;
	void Update () 
	{
		transform.Rotate(rotationX*Time.deltaTime,rotationY*Time.deltaTime,rotationZ*Time.deltaTime);
	}
	void FixedUpdate ()
	{
		rigidbody.AddForce(Vector3.forward*(1));
	}
}
