/*
 * Plain data record of a car's name and its speed, handling, durability and bullet stats, filled
 * once by the constructor.
 */
using UnityEngine;

public class CarInfo {

	public string name;
	public float speed;
	public float handling;
	public float durability;
	public float bullet;
	
	public CarInfo(string name, float speed, float handling, float durability, float bullet){
		this.name = name;
		this.speed = speed;
		this.handling = handling;
		this.durability = durability;
		this.bullet = bullet;
	}
}
