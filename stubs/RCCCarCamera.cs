// Stand-in for the RCC car camera: only the car it follows, which the game sets.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
}
