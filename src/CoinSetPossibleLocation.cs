using UnityEngine;
using System;

//This script holds possible location range for coin gameobjects.
[Serializable]
public class CoinSetPossibleLocation : MonoBehaviour {
	/// <summary>
	/// These ranges are only stored for the inspector; nothing in this class reads them.
	/// </summary>
	public float possibleMinX; //for inspector
	public float possibleMaxX;//for inspector
	public float possibleMinY;//for inspector
	public float possibleMaxY;//for inspector
	void Update () {
	}
	/// <summary>
	/// Only logs; the object is not hidden, moved or destroyed here.
	/// </summary>
	void OnBecameInvisible(){
		Debug.Log("--- OnBecameInvisible ---");
	}

}
