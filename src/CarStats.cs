using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// The run's score and zombie kills, shared by the car scripts and the camera.
/// </summary>
public class CarStats : MonoBehaviour
{
	public static StrongBox<int> totalScore = new StrongBox<int>(0);
	public static StrongBox<int> totalKillZombie = new StrongBox<int>(0);
}
