/*
 * Shuffles an array in place, Fisher–Yates style, with a fresh default-seeded System.Random on
 * each call.
 */
using System;

// Usage: 
// RandomExtent.Shuffle(intArray);
public class RandomExtent
{
	public static void Shuffle<T>(T[] array)
	{
		var n = array.Length;
		var rnd = new System.Random();
		
		while (n > 1)
		{
			int k = rnd.Next(n--);
			T temp = array[n];
			array[n] = array[k];
			array[k] = temp;
		}
	}
}
