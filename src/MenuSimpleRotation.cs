using UnityEngine;

public class MenuSimpleRotation : MonoBehaviour
{


	// Update is called once per frame
	void Update ()
	{
		// 90 degrees per second about local y: a full turn every 4 seconds.
		transform.Rotate(0, 90 * Time.deltaTime, 0);
	}
}
