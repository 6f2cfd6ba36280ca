using UnityEngine;
using System;

//This script is for one of instances of aircraft
[Serializable]
public class AircraftGameLogic : MonoBehaviour
{
}
