using UnityEngine;

/// <summary>
/// Drives the car during a run; CarDead switches it off.
/// </summary>
public class CarMovement : MonoBehaviour
{
}
