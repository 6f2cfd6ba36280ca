using UnityEngine;
using System;

//This script controls light intensity depans times
[Serializable]
public class ControllerCoinLight : MonoBehaviour 
{
	void Update () 
	{
		// Sine gives -1 to 1; negative values act as zero light, so it is dark half of each
		// 2π-second cycle.
		light.intensity=Mathf.Sin(Time.time);
	}
	
}
