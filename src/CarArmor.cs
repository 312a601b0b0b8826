/*
 * Component that lists the armor GameObjects attached to one car.
 */
using UnityEngine;

public class CarArmor : MonoBehaviour
{
	public GameObject[]		armors;
}
