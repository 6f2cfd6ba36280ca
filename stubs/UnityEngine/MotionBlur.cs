// Stand-in for the engine's stock MotionBlur image effect: keeps its values and draws nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
